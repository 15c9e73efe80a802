// Stand-in for the DevExpress control library (DevExpress.Data.Diagnostics), written from this program's calls.
using System;

namespace DevExpress.Data.Diagnostics {
	public enum XtraSerializationSecurityTraceLevel { Default }
	public delegate XtraSerializationSecurityTraceLevel XtraSerializationSecurityTraceLevelResolver(object context);

	/// <summary>Runs a deserialization the caller vouches for and gives its result.</summary>
	public static partial class XtraSerializationSecurityTrace {
		public static T Trusted<T>(Func<T> action, XtraSerializationSecurityTraceLevelResolver resolver) {
			return action == null ? default(T) : action();
		}
	}
}
