/*
 * Shows skin editor items as an accordion tree built from ItemNavigationWrapper objects through
 * the IItemsControl container methods: create, prepare, clear and match. Root groups are ordered
 * by NavigationHelper.RootSortList, and child elements are kept in alphabetical order under their
 * parent. Every element is custom-drawn. Hot, pressed or selected rows show their context buttons,
 * while other rows may show a link icon, and matched search text is highlighted. A "palette:"
 * filter prefix changes the search to finding elements that reference a given color id. Groups
 * whose descendants are all hidden skin elements are painted in the skin's disabled text color.
 */
#pragma warning disable 1591

namespace SkinEditor.View.Common {
    #region using

    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.Utils.MVVM;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraBars.Navigation;
    using DevExpress.XtraEditors;
    using SkinEditor.Common;
    using SkinEditor.Model;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows.Forms;
    #endregion

    public class SkinAccordionControl : AccordionControl, IItemsControl<AccordionControlElement> {
        /// <summary>
        /// SVG icons shared by all instances. The copy icons feed the context buttons, LinkSmallSVG
        /// feeds the link glyph, and the height of CopyGraphicsSVG also sizes the blank spacer
        /// button.
        /// </summary>
        static SvgImage CopyGraphicsSVG = SkinEditor.Properties.Resources.CopyGraphics;
        static SvgImage CopyOriginalNameSVG = SkinEditor.Properties.Resources.CopyOriginalName;
        static SvgImage CopyStylesSVG = SkinEditor.Properties.Resources.CopyStyles;
        static SvgImage LinkSmallSVG = SkinEditor.Properties.Resources.LinkSmall;
        static SvgImage RenameSmallSVG = SkinEditor.Properties.Resources.RenameSmall;
        /// <summary>
        /// One spacer button shared by every element that gets a spacer, created on first use by
        /// BlankContextButton.
        /// </summary>
        static AccordionContextButton blankContextButtonCore;

