/*
 * Draws static previews of skinned window frames. PreviewForm holds six MyPreview panels covering
 * active and inactive states of a normal frame, a minimized caption bar and a tool window, and
 * passes the current skin name to each of them. Each panel paints the skin's form background and
 * then has its nested FormPainter draw the non-client frame. That painter takes its window state
 * from the panel's flags and sees each window message before the panel does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils.Drawing;
using DevExpress.LookAndFeel;

namespace SkinEditor.Preview {
	[DevExpress.Utils.MVVM.UI.ViewType("Form")]
	public class PreviewForm : PreviewObjectBase {
		private MyPreview formPreview;
		private MyPreview myPreview1;
		private MyPreview smallInactive;
		private MyPreview smallActive;
		private MyPreview myPreview2;
		private MyPreview myPreview3;
		private System.ComponentModel.IContainer components = null;

		public PreviewForm() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// All six panels get the same active skin name, and each SkinName assignment repaints its
		/// panel at once.
		/// </summary>
		public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
			base.UpdateLookAndFeel(skinLookAndFeel);
			myPreview2.SkinName = myPreview3.SkinName = smallActive.SkinName = smallInactive.SkinName = formPreview.SkinName = myPreview1.SkinName = skinLookAndFeel.ActiveSkinName;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.formPreview = new MyPreview();
			this.myPreview1 = new MyPreview();
			this.smallInactive = new MyPreview();
			this.smallActive = new MyPreview();
			this.myPreview2 = new MyPreview();
			this.myPreview3 = new MyPreview();
			this.SuspendLayout();
			// 
			// formPreview
			// 
			this.formPreview.Location = new System.Drawing.Point(40, 23);
			this.formPreview.Name = "formPreview";
			this.formPreview.Size = new System.Drawing.Size(200, 168);
			this.formPreview.TabIndex = 0;
			this.formPreview.Text = "Active";
			// 
			// myPreview1
			// 
			this.myPreview1.DrawActive = false;
			this.myPreview1.Location = new System.Drawing.Point(256, 23);
			this.myPreview1.Name = "myPreview1";
			this.myPreview1.Size = new System.Drawing.Size(176, 168);
			this.myPreview1.TabIndex = 1;
			this.myPreview1.Text = "Inactive";
			// 
			// smallInactive
			// 
			this.smallInactive.DrawActive = false;
			this.smallInactive.DrawToolWindow = true;
			this.smallInactive.Location = new System.Drawing.Point(256, 259);
			this.smallInactive.Name = "smallInactive";
			this.smallInactive.Size = new System.Drawing.Size(176, 168);
			this.smallInactive.TabIndex = 3;
			this.smallInactive.Text = "Inactive";
			// 
			// smallActive
			// 
			this.smallActive.DrawToolWindow = true;
			this.smallActive.Location = new System.Drawing.Point(40, 259);
			this.smallActive.Name = "smallActive";
			this.smallActive.Size = new System.Drawing.Size(200, 168);
			this.smallActive.TabIndex = 2;
			this.smallActive.Text = "Active";
			// 
			// myPreview2
			// 
			this.myPreview2.DrawMinimized = true;
			this.myPreview2.Location = new System.Drawing.Point(40, 209);
			this.myPreview2.Name = "myPreview2";
			this.myPreview2.Size = new System.Drawing.Size(200, 26);
			this.myPreview2.TabIndex = 4;
			this.myPreview2.Text = "Active";
			// 
			// myPreview3
			// 
			this.myPreview3.DrawActive = false;
			this.myPreview3.DrawMinimized = true;
			this.myPreview3.Location = new System.Drawing.Point(256, 209);
			this.myPreview3.Name = "myPreview3";
			this.myPreview3.Size = new System.Drawing.Size(176, 26);
			this.myPreview3.TabIndex = 5;
			this.myPreview3.Text = "Inactive";
			// 
			// PreviewForm
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.Controls.Add(this.myPreview3);
			this.Controls.Add(this.myPreview2);
			this.Controls.Add(this.smallInactive);
			this.Controls.Add(this.smallActive);
			this.Controls.Add(this.myPreview1);
			this.Controls.Add(this.formPreview);
			this.Name = "PreviewForm";
			this.Size = new System.Drawing.Size(536, 450);
			this.SizeChanged += new System.EventHandler(this.PreviewNavBar_SizeChanged);
			this.ResumeLayout(false);

		}
		#endregion

		private void PreviewNavBar_SizeChanged(object sender, System.EventArgs e) {
		}
	}
	/// <summary>
	/// Panel that is its own skin provider, so the frame follows its own skinName rather than the
	/// application default.
	/// </summary>
	public class MyPreview : Panel, ISkinProvider {
		protected class TestFormPainter : FormPainter {
			MyPreview preview;
			public TestFormPainter(MyPreview preview) : base(preview, preview) {
				this.preview = preview;
			}
			

			public void Draw(GraphicsCache cache) {
				Message msg = new Message();
				DrawFrameNC(msg, true);
			}

			/// <summary>
			/// Frame state comes from the panel's flags instead of a live window, so any
			/// combination can be shown side by side.
			/// </summary>
			protected override bool IsWindowMinimized {
				get {
					return preview.DrawMinimized;
				}
			}
			protected override bool IsWindowActive {
				get {
					return this.preview.DrawActive;
				}
			}
			public override bool IsToolWindow {
				get {
					return this.preview.DrawToolWindow;
				}
			}
			protected override void OnClick(MouseEventArgs e, FormCaptionButtonAction kind) {
			}

			/// <summary>
			/// Tool windows show only a close button; other frames show close, maximize and
			/// minimize.
			/// </summary>
			protected override FormCaptionButtonKind GetVisibleButtons() {
				if(IsToolWindow) return FormCaptionButtonKind.Close;
				return FormCaptionButtonKind.CloseMaximizeMinimize;
			}
		}

		private string skinName;
		private bool drawActive, drawToolWindow, drawMinimized;
		private TestFormPainter painter;
		public MyPreview() {
			drawActive = true;
			this.skinName = UserLookAndFeel.Default.SkinName;
			this.painter = new TestFormPainter(this);
			// Messages the painter does not consume are handed back through this delegate to the
			// panel's own handler.
			painter.BaseWndProc += new FormPainter.WndProcMethod(base.WndProc);
			
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
		}

		protected override void WndProc(ref Message msg) {
			// True means the painter handled the message and the base handler must not run as
			// well.
			if(painter.DoWndProc(ref msg)) return;
			base.WndProc (ref msg);
		}

		/// <summary>
		/// These flag setters only store the value; the frame shows a change on the next repaint,
		/// unlike SkinName.
		/// </summary>
		[DefaultValue(false)]
		public bool DrawMinimized { 
			get { return this.drawMinimized; }
			set { this.drawMinimized = value; }
		}

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text {
			get { return base.Text; }
			set { base.Text = value; }
		}
		[DefaultValue(true)]
		public bool DrawActive { 
			get { return drawActive; }
			set {
				this.drawActive = value;
			}
		}
		[DefaultValue(false)]
		public bool DrawToolWindow { 
			get { return this.drawToolWindow; }
			set {
				this.drawToolWindow = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string SkinName { 
			get { return this.skinName; }
			// The painter's cached state and appearance are reset before the non-client area is
			// invalidated, so both frame and background are redrawn with the new skin.
			set { 
				this.skinName = value; 
				painter.SetDirty();
				painter.ResetDefaultAppearance();
				FormPainter.InvalidateNC(this);
				Refresh(); 
			}			
		}
		protected override void OnPaint(PaintEventArgs e) {
			// The skin is looked up with this panel as provider, and the frame is drawn on top of
			// the background afterwards.
			SkinElementInfo info = new SkinElementInfo(CommonSkins.GetSkin(this)[CommonSkins.SkinForm], ClientRectangle);
			GraphicsCache cache = new GraphicsCache(e);
			ObjectPainter.DrawObject(cache, SkinElementPainter.Default, info);
			painter.Draw(cache);
		}
	}

}
