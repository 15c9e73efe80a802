// Stand-in for the DevExpress control library (DevExpress.Utils.Animation), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace DevExpress.Utils.Animation {
	public enum PushEffectOptions { FromLeft, FromRight }

	/// <summary>A running or finished change of a control's look.</summary>
	public partial interface ITransition {
		Control Control { get; }
		BaseTransition TransitionType { get; }
	}
	public delegate void TransitionEventHandler(ITransition transition, EventArgs e);

	/// <summary>Kind of animation; the stand-in does not animate.</summary>
	public abstract partial class BaseTransition { }
	public partial class SlideFadeTransitionParameters {
		public PushEffectOptions EffectOptions { get; set; }
	}
	public partial class SlideFadeTransition : BaseTransition {
		public SlideFadeTransitionParameters Parameters { get; } = new SlideFadeTransitionParameters();
	}

	/// <summary>A control and the kind of transition it gets.</summary>
	public partial class Transition : ITransition {
		public Transition() { }
		public Control Control { get; set; }
		public BaseTransition TransitionType { get; set; }
	}

	public partial class TransitionCollection : CollectionBase, IEnumerable<Transition> {
		/// <summary>The transition of a control; one with a slide-fade type is added when the control has none.</summary>
		public Transition this[Control control] {
			get {
				foreach(Transition t in List) if(t.Control == control) return t;
				Transition result = new Transition() { Control = control, TransitionType = new SlideFadeTransition() };
				List.Add(result);
				return result;
			}
		}
		public int Add(Transition transition) { return List.Add(transition); }
		IEnumerator<Transition> IEnumerable<Transition>.GetEnumerator() {
			foreach(Transition t in List) yield return t;
		}
	}

	/// <summary>
	/// Brackets a change of a control between StartTransition and EndTransition. The stand-in does not animate:
	/// EndTransition finishes at once and raises AfterTransitionEnds on the next turn of the message loop.
	/// </summary>
	public partial class TransitionManager : Component, ISupportInitialize {
		Transition current;
		public TransitionManager() { }
		public TransitionManager(IContainer container) : this() { if(container != null) container.Add(this); }
		public TransitionCollection Transitions { get; } = new TransitionCollection();
		public event TransitionEventHandler AfterTransitionEnds;

		public void StartTransition(Control control) {
			current = Transitions[control];
		}
		public void EndTransition() {
			Transition finished = current;
			current = null;
			if(finished == null) return;
			SynchronizationContext context = SynchronizationContext.Current;
			if(context != null) context.Post(state => RaiseAfterTransitionEnds(finished), null);
			else RaiseAfterTransitionEnds(finished);
		}
		void RaiseAfterTransitionEnds(ITransition transition) {
			TransitionEventHandler handler = AfterTransitionEnds;
			if(handler != null) handler(transition, EventArgs.Empty);
		}
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}
