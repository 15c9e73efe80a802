// Stand-in for the DevExpress control library (DevExpress.XtraMap), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace DevExpress.XtraMap {
	public enum RenderMode { Auto, DirectX, GDIPlus }
	public enum ElementSelectionMode { None, Single, Multiple, Extended }
	[Flags] public enum ElementState { None = 0, Normal = 1, Highlight = 2, Selected = 4, All = 7 }
	public enum MapDotShapeKind { Circle, Rectangle }
	public enum BingMapKind { Area, Road, Hybrid }

	public partial class GeoPoint : DevExpress.Map.CoordPoint {
		public GeoPoint(double latitude, double longitude) : base(longitude, latitude) { }
	}
	public partial struct MapPoint {
		public MapPoint(double x, double y) { X = x; Y = y; }
		public double X { get; set; }
		public double Y { get; set; }
	}
	public partial class CoordPointCollection : List<DevExpress.Map.CoordPoint> { }

	public partial class ColorCollection : List<Color> { }

	/// <summary>Something drawn on a map layer.</summary>
	public partial class MapItem {
		public Color Fill { get; set; }
		public Color HighlightedFill { get; set; }
		public Color SelectedFill { get; set; }
		public int StrokeWidth { get; set; } = 1;
	}
	public partial class MapLine : MapItem {
		public DevExpress.Map.CoordPoint Point1 { get; set; }
		public DevExpress.Map.CoordPoint Point2 { get; set; }
	}
	public partial class MapRectangle : MapItem {
		public DevExpress.Map.CoordPoint Location { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
	}
	public partial class MapPolygon : MapItem {
		public CoordPointCollection Points { get; set; } = new CoordPointCollection();
	}
	public partial class MapPolyline : MapItem {
		public CoordPointCollection Points { get; set; } = new CoordPointCollection();
	}
	public partial class MapPointer : MapItem {
		public DevExpress.Map.CoordPoint Location { get; set; }
		public string Text { get; set; } = string.Empty;
	}
	public partial class MapCallout : MapPointer { }
	public partial class MapCustomElement : MapPointer {
		public ElementState BackgroundDrawingMode { get; set; } = ElementState.All;
	}
	public partial class MapPushpin : MapPointer { }
	public partial class MapDot : MapItem {
		public DevExpress.Map.CoordPoint Location { get; set; }
		public MapDotShapeKind ShapeKind { get; set; }
		public double Size { get; set; } = 5;
	}

	public partial class MapItemCollection : Collection<MapItem> {
		/// <summary>
		/// Both do nothing in this stub; in XtraMap they hold back redrawing until EndUpdate.
		/// </summary>
		public void BeginUpdate() { }
		public void EndUpdate() { }
	}

	public partial class MapDataAdapterBase { }
	public partial class MapItemStorage : MapDataAdapterBase {
		public MapItemCollection Items { get; } = new MapItemCollection();
	}
	/// <summary>Reads the shapes of a shapefile: keeps the streams' bytes.</summary>
	public partial class ShapefileDataAdapter : MapDataAdapterBase {
		public byte[] ShapeData { get; private set; }
		public byte[] AttributeData { get; private set; }
		public void LoadFromStream(Stream shapeStream, Stream attributeStream) {
			ShapeData = ReadAll(shapeStream);
			AttributeData = ReadAll(attributeStream);
		}
		static byte[] ReadAll(Stream s) {
			if(s == null) return null;
			using(var ms = new MemoryStream()) { s.CopyTo(ms); return ms.ToArray(); }
		}
	}

	public partial class ColorizerColorItem {
		public ColorizerColorItem(Color color) { Color = color; }
		public Color Color { get; set; }
	}
	public partial class GenericColorizerItemCollection<T> : Collection<T> {
		public void BeginUpdate() { }
		public void EndUpdate() { }
		public void AddRange(IEnumerable<T> items) { foreach(var i in items) Add(i); }
	}
	public partial class DoubleCollection : List<double> { }
	public partial interface IColorizerValueProvider { }
	public partial class ShapeAttributeValueProvider : IColorizerValueProvider {
		public string AttributeName { get; set; } = string.Empty;
	}
	public abstract partial class MapColorizer { }
	public partial class ChoroplethColorizer : MapColorizer {
		public DoubleCollection RangeStops { get; } = new DoubleCollection();
		public GenericColorizerItemCollection<ColorizerColorItem> ColorItems { get; } = new GenericColorizerItemCollection<ColorizerColorItem>();
		public IColorizerValueProvider ValueProvider { get; set; }
	}

	public abstract partial class MapDataProviderBase { }
	public partial class MapTileDataProviderBase : MapDataProviderBase { }
	public partial class BingMapDataProvider : MapTileDataProviderBase {
		public BingMapKind Kind { get; set; }
	}
	public partial class OpenStreetMapDataProvider : MapTileDataProviderBase {
	}
	public partial class InformationDataProviderBase : MapDataProviderBase { }
	public partial class BingSearchDataProvider : InformationDataProviderBase {
	}

	public abstract partial class LayerBase {
		public bool Visible { get; set; } = true;
	}
	public partial class VectorItemsLayer : LayerBase {
		public MapDataAdapterBase Data { get; set; }
		public MapColorizer Colorizer { get; set; }
	}
	public partial class ImageLayer : LayerBase {
		public MapTileDataProviderBase DataProvider { get; set; }
	}
	public partial class InformationLayer : LayerBase {
		public InformationDataProviderBase DataProvider { get; set; }
	}
	public partial class LayerCollection : Collection<LayerBase> { }

	public abstract partial class MapLegendBase {
	}
	public partial class ColorScaleLegend : MapLegendBase {
		public LayerBase Layer { get; set; }
	}
	public partial class LegendCollection : Collection<MapLegendBase> { }

	public abstract partial class MapOverlayItemBase {
		public Padding Margin { get; set; }
		public Padding Padding { get; set; }
	}
	public partial class MapOverlayImageItem : MapOverlayItemBase {
		public Image Image { get; set; }
	}
	public partial class MapOverlayTextItem : MapOverlayItemBase {
		public string Text { get; set; } = string.Empty;
		public ContentAlignment TextAlignment { get; set; }
	}
	public partial class MapOverlay {
		public ContentAlignment Alignment { get; set; }
		public Collection<MapOverlayItemBase> Items { get; } = new Collection<MapOverlayItemBase>();
		public Padding Margin { get; set; }
		public Padding Padding { get; set; }
		public bool Visible { get; set; } = true;
	}
	public partial class MapOverlayCollection : Collection<MapOverlay> { }

	public partial class MeasurementsOptions {
		public bool ShowToolbar { get; set; }
	}

	/// <summary>Edits the items of a map.</summary>
	public partial class MapEditor {
		public bool ShowEditorPanel { get; set; }
		/// <summary>
		/// Leaves the items unchanged in this stub, while XtraMap scales them about the origin.
		/// </summary>
		public void ScaleItems(IEnumerable<MapItem> items, double scaleX, double scaleY, MapPoint origin) { }
		public void ResetEditMode() { }
	}

	/// <summary>A map: layers of tiles, shapes and items. The stand-in keeps them and draws none.</summary>
	public partial class MapControl : BaseControl {
		public MapControl() { }
		public LayerCollection Layers { get; } = new LayerCollection();
		public LegendCollection Legends { get; } = new LegendCollection();
		public MapOverlayCollection Overlays { get; } = new MapOverlayCollection();
		public MeasurementsOptions Measurements { get; } = new MeasurementsOptions();
		public MapEditor MapEditor { get; } = new MapEditor();
		public ElementSelectionMode SelectionMode { get; set; }
		public RenderMode RenderMode { get; set; }
		public double ZoomLevel { get; set; } = 1;
	}
}
