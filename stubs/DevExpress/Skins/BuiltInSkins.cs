// Stand-in for the DevExpress control library (DevExpress.Skins), written from this program's calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DevExpress.Utils.Svg;

namespace DevExpress.Skins {
	/// <summary>The template skins this stand-in carries, built in code so that new projects and skin items can be made from them.</summary>
	internal static class BuiltInSkins {
		public const string BasicSkinName = "Basic";
		public const string BasicDarkSkinName = "Basic Dark";
		internal static void Register(SkinManager manager) {
			RegisterCore(manager, new BuiltInSkinCreator(BasicSkinName, BuiltInSkinColors.Light));
		}
		internal static void RegisterBonus(SkinManager manager) {
			RegisterCore(manager, new BuiltInSkinCreator(BasicDarkSkinName, BuiltInSkinColors.Dark));
		}
		/// <summary>Fills a container whose own data is missing with the content of the basic skin.</summary>
		internal static void Fill(SkinContainer container) {
			new BuiltInSkinCreator(container.SkinName, BuiltInSkinColors.Light).Load(container);
		}
		static void RegisterCore(SkinManager manager, SkinCreator creator) {
			if(manager.Skins[creator.SkinName] == null) manager.RegisterSkin(creator);
		}
	}

	internal sealed class BuiltInSkinColors {
		public Color Control, ControlText, Window, WindowText, Highlight, HighlightText, DisabledText, Border, Accent;
		public static readonly BuiltInSkinColors Light = new BuiltInSkinColors {
			Control = Color.FromArgb(240, 240, 240), ControlText = Color.FromArgb(32, 32, 32), Window = Color.White, WindowText = Color.Black,
			Highlight = Color.FromArgb(0, 120, 215), HighlightText = Color.White, DisabledText = Color.FromArgb(160, 160, 160),
			Border = Color.FromArgb(171, 171, 171), Accent = Color.FromArgb(0, 120, 215)
		};
		public static readonly BuiltInSkinColors Dark = new BuiltInSkinColors {
			Control = Color.FromArgb(45, 45, 48), ControlText = Color.FromArgb(230, 230, 230), Window = Color.FromArgb(30, 30, 30), WindowText = Color.White,
			Highlight = Color.FromArgb(0, 122, 204), HighlightText = Color.White, DisabledText = Color.FromArgb(110, 110, 110),
			Border = Color.FromArgb(85, 85, 85), Accent = Color.FromArgb(0, 122, 204)
		};
	}

