// Stand-in for the DevExpress control library (DevExpress.XtraBars.Ribbon), written from this program's calls.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
	public partial class RibbonControl
	{
		static RibbonControl() { Application.AddMessageFilter(new ShortcutFilter()); }

		/// <summary>A key pressed in a form clicks the enabled item whose ItemShortcut it is, in a shown ribbon of that form.</summary>
		sealed class ShortcutFilter : IMessageFilter
		{
			public bool PreFilterMessage(ref Message m)
			{
				if(m.Msg != 0x100 && m.Msg != 0x104) return false;
				Keys key = (Keys)(int)(long)m.WParam & Keys.KeyCode;
				if(key == Keys.ControlKey || key == Keys.ShiftKey || key == Keys.Menu) return false;
				Control focused = Control.FromChildHandle(m.HWnd);
				// A key that reaches no live control (the focus was in a window just closed) goes to the active or first form.
				Form form = (focused == null ? null : focused.FindForm()) ?? Form.ActiveForm ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
				return form != null && Click(form, key | Control.ModifierKeys);
			}
			static bool Click(Control parent, Keys keys)
			{
				foreach(Control child in parent.Controls)
				{
					if(!child.Visible) continue;
					RibbonControl ribbon = child as RibbonControl;
					if(ribbon != null)
					{
						foreach(BarItem item in ribbon.Items)
							if(item.ItemShortcut != null && item.ItemShortcut.Key == keys && item.Enabled && item.Visibility != BarItemVisibility.Never)
							{
								item.PerformClick();
								return true;
							}
					}
					else if(!(child is Form) && Click(child, keys)) return true;
				}
				return false;
			}
		}
	}
}
