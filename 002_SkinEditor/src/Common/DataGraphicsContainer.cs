/*
 * Pairs the main image data with the glyph data; both are set at construction and can be replaced
 * only from this class or subclasses.
 */
namespace SkinEditor.Common
{
    public class DataGraphicsContainer
    {        
        public DataGraphicsContainer(DataImageContainer imageContainer, DataImageContainer glyphContainer)
        {
            Image = imageContainer;
            Glyph = glyphContainer;
        }
        public DataImageContainer Glyph { get; protected set; }
        public DataImageContainer Image { get; protected set; }        
    }
}
