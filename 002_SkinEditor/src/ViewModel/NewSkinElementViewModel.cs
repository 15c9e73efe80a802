/*
 * Creates a new skin element in a target skin, optionally with a default SVG image and glyph
 * loaded from embedded resources. The Parameter setter receives an object array: index 0 holds the
 * skin, whose element names feed the duplicate-name check. Index 1 is an output slot that
 * CreateSkinElement fills with the new element and the getter returns. Image and glyph share
 * GetContainerCore and differ only in resource, size, stretch mode and naming.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils.Svg;
using SkinEditor.Common;
using System.Drawing;

namespace SkinEditor.ViewModel
{
    public class NewSkinElementViewModel : ISupportParameter
    {
        const string DefaultSvgGlyphResourceName = "SkinEditor.Resources.SVGPrimitive.Glyph_States-Stars 10.svg";
        const string DefaultSvgImageResourceName = "SkinEditor.Resources.SVGPrimitive.Image B1 R0_NoBorder.svg";
        IEnumerable<string> existingSkinElementNames;
        object[] parameters;
        Skin targetSkin;

        public NewSkinElementViewModel()
        {
            // Four states by default; StateCount becomes the container's ImageCount, with the
            // states laid out vertically.
            StateCount = 4;
        }

        /// <summary>
        /// The SVG is read from the executing assembly's manifest resource and stored under the
        /// given key in a container sized to StateCount images.
        /// </summary>
        DataImageContainer GetContainerCore(string imageName, SvgImageNameKey svgImageNameKey, string resourceName, float scaleFactor)
        {
            DataImageContainer container = new DataImageContainer(null)
            {
                ScaleFactor = scaleFactor,
                Name = imageName,
                ImageCount = StateCount,
                Layout = SkinImageLayout.Vertical,
            };
            SvgImage svgImage = new SvgImage(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName));
            container.SvgImages.Add(svgImageNameKey, SvgBitmap.Create(svgImage));
            return container;
        }

        DataImageContainer GetGlyphContainer(SkinElement element)
        {
            if (!CreateDefaultGlyph)
                return null;
            // For a product id rendering as "Common" and an element named "MyButton", the name is
            // common\mybutton_glyph.png and the SVG key is common\mybutton_glyph[0].svg with index
            // 0.
            string name = GetGlyphName(element);
            SvgImageNameKey svgGlyphNameKey = GetSvgGlyphNameKey(element);
            var container = GetContainerCore(name, svgGlyphNameKey, DefaultSvgGlyphResourceName, element.ActualInfo.ScaleFactor);
            // The glyph is 10×10 and tiled, while the image in GetImageContainer is 32×32 and
            // stretched.
            container.SvgImageSize = new Size(10, 10);
            container.Stretch = SkinImageStretch.Tile;
            return container;
        }
        string GetGlyphName(SkinElement element)
        {
            return $@"{element.Owner.ProductId.ToString().ToLowerInvariant()}\{element.ElementName.ToLowerInvariant()}_glyph.png";
        }
        DataImageContainer GetImageContainer(SkinElement element)
        {
            if (!CreateDefaultImage)
                return null;
            string name = GetImageName(element);
            SvgImageNameKey svgImageNameKey = GetSvgImageNameKey(element);
            var container = GetContainerCore(name, svgImageNameKey, DefaultSvgImageResourceName, element.ActualInfo.ScaleFactor);
            container.SvgImageSize = new Size(32, 32);
            container.Stretch = SkinImageStretch.Stretch;
            return container;
        }
        string GetImageName(SkinElement element)
        {
            return $@"{element.Owner.ProductId.ToString().ToLowerInvariant()}\{element.ElementName.ToLowerInvariant()}.png";
        }
        SvgImageNameKey GetSvgGlyphNameKey(SkinElement element, int index = 0)
        {
            return new SvgImageNameKey($@"{element.Owner.ProductId.ToString().ToLowerInvariant()}\{element.ElementName.ToLowerInvariant()}_glyph[{index}].svg", index);
        }
        SvgImageNameKey GetSvgImageNameKey(SkinElement element, int index = 0)
        {
            return new SvgImageNameKey($@"{element.Owner.ProductId.ToString().ToLowerInvariant()}\{element.ElementName.ToLowerInvariant()}[{index}].svg", index);
        }

        /// <summary>
        /// The getter reads slot 1, so after CreateSkinElement the caller can read the new element
        /// back here. The setter expects an object[] and leaves the name list null when slot 0 is
        /// not a Skin.
        /// </summary>
        object ISupportParameter.Parameter
        {
            get
            {
                return parameters[1];
            }
            set
            {
                parameters = (object[])value;
                targetSkin = parameters[0] as Skin;
                existingSkinElementNames = MayBe.Get(targetSkin, skin => skin.Elements.Values.OfType<SkinElement>().Select(element => element.ElementName), null);
            }
        }
        protected bool CanCreateSkinElement()
        {
            // Names are compared ignoring case, so "Button" is rejected when "button" exists. The
            // Select query is deferred and re-enumerated on every check, and the check needs the
            // Skin supplied through Parameter.
            return !string.IsNullOrEmpty(ElementName) && existingSkinElementNames.All(name => string.Compare(name, ElementName, StringComparison.InvariantCultureIgnoreCase) != 0);
        }
        /// <summary>
        /// CreateDefaultGraphics is computed, so its change is raised by hand whenever either flag
        /// changes.
        /// </summary>
        protected void OnCreateDefaultGlyphChanged()
        {
            this.RaisePropertyChanged(x => x.CreateDefaultGraphics);
        }
        protected void OnCreateDefaultImageChanged()
        {
            this.RaisePropertyChanged(x => x.CreateDefaultGraphics);
        }
        protected void OnElementNameChanged()
        {
            this.RaiseCanExecuteChanged(x => x.CreateSkinElement());
        }
        public virtual bool CreateDefaultGlyph { get; set; }
        public bool CreateDefaultGraphics { get { return CreateDefaultGlyph || CreateDefaultImage; } }
        public virtual bool CreateDefaultImage { get; set; }
        /// <summary>
        /// The element is added to the skin and stored in slot 1 before any graphics are attached.
        /// The image and the glyph are attached only when their flag is set, because the container
        /// getters return null otherwise and MayBe.Do then skips.
        /// </summary>
        public void CreateSkinElement()
        {
            SkinBuilderElementInfo skinBuilderElementInfo = new SkinBuilderElementInfo();
            SkinElement newSkinElement = new SkinElement(targetSkin, ElementName, skinBuilderElementInfo);
            targetSkin.AddElement(newSkinElement);
            parameters[1] = newSkinElement;
            MayBe.Do(GetImageContainer(newSkinElement), container =>
            {
                ImageAndGlyphHelper.SetImage(newSkinElement, container, null, null);
            });
            MayBe.Do(GetGlyphContainer(newSkinElement), container =>
            {
                ImageAndGlyphHelper.SetGlyph(newSkinElement, container, null, null);
            });
        }
        public virtual string ElementName { get; set; }
        public virtual int StateCount { get; set; }
    }
}