        /// <summary>
        /// Public and static so code outside this class can read it; it is decoded once from a hex
        /// string when the type is first used.
        /// </summary>
        public static Color ModifiedElementBackColor = ColorDecoder.HexToColor("#dff0e5");
        SuperToolTip activateToolTipCore;
        Brush highlightSearchBrushCore;
        Image linkSmallSVGRenderedCore;
        /// <summary>
        /// Set in OnMouseDown and cleared at the end of OnMouseUp, so it is true only while a
        /// right-button press is being handled.
        /// </summary>
        internal bool IsRightMouseButtonDown;
        /// <summary>
        /// Nesting depth for BeginUpdateWithLockDraw and EndUpdateWithLockDraw; drawing stays
        /// locked while this is above zero.
        /// </summary>
        int lockDrawingCounter;
        /// <summary>
        /// Reflection handle to a non-public view info method that InvalidateAppearance calls to
        /// drop cached paint appearances; it is looked up once per instance.
        /// </summary>
        readonly MethodInfo methodClearPaintAppearance = typeof(AccordionControlViewInfo).GetMethod("ClearPaintAppearance",
            BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// Text options are set up before the handlers are attached. The handlers cover Alt+click
        /// subtree toggling, full custom drawing and palette filtering.
        /// </summary>
        public SkinAccordionControl() {
            InitializeAppearance();
            ElementClick += ElementAltLeftClick;
            CustomDrawElement += OnCustomDrawElement;
            FilterContent += OnCustomFilterContent;
        }

        /// <summary>
        /// Makes the base control raise FilterContent for every element, groups included, so the
        /// palette search can decide each one's visibility.
        /// </summary>
        protected override bool RaiseFilterContentForAllElements => true;

        /// <summary>
        /// Acts only on filter text that starts with "palette:", compared after lowercasing; any
        /// other text falls through to the default name search. Once the prefix matches, the
        /// element starts hidden and any search helper may set Visible back to true. For example,
        /// "Palette: Red " becomes the id "red".
        /// </summary>
        void OnCustomFilterContent(object sender, FilterContentEventArgs e) {
            if(e.FilterValue == null)
                return;
            var filterValue = e.FilterValue.ToString().ToLower();
            if(!filterValue.StartsWith("palette:"))
                return;
            // Handled is set before the id is checked, so a bare "palette:" hides every element.
            e.Handled = true;
            e.Visible = false;
            var svgColorId = filterValue.Replace("palette:", string.Empty);
            if (string.IsNullOrEmpty(svgColorId))
                return;
            // Only spaces are trimmed, so tabs or other whitespace stay in the id and stop it from
            // matching.
            svgColorId = svgColorId.TrimStart(' ').TrimEnd(' ');
            // Elements without a wrapper tag stay hidden while a palette filter is active.
            var wrapper = e.Element.Tag as ItemNavigationWrapper;
            if(wrapper == null)
                return;
            // A hidden element is searched through the source element it stands for.
            var element = (wrapper.Item as SkinElement) ??
              ((wrapper.Item as HiddenSkinElement)?.SourceElement);
            // A node that is not an element can only be a Skin node, for which only the Color
            // values in the skin's color table are checked; anything else stays hidden.
            if(element == null) {
                var skin = wrapper.Item as Skin;
                if(skin != null) {
                    foreach(System.Collections.DictionaryEntry entry in SkinEditorHelper.GetHash(skin.Colors)) {
                        if(entry.Value is Color color) {
                            SearchColorProperty(e, svgColorId, color);
                        }
                    }
                }
                return;
            }
            // Checks run from the element's color properties to palette entries to SVG shape
            // styles. A match only ever sets Visible to true, so later checks cannot hide a
            // matched element.
            SearchInElementProperties(e, svgColorId, element);
            if(element.Image?.SvgPalettes != null) {
                SearchColor(e, svgColorId, element.Image.SvgPalettes);
                // The images are loaded before the scan so that SvgImages holds bitmaps whose
                // shapes can be walked.
                element.Image.LoadSvgImages();
                SearchSvgElementColor(e, svgColorId, element.Image.SvgImages);
            }
            if(element.Glyph?.SvgPalettes != null) {
                SearchColor(e, svgColorId, element.Glyph.SvgPalettes);
                element.Glyph.LoadSvgImages();
                SearchSvgElementColor(e, svgColorId, element.Glyph.SvgImages);
            }
        }
        /// <summary>
        /// Checks every Color value in the element's property table, then the fixed border and fill
        /// colors, each through SearchColorProperty.
        /// </summary>
        static void SearchInElementProperties(FilterContentEventArgs e, string svgColorId, SkinElement element) {
            foreach(System.Collections.DictionaryEntry entry in SkinEditorHelper.GetHash(element.Properties)) {
                if(entry.Value is Color color) {
                    SearchColorProperty(e, svgColorId, color);
                }
            }
            SearchColorProperty(e, svgColorId, element.Border.All);
            SearchColorProperty(e, svgColorId, element.Border.Bottom);
            SearchColorProperty(e, svgColorId, element.Border.Left);
            SearchColorProperty(e, svgColorId, element.Border.Right);
            SearchColorProperty(e, svgColorId, element.Border.Top);
            SearchColorProperty(e, svgColorId, element.Color.BackColor);
            SearchColorProperty(e, svgColorId, element.Color.BackColor2);
            SearchColorProperty(e, svgColorId, element.Color.EmptySpaceColor);
            SearchColorProperty(e, svgColorId, element.Color.ForeColor);
            SearchColorProperty(e, svgColorId, element.Color.SolidImageCenterColor);
            SearchColorProperty(e, svgColorId, element.Color.SolidImageCenterColor2);
        }
        static void SearchColorProperty(FilterContentEventArgs e, string svgColorId, Color color) {
            if(string.Equals(color.Name, "@" + svgColorId, System.StringComparison.OrdinalIgnoreCase)) {
                e.Visible = true;
            }
        }
        /// <summary>
        /// Matches when any palette entry's SkinColorId or Name equals the id. It returns at the
        /// first hit, because nothing can turn Visible back to false.
        /// </summary>
        static void SearchColor(FilterContentEventArgs e, string svgColorId, SvgPaletteDictionary palettes) {
            foreach(var elementPalette in palettes) {
                foreach(var color in elementPalette.Value.Colors) {
                    if(string.Equals(color.SkinColorId, svgColorId, System.StringComparison.OrdinalIgnoreCase) || 
                        string.Equals(color.Name, svgColorId, System.StringComparison.OrdinalIgnoreCase)) {
                        e.Visible = true;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Matches an SVG shape whose StyleName or Tag text equals the id. A null Tag gives null
        /// through MayBe.Get and so never matches.
        /// </summary>
        static void SearchSvgElementColor(FilterContentEventArgs e, string svgColorId, SvgImageDictionary images) {
            foreach(var element in images) {
                var bitmap = element.Value as SvgBitmap;
                foreach(var svgElementWrapper in bitmap.Elements) {
                    var svgElement = svgElementWrapper.Element;
                    if(!string.Equals(svgElement.StyleName, svgColorId, StringComparison.OrdinalIgnoreCase) &&
                       !string.Equals(MayBe.Get(svgElement.Tag, x => x.ToString(), null), svgColorId, StringComparison.OrdinalIgnoreCase))
                        continue;
                    e.Visible = true;
                    return;
                }
            }
        }

        #region Appearance
        /// <summary>
        /// Turns on word wrap with ellipsis trimming for the normal, hovered, disabled and pressed
        /// states of one appearance collection.
        /// </summary>
        void AdjustElementAppearance(AccordionControlElementAppearances collection) {
            InitializeDefaultAppearance(collection.Normal);
            InitializeDefaultAppearance(collection.Hovered);
            InitializeDefaultAppearance(collection.Disabled);
            InitializeDefaultAppearance(collection.Pressed);
        }
        #endregion Appearance

        /// <summary>
        /// Alt+click expands or collapses the clicked element and all of its descendants, flipping
        /// its current state. It is marked handled so the normal click processing is skipped.
        /// </summary>
        void ElementAltLeftClick(object sender, ElementClickEventArgs e) {
            if(ModifierKeys.HasFlag(Keys.Alt)) {
                ExpandElementGroup(e.Element, !e.Element.Expanded);
                e.Handled = true;
            }
        }
        void InitializeAppearance() {
            AdjustElementAppearance(Appearance.Item);
            AdjustElementAppearance(Appearance.Group);
        }
        static void InitializeDefaultAppearance(AppearanceObject normal) {
            normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            normal.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            normal.Options.UseTextOptions = true;
        }
        /// <summary>
        /// When the search text is cleared, the selected element is expanded again so it shows in
        /// the restored tree.
        /// </summary>
        void OnFilterValueChanged(object sender, EventArgs e) {
            if(GetFilterControl().FilterValue == null) {
                ExpandElement(SelectedElement);
            }
        }
        /// <summary>
        /// Created on first use and shared by every Activate button of this control.
        /// </summary>
        SuperToolTip ActivateToolTip {
            get {
                if(activateToolTipCore == null) {
                    activateToolTipCore = new SuperToolTip();
                    activateToolTipCore.Items.Add("To modify this element, click Activate to add it to the current skin");
                }
                return activateToolTipCore;
            }
        }
        /// <summary>
        /// A button with an empty SVG that is zero wide and as tall as the copy icons. Its left
        /// padding equals the scroll bar width, so it takes up room in the button row without
        /// showing anything.
        /// </summary>
        static AccordionContextButton BlankContextButton {
            get {
                if(blankContextButtonCore == null) {
                    blankContextButtonCore = new AccordionContextButton();
                    blankContextButtonCore.Name = "BlankContextButton";
                    blankContextButtonCore.ImageOptions.SvgImage = new SvgImage();
                    blankContextButtonCore.ImageOptions.SvgImageSize = new Size(0, (int)CopyGraphicsSVG.Height);
                    blankContextButtonCore.Padding = new Padding(SystemInformation.VerticalScrollBarWidth, 0, 0, 0);
                }
                return blankContextButtonCore;
            }
        }
        /// <summary>
        /// Built from the current look-and-feel's "HighlightSearch" skin color. Without that color
        /// it returns null, which makes CustomDrawText draw plain text; a null result is not
        /// cached, so it is looked up again on the next call.
        /// </summary>
        Brush HighlightSearchBrush {
            get {
                if(highlightSearchBrushCore == null) {
                    var skin = CommonSkins.GetSkin(LookAndFeel);
                    var searchColor = MayBe.Get(skin?.Colors, x => x["HighlightSearch"], Color.Empty);
                    highlightSearchBrushCore = searchColor == Color.Empty ? null : new SolidBrush(searchColor);
                }
                return highlightSearchBrushCore;
            }
        }
        /// <summary>
        /// Rendered once at the larger of the horizontal and vertical scale factors, then reused
        /// for every link glyph.
        /// </summary>
        Image LinkSmallSVGRendered {
            get {
                if(linkSmallSVGRenderedCore == null) {
                    var bitmap = new SvgBitmap(LinkSmallSVG);
                    linkSmallSVGRenderedCore = bitmap.Render(null, System.Math.Max(ScaleHelper.ScaleFactorHorz, ScaleHelper.ScaleFactorVert),
                        DefaultBoolean.Default, DefaultBoolean.Default);
                }
                return linkSmallSVGRenderedCore;
            }
        }
        /// <summary>
        /// Detaches the click and draw handlers attached in the constructor before the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing) {
            ElementClick -= ElementAltLeftClick;
            CustomDrawElement -= OnCustomDrawElement;
            base.Dispose(disposing);
        }
        /// <summary>
        /// Once the handle exists, hooks FilterValueChanged on the filter control. For the built-in
        /// search control, it also reads the private "teSearch" editor through reflection to apply
        /// the skin font and a tooltip explaining the search syntax. Each step is skipped when the
        /// control or field is not found.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            var control = GetFilterControl();
            MayBe.Do(control, x => {
                    x.FilterValueChanged += OnFilterValueChanged;
                    MayBe.Do(x as AccordionSearchControl,
                        accordionSearchControl => {
                            var searchControlField = typeof(AccordionSearchControl).GetField("teSearch", BindingFlags.NonPublic | BindingFlags.Instance);
                            MayBe.Do(MayBe.Get(searchControlField, f => f.GetValue(accordionSearchControl) as SearchControl), searchControl => {
                                ((System.Windows.Forms.Control)searchControl).Font = SkinAppearance.GetSkinFont(
                                    ((System.Windows.Forms.Control)searchControl).Font);
                                ((BaseControl)searchControl).SuperTip = new SuperToolTip();
                                ((BaseControl)searchControl).SuperTip.Items.AddTitle("Search syntax");
                                ((BaseControl)searchControl).SuperTip.Items.Add(
@"Name - searches for any element with the specified string in its name or alias

Palette:color_name -  syntax to find  all skin elements that use this color (e.g., “palette:Red”)");
                            });
                        });
                });
        }
        /// <summary>
        /// Detaches the handler added in OnHandleCreated, so a recreated handle does not subscribe
        /// twice.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e) {
            base.OnHandleDestroyed(e);
            var control = GetFilterControl();
            MayBe.Do(control, x => x.FilterValueChanged -= OnFilterValueChanged);
        }
        /// <summary>
        /// A right-click on an element that is already selected returns before the base handler, so
        /// the current multi-selection survives. In that case IsRightMouseButtonDown is left
        /// unchanged.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            if(e.Button == MouseButtons.Right) {
                AccordionControlHitInfo hitInfo = CalcHitInfo(e.Location);
                if(hitInfo.IsInElement && MySelectedElements.Contains(hitInfo.ItemInfo.Element)) {
                    return;
                }
            }
            IsRightMouseButtonDown = e.Button == MouseButtons.Right;
            base.OnMouseDown(e);
        }
        /// <summary>
        /// Group header expansion is turned off for this click when it is a right-click, a
        /// Ctrl+left click, or a left click on an expanded group that is not the selected element.
        /// Such a click then only selects the group. The flag and the right-button state are
        /// restored after the base handler runs.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) {
            AccordionControlHitInfo hitInfo = CalcHitInfo(e.Location);
            if(hitInfo.IsInElement && hitInfo.ItemInfo.Element.Style == ElementStyle.Group) {
                switch(e.Button) {
                    case MouseButtons.Left:
                        if((ModifierKeys.HasFlag(Keys.Control) || SelectedElement != hitInfo.ItemInfo.Element && hitInfo.ItemInfo.Element.Expanded))
                            ExpandGroupOnHeaderClick = false;
                        break;
                    case MouseButtons.Right:
                        ExpandGroupOnHeaderClick = false;
                        break;
                }
            }
            base.OnMouseUp(e);
            ExpandGroupOnHeaderClick = true;
            IsRightMouseButtonDown = false;
        }
        protected override bool AllowGroupSelection => true;
        protected override bool AllowMultiSelect => true;
        #region ExpandingElementsMethods
        /// <summary>
        /// Expands or collapses the element through its own accordion control, then recurses into
        /// every child. Null elements and elements not attached to a control end that branch.
        /// </summary>
        public void ExpandElementGroup(AccordionControlElement element, bool expanded) {
            if(element == null || element.AccordionControl == null)
                return;
            if(expanded)
                element.AccordionControl.ExpandElement(element, true);
            else
                element.AccordionControl.CollapseElement(element, true);
            foreach(AccordionControlElement childElement in element.Elements) {
                ExpandElementGroup(childElement, expanded);
            }
        }
        /// <summary>
        /// Must pair with BeginUpdateWithLockDraw. Only the call that brings the counter back to
        /// zero unlocks drawing and invalidates, but EndUpdate runs on every call. For example,
        /// with two nested begins, drawing is locked by the first begin and unlocked by the second
        /// end.
        /// </summary>
        protected internal void EndUpdateWithLockDraw() {
            if(--lockDrawingCounter == 0) {
                ControlDrawingHelper.UnlockDrawing(this);
                Invalidate();
            }
            EndUpdate();
        }
        protected internal void BeginUpdateWithLockDraw() {
            if(lockDrawingCounter++ == 0) {
                ControlDrawingHelper.LockDrawing(this);
            }
            BeginUpdate();
        }
        /// <summary>
        /// Expands or collapses the element and then each owner above it, stopping at the root,
        /// whose OwnerElement is null.
        /// </summary>
        public void ExpandElementPath(AccordionControlElement element, bool expanded) {
            if(element == null || element.AccordionControl == null)
                return;
            if(expanded)
                element.AccordionControl.ExpandElement(element, true);
            else
                element.AccordionControl.CollapseElement(element, true);
            ExpandElementPath(element.OwnerElement, expanded);
        }
        #endregion ExpandingElementsMethods

