/*
 * A bar manager that uses an externally assigned controller when one is set and otherwise falls
 * back to the inherited one.
 */
using System.ComponentModel;
using DevExpress.XtraBars;

namespace SkinEditor.Preview {
	class RadialMenuBarManager : BarManager {
		DevExpress.XtraBars.BarAndDockingController controller;
		public RadialMenuBarManager() : this(null) { }
		public RadialMenuBarManager(IContainer container) {
			if (container != null) {
				container.Add(this);
			}
		}
		public void AssignController(BarAndDockingController controller) {
			this.controller = controller;
		}
		public override BarAndDockingController GetController() {
			// Assigning null restores the inherited controller.
			return controller != null ? controller : base.GetController();
		}
		protected override void Dispose(bool disposing) {
			// Drops the assigned controller reference before the base disposal runs.
			controller = null;
			base.Dispose(disposing);
		}
	}
}