	internal sealed class BuiltInSkinCreator : SkinCreator {
		readonly BuiltInSkinColors colors;
		public BuiltInSkinCreator(string skinName, BuiltInSkinColors colors) : base(skinName) { this.colors = colors; }
		protected internal override bool IsEmbedded { get { return true; } }
		/// <summary>
		/// Builds every skin here in code from a few elements whose images are plain rectangles
		/// drawn at run time, unlike the DevExpress library, whose skins are read from designed
		/// image resources that ship with it and hold many more elements.
		/// </summary>
		protected internal override void Load(SkinContainer container) {
			Skin common = NewSkin(container, SkinProductId.Common);
			common.Colors["Control"] = colors.Control;
			common.Colors["ControlText"] = colors.ControlText;
			common.Colors["Window"] = colors.Window;
			common.Colors["WindowText"] = colors.WindowText;
			common.Colors["Highlight"] = colors.Highlight;
			common.Colors["HighlightText"] = colors.HighlightText;
			common.Colors["DisabledText"] = colors.DisabledText;
			common.Colors["DisabledControl"] = colors.Control;
			common.Colors["Info"] = colors.Window;
			common.Colors["InfoText"] = colors.WindowText;
			common.Colors["HotTrackedColor"] = colors.Highlight;
			common.Colors["Critical"] = Color.FromArgb(232, 17, 35);
			common.Colors["Warning"] = Color.FromArgb(255, 185, 0);
			common.Colors["Question"] = Color.FromArgb(0, 120, 215);
			common.Properties[Skin.OptAllowTouch] = true;
			common.SvgPalettes.Add(new SvgPaletteKey(-1, Skin.DefaultSkinPaletteName), CreateDefaultPalette());
			AddElement(common, "Button", ImageKind.Button, 5, 3, true);
			AddElement(common, "Form", ImageKind.Frame, 2, 4, false);
			AddElement(common, "TextBorder", ImageKind.Frame, 5, 1, false);
			AddElement(common, "GroupPanel", ImageKind.Frame, 1, 2, false);
			AddElement(common, "Label", ImageKind.None, 1, 0, false);
			AddElement(common, "ScrollButton", ImageKind.Button, 4, 2, false);
			AddElement(common, "HighlightedItem", ImageKind.Button, 2, 2, false);

			Skin editors = NewSkin(container, SkinProductId.Editors);
			AddElement(editors, "TextBox", ImageKind.Frame, 5, 1, true);
			AddElement(editors, "CheckBox", ImageKind.Check, 8, 0, true);
			AddElement(editors, "Button", ImageKind.Button, 5, 3, true);
			AddElement(editors, "ProgressBorder", ImageKind.Frame, 1, 1, false);

			Skin bars = NewSkin(container, SkinProductId.Bars);
			AddElement(bars, "Bar", ImageKind.Frame, 1, 1, false);
			AddElement(bars, "BarItem", ImageKind.Button, 4, 2, true);

			Skin ribbon = NewSkin(container, SkinProductId.Ribbon);
			AddElement(ribbon, "Button", ImageKind.Button, 5, 3, true);
			AddElement(ribbon, "Form", ImageKind.Frame, 2, 4, false);
			AddElement(ribbon, "TabHeaderPage", ImageKind.Button, 4, 2, true);

			Skin grid = NewSkin(container, SkinProductId.Grid);
			AddElement(grid, "Header", ImageKind.Button, 4, 2, false);
			AddElement(grid, "GroupPanel", ImageKind.Frame, 1, 1, false);

			Skin tab = NewSkin(container, SkinProductId.Tab);
			AddElement(tab, "TabHeader", ImageKind.Button, 4, 2, false);
			AddElement(tab, "TabPane", ImageKind.Frame, 1, 1, false);

			Skin docking = NewSkin(container, SkinProductId.Docking);
			AddElement(docking, "DockWindow", ImageKind.Frame, 1, 1, false);

			Skin form = NewSkin(container, SkinProductId.Form);
			AddElement(form, "FormCaption", ImageKind.Frame, 2, 2, false);
		}
		Skin NewSkin(SkinContainer container, SkinProductId product) {
			Skin skin = new Skin(container.SkinName, product);
			container.AddSkinCore(skin);
			return skin;
		}
		SvgPalette CreateDefaultPalette() {
			SvgPalette palette = new SvgPalette();
			palette.Colors.Add(new SvgColor("Paint", colors.Control));
			palette.Colors.Add(new SvgColor("Brush", colors.ControlText));
			palette.Colors.Add(new SvgColor("Accent", colors.Accent));
			palette.Colors.Add(new SvgColor("Key", colors.Window));
			palette.Colors.Add(new SvgColor("Black", Color.FromArgb(114, 114, 114)));
			palette.Colors.Add(new SvgColor("White", Color.White));
			palette.Colors.Add(new SvgColor("Red", Color.FromArgb(209, 52, 56)));
			palette.Colors.Add(new SvgColor("Green", Color.FromArgb(16, 124, 16)));
			palette.Colors.Add(new SvgColor("Blue", Color.FromArgb(30, 139, 205)));
			palette.Colors.Add(new SvgColor("Yellow", Color.FromArgb(255, 185, 0)));
			palette.Colors.Add(new SvgColor("AltBlack", Color.FromArgb(64, 64, 64)));
			palette.Colors.Add(new SvgColor("AltWhite", Color.FromArgb(240, 240, 240)));
			return palette;
		}
		enum ImageKind { None, Button, Frame, Check }
		void AddElement(Skin skin, string name, ImageKind kind, int imageCount, int margin, bool allowTouch) {
			SkinBuilderElementInfo info = new SkinBuilderElementInfo();
			info.Color.ForeColor = colors.ControlText;
			info.Color.BackColor = kind == ImageKind.None ? Color.Empty : colors.Control;
			info.ContentMargins.All = margin + 2;
			if(allowTouch) info.Properties[Skin.OptAllowTouch] = true;
			if(kind != ImageKind.None) {
				string product = skin.GetProductId().ToString().ToLowerInvariant();
				SkinImage image = new SkinImage(CreateImage(kind, imageCount), product + "\\" + name.ToLowerInvariant() + ".png");
				image.ImageCount = imageCount;
				image.Layout = SkinImageLayout.Vertical;
				image.Stretch = SkinImageStretch.Stretch;
				image.SizingMargins = new SkinPaddingEdges(margin);
				info.Image = image;
				if(kind == ImageKind.Frame) {
					info.Border.All = colors.Border;
				}
			}
			skin.AddElement(new SkinElement(skin, name, info));
		}
		/// <summary>A vertical strip of state images: normal, hot, pressed, disabled, focused ... in plain colours.</summary>
		Bitmap CreateImage(ImageKind kind, int imageCount) {
			int w = kind == ImageKind.Check ? 16 : 24, h = kind == ImageKind.Check ? 16 : 22;
			Bitmap bmp = new Bitmap(w, h * imageCount, PixelFormat.Format32bppArgb);
			using(Graphics g = Graphics.FromImage(bmp)) {
				g.Clear(Color.Transparent);
				for(int i = 0; i < imageCount; i++) {
					Rectangle r = new Rectangle(0, h * i, w - 1, h - 1);
					Color back = StateColor(i);
					using(SolidBrush brush = new SolidBrush(back)) g.FillRectangle(brush, r);
					using(Pen pen = new Pen(i == 1 || i == 2 ? colors.Accent : colors.Border)) g.DrawRectangle(pen, r);
					if(kind == ImageKind.Check && i % 2 == 1) {
						using(Pen pen = new Pen(colors.ControlText, 2)) g.DrawLines(pen, new Point[] { new Point(3, h * i + 8), new Point(6, h * i + 11), new Point(12, h * i + 4) });
					}
				}
			}
			return bmp;
		}
		Color StateColor(int state) {
			switch(state) {
				case 1: return Blend(colors.Control, colors.Highlight, 0.15);
				case 2: return Blend(colors.Control, colors.Highlight, 0.35);
				case 3: return Blend(colors.Control, colors.DisabledText, 0.2);
				case 4: return Blend(colors.Control, colors.Highlight, 0.25);
				default: return colors.Control;
			}
		}
		static Color Blend(Color a, Color b, double k) {
			return Color.FromArgb(255, (int)(a.R + (b.R - a.R) * k), (int)(a.G + (b.G - a.G) * k), (int)(a.B + (b.B - a.B) * k));
		}
	}
}