        /// <summary>
        /// Clears the cached paint appearances through reflection so changed appearance values take
        /// effect. It then redraws with ForceRedraw when the DirectX provider is enabled, or with
        /// Invalidate otherwise.
        /// </summary>
        public void InvalidateAppearance() {
            methodClearPaintAppearance.Invoke(base.ControlInfo, null);
            if(base.DirectXProvider.Enabled)
                base.ForceRedraw();
            else
                Invalidate();
        }
        /// <summary>
        /// Each property builds a new list on every read. MySelectedElements leaves out separators,
        /// and Selector exposes AllElements to the items binding.
        /// </summary>
        public List<AccordionControlElement> AllElements => GetElements();
        public List<AccordionControlElement> ExpandedElements => GetElements().Where(x => x.Expanded).ToList();
        public List<AccordionControlElement> MySelectedElements => SelectedElements.Where(x => !(x is AccordionControlSeparator)).ToList();
        public List<AccordionControlElement> SelectedElements => base.SelectedElements;
        public Expression<Func<IEnumerable<AccordionControlElement>>> Selector => () => AllElements;

        #region DrawElement
        /// <summary>
        /// Replaces the default drawing completely: background, expand button, image, then either
        /// context buttons or the link icon, then text. Setting Handled stops the base drawing, and
        /// the hand cursor shows only while buttons are drawn.
        /// </summary>
        void OnCustomDrawElement(object sender, CustomDrawElementEventArgs e) {
            e.DrawHeaderBackground();
            e.DrawExpandCollapseButton();
            e.DrawImage();
            if(ShouldDrawContextButtons(e)) {
                e.DrawContextButtons();
                ContextButtonsOptions.ItemCursor = Cursors.Hand;
            } else {
                CustomDrawLinkedIcon(e);
                ContextButtonsOptions.ItemCursor = Cursors.Default;
            }
            CustomDrawText(e);
            e.Handled = true;
        }
        /// <summary>
        /// Highlights the first case-insensitive match of the filter text. Trailing spaces are
        /// measured so that a space before the match still shifts the box. For example, for "Button
        /// Edit" and "edit", the match index is 7, and the box starts at TextBounds.X plus the
        /// width of "Button " and spans the width of "Edit". The text is drawn over the box.
        /// </summary>
        void CustomDrawText(CustomDrawElementEventArgs e) {
            string selectText = MayBe.Get(MayBe.Get(this, x => x.GetFilterControl()), x => x.FilterValue as string);
            if(HighlightSearchBrush == null || 
                string.IsNullOrEmpty(e.ObjectInfo.Text) ||
                string.IsNullOrEmpty(selectText)) {
                e.DrawText();
                return;
            }
            var index = e.ObjectInfo.Text.IndexOf(selectText, StringComparison.OrdinalIgnoreCase);
            if (index != -1) {
                var sf = new StringFormat(StringFormat.GenericDefault) {
                    FormatFlags = StringFormat.GenericDefault.FormatFlags | StringFormatFlags.MeasureTrailingSpaces
                };
                var sizeWord = e.Cache.CalcTextSize(e.ObjectInfo.Text.Substring(0, index), e.Appearance.Font, sf, 0).ToSize();
                var sizeSelectedWord = e.Cache.CalcTextSize(
                    e.ObjectInfo.Text.Substring(index, selectText.Length), e.Appearance.Font, sf, 0).ToSize();
                var highlightRect = new Rectangle(e.ObjectInfo.TextBounds.X + sizeWord.Width, e.ObjectInfo.TextBounds.Y, sizeSelectedWord.Width, e.ObjectInfo.TextBounds.Height);
                e.Cache.FillRectangle(HighlightSearchBrush, highlightRect);
            }
            e.DrawText();
        }
        /// <summary>
        /// Draws the link icon starting at the horizontal middle of the context button area, but
        /// only for hidden elements that the template skin also defines.
        /// </summary>
        void CustomDrawLinkedIcon(CustomDrawElementEventArgs e) {
            if(ShouldAddLinkImage(e.Element.Tag as ItemNavigationWrapper)) {
                e.Cache.DrawImage(LinkSmallSVGRendered,
                    new Point(e.ObjectInfo.ContextButtonsBounds.Location.X + e.ObjectInfo.ContextButtonsBounds.Width / 2,
                    e.ObjectInfo.ContextButtonsBounds.Location.Y));
            }
        }
        #endregion

