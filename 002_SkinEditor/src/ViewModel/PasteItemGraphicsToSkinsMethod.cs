using System.Collections.Generic;
using DevExpress.Skins;
using SkinEditor.Services;

namespace SkinEditor.ViewModel {
    /// <summary>
    /// Shape of the PasteHelper methods that paste a copied element's image, glyph or both into
    /// the chosen elements of other skin items.
    /// </summary>
    public delegate void PasteItemGraphicsToSkinsMethod(SkinElement sourceElement, Dictionary<SkinItemViewModel, List<SkinElement>> targets, IUndoManager undoManager, bool useTargetAsSource);
}
