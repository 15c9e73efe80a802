// Stand-in for the DevExpress control library (DevExpress.Data.Internal), written from this program's calls.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace DevExpress.Data.Internal {
	/// <summary>Turns a serializable object into bytes and back (used for clipboard data).</summary>
	public static partial class SafeBinaryFormatter {
		public static byte[] Serialize(object value) {
			if(value == null) return null;
			using(var stream = new MemoryStream()) {
				new BinaryFormatter().Serialize(stream, value);
				return stream.ToArray();
			}
		}
		public static object Deserialize(byte[] data) {
			if(data == null || data.Length == 0) return null;
			using(var stream = new MemoryStream(data))
				return new BinaryFormatter().Deserialize(stream);
		}
	}
}