        #region ContextButtons
        /// <summary>
        /// Buttons show only on pressed, hot or selected rows. A group row shows them only if its
        /// wrapper reports at least one hidden element for the template skin.
        /// </summary>
        bool ShouldDrawContextButtons(CustomDrawElementEventArgs e) {
            var info = e.ObjectInfo;
            if(!info.State.HasAnyFlag(ObjectState.Pressed, ObjectState.Hot, ObjectState.Selected))
                return false;
            var itemNavigationWrapper = e.Element.Tag as ItemNavigationWrapper;
            return e.Element.Style != ElementStyle.Group || itemNavigationWrapper.GetHiddenElements(itemNavigationWrapper.SkinItem.TemplateSkinName, true).Count() > 0;
        }
        /// <summary>
        /// Each button carries the wrapper in Tag, so code that handles the button can reach its
        /// item.
        /// </summary>
        static AccordionContextButton GetAccordionContextButton(ItemNavigationWrapper entity, Padding padding, SvgImage svgImage, string toolTip) {
            var copyButton = new AccordionContextButton();
            copyButton.Padding = padding;
            copyButton.ImageOptions.SvgImage = svgImage;
            copyButton.Tag = entity;
            copyButton.SuperTip = new SuperToolTip();
            copyButton.ToolTip = toolTip;
            return copyButton;
        }
        /// <summary>
        /// Group rows get a hidden underlined "Activate" link named ContextButtonActivateGroup.
        /// Non-skin groups also get the shared spacer in front of it.
        /// </summary>
        void AddGroupContextButtons(ItemNavigationWrapper entity, AccordionControlElement newItem) {
            AccordionContextButton activateButton;
            if(entity.Item is Skin) {
                activateButton = GetAccordionContextButton(entity, new Padding(0), null, string.Empty);
            } else {
                activateButton = GetAccordionContextButton(entity, new Padding(0), null, string.Empty);
                newItem.ContextButtons.Add(BlankContextButton);
            }
            activateButton.Name = "ContextButtonActivateGroup";
            activateButton.AllowHtmlText = DefaultBoolean.True;
            activateButton.AppearanceNormal.ForeColor = Color.FromArgb(19, 100, 196);
            activateButton.Caption = "<u>Activate</u>";
            activateButton.SuperTip = ActivateToolTip;
            activateButton.Visibility = ContextItemVisibility.Hidden;
            newItem.ContextButtons.Add(activateButton);
        }
        /// <summary>
        /// Hidden skin elements get the spacer, then a hidden "Activate" link named
        /// ContextButtonActivate, which is set apart from the group variant by name only.
        /// </summary>
        void AddHiddenSkinElementContextButtons(ItemNavigationWrapper entity, AccordionControlElement newItem) {
            newItem.ContextButtons.Add(BlankContextButton);
            var activateButton = GetAccordionContextButton(entity, new Padding(0), null, string.Empty);
            activateButton.Name = "ContextButtonActivate";
            activateButton.AllowHtmlText = DefaultBoolean.True;
            activateButton.AppearanceNormal.ForeColor = Color.FromArgb(19, 100, 196);
            activateButton.Caption = "<u>Activate</u>";
            activateButton.SuperTip = ActivateToolTip;
            activateButton.Visibility = ContextItemVisibility.Hidden;
            newItem.ContextButtons.Add(activateButton);
        }
        /// <summary>
        /// Regular skin elements get the spacer, then three copy buttons, each with a left padding
        /// of 5.
        /// </summary>
        void AddSkinElementContextButtons(ItemNavigationWrapper entity, AccordionControlElement newItem) {
            newItem.ContextButtons.Add(BlankContextButton);

            newItem.ContextButtons.Add(GetAccordionContextButton(entity, new Padding(5, 0, 0, 0), CopyOriginalNameSVG, "Copy Original Name"));
            newItem.ContextButtons.Add(GetAccordionContextButton(entity, new Padding(5, 0, 0, 0), CopyStylesSVG, "Copy Style"));
            newItem.ContextButtons.Add(GetAccordionContextButton(entity, new Padding(5, 0, 0, 0), CopyGraphicsSVG, "Copy Graphics"));
        }
        /// <summary>
        /// True only for a hidden element whose source element name exists in the template skin for
        /// the wrapper's product. ProductID is parsed into SkinProductId ignoring case, and
        /// Enum.Parse throws if it names no member.
        /// </summary>
        bool ShouldAddLinkImage(ItemNavigationWrapper entity) {
            if(entity == null)
                return false;
            var hiddenSkinElement = entity.Item as HiddenSkinElement;
            if(hiddenSkinElement == null)
                return false;
            var skinElement = hiddenSkinElement.SourceElement;
            var skinId = (SkinProductId)Enum.Parse(typeof(SkinProductId), entity.ProductID, true);
            var templateSkin = SkinManager.Default.GetSkin(skinId, entity.SkinItem.TemplateSkinName);
            return MayBe.Get(templateSkin, skin => skin[skinElement.ElementName] != null, false);
        }
        #endregion

