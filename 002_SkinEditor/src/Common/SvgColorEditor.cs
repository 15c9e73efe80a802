/*
 * Lets a property grid edit the colors of a skin's SVG icon palette, either directly or by
 * choosing a palette entry or system-color name. SvgColorPropertyDescriptorForIconPalette exposes
 * one SvgColor under its own name and hands the grid a SvgColorPropertyForIconPalette wrapper.
 * Writes through the descriptor go to that wrapper and then broadcast a preview-refresh message.
 * The wrapper keeps the color's Value and its palette link (SkinColorId) consistent: choosing a
 * palette name copies that entry's value, while setting a plain or system color clears the link.
 * The drop-down editors list palette entries or system colors and return the chosen name.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Mvvm;
using DevExpress.Utils.Design;
using DevExpress.XtraEditors.Design;
using DevExpress.XtraEditors.Internal;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraVerticalGrid;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Text;
using System.Reflection;
using DevExpress.Utils.Serializing;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.TextEditorUI;
using DevExpress.XtraVerticalGrid.Drawing;
using DevExpress.XtraVerticalGrid.Drawing.ViewInfo;
using SkinEditor.View;

namespace SkinEditor.Common {
    /// <summary>
    /// Wrapper handed to the grid for one SvgColor. component is the same object the base
    /// ColorProperty receives; it is kept here so the overrides can update its SkinColorId and
    /// Value directly.
    /// </summary>
    public class SvgColorPropertyForIconPalette : ColorProperty {
        SvgColor component;

        public SvgColorPropertyForIconPalette(SvgColor component, Skin commonSkin, PropertyDescriptor sourceColorProperty) : base(component, commonSkin, sourceColorProperty) {
            this.component = component;
            // When the color already refers to a palette entry, its value is refreshed from the
            // default palette. A leading "alt" prefix in any letter case is dropped before the
            // lookup, so an id such as AltKey is matched against an entry named Key, while
            // SkinColorId keeps the prefix. If no entry matches, Value stays unchanged.
            if (!String.IsNullOrEmpty(SVGPaletteColor) && defaultPalette != null) {
                string paletteString = SVGPaletteColor;
                if (paletteString.StartsWith("alt", StringComparison.InvariantCultureIgnoreCase)) {
                    paletteString = paletteString.Remove(0, 3);
                }
                var color = defaultPalette.Colors.FirstOrDefault(e => e.Name == paletteString);
                if (color != null) {
                    component.Value = color.Value;
                }
            }
        }

        public override Color Color {
            get { return base.Color; }
            set {
                base.Color = value;
                // An explicit color breaks the palette link, so the value no longer follows a
                // palette entry.
                component.SkinColorId = string.Empty;
            }
        }

        /// <summary>
        /// The grid edits this through the icon-palette editor, which omits "(None)", so names
        /// picked there come from the palette list itself.
        /// </summary>
        [Editor(typeof(SVGPaletteUITypeEditorForIconPalette), typeof(UITypeEditor))]
        public override string SVGPaletteColor {
            get { return component.SkinColorId; }
            set {
                component.SkinColorId = value;
                // First throws InvalidOperationException when no palette entry has exactly this
                // name.
                if(defaultPalette != null) 
                    component.Value = defaultPalette.Colors.First(e => e.Name == SVGPaletteColor).Value;
            }
        }
        public override string SystemColor {
            get { return base.SystemColor; }
            set {
                // A system color replaces both the palette link and the stored value. The value is
                // resolved from the system-color name after base records it.
                base.SystemColor = value;
                component.SkinColorId = string.Empty;
                component.Value = CommonColors.GetSystemColor(SystemColor);
            }
        }
    }

    /// <summary>
    /// Describes one SvgColor as a property of VirtualObject, named after the color and typed as
    /// ColorProperty.
    /// </summary>
    public class SvgColorPropertyDescriptorForIconPalette : PropertyDescriptor {
        SvgColor colorCore;
        ColorProperty colorProperty;

        public SvgColorPropertyDescriptorForIconPalette(SvgColor color, Skin commonSkin, bool altColor = false)
            : base(color.Name, null) {
            colorCore = color;
            PropertyDescriptor sourceColorProperty = TypeDescriptor.GetProperties(color).Find("Value", false);
            colorProperty = new SvgColorPropertyForIconPalette(color, commonSkin, sourceColorProperty);
            AltColor = altColor;
        }
        bool AltColor { get; set; }
        public override bool CanResetValue(object component) { return true; }
        /// <summary>
        /// Returns the same wrapper on every call, whatever component is passed, so edits made on
        /// it reach colorCore directly.
        /// </summary>
        public override object GetValue(object component) { return colorProperty; }
        public override void ResetValue(object component) { colorCore.Reset(); }
        /// <summary>
        /// Palette names arrive wrapped in SVGPaletteColorForSet, and plain colors arrive as Color.
        /// Any other value is ignored, but the refresh message is still sent after every call.
        /// </summary>
        public override void SetValue(object component, object val) {
            if (val is SVGPaletteColorForSet)
                colorProperty.SVGPaletteColor = ((SVGPaletteColorForSet)val).Value;
            else if (val is Color)
                colorProperty.Color = (Color)val;
            Messenger.Default.Send("RefreshPreviewImages");
        }
        public override bool ShouldSerializeValue(object component) { return colorCore.ShouldSerialize(); }
        /// <summary>
        /// AltColor only chooses the grid category, which separates regular colors from alternative
        /// ones.
        /// </summary>
        public override string Category { get { return !AltColor ? "Colors" : "Alternative Colors"; } }
        public override Type ComponentType { get { return typeof(VirtualObject); } }
        public override bool IsReadOnly { get { return false; } }
        public override string Name { get { return colorCore.Name; } }
        public override Type PropertyType { get { return typeof(ColorProperty); } }
    }

    /// <summary>
    /// Drop-down editor listing the default palette of the edited ColorProperty. The editor service
    /// is kept in a field because the selection handler needs it, and the first selection change
    /// closes the drop-down.
    /// </summary>
    public class SVGPaletteUITypeEditor : UITypeEditor {
        private IWindowsFormsEditorService _editorService;
        protected virtual bool ShowNoneColor { get { return true; } }
        void SkinImageListBox_SelectedValueChanged(object sender, EventArgs e) {
            _editorService.CloseDropDown();
        }
        /// <summary>
        /// DropDownControl blocks until the drop-down closes. The method then returns the selected
        /// entry's name, or the incoming value if nothing was selected. The height is the smaller
        /// of screen height divided by 1.6 and the total row height plus 5: 10 rows of 20 pixels
        /// give 205, while 80 such rows on a 1080-pixel screen are capped at 675.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            ColorProperty prop = context.Instance as ColorProperty;
            _editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            SkinImageListBox listBox = new SkinImageListBox();
            BindingList<SvgColor> items = new BindingList<SvgColor>();
            // The "(None)" entry carries Color.Empty, and choosing it returns the literal name
            // "(None)".
            if(ShowNoneColor)
                items.Add(new SvgColor("(None)", Color.Empty));
            foreach(var e in prop.defaultPalette.Colors)
                items.Add(e);
            listBox.DataSource = items;
            listBox.DisplayMember = "Name";
            listBox.BorderStyle = BorderStyles.NoBorder;
            listBox.ShowFocusRect = false;
            listBox.SelectedValueChanged += new EventHandler(SkinImageListBox_SelectedValueChanged);
            listBox.CalcViewInfo();
            Screen screen = Screen.FromPoint(Cursor.Position);
            Size size = new Size(listBox.ColumnWidth,
                Math.Min((int)(screen.Bounds.Height / 1.6), items.Count * listBox.ItemHeightFromViewInfo() + 5));
            listBox.MinimumSize = size;
            _editorService.DropDownControl(listBox);
            if (listBox.SelectedItem == null)
                return value;
            return ((SvgColor)listBox.SelectedItem).Name;
        }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            ColorProperty prop = context.Instance as ColorProperty;
            // Without a default palette the grid offers no drop-down, which also keeps EditValue
            // from iterating a null palette.
            if(prop.defaultPalette == null)
                return UITypeEditorEditStyle.None;
            return UITypeEditorEditStyle.DropDown;
        }
    }

    /// <summary>
    /// Same drop-down flow as SVGPaletteUITypeEditor. It lists "(None)" followed by every system
    /// color name, each paired with the color the common skin maps it to.
    /// </summary>
    public class SystemColorUITypeEditor : UITypeEditor {
        private IWindowsFormsEditorService _editorService;

        void SkinImageListBox_SelectedValueChanged(object sender, EventArgs e) {
            _editorService.CloseDropDown();
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            ColorProperty prop = context.Instance as ColorProperty;
            _editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            SkinImageListBox listBox = new SkinImageListBox();
            BindingList<SvgColor> items = new BindingList<SvgColor>();
            items.Add(new SvgColor("(None)", Color.Empty));
            foreach(string paletteName in CommonColors.GetSystemColorNames())
                items.Add(new SvgColor(paletteName, prop.commonSkin.GetSystemColor(CommonColors.GetSystemColor(paletteName))));
            listBox.DataSource = items;
            listBox.DisplayMember = "Name";
            listBox.BorderStyle = BorderStyles.NoBorder;
            listBox.ShowFocusRect = false;
            listBox.SelectedValueChanged += new EventHandler(SkinImageListBox_SelectedValueChanged);
            listBox.CalcViewInfo();
            Screen screen = Screen.FromPoint(Cursor.Position);
            Size size = new Size(listBox.ColumnWidth,
                Math.Min((int)(screen.Bounds.Height / 1.6), items.Count * listBox.ItemHeightFromViewInfo() + 5));
            listBox.MinimumSize = size;
            _editorService.DropDownControl(listBox);
            if(listBox.SelectedItem == null)
                return value;
            return ((SvgColor)listBox.SelectedItem).Name;
        }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            // Always a drop-down, since the system-color list does not depend on a palette.
            return UITypeEditorEditStyle.DropDown;
        }
    }

    /// <summary>
    /// Palette editor without the "(None)" entry, attached to
    /// SvgColorPropertyForIconPalette.SVGPaletteColor.
    /// </summary>
    public class SVGPaletteUITypeEditorForIconPalette : SVGPaletteUITypeEditor {
        protected override bool ShowNoneColor { get { return false; } }
    }
}
