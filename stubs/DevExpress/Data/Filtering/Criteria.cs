// Stand-in for the DevExpress control library (DevExpress.Data.Filtering), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.Data.Filtering {
	/// <summary>
	/// A filter condition in the criteria language the program writes: [Field] compared with a constant
	/// (=, !=, &lt;&gt;, &lt;, &lt;=, &gt;, &gt;=), In (...), Contains/StartsWith/EndsWith/IsNullOrEmpty,
	/// joined by And/Or/Not and parentheses. Parts it cannot read (aggregates, date functions) let every
	/// row through. The text is kept as written.
	/// </summary>
	public partial class CriteriaOperator {
		Node root;
		protected CriteriaOperator() { }
		CriteriaOperator(string text, object[] parameters) {
			Text = text ?? string.Empty;
			Parameters = parameters ?? new object[0];
			// Text that does not parse leaves no tree, so Fit lets every row through; DevExpress
			// Parse throws a CriteriaParserException instead.
			try { root = new Parser(Text, Parameters).ParseAll(); } catch(FormatException) { root = null; }
		}
		public string Text { get; private set; } = string.Empty;
		public object[] Parameters { get; private set; } = new object[0];
		public static CriteriaOperator Parse(string criteria, params object[] parameters) {
			if(string.IsNullOrWhiteSpace(criteria)) return null;
			return new CriteriaOperator(criteria, parameters);
		}
		public static string ToString(CriteriaOperator criteria) { return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString(); }
		/// <summary>
		/// Gives back the text as written, whereas DevExpress rebuilds the text from the parsed
		/// operators, so its spacing and literals can differ.
		/// </summary>
		public override string ToString() { return Text; }

		/// <summary>True when the row passes; getValue gives the value of a field of the row.</summary>
		public bool Fit(Func<string, object> getValue) {
			// The DevExpress CriteriaOperator has no Fit method; there rows are tested with
			// ExpressionEvaluator.Fit.
			if(root == null || getValue == null) return true;
			var r = root.Eval(getValue);
			return !(r is bool b) || b;
		}

		abstract class Node { public abstract object Eval(Func<string, object> get); }
		sealed class Unknown : Node { public override object Eval(Func<string, object> get) { return true; } }
		sealed class Const : Node { public object Value; public override object Eval(Func<string, object> get) { return Value; } }
		sealed class Field : Node { public string Name; public override object Eval(Func<string, object> get) { return get(Name); } }
		sealed class Not : Node { public Node Operand; public override object Eval(Func<string, object> get) { var v = Operand.Eval(get); return v is bool b ? (object)!b : true; } }
		sealed class Group : Node {
			public bool IsAnd; public List<Node> Items = new List<Node>();
			public override object Eval(Func<string, object> get) {
				foreach(var i in Items) {
					var v = i.Eval(get);
					bool b = !(v is bool x) || x;
					if(IsAnd && !b) return false;
					if(!IsAnd && b) return true;
				}
				return IsAnd;
			}
		}
		sealed class Binary : Node {
			public string Op; public Node Left, Right;
			public override object Eval(Func<string, object> get) {
				// An operand that could not be read, such as an aggregate, a member call, a bad
				// date or a missing parameter, makes the comparison true; DevExpress evaluates
				// these.
				if(Left is Unknown || Right is Unknown) return true;
				int? c = Compare(Left.Eval(get), Right.Eval(get));
				switch(Op) {
					case "=": return c == 0;
					case "!=": case "<>": return c != 0;
					case "<": return c.HasValue && c < 0;
					case "<=": return c.HasValue && c <= 0;
					case ">": return c.HasValue && c > 0;
					case ">=": return c.HasValue && c >= 0;
				}
				return true;
			}
		}
		sealed class InList : Node {
			public Node Operand; public List<Node> Values = new List<Node>();
			public override object Eval(Func<string, object> get) {
				var v = Operand.Eval(get);
				foreach(var n in Values) if(Compare(v, n.Eval(get)) == 0) return true;
				return false;
			}
		}
		sealed class Function : Node {
			public string Name; public List<Node> Args = new List<Node>();
			public override object Eval(Func<string, object> get) {
				string a0 = Args.Count > 0 ? Convert.ToString(Args[0].Eval(get), CultureInfo.InvariantCulture) : null;
				string a1 = Args.Count > 1 ? Convert.ToString(Args[1].Eval(get), CultureInfo.InvariantCulture) : null;
				switch(Name.ToLowerInvariant()) {
					case "contains": return a0 != null && a1 != null && a0.IndexOf(a1, StringComparison.CurrentCultureIgnoreCase) >= 0;
					case "startswith": return a0 != null && a1 != null && a0.StartsWith(a1, StringComparison.CurrentCultureIgnoreCase);
					case "endswith": return a0 != null && a1 != null && a0.EndsWith(a1, StringComparison.CurrentCultureIgnoreCase);
					case "isnullorempty": return string.IsNullOrEmpty(a0);
					case "isnull": return Args.Count > 0 && Args[0].Eval(get) == null;
				}
				// Every function except these five lets the row through, whereas DevExpress
				// evaluates its full set of functions, including its date and math functions.
				return true;
			}
		}

		static int? Compare(object a, object b) {
			if(a == null || a is DBNull) return b == null || b is DBNull ? 0 : (int?)null;
			if(b == null || b is DBNull) return null;
			if(a is Enum || b is Enum) return string.Compare(a.ToString(), b.ToString(), StringComparison.OrdinalIgnoreCase);
			if(IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
			if(a is bool ba && b is bool bb) return ba.CompareTo(bb);
			if(a is DateTime da && b is DateTime db) return da.CompareTo(db);
			if(a is string || b is string) return string.Compare(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.CurrentCultureIgnoreCase);
			if(a.GetType() == b.GetType() && a is IComparable ca) return ca.CompareTo(b);
			return Equals(a, b) ? 0 : (int?)null;
		}
		static bool IsNumber(object v) { return v is int || v is long || v is short || v is byte || v is decimal || v is double || v is float || v is uint || v is ulong || v is ushort || v is sbyte; }

		/// <summary>Reads criteria text into a tree.</summary>
		sealed class Parser {
			readonly string s; readonly object[] parameters; int pos; int paramIndex;
			public Parser(string s, object[] parameters) { this.s = s; this.parameters = parameters; }
			public Node ParseAll() {
				var n = ParseOr();
				SkipWs();
				if(pos < s.Length) throw new FormatException();
				return n;
			}
			void SkipWs() { while(pos < s.Length && char.IsWhiteSpace(s[pos])) pos++; }
			bool Keyword(string word) {
				SkipWs();
				if(string.Compare(s, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
				int end = pos + word.Length;
				if(end < s.Length && (char.IsLetterOrDigit(s[end]) || s[end] == '_')) return false;
				pos = end;
				return true;
			}
			bool Symbol(string sym) {
				SkipWs();
				if(string.CompareOrdinal(s, pos, sym, 0, sym.Length) != 0) return false;
				pos += sym.Length;
				return true;
			}
			Node ParseOr() {
				var first = ParseAnd();
				if(!(Keyword("or") || Symbol("||"))) return first;
				var g = new Group { IsAnd = false };
				g.Items.Add(first);
				do g.Items.Add(ParseAnd()); while(Keyword("or") || Symbol("||"));
				return g;
			}
			Node ParseAnd() {
				var first = ParseNot();
				if(!(Keyword("and") || Symbol("&&"))) return first;
				var g = new Group { IsAnd = true };
				g.Items.Add(first);
				do g.Items.Add(ParseNot()); while(Keyword("and") || Symbol("&&"));
				return g;
			}
			Node ParseNot() {
				if(Keyword("not") || Symbol("!")) return new Not { Operand = ParseNot() };
				return ParseComparison();
			}
			Node ParseComparison() {
				var left = ParseOperand();
				foreach(var op in new[] { "<>", "!=", "<=", ">=", "=", "<", ">" }) {
					if(Symbol(op)) return new Binary { Op = op, Left = left, Right = ParseOperand() };
				}
				if(Keyword("in")) {
					var node = new InList { Operand = left };
					if(!Symbol("(")) throw new FormatException();
					if(!Symbol(")")) {
						do node.Values.Add(ParseOperand()); while(Symbol(","));
						if(!Symbol(")")) throw new FormatException();
					}
					return node;
				}
				if(Keyword("is")) {
					bool not = Keyword("not");
					if(!Keyword("null")) throw new FormatException();
					var isNull = new Function { Name = "IsNull" };
					isNull.Args.Add(left);
					return not ? (Node)new Not { Operand = isNull } : isNull;
				}
				return left;
			}
			Node ParseOperand() {
				SkipWs();
				if(pos >= s.Length) throw new FormatException();
				char c = s[pos];
				if(c == '(') {
					pos++;
					var inner = ParseOr();
					if(!Symbol(")")) throw new FormatException();
					return inner;
				}
				if(c == '[') {
					int end = s.IndexOf(']', pos);
					if(end < 0) throw new FormatException();
					string name = s.Substring(pos + 1, end - pos - 1);
					pos = end + 1;
					SkipWs();
					if(pos < s.Length && s[pos] == '.') { SkipMemberCall(); return new Unknown(); }
					if(name.Length == 0) return new Unknown();
					return new Field { Name = name };
				}
				if(c == '\'') return new Const { Value = ReadString() };
				if(c == '?') { pos++; return paramIndex < parameters.Length ? new Const { Value = parameters[paramIndex++] } : (Node)new Unknown(); }
				if(c == '#') {
					int end = s.IndexOf('#', pos + 1);
					if(end < 0) throw new FormatException();
					DateTime d;
					string text = s.Substring(pos + 1, end - pos - 1);
					pos = end + 1;
					return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? new Const { Value = d } : (Node)new Unknown();
				}
				if(char.IsDigit(c) || c == '-' || c == '.') {
					int start = pos;
					pos++;
					while(pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == '.')) pos++;
					while(pos < s.Length && char.IsLetter(s[pos])) pos++;
					// Every number becomes a decimal and its suffix is dropped, whereas DevExpress
					// reads 5 as an int, 5.0 as a double and 5m as a decimal.
					string num = s.Substring(start, pos - start).TrimEnd('m', 'M', 'd', 'D', 'f', 'F', 'l', 'L');
					decimal value;
					if(!decimal.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) throw new FormatException();
					return new Const { Value = value };
				}
				if(char.IsLetter(c) || c == '_') {
					int start = pos;
					while(pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '_')) pos++;
					string word = s.Substring(start, pos - start);
					if(word.Equals("true", StringComparison.OrdinalIgnoreCase)) return new Const { Value = true };
					if(word.Equals("false", StringComparison.OrdinalIgnoreCase)) return new Const { Value = false };
					if(word.Equals("null", StringComparison.OrdinalIgnoreCase)) return new Const { Value = null };
					if(Symbol("(")) {
						var f = new Function { Name = word };
						if(!Symbol(")")) {
							do f.Args.Add(ParseOr()); while(Symbol(","));
							if(!Symbol(")")) throw new FormatException();
						}
						return f;
					}
					return new Field { Name = word };
				}
				throw new FormatException();
			}
			void SkipMemberCall() {
				// [Collection].Aggregate(...) and the like: skipped, read as "any row".
				pos++;
				while(pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '_')) pos++;
				if(Symbol("(")) {
					int depth = 1;
					while(pos < s.Length && depth > 0) {
						if(s[pos] == '(') depth++;
						else if(s[pos] == ')') depth--;
						else if(s[pos] == '\'') { ReadString(); continue; }
						pos++;
					}
				}
			}
			string ReadString() {
				var sb = new StringBuilder();
				pos++;
				while(pos < s.Length) {
					if(s[pos] == '\'') {
						if(pos + 1 < s.Length && s[pos + 1] == '\'') { sb.Append('\''); pos += 2; continue; }
						pos++;
						return sb.ToString();
					}
					sb.Append(s[pos++]);
				}
				throw new FormatException();
			}
		}
	}
}