        /// <summary>
        /// Recomputes the disabled group coloring starting from every non-null top-level element.
        /// </summary>
        public void UpdateGroupAppearance() {
            foreach(var element in this.Elements.Where(x => x != null)) {
                UpdateInactiveGroupAppearance(element);
            }
        }
        /// <summary>
        /// Climbs to the root first so the whole tree is recomputed; a root that is not a group is
        /// left alone.
        /// </summary>
        void UpdateInactiveGroupAppearance(AccordionControlElement element) {
            while(element.OwnerElement != null) element = element.OwnerElement;
            if(element.Style != ElementStyle.Group)
                return;
            UpdateInactiveGroupAppearanceCore(element);
        }
        /// <summary>
        /// Works bottom-up. A group counts as all hidden when each child group is all hidden and
        /// each item wraps a HiddenSkinElement; an empty group also counts as hidden. The &amp;=
        /// does not short-circuit, so every nested group still gets its color set.
        /// </summary>
        bool UpdateInactiveGroupAppearanceCore(AccordionControlElement element) {
            bool allAreHidden = true;
            foreach(var childElement in element.Elements) {
                if(childElement.Style == ElementStyle.Group) {
                    allAreHidden &= UpdateInactiveGroupAppearanceCore(childElement);
                } else {
                    allAreHidden &= (childElement.Tag as ItemNavigationWrapper).Item is HiddenSkinElement;
                }
            }
            if(allAreHidden) {
                element.Appearance.Normal.ForeColor = SkinManager.Default.Skins["SkinEditor"].CommonSkin.Colors["DisabledText"];
            } else {
                element.Appearance.Normal.ForeColor = Color.Empty;
            }
            return allAreHidden;
        }
        /// <summary>
        /// Inserts before the first sibling whose text sorts after the new text, using
        /// culture-aware CompareTo, so equal texts land after existing ones. For example, inserting
        /// B among A and C gives index 1.
        /// </summary>
        void InsertElementAlphabeticalOrder(AccordionControlElement accordionElement, AccordionControlElement ownerElement) {
            int index = 0;
            for(index = 0; index < ownerElement.Elements.Count; index++) {
                if(ownerElement.Elements[index].Text.CompareTo(accordionElement.Text) > 0) {
                    break;
                }
            }
            ownerElement.Elements.Insert(index, accordionElement);
        }
        /// <summary>
        /// Finds the new item by Name in RootSortList, changes its text to the list's display Text,
        /// and records the sort info. It then stops before the first root whose list position is
        /// greater. Roots not in the list, and separators, get -1 and are passed over. For example,
        /// with the list X, Y, Z and the roots X, Z, inserting Y gives index 1.
        /// </summary>
        int GetRootGroupIndex(AccordionControlElement newItem, ref RootSortInfo sortInfo) {
            int index;
            int newElementIndex = -1;
            for(int i = 0; i < NavigationHelper.RootSortList.Length; i++) {
                if(NavigationHelper.RootSortList[i].Name == newItem.Text) {
                    newItem.Text = NavigationHelper.RootSortList[i].Text;
                    sortInfo = NavigationHelper.RootSortList[i];
                    newElementIndex = i;
                    break;
                }
            }
            for(index = 0; index < Elements.Count; index++) {
                int currentIndex = -1;
                for(int j = 0; j < NavigationHelper.RootSortList.Length; j++) {
                    if(NavigationHelper.RootSortList[j].Text == Elements[index].Text &&
                        !(Elements[index] is AccordionControlSeparator)) {
                        currentIndex = j;
                        break;
                    }
                }
                if(currentIndex > newElementIndex) {
                    break;
                }
            }
            return index;
        }
        /// <summary>
        /// The bottom separator goes in first at index+1, then the top one at index, which pushes
        /// the item down. The result is separator, item, separator, with both separators carrying
        /// the group text.
        /// </summary>
        void UpdateRootGroupElement(AccordionControlElement newItem) {
            RootSortInfo sortInfo = null;
            var index = GetRootGroupIndex(newItem, ref sortInfo);
            Elements.Insert(index, newItem);
            if(sortInfo != null) {
                if(sortInfo.AddSeparatorBottom) {
                    Elements.Insert(index + 1, new AccordionControlSeparator() { Text = newItem.Text });
                }
                if(sortInfo.AddSeparatorTop) {
                    Elements.Insert(index, new AccordionControlSeparator() { Text = newItem.Text });
                }
            }
            newItem.Style = ElementStyle.Group;
        }
        /// <summary>
        /// Places the element under the first element whose wrapper is its parent, and turns that
        /// parent into a group. With checkContains, an element that already holds it is skipped, so
        /// an element already in place is not inserted twice. With no parent found, nothing
        /// changes.
        /// </summary>
        void UpdateElement(AccordionControlElement accordionElement, bool checkContains = false) {
            var entity = accordionElement.Tag as ItemNavigationWrapper;
            foreach(var item in GetElements()) {
                if(!checkContains || !item.Elements.Contains(accordionElement)) {
                    if(entity.IsParent(item.Tag as ItemNavigationWrapper)) {
                        item.Style = ElementStyle.Group;
                        InsertElementAlphabeticalOrder(accordionElement, item);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// The Tag holds the wrapper; IsContainerForItem compares against it and every other lookup
        /// reads it back.
        /// </summary>
        AccordionControlElement CreateContainerCore(ItemNavigationWrapper wrapper) {
            var container = new AccordionControlElement(ElementStyle.Item);
            container.Tag = wrapper;
            container.Text = wrapper.Name;
            return container;
        }
        AccordionControlElement CreateContainerForGroup(ItemNavigationWrapper wrapper) {
            var container = CreateContainerCore(wrapper);
            AddGroupContextButtons(wrapper, container);
            return container;
        }
        /// <summary>
        /// Hidden elements are drawn in the disabled text color, and their tooltip shows the source
        /// element's name.
        /// </summary>
        AccordionControlElement CreateContainerForHiddenSkinElement(ItemNavigationWrapper wrapper) {
            var skinIitem = (wrapper.Item as HiddenSkinElement);
            var container = CreateContainerCore(wrapper);
            container.Appearance.Normal.ForeColor = SkinManager.Default.Skins["SkinEditor"].CommonSkin.Colors["DisabledText"];
            container.SuperTip = new SuperToolTip();
            container.SuperTip.Items.Add(skinIitem.SourceElement.ElementName);
            AddHiddenSkinElementContextButtons(wrapper, container);
            return container;
        }
        AccordionControlElement CreateContainerForSkinElement(ItemNavigationWrapper wrapper) {
            var skinIitem = wrapper.Item as SkinElement;
            var container = CreateContainerCore(wrapper);
            container.SuperTip = new SuperToolTip();
            container.SuperTip.Items.Add(skinIitem.ElementName);
            AddSkinElementContextButtons(wrapper, container);
            return container;
        }

        #region NavigationViewStructure
        /// <summary>
        /// Chooses the container kind from the wrapper flags, checking the hidden element case
        /// before the skin element case; everything else gets the group layout. It then places the
        /// container either among the sorted roots or under its parent.
        /// </summary>
        public AccordionControlElement CreateContainerForItem(object item) {
            var wrapper = item as ItemNavigationWrapper;
            BeginUpdate();
            AccordionControlElement container;
            if(wrapper.IsHiddenSkinElementWrapper) {
                container = CreateContainerForHiddenSkinElement(wrapper);
            } else if(wrapper.IsSkinElementWrapper) {
                container = CreateContainerForSkinElement(wrapper);
            } else {
                container = CreateContainerForGroup(wrapper);
            }
            if(wrapper.IsRootGroupWrapper) {
                UpdateRootGroupElement(container);
            } else {
                UpdateElement(container);
            }
            EndUpdate();
            return container;
        }
        /// <summary>
        /// Before a container goes away, its children are appended to its owner and the owner's
        /// group color is recomputed. A top-level container keeps its children.
        /// </summary>
        void TryUngroup(AccordionControlElement container) {
            var ownerContainer = container.OwnerElement;
            if(ownerContainer != null) {
                ownerContainer.Elements.AddRange(container.Elements.ToArray());
                ownerContainer.Elements.Remove(container);
                UpdateInactiveGroupAppearance(ownerContainer);
            }
        }
        /// <summary>
        /// Ungroups and then disposes the container; a null container only runs BeginUpdate and
        /// EndUpdate.
        /// </summary>
        public void ClearContainerForItem(AccordionControlElement container, object item) {
            BeginUpdate();
            MayBe.Do(container, x => {
                TryUngroup(container);
                x.Dispose();
            });
            EndUpdate();
        }
        /// <summary>
        /// Containers match their items by equality of the wrapper stored in Tag.
        /// </summary>
        public bool IsContainerForItem(AccordionControlElement container, object item) {
            return object.Equals(container.Tag, item);
        }
        /// <summary>
        /// Root groups show the Text from RootSortList, not the wrapper name, so that is the
        /// expected text to compare against.
        /// </summary>
        bool ElementNameChanged(AccordionControlElement accordionElement, ItemNavigationWrapper wrapper) {
            string expectedName = wrapper.IsRootGroupWrapper ? NavigationHelper.RootSortList.FirstOrDefault(info => info.Name == wrapper.Name).Text : wrapper.Name;
            return accordionElement.Text.CompareTo(expectedName) != 0;
        }
        /// <summary>
        /// After the new name is set, the element is reinserted under the same owner at its
        /// alphabetical position. For groups, an ExpandStateChanged event is raised for the moved
        /// element.
        /// </summary>
        void RenameElement(AccordionControlElement accordionElement, ItemNavigationWrapper wrapper) {
            accordionElement.Text = wrapper.Name;
            var owner = accordionElement.OwnerElement;
            owner.Elements.Remove(accordionElement);
            InsertElementAlphabeticalOrder(accordionElement, owner);
            if(accordionElement.Style == ElementStyle.Group) {
                RaiseExpandStateChanged(new ExpandStateChangedEventArgs(accordionElement));
            }
        }
        /// <summary>
        /// Refreshes an existing container: non-root elements are placed again under their parent,
        /// a changed name triggers a rename, and then the group coloring of the element's tree is
        /// recomputed.
        /// </summary>
        public void PrepareContainerForItem(AccordionControlElement accordionElement, object item) {
            var wrapper = item as ItemNavigationWrapper;
            BeginUpdate();
            if(!wrapper.IsRootGroupWrapper) {
                UpdateElement(accordionElement, true);
            }
            if(ElementNameChanged(accordionElement, wrapper)) {
                RenameElement(accordionElement, wrapper);
            }
            UpdateInactiveGroupAppearance(accordionElement);
            EndUpdate();
        }
        #endregion
    }
}

#pragma warning restore 1591
