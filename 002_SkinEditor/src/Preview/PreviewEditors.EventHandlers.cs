/*
 * Drives the editors preview page: it saves and restores tab, scroll and selection state, pushes a
 * chosen skin into every preview panel and its children, and wires demo controls (calendar,
 * range-control charts, scheduler thumbnails, toggles) to the editors that set their options.
 * Three small form subclasses show a splash screen, a skinned splash screen and a wait form in the
 * current skin, and each closes on a mouse click anywhere on it. Two static helpers walk a control
 * tree, one to apply a skin and one to attach or detach that click handler. StorePreview and
 * RestorePreview are paired by string keys, so a key added to one must be added to the other with
 * the same spelling and type.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using SkinEditor.Preview.Common;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using DevExpress.Utils.MVVM.UI;
using DevExpress.LookAndFeel;
using DevExpress.Data.Utils;
namespace SkinEditor.Preview {
	public partial class PreviewEditors :PreviewObjectBase {

		/// <summary>
		/// Records the state a user would lose when the preview is rebuilt, keyed by control path;
		/// only root panels 1 to 5 have their scroll positions recorded, although UpdateLookAndFeel
		/// handles eight.
		/// </summary>
		public override object StorePreview() {
			PreviewSyncInfo previewInfo = new PreviewSyncInfo();
			previewInfo.Store("skinTabControl.SelectedTabPageIndex", skinTabControl.SelectedTabPageIndex);
			previewInfo.Store("skinRootPanel1.VerticalScroll.Value", skinRootPanel1.VerticalScroll.Value);
			previewInfo.Store("skinRootPanel2.VerticalScroll.Value", skinRootPanel2.VerticalScroll.Value);
			previewInfo.Store("skinRootPanel3.VerticalScroll.Value", skinRootPanel3.VerticalScroll.Value);
			previewInfo.Store("skinRootPanel4.VerticalScroll.Value", skinRootPanel4.VerticalScroll.Value);
			previewInfo.Store("skinRootPanel5.VerticalScroll.Value", skinRootPanel5.VerticalScroll.Value);
			previewInfo.Store("radioGroup1.SelectedIndex", radioGroup1.SelectedIndex);
			previewInfo.Store("radioGroup2.SelectedIndex", radioGroup2.SelectedIndex);
			previewInfo.Store("toggleSwitch1.EditValue", toggleSwitch1.EditValue);
			return previewInfo;
		}
		/// <summary>
		/// Returns without changing anything when given anything but a PreviewSyncInfo, including
		/// null. The tab page is selected before the scroll positions are set.
		/// </summary>
		public override void RestorePreview(object storeObject) {
			PreviewSyncInfo previewInfo = storeObject as PreviewSyncInfo;
			if (previewInfo == null)
				return;
			skinTabControl.SelectedTabPageIndex = previewInfo.Restore<int>("skinTabControl.SelectedTabPageIndex");
			skinRootPanel1.VerticalScroll.Value = previewInfo.Restore<int>("skinRootPanel1.VerticalScroll.Value");
			skinRootPanel2.VerticalScroll.Value = previewInfo.Restore<int>("skinRootPanel2.VerticalScroll.Value");
			skinRootPanel3.VerticalScroll.Value = previewInfo.Restore<int>("skinRootPanel3.VerticalScroll.Value");
			skinRootPanel4.VerticalScroll.Value = previewInfo.Restore<int>("skinRootPanel4.VerticalScroll.Value");
			skinRootPanel5.VerticalScroll.Value = previewInfo.Restore<int>("skinRootPanel5.VerticalScroll.Value");
			radioGroup1.SelectedIndex = previewInfo.Restore<int>("radioGroup1.SelectedIndex");
			radioGroup2.SelectedIndex = previewInfo.Restore<int>("radioGroup2.SelectedIndex");
			// Read back as object, matching how StorePreview passed the untyped EditValue.
			toggleSwitch1.EditValue = previewInfo.Restore<object>("toggleSwitch1.EditValue");
		}
		/// <summary>
		/// Calls the base first, then skins each of the eight root panels and their children.
		/// Components that take a skin differently follow: the message box preview is rebuilt, the
		/// controllers inherit through ParentLookAndFeel, and the flyout is given the skin name.
		/// </summary>
		public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
			base.UpdateLookAndFeel(skinLookAndFeel);
			UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel1);
			UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel2);
			UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel3);
			UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel4);
			UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel5);
			UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel6);
			UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel7);
			UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel8);
			inplaceEditorsPreview1.SetLookAndFeel(skinLookAndFeel);
			xtraMessageBoxPreview1.SkinLookAndFeel = skinLookAndFeel;
			xtraMessageBoxPreview1.InitializeMessageBox();
			barAndDockingController1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
			dataNavigator1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
			this.flyoutPanel1.LookAndFeel.SetSkinStyle(skinLookAndFeel.ActiveSkinName);			
			// The old loading image is detached from the picture edit before it is disposed, so
			// the editor never holds a disposed image.
			if (peLoading.Image != null) {
				Image oldImage = peLoading.Image;
				peLoading.Image = null;
				oldImage.Dispose();
			}
			// Uses this control's own LookAndFeel, not the skinLookAndFeel argument.
			peLoading.Image = DevExpress.Utils.LoadingImages.GetImage(LookAndFeel, true);
		}
		private void checkEdit3_CheckedChanged(object sender, EventArgs e) {
			this.dateEdit1.Properties.VistaDisplayMode = checkEdit3.Checked ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
		}
		private void ShowSplashScreen_Click(object sender, EventArgs e) {
			// ShowDialog blocks until the form closes, for example after a click. The using block
			// then disposes the form, and its Dispose override detaches the click handler.
			using(SkinEditorSplashScreen form = new SkinEditorSplashScreen(LookAndFeel.ActiveLookAndFeel)) {
				form.ShowDialog();
			}
		}
		private void ShowWaitForm_Click(object sender, EventArgs e) {
			using(SkinEditorWaitForm form = new SkinEditorWaitForm(LookAndFeel.ActiveLookAndFeel)) {
				form.ShowDialog();
			}
		}
		/// <summary>
		/// Anchors the beak at the top centre of the clicked button, converted to screen
		/// coordinates. For an 80-pixel-wide button that point is (40, 0) in client space. A sender
		/// that is not a SimpleButton throws InvalidCastException.
		/// </summary>
		private void ShowOutlookLikeBeakForm_Click(object sender, EventArgs e) {
			SimpleButton senderControl = (SimpleButton)sender;
			flyoutPanel1.ShowBeakForm(senderControl.PointToScreen(new Point(senderControl.Width/2, 0)));
		}
		private void toggleSwitch1_Toggled(object sender, EventArgs e) {
			this.toggleSwitch2.EditValue = this.toggleSwitch1.EditValue;
		}
		/// <summary>
		/// Builds 400 rows for i = 0..99, one per series A to D, all sharing the argument i ×
		/// 10,000,000. A and C fall between 1000 + i and 1100 + i, and B and D between i and i +
		/// 800. The initial selection is 300,000,000 to 600,000,000, which covers the arguments of
		/// rows i = 30 to 60.
		/// </summary>
		void GenerateNumericClientDataSource() {
			System.Data.DataTable dataSource = new System.Data.DataTable();
			dataSource.Columns.Add("Series", typeof(string));
			dataSource.Columns.Add("Argument", typeof(double));
			dataSource.Columns.Add("Value", typeof(double));
			// Seeded from today's date, so every call on the same day produces the same values.
			System.Random randomGenerator = new Random((int)DateTime.Today.Ticks);
			double argumentOffset = 10000000;
			for(int i = 0; i < 100; i++) {
				dataSource.Rows.Add(new object[] { "A", i * argumentOffset, i + 1000 + randomGenerator.NextDouble() * 100 });
				dataSource.Rows.Add(new object[] { "B", i * argumentOffset, i + randomGenerator.NextDouble() * 800 });
				dataSource.Rows.Add(new object[] { "C", i * argumentOffset, i + 1000 + randomGenerator.NextDouble() * 100 });
				dataSource.Rows.Add(new object[] { "D", i * argumentOffset, i + randomGenerator.NextDouble() * 800 });
			}
			this.numericChartClient.DataProvider.SeriesDataMember = "Series";
			this.numericChartClient.DataProvider.ArgumentDataMember = "Argument";
			this.numericChartClient.DataProvider.ValueDataMember = "Value";
			this.numericChartClient.DataProvider.DataSource = new System.Data.DataView(dataSource);
			this.rangeControlWithNumericClient.SelectedRange = new DevExpress.XtraEditors.RangeControlRange(30 * argumentOffset, 60 * argumentOffset);
		}
		/// <summary>
		/// Builds 37 monthly arguments (i = 0..36), from today to 36 months ahead, with the same
		/// value ranges as the numeric source. No initial selection is set here.
		/// </summary>
		void GenerateDateTimeClientDataSource() {
			System.Data.DataTable dataSource = new System.Data.DataTable();
			dataSource.Columns.Add("Series", typeof(string));
			dataSource.Columns.Add("Argument", typeof(DateTime));
			dataSource.Columns.Add("Value", typeof(double));
			DateTime today = DateTime.Today;
			System.Random randomGenerator = new Random((int)DateTime.Today.Ticks);
			for(int i = 0; i <= 36; i++) {
				dataSource.Rows.Add(new object[] { "A", today.AddMonths(i), i + 1000 + randomGenerator.NextDouble() * 100 });
				dataSource.Rows.Add(new object[] { "B", today.AddMonths(i), i + randomGenerator.NextDouble() * 800 });
				dataSource.Rows.Add(new object[] { "C", today.AddMonths(i), i + 1000 + randomGenerator.NextDouble() * 100 });
				dataSource.Rows.Add(new object[] { "D", today.AddMonths(i), i + randomGenerator.NextDouble() * 800 });
			}
			this.dateTimeChartClient.DataProvider.SeriesDataMember = "Series";
			this.dateTimeChartClient.DataProvider.ArgumentDataMember = "Argument";
			this.dateTimeChartClient.DataProvider.ValueDataMember = "Value";
			this.dateTimeChartClient.DataProvider.DataSource = new System.Data.DataView(dataSource);
		}
		/// <summary>
		/// Series B and D are switched to an area view that keeps the colour the provider already
		/// assigned; other series keep the default view.
		/// </summary>
		void dateTimeChartClient_CustomizeSeries(object sender, ClientDataSourceProviderCustomizeSeriesEventArgs e) {
			if(string.Equals("B", e.DataSourceValue.ToString()) || string.Equals("D", e.DataSourceValue.ToString())) {
				DevExpress.XtraEditors.AreaChartRangeControlClientView view = new DevExpress.XtraEditors.AreaChartRangeControlClientView();				
				view.Color = e.View.Color;
				e.View = view;
			}
		}
		void numericChartClient_CustomizeSeries(object sender, ClientDataSourceProviderCustomizeSeriesEventArgs e) {
			if(string.Equals("B", e.DataSourceValue.ToString()) || string.Equals("D", e.DataSourceValue.ToString())) {
				DevExpress.XtraEditors.AreaChartRangeControlClientView view = new DevExpress.XtraEditors.AreaChartRangeControlClientView();				
				view.Color = e.View.Color;
				e.View = view;
			}
		}
		/// <summary>
		/// SpinEdit.Value is a decimal, and Convert.ToInt32 rounds it half to even, so 2.5 becomes
		/// 2 and 3.5 becomes 4.
		/// </summary>
		private void seRowCount_EditValueChanged(object sender, EventArgs e) {
			calendarControl.RowCount = Convert.ToInt32(seRowCount.Value);
		}
		private void seColumnCount_EditValueChanged(object sender, EventArgs e) {
			calendarControl.ColumnCount = Convert.ToInt32(seColumnCount.Value);
		}
		private void ceShowHeader_CheckedChanged(object sender, EventArgs e) {
			calendarControl.ShowMonthHeaders = ceShowHeader.Checked;
		}
		private void ceShowTime_CheckedChanged(object sender, EventArgs e) {
			// A null EditValue is the check box's indeterminate state, and it maps to Default
			// instead of False.
			if(ceShowTime.EditValue == null) {
				calendarControl.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.Default;
				return;
			}
			calendarControl.CalendarTimeEditing = ceShowTime.Checked ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
		}
		private void ceShowWeekNumbers_CheckedChanged(object sender, EventArgs e) {
			calendarControl.ShowWeekNumbers = ceShowWeekNumbers.Checked;
		}
		private void cbView_SelectedValueChanged(object sender, EventArgs e) {
			// Assumes every item's Value is a CalendarView; any other value makes the cast throw.
			calendarControl.CalendarView = (DevExpress.XtraEditors.Repository.CalendarView)((ImageComboBoxItem)cbView.SelectedItem).Value;
		}
		private void cbShowToday_CheckedChanged(object sender, EventArgs e) {
			calendarControl.ShowTodayButton = cbShowToday.Checked;
		}
		private void cbShowClear_CheckedChanged(object sender, EventArgs e) {
			calendarControl.ShowClearButton = cbShowClear.Checked;
		}
		private void cbThumbnailDisplay_SelectedIndexChanged(object sender, EventArgs e) {
			// Assumes every item's Value is a RangeControlDataDisplayType; any other value makes
			// the cast throw.
			ImageComboBoxItem item = (ImageComboBoxItem)cbThumbnailDisplay.SelectedItem;
			this.schedulerControl1.OptionsRangeControl.DataDisplayType = (DevExpress.XtraScheduler.RangeControlDataDisplayType)item.Value;
		}
		private void btnShowSkinnedSplashScreen_Click(object sender, EventArgs e) {
			using(SkinEditorSkinSplashScreen form = new SkinEditorSkinSplashScreen(LookAndFeel.ActiveLookAndFeel)) {
				form.ShowDialog();
			}
		}
	}	
	/// <summary>
	/// Demo splash screen that skins itself and its child controls with the given look and feel,
	/// reports it as its TargetLookAndFeel, and closes on a click on any control it contains.
	/// </summary>
	class SkinEditorSplashScreen : DevExpress.XtraSplashScreen.DemoSplashScreen {
		DevExpress.LookAndFeel.UserLookAndFeel lookAndFeelCore;
		public SkinEditorSplashScreen(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel) {
			// Stored first, so TargetLookAndFeel is non-null for the rest of construction.
			this.lookAndFeelCore = lookAndFeel;
			SkinningHelper.ApplyLookAndFeel(this, lookAndFeel);
			EventHandlingHelper.SubscribeOnMouseClick(this, MouseEventHandlerCore);
		}
		void MouseEventHandlerCore(object sender, MouseEventArgs e) {
			this.Close();
		}
		protected override DevExpress.LookAndFeel.UserLookAndFeel TargetLookAndFeel {
			get { return lookAndFeelCore; }
		}
		/// <summary>
		/// Detaches the handler along the same tree walk used to attach it, then lets the base
		/// dispose.
		/// </summary>
		protected override void Dispose(bool disposing) {
			EventHandlingHelper.UnsubscribeOnMouseClick(this, MouseEventHandlerCore);
			base.Dispose(disposing);
		}
	}
	/// <summary>
	/// Skinned splash screen that, after skinning and wiring clicks, raises the look-and-feel style
	/// change itself and shows the Clear resource image.
	/// </summary>
	class SkinEditorSkinSplashScreen : DevExpress.XtraSplashScreen.SkinSplashScreen {
		DevExpress.LookAndFeel.UserLookAndFeel lookAndFeelCore;
		public SkinEditorSkinSplashScreen(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel) {
			this.lookAndFeelCore = lookAndFeel;
			SkinningHelper.ApplyLookAndFeel(this, lookAndFeel);
			EventHandlingHelper.SubscribeOnMouseClick(this, MouseEventHandlerCore);
			((DevExpress.Utils.Win.IStickLookAndFeelForm)this).OnTargetLookAndFeelStyleChanged();
			this.pictureEdit.EditValue = SkinEditor.Properties.Resources.Clear;
		}
		void MouseEventHandlerCore(object sender, MouseEventArgs e) {
			this.Close();
		}
		protected override DevExpress.LookAndFeel.UserLookAndFeel TargetLookAndFeel {
			get { return lookAndFeelCore; }
		}
		protected override void Dispose(bool disposing) {
			EventHandlingHelper.UnsubscribeOnMouseClick(this, MouseEventHandlerCore);
			base.Dispose(disposing);
		}
	}
	/// <summary>
	/// Wait form that skins itself, closes on a click, and opens centred on the screen.
	/// </summary>
	class SkinEditorWaitForm : DevExpress.XtraWaitForm.DemoWaitForm {
		DevExpress.LookAndFeel.UserLookAndFeel lookAndFeelCore;
		public SkinEditorWaitForm(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel) {
			this.lookAndFeelCore = lookAndFeel;
			SkinningHelper.ApplyLookAndFeel(this, lookAndFeel);
			EventHandlingHelper.SubscribeOnMouseClick(this, MouseEventHandlerCore);
			this.StartPosition = FormStartPosition.CenterScreen;
		}
		void MouseEventHandlerCore(object sender, MouseEventArgs e) {
			this.Close();
		}
		protected override DevExpress.LookAndFeel.UserLookAndFeel TargetLookAndFeel {
			get {
				return lookAndFeelCore;
			}
		}
		protected override void Dispose(bool disposing) {
			EventHandlingHelper.UnsubscribeOnMouseClick(this, MouseEventHandlerCore);
			base.Dispose(disposing);
		}
	}
	/// <summary>
	/// Applies a skin depth-first to a control and all its descendants. Controls that are not
	/// BaseControl are left unchanged, but their children are still visited.
	/// </summary>
	class SkinningHelper {
		public static void ApplyLookAndFeel(Control parentControl, UserLookAndFeel lookAndFeel) {
			ApplyLookAndFeelCore(parentControl, lookAndFeel);
			foreach(Control control in parentControl.Controls) {
				ApplyLookAndFeel(control, lookAndFeel);
				ApplyLookAndFeelCore(control, lookAndFeel);
			}
		}
		static void ApplyLookAndFeelCore(Control control, UserLookAndFeel lookAndFeel) {
			BaseControl baseControl = control as BaseControl;
			if(baseControl != null) {
				// Turning off UseDefaultLookAndFeel stops the control from following the
				// application-wide default, so the skin set on the next line stays in effect. It
				// uses SkinName, whereas UpdateLookAndFeel uses ActiveSkinName.
				baseControl.LookAndFeel.UseDefaultLookAndFeel = false;
				baseControl.LookAndFeel.SetSkinStyle(lookAndFeel.SkinName);
			}
		}
	}
	/// <summary>
	/// Attaches or detaches one MouseClick handler across a whole control tree.
	/// </summary>
	class EventHandlingHelper {
		public static void SubscribeOnMouseClick(Control parent, MouseEventHandler handler) {
			SubscribeOnEventCore(parent, handler, true);
		}
		public static void UnsubscribeOnMouseClick(Control parent, MouseEventHandler handler) {
			SubscribeOnEventCore(parent, handler, false);
		}
		/// <summary>
		/// Subscribing and unsubscribing take the same recursive path, so each control gets exactly
		/// as many removals as additions. The two calls balance only if the control tree is
		/// unchanged between them.
		/// </summary>
		static void SubscribeOnEventCore(Control parent, MouseEventHandler handler, bool subscribe) {
			SubscribeOnControlEventCore(parent, handler, subscribe);
			foreach(Control control in parent.Controls) {
				SubscribeOnEventCore(control, handler, subscribe);
				SubscribeOnControlEventCore(control, handler, subscribe);
			}
		}
		static void SubscribeOnControlEventCore(Control control, MouseEventHandler handler, bool subscribe) {
			if(subscribe)
				control.MouseClick += handler;
			else
				control.MouseClick -= handler;
		}
	}
}
