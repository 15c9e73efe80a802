// Stand-in for the DevExpress control library (DevExpress.Skins), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Skins {
	/// <summary>Names of common elements and a lookup of the common skin a provider uses.</summary>
	public static partial class CommonSkins {
		public const string SkinButton = "Button";
		public const string SkinBackButton = "BackButton";
		public const string SkinDropDownButton1 = "DropDownButton1";
		public const string SkinDropDownButton2 = "DropDownButton2";
		public const string SkinForm = "Form";
		public const string SkinGlyph = "Glyph";
		public const string SkinGroupExpandButton = "GroupExpandButton";
		public const string SkinGroupPanel = "GroupPanel";
		public const string SkinGroupPanelBottom = "GroupPanelBottom";
		public const string SkinGroupPanelCaptionTop = "GroupPanelCaptionTop";
		public const string SkinGroupPanelLeft = "GroupPanelLeft";
		public const string SkinGroupPanelNoBorder = "GroupPanelNoBorder";
		public const string SkinGroupPanelRight = "GroupPanelRight";
		public const string SkinGroupPanelTop = "GroupPanelTop";
		public const string SkinHighlightedItem = "HighlightedItem";
		public const string SkinLabel = "Label";
		public const string SkinLabelLine = "LabelLine";
		public const string SkinLabelLineVert = "LabelLineVert";
		public const string SkinLayoutGroupPadding = "LayoutGroupPadding";
		public const string SkinLayoutGroupSpacing = "LayoutGroupSpacing";
		public const string SkinLayoutGroupWithoutBorderPadding = "LayoutGroupWithoutBorderPadding";
		public const string SkinLayoutGroupWithoutBorderSpacing = "LayoutGroupWithoutBorderSpacing";
		public const string SkinLayoutItemBackground = "LayoutItemBackground";
		public const string SkinLayoutItemPadding = "LayoutItemPadding";
		public const string SkinLayoutItemSpacing = "LayoutItemSpacing";
		public const string SkinLayoutItemTextToControlDistance = "LayoutItemTextToControlDistance";
		public const string SkinLayoutResizingGlyph = "LayoutResizingGlyph";
		public const string SkinLayoutRootGroupPadding = "LayoutRootGroupPadding";
		public const string SkinLayoutRootGroupSpacing = "LayoutRootGroupSpacing";
		public const string SkinLayoutRootGroupWithoutBorderPadding = "LayoutRootGroupWithoutBorderPadding";
		public const string SkinLayoutRootGroupWithoutBorderSpacing = "LayoutRootGroupWithoutBorderSpacing";
		public const string SkinLayoutTabbedGroupPadding = "LayoutTabbedGroupPadding";
		public const string SkinLayoutTabbedGroupSpacing = "LayoutTabbedGroupSpacing";
		public const string SkinLoadingBig = "LoadingBig";
		public const string SkinScrollButton = "ScrollButton";
		public const string SkinScrollShaft = "ScrollShaft";
		public const string SkinScrollShaftVert = "ScrollShaftVert";
		public const string SkinScrollThumbButton = "ScrollThumbButton";
		public const string SkinScrollThumbButtonVert = "ScrollThumbButtonVert";
		public const string SkinSizeGrip = "SizeGrip";
		public const string SkinSplitter = "Splitter";
		public const string SkinSplitterHorz = "SplitterHorz";
		public const string SkinTextBorder = "TextBorder";
		public const string SkinToolTipItem = "ToolTipItem";
		public const string SkinToolTipSeparator = "ToolTipSeparator";
		public const string SkinToolTipTitleItem = "ToolTipTitleItem";
		public const string SkinToolTipWindow = "ToolTipWindow";
		/// <summary>The Common skin of the provider's skin (the default skin's when that is not registered); never null.</summary>
		public static Skin GetSkin(ISkinProvider provider) { return SkinLookup.GetSkin(SkinProductId.Common, provider); }
	}
	public static partial class RibbonSkins {
		public static Skin GetSkin(ISkinProvider provider) { return SkinLookup.GetSkin(SkinProductId.Ribbon, provider); }
	}
	internal static class SkinLookup {
		internal static Skin GetSkin(SkinProductId product, ISkinProvider provider) {
			string name = provider == null ? null : provider.SkinName;
			Skin res = name == null ? null : SkinManager.Default.GetSkin(product, name);
			if(res == null) res = SkinManager.Default.GetSkin(product, SkinManager.DefaultSkinName);
			if(res == null) {
				SkinContainer container = SkinManager.Default.Skins[SkinManager.DefaultSkinName];
				res = container != null ? container.CommonSkin : new Skin(SkinManager.DefaultSkinName, product);
			}
			return res;
		}
	}

	/// <summary>Names of the common skin colours and helpers for system colours.</summary>
	public static partial class CommonColors {
		public const string Window = "Window";
		public const string Highlight = "Highlight";
		public const string DisabledControl = "DisabledControl";
		public const string InfoText = "InfoText";
		const string Warning = "Warning";
		/// <summary>The system colour of that name, or Color.Empty when the name is not a system colour.</summary>
		public static Color GetSystemColor(string name) {
			if(string.IsNullOrEmpty(name)) return Color.Empty;
			KnownColor known;
			if(Enum.TryParse(name, true, out known)) {
				Color c = Color.FromKnownColor(known);
				if(c.IsSystemColor) return c;
			}
			return Color.Empty;
		}
		public static string GetSystemColorName(KnownColor color) { return GetSystemColorName(color, false); }
		public static string GetSystemColorName(KnownColor color, bool allowEmpty) {
			Color c = Color.FromKnownColor(color);
			if(c.IsSystemColor) return c.Name;
			return allowEmpty ? string.Empty : null;
		}
		public static string[] GetSystemColorNames() {
			return Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>().Select(Color.FromKnownColor).Where(c => c.IsSystemColor).Select(c => c.Name).ToArray();
		}
		public static bool IsSystemColor(Color color) { return color.IsSystemColor; }
		public static Color GetWarningColor(ISkinProvider provider) {
			Color res = CommonSkins.GetSkin(provider).Colors.GetColor(Warning);
			return res.IsEmpty ? Color.FromArgb(255, 185, 0) : res;
		}
	}

	public static partial class DXSkinColorHelper {
		/// <summary>The colour a DX skin colour stands for in a skin: a known colour name is looked up in the skin's colours.</summary>
		public static Color GetDXSkinColor(Color color, string skinName, string paletteName) {
			if(color.IsEmpty || !color.IsNamedColor || color.IsKnownColor) return color;
			Skin skin = SkinManager.Default.GetSkin(SkinProductId.Common, skinName);
			if(skin == null) return color;
			Color res = skin.Colors.GetColor(color.Name);
			return res.IsEmpty ? color : res;
		}
	}

	/// <summary>What to draw: an element, the bounds, the state image index.</summary>
	public partial class SkinElementInfo : ObjectInfoArgs {
		public SkinElementInfo(SkinElement element) : this(element, Rectangle.Empty) { }
		public SkinElementInfo(SkinElement element, Rectangle bounds) {
			Element = element;
			Bounds = bounds;
		}
		public SkinElement Element { get; set; }
		public int ImageIndex { get; set; }
		public int GlyphIndex { get; set; }
	}

	/// <summary>Draws nothing of a skin; gives the client rectangle inside the element's content margins.</summary>
	public partial class SkinElementPainter : ObjectPainter {
		static readonly SkinElementPainter defaultPainter = new SkinElementPainter();
		public static SkinElementPainter Default { get { return defaultPainter; } }
		public bool AllowExceptions { get; set; }
		public override Rectangle GetObjectClientRectangle(ObjectInfoArgs e) {
			SkinElementInfo info = e as SkinElementInfo;
			if(info == null || info.Element == null) return base.GetObjectClientRectangle(e);
			SkinPaddingEdges m = info.Element.ActualInfo.ContentMargins;
			Rectangle r = info.Bounds;
			return new Rectangle(r.X + m.Left, r.Y + m.Top, Math.Max(0, r.Width - m.Width), Math.Max(0, r.Height - m.Height));
		}
	}

	/// <summary>Draws elements in a replacement colour while an action runs.</summary>
	public partial class SkinElementCustomColorizer {
		[ThreadStatic]
		static Color currentColor;
		readonly Color color;
		public SkinElementCustomColorizer(Color color) { this.color = color; }
		/// <summary>
		/// Nothing in this stub reads currentColor, so the action paints as it would without a
		/// colorizer; the colour is only set for the call and then restored.
		/// </summary>
		public void DoUsing(Action action) {
			Color prev = currentColor;
			currentColor = color;
			try {
				if(action != null) action();
			} finally {
				currentColor = prev;
			}
		}
	}

	/// <summary>An element under the mouse.</summary>
	public partial class SkinHitTestInfo {
		public string ElementName { get; private set; }
		public SkinProductId ProductId { get; private set; }
		public override string ToString() { return string.Format("{0} ({1})", ElementName, ProductId); }
	}
	public partial class SkinHitTestEventArgs : EventArgs {
		public List<SkinHitTestInfo> HitElements { get; private set; }
	}
	public delegate void SkinHitTestEventHandler(SkinHitTestEventArgs e);
	/// <summary>Reports the skin elements under the mouse; this stand-in paints no skin elements, so it finds none.</summary>
	public partial class SkinHitTestMessageFilter : IMessageFilter {
		public event SkinHitTestEventHandler SkinHitTestElementChanged;
		public bool PreFilterMessage(ref Message m) { return false; }
	}

	public enum SkinType { Standard, Bonus, User }
	public enum SkinCategory { None, Default, Office, Bonus, Custom }
	public static partial class SkinCategoryExtensions {
		public static string GetDisplayName(this SkinCategory category) { return category == SkinCategory.None ? "Custom" : category.ToString(); }
	}
	/// <summary>A skin as listed in a gallery: name, kind, category and order.</summary>
	public partial class SkinObject {
		public SkinObject(string skinName, SkinType skinType, SkinCategory category, int order) {
			SkinName = skinName;
			SkinType = skinType;
			SkinCategory = category;
			Order = order;
		}
		public string SkinName { get; private set; }
		public SkinType SkinType { get; private set; }
		public SkinCategory SkinCategory { get; private set; }
		public int Order { get; private set; }
		public string DisplayCategory { get { return SkinCategory.GetDisplayName(); } }
	}
	public static partial class SkinCollectionHelper {
		/// <summary>The registered skins, built-in ones first, each in its category.</summary>
		public static IEnumerable<SkinObject> OrderedSkins {
			get {
				List<SkinObject> res = new List<SkinObject>();
				int order = 0;
				foreach(SkinContainer container in SkinManager.Default.Skins) {
					bool builtIn = container.Creator is BuiltInSkinCreator;
					res.Add(new SkinObject(container.SkinName, builtIn ? SkinType.Standard : SkinType.User, builtIn ? SkinCategory.Default : SkinCategory.None, order++));
				}
				return res.OrderBy(s => s.SkinCategory == SkinCategory.None ? 1 : 0).ThenBy(s => s.Order).ToList();
			}
		}
	}
}

namespace DevExpress.Skins {
	/// <summary>Brings an element name to the form the skins use for lookups.</summary>
	public static partial class ProductNormalizer {
		public static string Normalize(string name) { return name == null ? null : name.Trim(); }
	}
}

namespace DevExpress.Skins {
	/// <summary>Shows popup menus in the look of a skin; this stand-in shows them as plain context menus.</summary>
	public partial class SkinMenuManager : DevExpress.Utils.Menu.IDXMenuManager {
		public SkinMenuManager(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel) { LookAndFeel = lookAndFeel; }
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; private set; }
		public void ShowPopupMenu(DevExpress.Utils.Menu.DXPopupMenu menu, Control control, Point pos) {
			if(menu != null) menu.ShowAsContextMenu(control, pos);
		}
	}
}
