// Stand-in for the DevExpress control library (DevExpress.Utils.Svg), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace DevExpress.Utils.Svg {
	/// <summary>Draws the plain shapes of an SVG image (paths, rectangles, circles, ellipses, polygons, lines) with their fill and stroke;
	/// a shape is drawn in the palette colour named by its tag (its style name plus a number, where the program sets one) or by its style (class).</summary>
	internal static class SvgRenderer {
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		[ThreadStatic]
		static Dictionary<string, string> classStyles;
		[ThreadStatic]
		static SvgPalette skinPalette;
		/// <summary>Draws the image; a palette colour with a skin colour id takes the colour of that name from the skin palette, where one is given.</summary>
		public static void Draw(Graphics g, SvgImage image, SvgPalette palette, float scaleX, float scaleY, SvgPalette skinPalette = null) {
			SvgRoot root = image.Root;
			classStyles = ReadClassStyles(root);
			SvgRenderer.skinPalette = skinPalette;
			string[] vb = (root.GetAttribute("viewBox") ?? string.Empty).Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			float vx = 0, vy = 0;
			if(vb.Length == 4) {
				vx = Num(vb[0]); vy = Num(vb[1]);
				float vw = Num(vb[2]), vh = Num(vb[3]);
				if(vw > 0 && vh > 0) {
					scaleX *= (float)(image.Width / vw);
					scaleY *= (float)(image.Height / vh);
				}
			}
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.ScaleTransform(scaleX, scaleY);
			g.TranslateTransform(-vx, -vy);
			foreach(SvgElement child in root.Elements) DrawElement(g, child, palette, 1f);
		}
		[ThreadStatic]
		static PointF? hitPoint;
		[ThreadStatic]
		static SvgElement hitElement;
		/// <summary>The topmost styled shape under the point, in the coordinates Draw paints at.</summary>
		public static SvgElement HitTest(SvgImage image, float scaleX, float scaleY, PointF point) {
			using(Bitmap bitmap = new Bitmap(1, 1))
			using(Graphics g = Graphics.FromImage(bitmap)) {
				hitPoint = point;
				hitElement = null;
				try {
					Draw(g, image, null, scaleX, scaleY);
				} finally {
					hitPoint = null;
				}
				return hitElement;
			}
		}
		static void DrawElement(Graphics g, SvgElement e, SvgPalette palette, float opacity) {
			string tag = e.TagName;
			if(tag == "defs" || tag == "linearGradient" || tag == "radialGradient" || tag == "style" || tag == "title" || tag == "metadata") return;
			if(Style(e, "display") == "none") return;
			GraphicsState state = g.Save();
			try {
				ApplyTransform(g, e.GetAttribute("transform"));
				float o = opacity * Opacity(e, "opacity");
				if(tag == "g" || tag == "svg") {
					foreach(SvgElement child in e.Elements) DrawElement(g, child, palette, o);
					return;
				}
				using(GraphicsPath path = CreatePath(e)) {
					if(path == null) return;
					if(hitPoint.HasValue) {
						using(Matrix m = g.Transform) path.Transform(m);
						if((!string.IsNullOrEmpty(e.StyleName) || e.Tag != null) && path.IsVisible(hitPoint.Value)) hitElement = e;
						return;
					}
					Color fill = GetColor(e, "fill", palette, tag == "line" || tag == "polyline" ? Color.Empty : Color.Black);
					if(!fill.IsEmpty && tag != "line") {
						fill = Color.FromArgb(Clamp(fill.A * o * Opacity(e, "fill-opacity")), fill);
						path.FillMode = Style(e, "fill-rule") == "evenodd" ? FillMode.Alternate : FillMode.Winding;
						using(SolidBrush brush = new SolidBrush(fill)) g.FillPath(brush, path);
					}
					Color stroke = GetColor(e, "stroke", palette, Color.Empty);
					if(!stroke.IsEmpty) {
						stroke = Color.FromArgb(Clamp(stroke.A * o * Opacity(e, "stroke-opacity")), stroke);
						string w = Style(e, "stroke-width");
						using(Pen pen = new Pen(stroke, w == null ? 1f : Num(w))) g.DrawPath(pen, path);
					}
				}
			} finally {
				g.Restore(state);
			}
		}
		/// <summary>The declarations of ".name { ... }" rules in the document's style elements, by class name.</summary>
		static Dictionary<string, string> ReadClassStyles(SvgElement root) {
			Dictionary<string, string> res = new Dictionary<string, string>();
			foreach(SvgElement e in root.Flatten()) {
				if(e.TagName != "style" || string.IsNullOrEmpty(e.Text)) continue;
				foreach(System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(e.Text, @"\.([\w-]+)\s*\{([^}]*)\}"))
					res[m.Groups[1].Value] = m.Groups[2].Value;
			}
			return res;
		}
		static int Clamp(float v) { return (int)Math.Max(0, Math.Min(255, Math.Round(v))); }
		static float Opacity(SvgElement e, string name) {
			string s = Style(e, name);
			return s == null ? 1f : Math.Max(0, Math.Min(1, Num(s)));
		}
		/// <summary>An attribute, or the same property in the element's style attribute.</summary>
		static string Style(SvgElement e, string name) {
			string res = Declaration(e.GetAttribute("style"), name) ?? e.GetAttribute(name);
			string css;
			if(res == null && e.StyleName != null && classStyles != null && classStyles.TryGetValue(e.StyleName, out css)) res = Declaration(css, name);
			return res;
		}
		static string Declaration(string style, string name) {
			if(style == null) return null;
			foreach(string part in style.Split(';')) {
				int colon = part.IndexOf(':');
				if(colon > 0 && part.Substring(0, colon).Trim() == name) return part.Substring(colon + 1).Trim();
			}
			return null;
		}
		static Color GetColor(SvgElement e, string name, SvgPalette palette, Color defaultColor) {
			string value = Style(e, name);
			string colorName = e.Tag != null ? e.Tag.ToString() : e.StyleName;
			if(name == "fill" && palette != null && !string.IsNullOrEmpty(colorName) && value != "none") {
				SvgColor color = palette.GetSvgColor(e.StyleName, colorName);
				if(color != null && skinPalette != null) color = skinPalette[color.SkinColorId] ?? color;
				if(color != null && !color.Value.IsEmpty) return palette.CustomColor.IsEmpty ? color.Value : palette.CustomColor;
			}
			if(value == null) {
				SvgElement parent = e.Parent;
				return parent != null ? GetColor(parent, name, null, defaultColor) : defaultColor;
			}
			// A fill or stroke given as url(...), such as a gradient reference, is left unpainted
			// in this stub, whereas the DevExpress SVG renderer paints gradient fills.
			if(value == "none" || value == "transparent" || value.StartsWith("url(")) return Color.Empty;
			try {
				if(value.StartsWith("#") && value.Length == 4)
					value = "#" + value[1] + value[1] + value[2] + value[2] + value[3] + value[3];
				if(value.StartsWith("rgb(")) {
					string[] p = value.Substring(4).TrimEnd(')').Split(',');
					return Color.FromArgb((int)Num(p[0]), (int)Num(p[1]), (int)Num(p[2]));
				}
				return ColorTranslator.FromHtml(value);
			} catch {
				return defaultColor;
			}
		}
		static void ApplyTransform(Graphics g, string transform) {
			if(string.IsNullOrEmpty(transform)) return;
			int pos = 0;
			while(pos < transform.Length) {
				int open = transform.IndexOf('(', pos), close = open < 0 ? -1 : transform.IndexOf(')', open);
				if(open < 0 || close < 0) break;
				string name = transform.Substring(pos, open - pos).Trim(' ', ',');
				float[] v = Numbers(transform.Substring(open + 1, close - open - 1));
				switch(name) {
					case "translate": if(v.Length > 0) g.TranslateTransform(v[0], v.Length > 1 ? v[1] : 0); break;
					case "scale": if(v.Length > 0) g.ScaleTransform(v[0], v.Length > 1 ? v[1] : v[0]); break;
					case "rotate":
						if(v.Length == 3) { g.TranslateTransform(v[1], v[2]); g.RotateTransform(v[0]); g.TranslateTransform(-v[1], -v[2]); }
						else if(v.Length > 0) g.RotateTransform(v[0]);
						break;
					case "matrix": if(v.Length == 6) g.MultiplyTransform(new Matrix(v[0], v[1], v[2], v[3], v[4], v[5])); break;
				}
				pos = close + 1;
			}
		}
		static float Attr(SvgElement e, string name) { string s = e.GetAttribute(name); return s == null ? 0 : Num(s); }
		static GraphicsPath CreatePath(SvgElement e) {
			GraphicsPath path = new GraphicsPath();
			switch(e.TagName) {
				case "rect": {
					float x = Attr(e, "x"), y = Attr(e, "y"), w = Attr(e, "width"), h = Attr(e, "height");
					float rx = Attr(e, "rx"), ry = Attr(e, "ry");
					if(rx <= 0) rx = ry;
					if(ry <= 0) ry = rx;
					if(w <= 0 || h <= 0) return Dispose(path);
					if(rx > 0) {
						rx = Math.Min(rx, w / 2); ry = Math.Min(ry, h / 2);
						path.AddArc(x, y, rx * 2, ry * 2, 180, 90);
						path.AddArc(x + w - rx * 2, y, rx * 2, ry * 2, 270, 90);
						path.AddArc(x + w - rx * 2, y + h - ry * 2, rx * 2, ry * 2, 0, 90);
						path.AddArc(x, y + h - ry * 2, rx * 2, ry * 2, 90, 90);
						path.CloseFigure();
					}
					else path.AddRectangle(new RectangleF(x, y, w, h));
					return path;
				}
				case "circle": {
					float r = Attr(e, "r");
					if(r <= 0) return Dispose(path);
					path.AddEllipse(Attr(e, "cx") - r, Attr(e, "cy") - r, r * 2, r * 2);
					return path;
				}
				case "ellipse": {
					float rx = Attr(e, "rx"), ry = Attr(e, "ry");
					if(rx <= 0 || ry <= 0) return Dispose(path);
					path.AddEllipse(Attr(e, "cx") - rx, Attr(e, "cy") - ry, rx * 2, ry * 2);
					return path;
				}
				case "line":
					path.AddLine(Attr(e, "x1"), Attr(e, "y1"), Attr(e, "x2"), Attr(e, "y2"));
					return path;
				case "polygon":
				case "polyline": {
					float[] v = Numbers(e.GetAttribute("points") ?? string.Empty);
					if(v.Length < 4) return Dispose(path);
					PointF[] points = new PointF[v.Length / 2];
					for(int i = 0; i < points.Length; i++) points[i] = new PointF(v[i * 2], v[i * 2 + 1]);
					path.AddLines(points);
					if(e.TagName == "polygon") path.CloseFigure();
					return path;
				}
				case "path":
					try {
						AddPathData(path, e.GetAttribute("d") ?? string.Empty);
					} catch(FormatException) {
					} catch(IndexOutOfRangeException) {
					}
					return path.PointCount > 0 ? path : Dispose(path);
			}
			return Dispose(path);
		}
		static GraphicsPath Dispose(GraphicsPath path) { path.Dispose(); return null; }
		static float Num(string s) {
			float v;
			s = s.Trim();
			if(s.EndsWith("px")) s = s.Substring(0, s.Length - 2);
			return float.TryParse(s, NumberStyles.Float, Inv, out v) ? v : 0;
		}
		static float[] Numbers(string s) {
			List<float> res = new List<float>();
			SvgPathReader r = new SvgPathReader(s);
			while(r.HasNumber()) res.Add(r.Number());
			return res.ToArray();
		}
		/// <summary>Adds the figures of SVG path data ("M10 10 L20 20 Z", curves and arcs included).</summary>
		static void AddPathData(GraphicsPath path, string d) {
			SvgPathReader r = new SvgPathReader(d);
			PointF cur = PointF.Empty, start = PointF.Empty, lastControl = PointF.Empty;
			char cmd = ' ', prev = ' ';
			while(true) {
				char c = r.Command();
				if(c != '\0') cmd = c;
				else if(!r.HasNumber()) break;
				else if(cmd == 'M') cmd = 'L';
				else if(cmd == 'm') cmd = 'l';
				bool rel = char.IsLower(cmd);
				float ox = rel ? cur.X : 0, oy = rel ? cur.Y : 0;
				switch(char.ToUpperInvariant(cmd)) {
					case 'M':
						path.StartFigure();
						cur = start = new PointF(ox + r.Number(), oy + r.Number());
						break;
					case 'L': { PointF p = new PointF(ox + r.Number(), oy + r.Number()); path.AddLine(cur, p); cur = p; break; }
					case 'H': { PointF p = new PointF((rel ? cur.X : 0) + r.Number(), cur.Y); path.AddLine(cur, p); cur = p; break; }
					case 'V': { PointF p = new PointF(cur.X, (rel ? cur.Y : 0) + r.Number()); path.AddLine(cur, p); cur = p; break; }
					case 'C': {
						PointF c1 = new PointF(ox + r.Number(), oy + r.Number()), c2 = new PointF(ox + r.Number(), oy + r.Number()), p = new PointF(ox + r.Number(), oy + r.Number());
						path.AddBezier(cur, c1, c2, p); lastControl = c2; cur = p; break;
					}
					case 'S': {
						PointF c1 = "CcSs".IndexOf(prev) >= 0 ? new PointF(2 * cur.X - lastControl.X, 2 * cur.Y - lastControl.Y) : cur;
						PointF c2 = new PointF(ox + r.Number(), oy + r.Number()), p = new PointF(ox + r.Number(), oy + r.Number());
						path.AddBezier(cur, c1, c2, p); lastControl = c2; cur = p; break;
					}
					case 'Q': {
						PointF q = new PointF(ox + r.Number(), oy + r.Number()), p = new PointF(ox + r.Number(), oy + r.Number());
						AddQuadratic(path, cur, q, p); lastControl = q; cur = p; break;
					}
					case 'T': {
						PointF q = "QqTt".IndexOf(prev) >= 0 ? new PointF(2 * cur.X - lastControl.X, 2 * cur.Y - lastControl.Y) : cur;
						PointF p = new PointF(ox + r.Number(), oy + r.Number());
						AddQuadratic(path, cur, q, p); lastControl = q; cur = p; break;
					}
					case 'A': {
						float rx = r.Number(), ry = r.Number(), angle = r.Number();
						bool large = r.Flag(), sweep = r.Flag();
						PointF p = new PointF(ox + r.Number(), oy + r.Number());
						AddArc(path, cur, rx, ry, angle, large, sweep, p); cur = p; break;
					}
					case 'Z':
						path.CloseFigure();
						cur = start;
						break;
					default:
						return;
				}
				prev = cmd;
			}
		}
		static void AddQuadratic(GraphicsPath path, PointF p0, PointF q, PointF p) {
			PointF c1 = new PointF(p0.X + 2f / 3 * (q.X - p0.X), p0.Y + 2f / 3 * (q.Y - p0.Y));
			PointF c2 = new PointF(p.X + 2f / 3 * (q.X - p.X), p.Y + 2f / 3 * (q.Y - p.Y));
			path.AddBezier(p0, c1, c2, p);
		}
		/// <summary>An elliptical arc from the endpoint form, drawn as a polyline.</summary>
		static void AddArc(GraphicsPath path, PointF p0, float rx, float ry, float angle, bool large, bool sweep, PointF p) {
			if(rx == 0 || ry == 0 || p0 == p) { path.AddLine(p0, p); return; }
			double phi = angle * Math.PI / 180, cos = Math.Cos(phi), sin = Math.Sin(phi);
			double dx = (p0.X - p.X) / 2.0, dy = (p0.Y - p.Y) / 2.0;
			double x1 = cos * dx + sin * dy, y1 = -sin * dx + cos * dy;
			double arx = Math.Abs(rx), ary = Math.Abs(ry);
			double lambda = x1 * x1 / (arx * arx) + y1 * y1 / (ary * ary);
			if(lambda > 1) { arx *= Math.Sqrt(lambda); ary *= Math.Sqrt(lambda); }
			double num = arx * arx * ary * ary - arx * arx * y1 * y1 - ary * ary * x1 * x1;
			double den = arx * arx * y1 * y1 + ary * ary * x1 * x1;
			double coef = den == 0 ? 0 : Math.Sqrt(Math.Max(0, num / den)) * (large == sweep ? -1 : 1);
			double cx1 = coef * arx * y1 / ary, cy1 = -coef * ary * x1 / arx;
			double cx = cos * cx1 - sin * cy1 + (p0.X + p.X) / 2.0, cy = sin * cx1 + cos * cy1 + (p0.Y + p.Y) / 2.0;
			double t1 = Math.Atan2((y1 - cy1) / ary, (x1 - cx1) / arx);
			double t2 = Math.Atan2((-y1 - cy1) / ary, (-x1 - cx1) / arx);
			double dt = t2 - t1;
			if(sweep && dt < 0) dt += 2 * Math.PI;
			else if(!sweep && dt > 0) dt -= 2 * Math.PI;
			int segments = Math.Max(4, (int)(Math.Abs(dt) / (Math.PI / 16)));
			PointF[] points = new PointF[segments + 1];
			for(int i = 0; i <= segments; i++) {
				double t = t1 + dt * i / segments;
				double ex = arx * Math.Cos(t), ey = ary * Math.Sin(t);
				points[i] = new PointF((float)(cos * ex - sin * ey + cx), (float)(sin * ex + cos * ey + cy));
			}
			points[0] = p0;
			points[segments] = p;
			path.AddLines(points);
		}
	}

	/// <summary>Reads commands, numbers and flags of SVG path data.</summary>
	internal sealed class SvgPathReader {
		readonly string s;
		int pos;
		public SvgPathReader(string s) { this.s = s ?? string.Empty; }
		void SkipSeparators() { while(pos < s.Length && (char.IsWhiteSpace(s[pos]) || s[pos] == ',')) pos++; }
		public char Command() {
			SkipSeparators();
			if(pos < s.Length && char.IsLetter(s[pos]) && s[pos] != 'e' && s[pos] != 'E') return s[pos++];
			return '\0';
		}
		public bool HasNumber() {
			SkipSeparators();
			return pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == '-' || s[pos] == '+' || s[pos] == '.');
		}
		public bool Flag() {
			SkipSeparators();
			if(pos >= s.Length) throw new FormatException();
			return s[pos++] == '1';
		}
		public float Number() {
			SkipSeparators();
			int start = pos;
			if(pos < s.Length && (s[pos] == '-' || s[pos] == '+')) pos++;
			bool dot = false;
			while(pos < s.Length && (char.IsDigit(s[pos]) || (s[pos] == '.' && !dot))) { if(s[pos] == '.') dot = true; pos++; }
			if(pos < s.Length && (s[pos] == 'e' || s[pos] == 'E')) {
				pos++;
				if(pos < s.Length && (s[pos] == '-' || s[pos] == '+')) pos++;
				while(pos < s.Length && char.IsDigit(s[pos])) pos++;
			}
			if(pos == start) throw new FormatException();
			return float.Parse(s.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture);
		}
	}
}
