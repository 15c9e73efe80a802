// Stand-in for the DevExpress control library (DevExpress.Skins.XtraForm), written from this program's calls.
using System;
using System.Windows.Forms;

namespace DevExpress.Skins.XtraForm {
	[Flags]
	public enum FormCaptionButtonKind { None = 0, Close = 1, Maximize = 2, Minimize = 4, Restore = 8, Help = 16, FullScreen = 32, CloseMaximizeMinimize = Close | Maximize | Minimize, All = 63 }
	public enum FormCaptionButtonAction { None, Close, Maximize, Minimize, Restore, Help, FullScreen }

	/// <summary>The non-client painter of a skinned form; this stand-in leaves the frame to the system and passes messages on.</summary>
	public partial class FormPainter {
		public delegate void WndProcMethod(ref Message msg);
		public FormPainter(Control owner, ISkinProvider provider) {
			Owner = owner;
			Provider = provider;
		}
		protected Control Owner { get; private set; }
		protected ISkinProvider Provider { get; private set; }
		public event WndProcMethod BaseWndProc;
		protected virtual bool IsWindowMinimized { get { Form f = Owner as Form; return f != null && f.WindowState == FormWindowState.Minimized; } }
		protected virtual bool IsWindowActive { get { Form f = Owner as Form; return f == null || Form.ActiveForm == f; } }
		public virtual bool IsToolWindow { get { Form f = Owner as Form; return f != null && (f.FormBorderStyle == FormBorderStyle.FixedToolWindow || f.FormBorderStyle == FormBorderStyle.SizableToolWindow); } }
		protected virtual FormCaptionButtonKind GetVisibleButtons() { return FormCaptionButtonKind.CloseMaximizeMinimize; }
		protected virtual void OnClick(MouseEventArgs e, FormCaptionButtonAction kind) { }
		/// <summary>A form keeps the system frame; on another owner a plain frame is drawn: a border and a caption bar with the owner's text.</summary>
		protected virtual void DrawFrameNC(Message msg, bool forceDraw) {
			if(Owner == null || Owner is Form || !Owner.IsHandleCreated) return;
			using(System.Drawing.Graphics g = Owner.CreateGraphics()) {
				System.Drawing.Rectangle caption = new System.Drawing.Rectangle(0, 0, Owner.Width, IsWindowMinimized ? Owner.Height : IsToolWindow ? 18 : 24);
				g.FillRectangle(IsWindowActive ? System.Drawing.SystemBrushes.ActiveCaption : System.Drawing.SystemBrushes.InactiveCaption, caption);
				TextRenderer.DrawText(g, Owner.Text, Owner.Font, caption, IsWindowActive ? System.Drawing.SystemColors.ActiveCaptionText : System.Drawing.SystemColors.InactiveCaptionText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
				g.DrawRectangle(System.Drawing.SystemPens.ControlDark, 0, 0, Owner.Width - 1, Owner.Height - 1);
			}
		}
		/// <summary>False: the message is not handled here, so the owner processes it.</summary>
		public virtual bool DoWndProc(ref Message msg) { return false; }
		public virtual void SetDirty() { }
		public virtual void ResetDefaultAppearance() { }
		public static void InvalidateNC(Control control) { if(control != null) control.Invalidate(); }
	}
}
