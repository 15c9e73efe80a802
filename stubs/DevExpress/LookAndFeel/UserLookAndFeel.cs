// Stand-in for the DevExpress control library (DevExpress.LookAndFeel), written from this program's calls.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.LookAndFeel {
	/// <summary>Look-and-feel settings of a control: skin name, style and mask colours. Values set on a
	/// look-and-feel that uses the default one are read from its parent (or from Default).</summary>
	public partial class UserLookAndFeel : IDisposable, DevExpress.Skins.ISkinProvider {
		static UserLookAndFeel defaultLookAndFeel;
		public static UserLookAndFeel Default {
			get {
				if(defaultLookAndFeel == null) {
					defaultLookAndFeel = new UserLookAndFeel(null);
					defaultLookAndFeel.useDefaultLookAndFeel = false;
				}
				return defaultLookAndFeel;
			}
		}

		string skinName = "DevExpress Style";
		LookAndFeelStyle style = LookAndFeelStyle.Skin;
		bool useDefaultLookAndFeel = true;
		bool useWindowsXPTheme;
		Color skinMaskColor, skinMaskColor2;
		UserLookAndFeel parentLookAndFeel;
		string activeSvgPaletteName = string.Empty;
		int lockCount;

		public UserLookAndFeel(object ownerControl) { OwnerControl = ownerControl; }

		[Browsable(false)]
		public object OwnerControl { get; private set; }
		public string SkinName {
			get { return skinName; }
			set { if(skinName == value) return; skinName = value; OnStyleChanged(); }
		}
		public LookAndFeelStyle Style {
			get { return style; }
			set { if(style == value) return; style = value; OnStyleChanged(); }
		}
		public bool UseDefaultLookAndFeel {
			get { return useDefaultLookAndFeel; }
			set { if(useDefaultLookAndFeel == value) return; useDefaultLookAndFeel = value; OnStyleChanged(); }
		}
		public bool UseWindowsXPTheme {
			get { return useWindowsXPTheme; }
			set { if(useWindowsXPTheme == value) return; useWindowsXPTheme = value; OnStyleChanged(); }
		}
		public Color SkinMaskColor {
			get { return skinMaskColor; }
			set { if(skinMaskColor == value) return; skinMaskColor = value; OnStyleChanged(); }
		}
		public Color SkinMaskColor2 {
			get { return skinMaskColor2; }
			set { if(skinMaskColor2 == value) return; skinMaskColor2 = value; OnStyleChanged(); }
		}
		[Browsable(false)]
		public UserLookAndFeel ParentLookAndFeel {
			get { return parentLookAndFeel; }
			set {
				if(parentLookAndFeel == value || value == this) return;
				if(parentLookAndFeel != null) parentLookAndFeel.StyleChanged -= OnParentStyleChanged;
				parentLookAndFeel = value;
				if(parentLookAndFeel != null) parentLookAndFeel.StyleChanged += OnParentStyleChanged;
				OnStyleChanged();
			}
		}
		void OnParentStyleChanged(object sender, EventArgs e) { OnStyleChanged(); }

		/// <summary>The look-and-feel whose values are in effect: this one, its parent or Default.</summary>
		[Browsable(false)]
		public UserLookAndFeel ActiveLookAndFeel {
			get {
				if(!UseDefaultLookAndFeel || this == defaultLookAndFeel) return this;
				if(ParentLookAndFeel != null) return ParentLookAndFeel.ActiveLookAndFeel;
				return Default;
			}
		}
		[Browsable(false)]
		public string ActiveSkinName { get { return ActiveLookAndFeel.SkinName; } }
		[Browsable(false)]
		public string ActiveSvgPaletteName { get { return ActiveLookAndFeel.activeSvgPaletteName; } }
		string DevExpress.Skins.ISkinProvider.SkinName { get { return ActiveSkinName; } }

		public Color GetMaskColor() { return ActiveLookAndFeel.SkinMaskColor; }
		public Color GetMaskColor2() { return ActiveLookAndFeel.SkinMaskColor2; }
		public void SetSkinMaskColors(Color maskColor, Color maskColor2) {
			BeginUpdate();
			try {
				SkinMaskColor = maskColor;
				SkinMaskColor2 = maskColor2;
			}
			finally { EndUpdate(); }
		}
		public float GetCompactScaleFactor() { return 1f; }
		public virtual void SetSkinStyle(string skinName) {
			BeginUpdate();
			try {
				UseDefaultLookAndFeel = false;
				UseWindowsXPTheme = false;
				Style = LookAndFeelStyle.Skin;
				SkinName = skinName;
			}
			finally { EndUpdate(); }
		}
		public virtual void SetSkinPalette(string paletteName) {
			activeSvgPaletteName = paletteName ?? string.Empty;
			OnStyleChanged();
		}
		public void SetStyle(LookAndFeelStyle style, bool useWindowsXPTheme, bool useDefaultLookAndFeel) {
			BeginUpdate();
			try {
				Style = style;
				UseWindowsXPTheme = useWindowsXPTheme;
				UseDefaultLookAndFeel = useDefaultLookAndFeel;
			}
			finally { EndUpdate(); }
		}
		public void SetFlatStyle() { SetStyle(LookAndFeelStyle.Flat, false, false); }
		public void SetOffice2003Style() { SetStyle(LookAndFeelStyle.Office2003, false, false); }
		public void SetWindowsXPStyle() { SetStyle(Style, true, false); }

		public event EventHandler StyleChanged;
		public void BeginUpdate() { lockCount++; }
		public void EndUpdate() { if(--lockCount <= 0) { lockCount = 0; OnStyleChanged(); } }
		protected virtual void OnStyleChanged() {
			if(lockCount != 0) return;
			EventHandler handler = StyleChanged;
			if(handler != null) handler(this, EventArgs.Empty);
		}
		public bool IsDisposed { get; private set; }
		public virtual void Dispose() {
			ParentLookAndFeel = null;
			StyleChanged = null;
			IsDisposed = true;
		}
		public override string ToString() { return ActiveSkinName; }
	}

	/// <summary>Component holding the application's default look-and-feel.</summary>
	public partial class DefaultLookAndFeel : System.ComponentModel.Component {
		public DefaultLookAndFeel() { }
		public DefaultLookAndFeel(IContainer container) : this() { if(container != null) container.Add(this); }
		public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
	}

	/// <summary>Something that has a look-and-feel.</summary>
	public partial interface ISupportLookAndFeel {
		bool IgnoreChildren { get; }
		UserLookAndFeel LookAndFeel { get; }
	}
}
