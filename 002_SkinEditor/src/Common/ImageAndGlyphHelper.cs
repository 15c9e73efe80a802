/*
 * Static helpers the skin editor uses to read, replace, remove and undo the image and the glyph of
 * a skin element at a given DPI scale factor. They also keep per-element display names for image
 * states and cache small color-preview bitmaps. Each mutating method follows one pattern. When an
 * undo manager is given, it first pushes a snapshot container of the current state, with
 * UndoImageAction or UndoGraphicsAction as the callback, and sends an "UpdateUndoRedo" message. It
 * then picks ActualInfo if its scale factor matches, or else the ScaledInfo entry for that factor,
 * and writes a new or updated SkinImage/SkinGlyph. In most cases it finishes by running
 * SolidImageOptimizer and regenerating the scaled infos. Two static tables, the preview cache and
 * the SVG tag counters, are shared by all calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.Data.Utils;
using DevExpress.Skins;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Svg;
using SkinEditor.Services;
using SkinEditor.ViewModel;
using DevExpress.Mvvm;

namespace SkinEditor.Common {
	public static class ImageAndGlyphHelper {
		/// <summary>
		/// Separates state names inside the single stored setting string, so a name that contains
		/// this character is read back as two states.
		/// </summary>
		public const char ImageStateNamesDelimeter = '│';
		/// <summary>
		/// Keyed either by an SvgGradient or by a Color. Nothing in this class removes entries, so
		/// each distinct color or gradient renders only once.
		/// </summary>
		static Dictionary<object, Image> contextImageDictionary = new Dictionary<object, Image>();
		/// <summary>
		/// Template SVGs that are recolored by a palette replacing the color named "White".
		/// </summary>
		static SvgBitmap svgBitmap = new SvgBitmap(Properties.Resources.ContextColorPreview);
		static SvgBitmap svgEmptyColorBitmap = new SvgBitmap(Properties.Resources.ContextEmptyColorPreview);
		/// <summary>
		/// Example: the first call with Color.Red renders svgBitmap with "White" mapped to red and
		/// caches the result under Red. A later call with Red returns that same Image instance. The
		/// cached image is shared between callers, so disposing it would affect every later caller.
		/// </summary>
		public static Image GetColorPreviewContextImage(Color sourceColor, SvgGradient gradient = null) {
			Image image;
			// A gradient takes priority; when one is passed, sourceColor plays no part in the key
			// or the rendering.
			object key = gradient != null ? (object)gradient : sourceColor;
			if(contextImageDictionary.TryGetValue(key, out image)) return image;
			// An empty color with no gradient uses the empty-color template, cached under
			// Color.Empty.
			if(sourceColor.IsEmpty && gradient == null) {
				Image result = svgEmptyColorBitmap.Render(null);
				contextImageDictionary.Add(sourceColor, result);
				return result;
			}
			SvgPalette svgPalette = new SvgPalette();
			if(gradient != null)
				svgPalette.Colors.Add(new SvgColor("White", Color.Empty, string.Empty, 1, 0, false, 0, gradient));
			else
				svgPalette.Colors.Add(new SvgColor("White", sourceColor));
			image = svgBitmap.Render(svgPalette);
			contextImageDictionary.Add(key, image);
			return image;
		}
		/// <summary>
		/// Starts Explorer with /select, and quotes the path so that paths containing spaces stay
		/// one argument.
		/// </summary>
		public static void ShowFileInFolder(string file) {
			var args = string.Format("/select,\"{0}\"", file);
			SafeProcess.Start("explorer.exe", args);
		}
		/// <summary>
		/// Fallback names by position. Indexes 0 to 3 get these names; index 4 gives "State 4".
		/// </summary>
		static string[] DefaultNames = new string[] { "Normal", "Hover", "Pressed", "Disabled" };
		static string GetDefaultImageStateName(int index) {
			if(index >= DefaultNames.Count())
				return "State " + index;
			return DefaultNames[index];
		}
		/// <summary>
		/// Builds index + 1 names so that the requested index always exists. Example: index 5 with
		/// no stored setting gives "State 5".
		/// </summary>
		public static string GetImageOrGlyphStateName(SkinElement element, ISkinEditorSettingService settingService, int index) {
			return GetImageOrGlyphStateNames(element, settingService, index + 1)[index];
		}
		/// <summary>
		/// Stored names win position by position and defaults fill the rest. Example: stored "A│B"
		/// with imageCount 4 gives A, B, Pressed, Disabled. Stored names beyond imageCount are
		/// dropped, and imageCount 0 gives an empty array.
		/// </summary>
		public static string[] GetImageOrGlyphStateNames(SkinElement element, ISkinEditorSettingService settingService, int imageCount) {
			var displayName = settingService.GetProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinImageDisplayNames);
			string[] result = new string[0];
			if(displayName != null)
				result = displayName.Value.Split(ImageStateNamesDelimeter);
			string[] stateNames = new string[imageCount];
			for(int i = 0; i < imageCount; i++)
				stateNames[i] = result.Count() > i ? result[i] : GetDefaultImageStateName(i);
			return stateNames;
		}
		/// <summary>
		/// The count is at least index + 1 and at least the number of stored names, so names past
		/// index survive the rewrite. Defaults used to fill gaps are persisted as well. Example:
		/// stored "A" with index 2 saves "A│Hover│newName".
		/// </summary>
		public static void SetImageStateName(SkinElement element, ISkinEditorSettingService settingService, int index, string newName) {
			int imageCount = GetImageStateCount(element, settingService, index);
			string[] stateNames = GetImageOrGlyphStateNames(element, settingService, imageCount);
			stateNames[index] = newName;
			settingService.AddProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinImageDisplayNames, string.Join(ImageStateNamesDelimeter.ToString(), stateNames));
		}
		private static int GetImageStateCount(SkinElement element, ISkinEditorSettingService settingService, int index) {
			int result = index + 1;
			var displayName = settingService.GetProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinImageDisplayNames);
			if(displayName != null) {
				result = Math.Max(result, displayName.Value.Split(ImageStateNamesDelimeter).Count());
			};
			return result;
		}
		/// <summary>
		/// Reads the image, or the glyph when isGlyph is set, from ActualInfo if its scale factor
		/// equals dpiScaleFactor, otherwise from the ScaledInfo entry for that factor. Undo
		/// snapshots are built from this, and a null image gives a container with neither a bitmap
		/// nor SVG.
		/// </summary>
		internal static DataImageContainer GetDataImageContainer(SkinElement element, float dpiScaleFactor, bool isGlyph = false) {
			var image = element.Get(x => x.ActualInfo.ScaleFactor == dpiScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(dpiScaleFactor, x)).Get(x => isGlyph ? x.Glyph : x.Image);
			var container = new DataImageContainer(image);
			container.StoreProperties(image, dpiScaleFactor);
			return container;
		}
		/// <summary>
		/// The extension check is an exact string comparison, so only a lowercase ".svg" takes the
		/// SVG path; every other file is loaded as a bitmap.
		/// </summary>
		public static DataImageContainer GetDataImageContainer(string fullPath, SkinImage skinImage, int index = 0) {
			DataImageContainer container = new DataImageContainer(skinImage);
			container.Index = index;
			// Clears the palettes so the loaded file carries no palette over from skinImage.
			container.SvgPalettes.Clear();
			if(Path.GetExtension(fullPath) == ".svg") {
				container.SvgImages.Add(new SvgImageNameKey(fullPath, index), GetSvgBitmap(fullPath));
				container.Bitmap = null;
			} else {
				container.SvgImages.Clear();
				container.Bitmap = ImageHelper.LoadImageFromFileEx(fullPath) as Bitmap;
			}
			return container;
		}
		/// <summary>
		/// Resets the tag counters before cloning, so each loaded file numbers its element tags
		/// from 0. Clone calls GenerateElementId once per element.
		/// </summary>
		static SvgBitmap GetSvgBitmap(string fullPath) {
			SvgImage image = SvgImage.FromFile(fullPath);
			indexes.Clear();
			return new SvgBitmap(image.Clone(GenerateElementId));
		}
		/// <summary>
		/// Sets the element's "Tag" to its style name plus a counter for that name, with "Element"
		/// used for unnamed elements. Example: styles Fill, Fill and an empty one give Fill0,
		/// Fill1, Element0.
		/// </summary>
		public static void GenerateElementId(SvgElement element, Hashtable valueHash) {
			string value = element.StyleName;
			if(string.IsNullOrEmpty(value))
				value = "Element";
			valueHash["Tag"] = value + GetUniqueIndex(value);
}
		/// <summary>
		/// Counter per style name. Only GetSvgBitmap clears it, so calls made outside that path
		/// keep counting from earlier values.
		/// </summary>
		static Hashtable indexes = new Hashtable();
		/// <summary>
		/// Returns "0" the first time a name is seen, then "1", "2" and so on for that name.
		/// </summary>
		static string GetUniqueIndex(string styleName) {
			if(!indexes.Contains(styleName)) {
				indexes[styleName] = 0;
				return 0.ToString();
			}
			indexes[styleName] = (int)indexes[styleName] + 1;
			return indexes[styleName].ToString();
		}
		/// <summary>
		/// Creates a new SkinImage when the info has none; otherwise updates the existing instance
		/// in place. The undo parameters are the view model and false, which UndoImageAction reads
		/// as "image, not glyph".
		/// </summary>
		public static void SetImage(SkinElement element, DataImageContainer image, SkinItemViewModel viewModel, IUndoManager undoManager = null) {
			if(undoManager != null) {
				DataImageContainer undoImage = GetDataImageContainer(element, image.ScaleFactor, false);
				object[] parameters = new object[] { viewModel, false };
				undoManager.AddToUndoStack(element, "Operation with Image", UndoImageAction, undoImage, parameters);
				Messenger.Default.Send<string>("UpdateUndoRedo", viewModel);
			}
			element.Get(x => x.ActualInfo.ScaleFactor == image.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(image.ScaleFactor, x))
				.Do(x => x.Image = x.Image == null ? CreateSkinImageOrGlyph(element, image) : UpdateSkinImageOrGlyph(element, x.Image, image));
			// The optimizer always works on element.Info, whichever scale factor was edited.
			new SolidImageOptimizer(element, element.Info).Optimize();
			UpdateScaledInfoImage(element);
		}
		/// <summary>
		/// Regenerates the scaled infos for both the image and the glyph.
		/// </summary>
		internal static void UpdateScaledInfoTotal(SkinElement element) {
			UpdateScaledInfoImage(element);
			UpdateScaledInfoGlyph(element);
		}
		/// <summary>
		/// GenerateAndReplaceOwnScaledInfo replaces the whole scaled info for a factor. The
		/// existing glyph (GlyphCore) is saved and put back, so regenerating for an image change
		/// keeps a glyph that was already set.
		/// </summary>
		static void UpdateScaledInfoImage(SkinElement element) {
			foreach(var factor in SolidImageOptimizer.ScaledFactorsToGenerateHDPIImages) {
				SkinGlyph glyph = null;
				if(element.ScaledInfo.ContainsKey(factor)) {
					glyph = element.ScaledInfo[factor].GlyphCore;
					element.GenerateAndReplaceOwnScaledInfo(factor, true);
					if(glyph != null )
						element.ScaledInfo[factor].Glyph = glyph;
					continue;
				}
				element.GenerateAndReplaceOwnScaledInfo(factor, true);
			}
		}
		/// <summary>
		/// Mirror of UpdateScaledInfoImage: saves and restores the existing ImageCore, so only the
		/// glyph side is regenerated.
		/// </summary>
		static void UpdateScaledInfoGlyph(SkinElement element) {
			foreach(var factor in SolidImageOptimizer.ScaledFactorsToGenerateHDPIImages) {
				SkinImage image = null;
				if(element.ScaledInfo.ContainsKey(factor)) {
					image = element.ScaledInfo[factor].ImageCore;
					element.GenerateAndReplaceOwnScaledInfo(factor, true);
					if(image != null)
						element.ScaledInfo[factor].Image = image;
					continue;
				}
				element.GenerateAndReplaceOwnScaledInfo(factor, true);
			}
		}
		/// <summary>
		/// glyphCount comes from the current glyph's ImageCount, or else from the image's
		/// ImageCount, or else 1. Example: with no glyph and an image of 4 states, the new glyph
		/// gets ImageCount 4.
		/// </summary>
		public static void SetGlyph(SkinElement element, DataImageContainer image, SkinItemViewModel viewModel, IUndoManager undoManager = null) {
			if(undoManager != null) {
				DataImageContainer undoImage = GetDataImageContainer(element, image.ScaleFactor, true);
				object[] parameters = new object[] { viewModel, true };
				undoManager.AddToUndoStack(element, "Operation with Image", UndoImageAction, undoImage, parameters);
				Messenger.Default.Send<string>("UpdateUndoRedo", viewModel);
			}
			var glyphCount = element.Get(x => x.ActualInfo.ScaleFactor == image.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(image.ScaleFactor, x)).Get(x => x.Glyph).Get(x => x.ImageCount,
				element.Get(x => x.ActualInfo.ScaleFactor == image.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(image.ScaleFactor, x)).Get(x => x.Image).Get(x => x.ImageCount, 1));
			// Computed before the assignment below, because after it the glyph is no longer null.
			// The count is reapplied only for SVG sources or when a glyph is created for the first
			// time.
			bool shouldUpdateCount = image.IsSVG || element.Get(x => x.ActualInfo.ScaleFactor == image.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(image.ScaleFactor, x)).Get(x => x.Glyph == null, true);
			element.Get(x => x.ActualInfo.ScaleFactor == image.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(image.ScaleFactor, x))
				.Do(x => x.Glyph = x.Glyph == null ? CreateSkinImageOrGlyph(element, image, true) as SkinGlyph : UpdateSkinImageOrGlyph(element, x.Glyph, image) as SkinGlyph);
			if(shouldUpdateCount) {
				element.Get(x => x.ActualInfo.ScaleFactor == image.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(image.ScaleFactor, x)).Do(x => x.Glyph.ImageCount = glyphCount);
			}
			new SolidImageOptimizer(element, element.Info).Optimize();
			UpdateScaledInfoGlyph(element);
		}
		/// <summary>
		/// Writes one state (index) of the image. If BeforeCreateStateImage or
		/// BeforeUpdateStateImage rejects the container, the image is left as it was. The undo
		/// entry has already been pushed by then, and the optimizer and regeneration still run.
		/// </summary>
		public static void SetStateImage(SkinElement element, DataImageContainer imageContainer, int index, SkinItemViewModel viewModel, IUndoManager undoManager = null) {
			if(undoManager != null) {
				DataImageContainer undoImage = GetDataImageContainer(element, imageContainer.ScaleFactor, false);
				object[] parameters = new object[] { viewModel, false };
				undoManager.AddToUndoStack(element, "Operation with Image", UndoImageAction, undoImage, parameters);
				Messenger.Default.Send<string>("UpdateUndoRedo", viewModel);
			}
			var info = element.Get(x => x.ActualInfo.ScaleFactor == imageContainer.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(imageContainer.ScaleFactor, x));
			if(info.Image == null) {
				if(BeforeCreateStateImage(imageContainer, index))
					info.Image = CreateSkinImageOrGlyph(element, imageContainer);
			} else {
				if(BeforeUpdateStateImage(imageContainer, index))
					info.Image = UpdateSkinImageOrGlyph(element, info.Image, imageContainer);
			}
			new SolidImageOptimizer(element, element.Info).Optimize();
			UpdateScaledInfoImage(element);
		}
		/// <summary>
		/// Glyph counterpart of SetStateImage. ImageCount is not adjusted here, unlike in SetGlyph.
		/// </summary>
		public static void SetStateGlyph(SkinElement element, DataImageContainer imageContainer, int index, SkinItemViewModel viewModel, IUndoManager undoManager = null) {
			if(undoManager != null) {
				DataImageContainer undoImage = GetDataImageContainer(element, imageContainer.ScaleFactor, true);
				object[] parameters = new object[] { viewModel, true };
				undoManager.AddToUndoStack(element, "Operation with Image", UndoImageAction, undoImage, parameters);
				Messenger.Default.Send<string>("UpdateUndoRedo", viewModel);
			}
			var info = element.Get(x => x.ActualInfo.ScaleFactor == imageContainer.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(imageContainer.ScaleFactor, x));
			if(info.Glyph == null) {
				if(BeforeCreateStateImage(imageContainer, index))
					info.Glyph = CreateSkinImageOrGlyph(element, imageContainer, true) as SkinGlyph;
			}
			else {
				if(BeforeUpdateStateImage(imageContainer, index))
					info.Glyph = UpdateSkinImageOrGlyph(element, info.Glyph, imageContainer) as SkinGlyph;
			}
			new SolidImageOptimizer(element, element.Info).Optimize();
			UpdateScaledInfoGlyph(element);
		}
		/// <summary>
		/// Narrows an SVG container to the single state being written. It picks the SVG whose key
		/// Index equals the container's Index, falling back to key 0, and the palette at the
		/// container's Index. If either is missing it returns false. Non-SVG containers always
		/// pass. Example: Index 2 with target 3 stores the image under key 0 and the palette under
		/// key 3.
		/// </summary>
		static bool BeforeCreateStateImage(DataImageContainer imageContainer, int targetStateIndex) {
			if(imageContainer.IsSVG) {
				SvgImageNameKey index = imageContainer.SvgImages.Get(x => x.Keys).FirstOrDefault(key => key.Index == imageContainer.Index);
				if(index == null)
					index = imageContainer.SvgImages.Get(x => x.Keys).FirstOrDefault(key => key.Index == 0);
				object image = imageContainer.Get(x => imageContainer.SvgImages[index]);
				SvgPalette palette = imageContainer.SvgPalettes.Get(x => x[imageContainer.Index]);
				if(palette == null || image == null) return false;
				imageContainer.SvgImages.Clear();
				imageContainer.SvgPalettes.Clear();
				imageContainer.SvgImages.Add(new SvgImageNameKey(imageContainer.Name, 0), image);
				imageContainer.SvgPalettes.Add(new SvgPaletteKey(targetStateIndex, string.Empty), palette);
			}
			return true;
		}
		/// <summary>
		/// Same selection as BeforeCreateStateImage, but the image is keyed by targetStateIndex
		/// rather than 0, so the update lands in that state's slot of the existing image.
		/// </summary>
		static bool BeforeUpdateStateImage(DataImageContainer imageContainer, int targetStateIndex) {
			if(imageContainer.IsSVG) {
				SvgImageNameKey index = imageContainer.SvgImages.Get(x => x.Keys).FirstOrDefault(key => key.Index == imageContainer.Index);
				if(index == null)
					index = imageContainer.SvgImages.Get(x => x.Keys).FirstOrDefault(key => key.Index == 0);
				object image = imageContainer.Get(x => imageContainer.SvgImages[index]);
				SvgPalette palette = imageContainer.SvgPalettes.Get(x => x[imageContainer.Index]);
				if(palette == null || image == null) return false;
				imageContainer.SvgImages.Clear();
				imageContainer.SvgPalettes.Clear();
				imageContainer.SvgImages.Add(new SvgImageNameKey(imageContainer.Name, targetStateIndex), image);
				imageContainer.SvgPalettes.Add(new SvgPaletteKey(targetStateIndex, string.Empty), palette);
			}
			return true;
		}
		/// <summary>
		/// parameters[0] is the view model and parameters[1] the isGlyph flag, as pushed by the Set
		/// and Remove methods. The current state is captured before anything is restored and
		/// returned as the replaced value.
		/// </summary>
		static object UndoImageAction(object ownerKey, object undoRedoValue, object[] parameters) {
			DataImageContainer undoImage = undoRedoValue as DataImageContainer;
			SkinElement element = ownerKey as SkinElement;
			SkinItemViewModel viewModel = parameters[0] as SkinItemViewModel;
			bool isGlyph = (bool)parameters[1];
			DataImageContainer currentImageContainer = GetDataImageContainer(element, undoImage.ScaleFactor, isGlyph);
			// A snapshot with neither a bitmap nor SVG means there was no image or glyph before
			// the change, so restoring means clearing it. Only the image path reruns the
			// optimizer.
			if(undoImage.Bitmap == null && !undoImage.IsSVG) {
				if(isGlyph){
					element.Get(x => x.ActualInfo.ScaleFactor == undoImage.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(undoImage.ScaleFactor, x)).Do(x => x.Glyph = null);
					UpdateScaledInfoGlyph(element);
				}else{
					element.Get(x => x.ActualInfo.ScaleFactor == undoImage.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(undoImage.ScaleFactor, x)).Do(x => x.Image = null);
					new SolidImageOptimizer(element, element.Info).Optimize();
					UpdateScaledInfoImage(element);
				}
				return currentImageContainer;
			}
			if(isGlyph){
				element.Get(x => x.ActualInfo.ScaleFactor == undoImage.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(undoImage.ScaleFactor, x)).Do(x => x.Glyph = CreateSkinImageOrGlyph(element, undoImage, true) as SkinGlyph);
				UpdateScaledInfoGlyph(element);
			}else{
				element.Get(x => x.ActualInfo.ScaleFactor == undoImage.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(undoImage.ScaleFactor, x)).Do(x => x.Image = CreateSkinImageOrGlyph(element, undoImage));
				new SolidImageOptimizer(element, element.Info).Optimize();
				UpdateScaledInfoImage(element);
			}
			return currentImageContainer;
		}
		/// <summary>
		/// For SVG sources without a key 0 entry, copies the entry at source.Index under ("", 0) so
		/// the new image has a base state. Note that this adds to the caller's container. The
		/// result is always a new instance, filled by UpdateName and RestoreProperties.
		/// </summary>
		static SkinImage CreateSkinImageOrGlyph(SkinElement element, DataImageContainer source, bool isGlyph = false) {
			if(source.IsSVG) {
				if(!source.SvgImages.Keys.Any(x => x.Index == 0)) {
					source.SvgImages.Get(x => x.Keys).Get(x => x.FirstOrDefault(key => key.Index == source.Index)).Do(x => {
						source.SvgImages.Add(new SvgImageNameKey(string.Empty, 0), source.SvgImages[x]);
					});
				}
			}
			SkinImage result = isGlyph ? new SkinGlyph(null, source.Name) : new SkinImage(null, source.Name);
			source.UpdateName(element, !isGlyph, true);
			source.RestoreProperties(result);
			return result;
		}
		/// <summary>
		/// Copies the entry at source.Index to key 0 only when neither the source nor the existing
		/// image has a key 0. The existing instance is updated through UpdateProperties and
		/// returned, not replaced.
		/// </summary>
		static SkinImage UpdateSkinImageOrGlyph(SkinElement element, SkinImage image, DataImageContainer source) {
			if(source.IsSVG) {
				if(!source.SvgImages.Keys.Any(x => x.Index == 0)) {
					if(!image.SvgImages.Keys.Any(x => x.Index == 0)) {
						source.SvgImages.Get(x => x.Keys).Get(x => x.FirstOrDefault(key => key.Index == source.Index)).Do(x => {
							source.SvgImages.Add(new SvgImageNameKey(string.Empty, 0), source.SvgImages[x]);
						});
					}
				}
			}
			source.UpdateName(element, !(image is SkinGlyph), true);
			source.UpdateProperties(image);
			return image;
		}
		/// <summary>
		/// For SVG, removes only the image and palette entries whose key Index equals index, and
		/// drops the whole image once no key 0 entry remains. Example: with states 0, 1 and 2,
		/// removing 1 keeps the image; removing 0 sets it to null. A bitmap image is dropped
		/// entirely whatever the index. No optimizer run or scaled-info regeneration follows.
		/// </summary>
		public static void RemoveImage(SkinElement element, float dpiScaleFactor, int index, SkinItemViewModel viewModel, IUndoManager undoManager = null) {
			if(undoManager != null) {
				DataImageContainer undoImage = GetDataImageContainer(element, dpiScaleFactor, false);
				object[] parameters = new object[] { viewModel, false };
				undoManager.AddToUndoStack(element, "Operation with Image", UndoImageAction, undoImage, parameters);
				Messenger.Default.Send<string>("UpdateUndoRedo", viewModel);
			}
			element.Get(x => x.ActualInfo.ScaleFactor == dpiScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(dpiScaleFactor, x)).Do(info => {
				if(info.Image.HasSvgImage) {
					info.Image.SvgImages.Get(x => x.Keys).Get(x => x.FirstOrDefault(key => key.Index == index)).Do(x => {
						info.Image.SvgImages.Remove(x);
					});
					info.Image.SvgPalettes.Get(x => x.Keys).Get(x => x.FirstOrDefault(key => key.Index == index)).Do(x => {
						info.Image.SvgPalettes.Remove(x);
					});
					if(!info.Image.Get(x => x.SvgImages.Get(y => y.Keys)).Get(x => x.Any(z => z.Index == 0), false))
						info.Image = null;
				} else
					info.Image = null;
			});
		}
		/// <summary>
		/// Glyph counterpart of RemoveImage, with the same rule that losing key 0 drops the whole
		/// glyph.
		/// </summary>
		public static void RemoveGlyph(SkinElement element, float dpiScaleFactor, int index, SkinItemViewModel viewModel, IUndoManager undoManager = null) {
			if(undoManager != null) {
				DataImageContainer undoImage = GetDataImageContainer(element, dpiScaleFactor, true);
				object[] parameters = new object[] { viewModel, true };
				undoManager.AddToUndoStack(element, "Operation with Image", UndoImageAction, undoImage, parameters);
				Messenger.Default.Send<string>("UpdateUndoRedo", viewModel);
			}
			element.Get(x => x.ActualInfo.ScaleFactor == dpiScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(dpiScaleFactor, x)).Do(info => {
				if(info.Glyph.HasSvgImage) {
					info.Glyph.SvgImages.Get(x => x.Keys).Get(x => x.FirstOrDefault(key => key.Index == index)).Do(x => {
						info.Glyph.SvgImages.Remove(x);
					});
					info.Glyph.SvgPalettes.Get(x => x.Keys).Get(x => x.FirstOrDefault(key => key.Index == index)).Do(x => {
						info.Glyph.SvgPalettes.Remove(x);
					});
					if(!info.Glyph.Get(x => x.SvgImages.Get(y => y.Keys)).Get(x => x.Any(z => z.Index == 0), false))
						info.Glyph = null;
				} else
					info.Glyph = null;
			});
		}
		/// <summary>
		/// Always builds a new SkinImage and discards the existing one instead of updating it in
		/// place.
		/// </summary>
		public static void SetImageForceCreate(SkinElement element, DataImageContainer image, SkinItemViewModel viewModel, IUndoManager undoManager = null) {
			if(undoManager != null) {
				DataImageContainer undoImage = GetDataImageContainer(element, image.ScaleFactor, false);
				object[] parameters = new object[] { viewModel, false };
				undoManager.AddToUndoStack(element, "Operation with Image", UndoImageAction, undoImage, parameters);
				Messenger.Default.Send<string>("UpdateUndoRedo", viewModel);
			}
			element.Get(x => x.ActualInfo.ScaleFactor == image.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(image.ScaleFactor, x)).Do(x => x.Image = CreateSkinImageOrGlyph(element, image));
			new SolidImageOptimizer(element, element.Info).Optimize();
			UpdateScaledInfoImage(element);
		}
		/// <summary>
		/// Always builds a new SkinGlyph. Unlike SetGlyph, it does not reapply ImageCount.
		/// </summary>
		public static void SetGlyphForceCreate(SkinElement element, DataImageContainer image, SkinItemViewModel viewModel, IUndoManager undoManager = null) {
			if(undoManager != null) {
				DataImageContainer undoImage = GetDataImageContainer(element, image.ScaleFactor, true);
				object[] parameters = new object[] { viewModel, true };
				undoManager.AddToUndoStack(element, "Operation with Image", UndoImageAction, undoImage, parameters);
				Messenger.Default.Send<string>("UpdateUndoRedo", viewModel);
			}
			element.Get(x => x.ActualInfo.ScaleFactor == image.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(image.ScaleFactor, x)).Do(x => x.Glyph = CreateSkinImageOrGlyph(element, image, true) as SkinGlyph);
			new SolidImageOptimizer(element, element.Info).Optimize();
			UpdateScaledInfoGlyph(element);
		}
		/// <summary>
		/// Replaces the image and the glyph together under a single undo entry. Each is written at
		/// its own container's scale factor, which may differ. The undo parameters hold only the
		/// view model, because UndoGraphicsAction needs no isGlyph flag.
		/// </summary>
		public static void SetGraphicsForceCreate(SkinElement element, DataGraphicsContainer graphics, SkinItemViewModel viewModel, IUndoManager undoManager = null) {
			if(undoManager != null) {
				DataImageContainer undoImage = GetDataImageContainer(element, graphics.Image.ScaleFactor, false);
				DataImageContainer undoGlyph = GetDataImageContainer(element, graphics.Glyph.ScaleFactor, true);
				object[] parameters = new object[] { viewModel };
				undoManager.AddToUndoStack(element, "Operation with Graphics", UndoGraphicsAction, new DataGraphicsContainer(undoImage, undoGlyph), parameters);
				Messenger.Default.Send<string>("UpdateUndoRedo", viewModel);
			}
			element.Get(x => x.ActualInfo.ScaleFactor == graphics.Image.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(graphics.Image.ScaleFactor, x)).Do(x => x.Image = CreateSkinImageOrGlyph(element, graphics.Image));
			element.Get(x => x.ActualInfo.ScaleFactor == graphics.Glyph.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(graphics.Glyph.ScaleFactor, x)).Do(x => x.Glyph = CreateSkinImageOrGlyph(element, graphics.Glyph, true) as SkinGlyph);
			new SolidImageOptimizer(element, element.Info).Optimize();
			UpdateScaledInfoTotal(element);
		}
		/// <summary>
		/// Captures the current image and glyph, then recreates the glyph first and the image
		/// second from the snapshot. There is no empty-snapshot check here, so both are always
		/// rebuilt. It returns the replaced pair.
		/// </summary>
		static object UndoGraphicsAction(object ownerKey, object undoRedoValue, object[] parameters) {
			DataGraphicsContainer undoGraphics = undoRedoValue as DataGraphicsContainer;
			SkinElement element = ownerKey as SkinElement;
			SkinItemViewModel viewModel = parameters[0] as SkinItemViewModel;
			DataImageContainer currentImage = GetDataImageContainer(element, undoGraphics.Image.ScaleFactor, false);
			DataImageContainer currentGlyph = GetDataImageContainer(element, undoGraphics.Glyph.ScaleFactor, true);
			element.Get(x => x.ActualInfo.ScaleFactor == undoGraphics.Glyph.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(undoGraphics.Glyph.ScaleFactor, x)).Do(x => x.Glyph = CreateSkinImageOrGlyph(element, undoGraphics.Glyph, true) as SkinGlyph);
			element.Get(x => x.ActualInfo.ScaleFactor == undoGraphics.Image.ScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(undoGraphics.Image.ScaleFactor, x)).Do(x => x.Image = CreateSkinImageOrGlyph(element, undoGraphics.Image));
			new SolidImageOptimizer(element, element.Info).Optimize();
			UpdateScaledInfoTotal(element);
			return new DataGraphicsContainer(currentImage, currentGlyph);
		}
	}
}
