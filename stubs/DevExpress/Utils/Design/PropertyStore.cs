// Stand-in for the DevExpress control library (DevExpress.Utils.Design), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DevExpress.Utils.Design {
	/// <summary>
	/// Named values (and form bounds) kept under a key of the current user's registry. Restore reads the key,
	/// AddProperty/AddForm change the values in memory, Store writes them back.
	/// </summary>
	public partial class PropertyStore {
		const string FormPrefix = "Form.";
		readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		public PropertyStore(string storePath) { StorePath = storePath ?? string.Empty; }
		public string StorePath { get; private set; }
		string KeyPath { get { return StorePath.Trim('\\', '/'); } }


		public void Restore() {
			values.Clear();
			try {
				using(RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath, false)) {
					if(key == null) return;
					foreach(string name in key.GetValueNames()) values[name] = key.GetValue(name);
				}
			}
			catch(Exception e) {
				if(!(e is System.Security.SecurityException || e is UnauthorizedAccessException || e is System.IO.IOException)) throw;
			}
		}
		public void Store() {
			try {
				using(RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath)) {
					if(key == null) return;
					foreach(KeyValuePair<string, object> pair in values) {
						if(pair.Value == null) { key.DeleteValue(pair.Key, false); continue; }
						if(pair.Value is int) key.SetValue(pair.Key, pair.Value, RegistryValueKind.DWord);
						else if(pair.Value is string[]) key.SetValue(pair.Key, pair.Value, RegistryValueKind.MultiString);
						else key.SetValue(pair.Key, ToText(pair.Value), RegistryValueKind.String);
					}
				}
			}
			catch(Exception e) {
				if(!(e is System.Security.SecurityException || e is UnauthorizedAccessException || e is System.IO.IOException)) throw;
			}
		}
		static string ToText(object value) {
			if(value is string) return (string)value;
			TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
			return converter.ConvertToInvariantString(value);
		}

		public void AddProperty(string name, object value) { values[name] = value; }
		public object RestoreProperty(string name, object defaultValue) {
			object value;
			return values.TryGetValue(name, out value) && value != null ? value : defaultValue;
		}
		public object RestoreProperty(string name, Type propertyType, object defaultValue) {
			object value;
			if(!values.TryGetValue(name, out value) || value == null) return defaultValue;
			if(propertyType == null || propertyType.IsInstanceOfType(value)) return value;
			try {
				if(propertyType.IsEnum) return Enum.Parse(propertyType, value.ToString(), true);
				if(value is string) return TypeDescriptor.GetConverter(propertyType).ConvertFromInvariantString((string)value);
				return Convert.ChangeType(value, propertyType, CultureInfo.InvariantCulture);
			}
			catch(Exception e) {
				if(e is FormatException || e is InvalidCastException || e is ArgumentException || e is NotSupportedException || e is OverflowException) return defaultValue;
				throw;
			}
		}
		public int RestoreIntProperty(string name, int defaultValue) {
			object value = RestoreProperty(name, typeof(int), defaultValue);
			return value is int ? (int)value : defaultValue;
		}

		static string FormKey(Form form) { return FormPrefix + (string.IsNullOrEmpty(form.Name) ? form.GetType().Name : form.Name); }
		/// <summary>Remembers the form's normal bounds and window state.</summary>
		public void AddForm(Form form) {
			if(form == null) return;
			Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			string key = FormKey(form);
			values[key + ".Bounds"] = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", bounds.X, bounds.Y, bounds.Width, bounds.Height);
			values[key + ".State"] = form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal.ToString() : form.WindowState.ToString();
		}
		/// <summary>Puts the form back where AddForm saw it; nothing happens when nothing was stored.</summary>
		public void RestoreForm(Form form) {
			if(form == null) return;
			string key = FormKey(form);
			string boundsText = RestoreProperty(key + ".Bounds", null) as string;
			if(!string.IsNullOrEmpty(boundsText)) {
				string[] parts = boundsText.Split(',');
				int x, y, w, h;
				if(parts.Length == 4 && int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out x) && int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out y)
					&& int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out w) && int.TryParse(parts[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out h) && w > 0 && h > 0) {
					form.StartPosition = FormStartPosition.Manual;
					form.Bounds = new Rectangle(x, y, w, h);
				}
			}
			string state = RestoreProperty(key + ".State", null) as string;
			FormWindowState windowState;
			if(!string.IsNullOrEmpty(state) && Enum.TryParse(state, out windowState)) form.WindowState = windowState;
		}
	}
}
