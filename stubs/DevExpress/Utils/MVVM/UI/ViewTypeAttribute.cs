// Stand-in for the DevExpress control library (DevExpress.Utils.MVVM.UI), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DevExpress.Utils.MVVM.UI {
	/// <summary>Names a view so that document and dialog services can create it by that name.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public partial class ViewTypeAttribute : Attribute {
		public ViewTypeAttribute(string viewType) {
			ViewType = viewType;
		}
		public string ViewType { get; private set; }
	}

	/// <summary>Finds and creates views by name: [ViewType(name)] first, then the class name, across loaded assemblies.</summary>
	public static partial class ViewLocator {
		static readonly Dictionary<string, Type> cache = new Dictionary<string, Type>(StringComparer.Ordinal);
		static IEnumerable<Assembly> Assemblies() {
			Assembly entry = Assembly.GetEntryAssembly();
			List<Assembly> result = new List<Assembly>();
			if(entry != null) result.Add(entry);
			Assembly library = typeof(ViewLocator).Assembly;
			foreach(Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				if(a != entry && a != library && !a.IsDynamic) result.Add(a);
			result.Add(library);
			return result;
		}
		static Type[] TypesOf(Assembly assembly) {
			try {
				return assembly.GetTypes();
			}
			catch(ReflectionTypeLoadException e) {
				return e.Types.Where(t => t != null).ToArray();
			}
			catch {
				return new Type[0];
			}
		}
		public static Type ResolveViewType(string viewName) {
			if(string.IsNullOrEmpty(viewName)) return null;
			lock(cache) {
				Type result;
				if(cache.TryGetValue(viewName, out result)) return result;
				Assembly[] assemblies = Assemblies().ToArray();
				foreach(Assembly a in assemblies) {
					string name = a.GetName().Name;
					if(name == "mscorlib" || name.StartsWith("System", StringComparison.Ordinal)) continue;
					foreach(Type t in TypesOf(a)) {
						if(t.IsAbstract) continue;
						object[] attributes;
						try { attributes = t.GetCustomAttributes(typeof(ViewTypeAttribute), false); }
						catch { continue; }
						if(attributes.OfType<ViewTypeAttribute>().Any(x => x.ViewType == viewName)) {
							result = t;
							break;
						}
					}
					if(result != null) break;
				}
				if(result == null) {
					foreach(Assembly a in assemblies) {
						string name = a.GetName().Name;
						if(name == "mscorlib" || name.StartsWith("System", StringComparison.Ordinal)) continue;
						result = TypesOf(a).FirstOrDefault(t => !t.IsAbstract && t.Name == viewName && typeof(Control).IsAssignableFrom(t));
						if(result != null) break;
					}
				}
				if(result != null) cache[viewName] = result;
				return result;
			}
		}
		public static Control CreateView(string viewName) {
			Type type = ResolveViewType(viewName);
			if(type == null)
				throw new InvalidOperationException("The view '" + viewName + "' was not found (no [ViewType] with that name and no class of that name).");
			try {
				return (Control)Activator.CreateInstance(type, true);
			}
			catch(TargetInvocationException e) {
				if(e.InnerException != null)
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
