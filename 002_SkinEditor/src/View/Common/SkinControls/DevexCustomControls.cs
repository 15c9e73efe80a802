/*
 * Custom DevExpress controls for the skin editor's views. One is a recent-items control whose
 * scroll controller uses desktop-style vertical scroll bars. The other is a tile control that acts
 * as an MVVM items host. The binding reads items through ItemCollection and asks
 * CreateContainerForItem to build one TileItem per view model. It then matches tiles back to their
 * models by Tag, refreshes captions in PrepareContainerForItem and disposes tiles in
 * ClearContainerForItem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using SkinEditor.ViewModel;

namespace SkinEditor.View.Common.SkinControls
{
	#region SkinRecentItemControl
	public class SkinRecentItemControl : RecentItemControl
	{
		protected override RecentScrollController CreateScrollController()
		{
			RecentScrollController controller = base.CreateScrollController();
			// The base scroll controller is kept; only its vertical bar is switched to Desktop
			// mode before it is returned.
			ScrollBarBase.ApplyUIMode(controller.VScroll, ScrollUIMode.Desktop);
			return controller;
		}
	}
	#endregion

	#region SkinTileControl
	public class SkinTileControl : TileControl, DevExpress.Utils.MVVM.IItemsControl<ITileItem>, DevExpress.Utils.MVVM.ISupportItemsSource<ITileItem>
	{
		/// <summary>
		/// BackColor1 and BackColor2 are static and writable, so a change applies to every
		/// SkinTileControl. It only reaches tiles created after the change, because colours are
		/// copied into each tile when it is built.
		/// </summary>
		public static Color BackColor1 = Color.White;
		public static Color BackColor2 = Color.Gray;
		public static readonly Color TileCaptionText1 = Color.FromArgb(150, 150, 150);
		public static readonly Color TileCaptionText2 = Color.FromArgb(200, 200, 200);
		/// <summary>
		/// Alpha 0x48 is 72 of 255, which gives a translucent black border.
		/// </summary>
		public static readonly Color BorderColor = Color.FromArgb(0x48, Color.Black);

		public TileItemCollection ItemCollection
		{
			get
			{
				// The first group is created on demand so the getter always has one to return;
				// every bound item lives in group 0.
				if(Groups.Count == 0)
				{
					Groups.Add(new TileGroup());
				}
				return Groups[0].Items;
			}
		}

		System.Linq.Expressions.Expression<Func<IEnumerable<ITileItem>>> DevExpress.Utils.MVVM.ISupportItemsSource<ITileItem>.Selector
		{
			get
			{
				System.Linq.Expressions.Expression<Func<IEnumerable<ITileItem>>> res;
				// The MVVM binding reaches the item collection through this expression rather than
				// through a stored reference.
				res = () => ItemCollection;
				return res;
			}
		}
		public bool UseBackColor2 { get; set; }
		#region IItemsControl<ITileItem> Members

		void DevExpress.Utils.MVVM.IItemsControl<ITileItem>.ClearContainerForItem(ITileItem container, object item)
		{
			MayBe.Do(container, x =>
			{
				(x as TileItem).Dispose();
			});
		}

		ITileItem DevExpress.Utils.MVVM.IItemsControl<ITileItem>.CreateContainerForItem(object item)
		{
			var stateImageModel = item as SkinItemStateImageViewModel;
			var tileItem = new TileItem();
			// The view model is kept in Tag so that IsContainerForItem can match a tile to its
			// item with object.Equals.
			tileItem.Tag = stateImageModel;
			tileItem.Image = stateImageModel.ResultImage;
			tileItem.Text = stateImageModel.BindableUpperName;
			tileItem.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
			tileItem.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.NoScale;
			// UseBackColor2 picks a matched pair. False gives white tiles with a caption grey of
			// 150; true gives grey tiles with the lighter caption grey of 200.
			tileItem.AppearanceItem.Normal.BackColor = this.UseBackColor2 ? BackColor2 : BackColor1;
			tileItem.AppearanceItem.Normal.BorderColor = BorderColor;
			tileItem.AppearanceItem.Normal.ForeColor = this.UseBackColor2 ? TileCaptionText2 : TileCaptionText1;
			tileItem.AppearanceItem.Normal.Font = new Font("Segoe UI", 6.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			tileItem.AppearanceItem.Normal.Options.UseFont = true;
			return tileItem;
		}

		bool DevExpress.Utils.MVVM.IItemsControl<ITileItem>.IsContainerForItem(ITileItem container, object item)
		{
			return object.Equals(container.Tag, item);
		}

		void DevExpress.Utils.MVVM.IItemsControl<ITileItem>.PrepareContainerForItem(ITileItem container, object item)
		{
			var tileItem = container as TileItem;
			var stateImageModel = item as SkinItemStateImageViewModel;
			// Only the caption is refreshed here; the image and colours keep the values set in
			// CreateContainerForItem.
			tileItem.Text = stateImageModel.BindableUpperName;
		}
		#endregion
	}
	#endregion
}
