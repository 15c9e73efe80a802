/*
 * Builds a skin preview page around a DevExpress map control: it fills the map with sample shapes,
 * a country shapefile, an optional tile layer and a search layer, and lets the checkboxes, combo
 * boxes and radio buttons in the top panel switch these on and off. Most handlers write one
 * control's state straight into a map property, so setting a control in code applies it to the map
 * as well. The choropleth colorizer is rebuilt from the current look and feel whenever the
 * colorizer combo changes or the skin is updated. StorePreview and RestorePreview save and reapply
 * the control state through string keys.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils.MVVM;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using System.Drawing;
using DevExpress.XtraMap;
using System.Reflection;
using DevExpress.Map;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraMap.Native;

namespace SkinEditor.Preview {
    [ViewType("Map")]
    public partial class PreviewMap : PreviewObjectBase {
        /// <summary>
        /// InitializeMap must run after InitializeComponent, because it adds layers and legends to
        /// mapControl1, which only exists once the designer code has run.
        /// </summary>
        public PreviewMap() {
            InitializeComponent();
            InitializeMap();
            // The designer creates the overlay hidden. Checking this box fires
            // chkOverlays_CheckedChanged, which makes every overlay visible.
            this.chkOverlays.Checked = true;
            chkShowEditorPanel.Checked = true;

            // These lines copy the current layer visibility into the checkboxes. Any handler that
            // fires writes the same value back, so the map does not change.
            this.chkCountries.Checked = this.shapeFileLayer.Visible;
            this.chkItemsLayer.Checked = this.itemsLayer.Visible;
            this.chkSearch.Checked = this.informationLayer.Visible;
            // The two radio buttons start as opposites, chosen from the map's current render mode.
            this.rbGdiPlus.Checked = this.mapControl1.RenderMode == RenderMode.GDIPlus;
            this.rbDirectX.Checked = !this.rbGdiPlus.Checked;
        }

        /// <summary>
        /// Sets up the layers and their data. Items go into itemStorage, which itemsLayer reads.
        /// The countries come from an embedded shapefile. The tile providers are only created here
        /// and are attached later by the ImageTiles combo.
        /// </summary>
        void InitializeMap() {
            // This starts as an empty colorizer. ColorizerUpdate later replaces it with one that
            // has range stops and colors.
            var colorizer = new ChoroplethColorizer();
            this.shapeFileLayer.Colorizer = colorizer;
            mapControl1.Legends.Add(legend);
            // The legend is bound to the country layer, so it shows that layer's colorizer.
            legend.Layer = shapeFileLayer;
            this.itemsLayer.Data = this.itemStorage;

            // Multiple selection lets several items be selected at once, so the Select fill color
            // can be seen on more than one item.
            this.mapControl1.SelectionMode = ElementSelectionMode.Multiple;
            var line = new MapLine() {
                Point1 = new GeoPoint(-30, -40),
                Point2 = new GeoPoint(30, -40)
            };
            this.itemStorage.Items.Add(line);
            var rect = new MapRectangle() {
                Width = 3000,
                Height = 3000,
                Location = new GeoPoint(0, -30)
            };
            this.itemStorage.Items.Add(rect);

            AddCustomElements();
            AddPushpins();

            AddCallout();

            var poly = new MapPolygon() {
                Points = new CoordPointCollection()
                    {
                        new GeoPoint(40, -50),
                        new GeoPoint(30, -50),
                        new GeoPoint(35, -30),
                        new GeoPoint(60, -20),
                        new GeoPoint(60, -40),
                    }
            };
            this.itemStorage.Items.Add(poly);

            var polyline = new MapPolyline() {
                Points = new CoordPointCollection()
                    {
                        new GeoPoint(-20, 75),
                        new GeoPoint(0, 80),
                        new GeoPoint(-20, 90),
                        new GeoPoint(-5, 100),
                    }
            };
            // These two items are kept in fields so colorEdit1_ColorChanged can recolor them
            // later. They sit at longitude 140, at latitudes 80 and 60.
            this.coloredCallout =
            new MapCallout() {
                Text = "Colored",
                Location = new GeoPoint(80, 140),
            };
            this.coloredCustomElement =
            new MapCustomElement() {
                Text = "Colored",
                Location = new GeoPoint(60, 140),
            };

            this.itemStorage.Items.Add(this.coloredCallout);
            this.itemStorage.Items.Add(this.coloredCustomElement);

            this.itemStorage.Items.Add(polyline);

            var dot = new MapDot()
            {
                Location = new GeoPoint(-60, -150),
                ShapeKind = MapDotShapeKind.Circle,
                Size = 30
            };
            this.itemStorage.Items.Add(dot);

            var dot2 = new MapDot()
            {
                Location = new GeoPoint(-60, 0),
                ShapeKind = MapDotShapeKind.Rectangle,
                Size = 30
            };
            this.itemStorage.Items.Add(dot2);

            // The stream resource names must match the embedded resource names exactly. Both
            // streams are kept in fields after loading.
            dbfStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SkinEditor.Resources.Countries.dbf");
            shpStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SkinEditor.Resources.Countries.shp");
            ShapefileDataAdapter adapter = new ShapefileDataAdapter();
            this.shapeFileLayer.Data = adapter;
            // The adapter is assigned to the layer before the shapefile is loaded, reading the
            // .shp geometry together with the .dbf attributes. ColorizerUpdate later reads the
            // GDP_MD_EST attribute from this data.
            adapter.LoadFromStream(shpStream, dbfStream);

            // The tile layer starts hidden and with no provider. comboBox2_SelectedIndexChanged
            // gives it a provider and shows it.
            this.tilesLayer.Visible = false;
            // The layers are added in this order: tiles, countries, shapes, search.
            mapControl1.Layers.Add(tilesLayer);
            bingDataProvider = new BingMapDataProvider();
            openStreetProvider = new OpenStreetMapDataProvider();
            informationLayer.DataProvider = new BingSearchDataProvider();
            mapControl1.Layers.Add(shapeFileLayer);
            mapControl1.Layers.Add(itemsLayer);
            mapControl1.Layers.Add(informationLayer);

            // This scales only the first dot, by the factors 1.0 and 1.5 around MapPoint(0, 0).
            // ResetEditMode then takes the editor out of any edit mode.
            mapControl1.MapEditor.ScaleItems(new MapItem[] { dot }, 1.0, 1.5, new MapPoint(0, 0));
            mapControl1.MapEditor.ResetEditMode();
        }

        /// <summary>
        /// Adds a callout with a crosshair on its anchor. The first line runs along latitude -20
        /// from longitude -110 to -90. The second runs along longitude -100 from latitude -10 to
        /// -30. They cross at (-20, -100), the callout's Location, which shows where the callout is
        /// pinned.
        /// </summary>
        void AddCallout() {
            var callout = new MapCallout() {
                Location = new GeoPoint(-20, -100),
                Text = "Map callout ! 123"
            };
            var line = new MapLine() {
                Point1 = new GeoPoint(-20, -110),
                Point2 = new GeoPoint(-20, -90),
                StrokeWidth = 1
            };
            var line2 = new MapLine() {
                Point1 = new GeoPoint(-10, -100),
                Point2 = new GeoPoint(-30, -100),
                StrokeWidth = 1
            };
            this.itemStorage.Items.Add(line);
            this.itemStorage.Items.Add(line2);
            this.itemStorage.Items.Add(callout);
        }

        /// <summary>
        /// Adds one pushpin with one letter and one with long text, so both label sizes can be
        /// seen.
        /// </summary>
        void AddPushpins() {
            var pushpin = new MapPushpin() {
                Location = new GeoPoint(70, -50),
                Text = "A"
            };
            this.itemStorage.Items.Add(pushpin);
            pushpin = new MapPushpin() {
                Location = new GeoPoint(56, -110),
                Text = "Long pushpin text"
            };
            this.itemStorage.Items.Add(pushpin);
            AddAdjustingPin();
        }

        /// <summary>
        /// Adds a pushpin with no text, marked by the same kind of crosshair. The lines cross at
        /// (15, 150), the pin's Location.
        /// </summary>
        void AddAdjustingPin() {
            var pushpin = new MapPushpin() {
                Location = new GeoPoint(15, 150),
            };
            var line = new MapLine() {
                Point1 = new GeoPoint(15, 140),
                Point2 = new GeoPoint(15, 160),
                StrokeWidth = 1
            };
            var line2 = new MapLine() {
                Point1 = new GeoPoint(5, 150),
                Point2 = new GeoPoint(25, 150),
                StrokeWidth = 1
            };
            this.itemStorage.Items.Add(line);
            this.itemStorage.Items.Add(line2);
            this.itemStorage.Items.Add(pushpin);
        }

        /// <summary>
        /// Adds four custom elements with text of different lengths. Three are stacked along
        /// longitude 40, at latitudes 70, 50 and 30. UpdateCustomElementsBackgroundVisibility later
        /// changes the background of all of them.
        /// </summary>
        void AddCustomElements() {
            var custom = new MapCustomElement() {
                Text = "Custom",
                Location = new GeoPoint(70, 40)
            };
            this.itemStorage.Items.Add(custom);
            custom = new MapCustomElement() {
                Text = "Custom 123",
                Location = new GeoPoint(50, 40)
            };
            this.itemStorage.Items.Add(custom);
            custom = new MapCustomElement() {
                Text = "Long text test custom element !",
                Location = new GeoPoint(30, 40)
            };
            this.itemStorage.Items.Add(custom);
            custom = new MapCustomElement() {
                Text = "C",
                Location = new GeoPoint(78, 50)
            };
            this.itemStorage.Items.Add(custom);
        }
        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel1);
            // The palette, gradient and criteria colors are read from mapControl1.LookAndFeel, so
            // the colorizer is rebuilt after a skin change to pick up the new colors.
            this.ColorizerUpdate(this.comboBox1.SelectedIndex);
        }

        /// <summary>
        /// Each key here must match the key read in RestorePreview.
        /// </summary>
        public override object StorePreview() {
            PreviewSyncInfo info = new PreviewSyncInfo();
            info.Store("mapControl1.ZoomLevel", mapControl1.ZoomLevel);
            info.Store("rbDirectX.Checked", rbDirectX.Checked);
            info.Store("rbGdiPlus.Checked", rbGdiPlus.Checked);
            info.Store("comboBox1.SelectedIndex", comboBox1.SelectedIndex);
            info.Store("cmbImageTilesKind.SelectedIndex", cmbImageTilesKind.SelectedIndex);
            info.Store("chkCountries.Checked", chkCountries.Checked);
            info.Store("chkItemsLayer.Checked", chkItemsLayer.Checked);
            info.Store("chkOverlays.Checked", chkOverlays.Checked);
            info.Store("chkSearch.Checked", chkSearch.Checked);
            info.Store("chkShowEditorPanel.Checked", chkShowEditorPanel.Checked);
            info.Store("chkSkinBackground.Checked", chkSkinBackground.Checked);
            info.Store("colorEdit1.Color", colorEdit1.Color);
            info.Store("colorEdit2.Color", colorEdit2.Color);
            info.Store("colorEdit3.Color", colorEdit3.Color);
            return info;
        }

        public override void RestorePreview(object storeObject) {
            PreviewSyncInfo info = storeObject as PreviewSyncInfo;
            // If the object is null or not a PreviewSyncInfo, nothing is restored.
            if (info == null) return;

            // Setting each control fires its change handler, so restoring the controls also puts
            // the map back into the stored state.
            mapControl1.ZoomLevel = info.Restore<double>("mapControl1.ZoomLevel");
            rbDirectX.Checked = info.Restore<bool>("rbDirectX.Checked");
            rbGdiPlus.Checked = info.Restore<bool>("rbGdiPlus.Checked");
            comboBox1.SelectedIndex = info.Restore<int>("comboBox1.SelectedIndex");
            cmbImageTilesKind.SelectedIndex = info.Restore<int>("cmbImageTilesKind.SelectedIndex");
            chkCountries.Checked = info.Restore<bool>("chkCountries.Checked");
            chkItemsLayer.Checked = info.Restore<bool>("chkItemsLayer.Checked");
            chkOverlays.Checked = info.Restore<bool>("chkOverlays.Checked");
            chkSearch.Checked = info.Restore<bool>("chkSearch.Checked");
            chkShowEditorPanel.Checked = info.Restore<bool>("chkShowEditorPanel.Checked");
            chkSkinBackground.Checked = info.Restore<bool>("chkSkinBackground.Checked");
            colorEdit1.Color = info.Restore<Color>("colorEdit1.Color");
            colorEdit2.Color = info.Restore<Color>("colorEdit2.Color");
            colorEdit3.Color = info.Restore<Color>("colorEdit3.Color");
        }
        /// <summary>
        /// With true, custom elements draw their background in the Normal, Selected and Highlight
        /// states. With false, they draw it only when selected or highlighted. Items that are not
        /// MapCustomElement are left alone.
        /// </summary>
        void UpdateCustomElementsBackgroundVisibility(bool visibleOnNormalState) {
            var visibility = visibleOnNormalState ? ElementState.Normal | ElementState.Selected | ElementState.Highlight : ElementState.Selected | ElementState.Highlight; 
            // BeginUpdate and EndUpdate batch the changes to the items.
            itemStorage.Items.BeginUpdate();
            foreach(MapItem item in itemStorage.Items){
                var customItem = item as MapCustomElement;
                if(customItem != null){
                    customItem.BackgroundDrawingMode = visibility;
                }
            }
            itemStorage.Items.EndUpdate();
        }
        /// <summary>
        /// type is the colorizer combo index. -1 (nothing selected) returns without touching the
        /// layer. 0, or any value above 3, leaves colors empty, so the layer gets a colorizer with
        /// no stops or colors.
        /// </summary>
        void ColorizerUpdate(int type) {
            if(type < 0) return;
            var colorizer = new ChoroplethColorizer();
            var ranges = new System.Collections.Generic.List<double>();
            var colors = new ColorCollection();
            switch(type) {
                case 1:
                    // The 11 stops give 10 intervals. For example, a country whose GDP_MD_EST is
                    // 50000 falls in the 44000 to 82000 interval.
                    ranges = new System.Collections.Generic.List<double>() { 0, 3000, 10000, 18000, 28000, 44000, 82000, 185000, 1000000, 2500000, 15000000 };
                    colors = GetGradientColors();
                    break;
                case 2:
                    ranges = new System.Collections.Generic.List<double>() { 0, 3000, 10000, 18000, 28000, 44000, 82000, 185000, 1000000, 2500000, 15000000 };
                    colors = GetPaletteColors();
                    break;
                case 3:
                    // The 4 stops give only 3 intervals. With these, the same 50000 falls in the
                    // 18000 to 185000 interval.
                    ranges = new System.Collections.Generic.List<double>() { 0, 18000, 185000, 15000000 };
                    colors = GetCriteriaColors();
                    break;
            }
            if(colors.Count > 0) {
                colorizer.RangeStops.AddRange(ranges);
                colorizer.ColorItems.AddRange(GetColorItems(colors));
                // Range stops are compared with the shapefile's GDP_MD_EST attribute.
                colorizer.ValueProvider = new ShapeAttributeValueProvider() { AttributeName = "GDP_MD_EST" };
            }
            // A new colorizer object replaces the old one on every call.
            this.shapeFileLayer.Colorizer = colorizer;
        }
        /// <summary>
        /// Wraps each color in a ColorizerColorItem, in the same order as the input. The finally
        /// block ends the update even if Add throws.
        /// </summary>
        GenericColorizerItemCollection<ColorizerColorItem> GetColorItems(ColorCollection colors) {
            GenericColorizerItemCollection<ColorizerColorItem> colorItems = new GenericColorizerItemCollection<ColorizerColorItem>();
            colorItems.BeginUpdate();
            try {
                foreach(Color color in colors)
                    colorItems.Add(new ColorizerColorItem(color));
            }
            finally { colorItems.EndUpdate(); }
            return colorItems;
        }
        void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
            ColorizerUpdate(this.comboBox1.SelectedIndex);
        }
        ColorCollection GetPaletteColors() {
            return ColorizerPaletteHelper.GetPaletteColors(this.mapControl1.LookAndFeel);
        }
        ColorCollection GetGradientColors() {
            return ColorizerPaletteHelper.GetGradientColors(this.mapControl1.LookAndFeel);
        }
        ColorCollection GetCriteriaColors() {
            return ColorizerPaletteHelper.GetCriteriaColors(this.mapControl1.LookAndFeel);
        }

        private void chkSearch_CheckedChanged(object sender, EventArgs e) {
            this.informationLayer.Visible = chkSearch.Checked;
        }

        private void chkItemsLayer_CheckedChanged(object sender, EventArgs e) {
            this.itemsLayer.Visible = chkItemsLayer.Checked;
        }

        private void chkCountries_CheckedChanged(object sender, EventArgs e) {
            this.shapeFileLayer.Visible = chkCountries.Checked;
        }

        private void chkOverlays_CheckedChanged(object sender, EventArgs e) {
            // This applies to every overlay in the collection, including the one added by the
            // designer.
            foreach(MapOverlay ol in mapControl1.Overlays) {
                ol.Visible = chkOverlays.Checked;
            }
        }

        private void chkShowEditorPanel_CheckedChanged(object sender, EventArgs e) {
            mapControl1.MapEditor.ShowEditorPanel = chkShowEditorPanel.Checked;
        }

        /// <summary>
        /// Indexes 1 to 3 change the Kind of the single bingDataProvider before attaching it. Index
        /// 4 switches to the OpenStreetMap provider. Index 0 only hides the layer and keeps its
        /// current provider. Any other index changes nothing.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e) {
            switch(this.cmbImageTilesKind.SelectedIndex) {
                case 0:
                    this.tilesLayer.Visible = false;
                    break;
                case 1:
                    bingDataProvider.Kind = BingMapKind.Road;
                    this.tilesLayer.DataProvider = bingDataProvider;
                    this.tilesLayer.Visible = true;
                    break;
                case 2:
                    bingDataProvider.Kind = BingMapKind.Area;
                    this.tilesLayer.DataProvider = bingDataProvider;
                    this.tilesLayer.Visible = true;
                    break;
                case 3:
                    bingDataProvider.Kind = BingMapKind.Hybrid;
                    this.tilesLayer.DataProvider = bingDataProvider;
                    this.tilesLayer.Visible = true;
                    break;
                case 4:
                    this.tilesLayer.DataProvider = openStreetProvider;
                    this.tilesLayer.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// This runs on every Checked change of the button and sets GDIPlus each time.
        /// </summary>
        private void rbGdiPlus_CheckedChanged(object sender, EventArgs e) {
            mapControl1.RenderMode = RenderMode.GDIPlus;
        }

        /// <summary>
        /// This runs on every Checked change of the button and sets DirectX each time.
        /// </summary>
        private void rbDirectX_CheckedChanged(object sender, EventArgs e) {
            mapControl1.RenderMode = RenderMode.DirectX;
        }

        private void chkCustomElementBackground_CheckedChanged(object sender, EventArgs e) {
            UpdateCustomElementsBackgroundVisibility(chkSkinBackground.Checked);
        }

        /// <summary>
        /// All three color editors share this handler, so a change in any one of them reapplies all
        /// three colors (Normal, Highlight, Select) to both colored items.
        /// </summary>
        private void colorEdit1_ColorChanged(object sender, EventArgs e) {
            UpdateColoredElement(coloredCallout, colorEdit1.Color, colorEdit2.Color, colorEdit3.Color);
            UpdateColoredElement(coloredCustomElement, colorEdit1.Color, colorEdit2.Color, colorEdit3.Color);
        }
        /// <summary>
        /// fill, highlight and select go to the item's Fill, HighlightedFill and SelectedFill.
        /// </summary>
        void UpdateColoredElement(MapItem item, Color fill, Color highlight, Color select) {
            item.Fill = fill;
            item.HighlightedFill = highlight;
            item.SelectedFill = select;
        }
    }
}
