/*
 * Tab form control with an extra AfterSelectedPageChanged event. The event is raised only after
 * the base selection-change processing has finished, so its handlers see the state left by that
 * processing.
 */
using DevExpress.XtraBars;

namespace SkinEditor.View.Common
{

    public class SkinTabFormControl : TabFormControl
    {
        /// <summary>
        /// A single static key serves all instances; each control keeps its own handler list in
        /// Events under that key.
        /// </summary>
        static readonly object afterSelectedPageChanged = new object();

        public event TabFormSelectedPageChangedEventHandler AfterSelectedPageChanged
        {
            add
            {
                Events.AddHandler(afterSelectedPageChanged, value);
            }
            remove
            {
                Events.RemoveHandler(afterSelectedPageChanged, value);
            }
        }

        protected override void OnSelectedPageChanged(TabFormPage prev, TabFormPage next)
        {
            base.OnSelectedPageChanged(prev, next);
            // This call comes after the base call, which is what makes the event "after".
            RaiseAfterSelectedPageChanged(prev, next);
        }

        private void RaiseAfterSelectedPageChanged(TabFormPage prev, TabFormPage next)
        {
            TabFormSelectedPageChangedEventHandler handler = (TabFormSelectedPageChangedEventHandler)Events[afterSelectedPageChanged];
            if (handler != null)
            {
                // The event arguments take the new page first and the previous page second.
                handler(this, new TabFormSelectedPageChangedEventArgs(next, prev));
            }
        }
    }
}
