// Stand-in for DevComponents DotNetBar: lays out and draws the small text markup the labels and
// menu items use (<b>, <i>, <u>, <br/>, <font color>, <span width>, <a href>). Text without
// markup is drawn as plain text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    internal static class Markup
    {
        private static readonly Regex TagRegex = new Regex(@"<\s*(/?)\s*(b|i|u|br|font|span|a|strong|em|div|p)\b([^<>]*)>", RegexOptions.IgnoreCase);
        private static readonly Regex AttrRegex = new Regex(@"(\w+)\s*=\s*(?:'([^']*)'|""([^""]*)""|([^\s>/]+))");
        private const TextFormatFlags MeasureFlags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;

        private class Run
        {
            public string Text;
            public Font Font;
            public Color Color;
            public bool Underline;
            public int X, Width, Line;
        }

        public static bool HasMarkup(string text)
        {
            return !string.IsNullOrEmpty(text) && TagRegex.IsMatch(text);
        }

        /// <summary>The text without its tags; a &lt;br/&gt; becomes a new line.</summary>
        public static string Strip(string text)
        {
            if (!HasMarkup(text)) return text ?? "";
            string flat = Regex.Replace(text, @"\s+", " ");
            flat = TagRegex.Replace(flat, m => m.Groups[2].Value.Equals("br", StringComparison.OrdinalIgnoreCase) ? "\n" : "");
            return WebUtility.HtmlDecode(flat).Trim();
        }

        /// <summary>The first font colour the markup names, or the given colour.</summary>
        public static Color FirstColor(string text, Color fallback)
        {
            if (!HasMarkup(text)) return fallback;
            foreach (Match m in TagRegex.Matches(text))
            {
                if (m.Groups[1].Value == "" && m.Groups[2].Value.Equals("font", StringComparison.OrdinalIgnoreCase))
                {
                    Color c = ParseColor(Attribute(m.Groups[3].Value, "color"));
                    if (!c.IsEmpty) return c;
                }
            }
            return fallback;
        }

        public static Size Measure(Graphics g, string text, Font font, int maxWidth, bool wordWrap)
        {
            if (!HasMarkup(text))
            {
                TextFormatFlags flags = TextFormatFlags.NoPrefix | (wordWrap ? TextFormatFlags.WordBreak : 0);
                return TextRenderer.MeasureText(g, text ?? "", font, new Size(wordWrap ? maxWidth : int.MaxValue, int.MaxValue), flags);
            }
            var fonts = new Dictionary<FontStyle, Font>();
            try
            {
                List<int> lineHeights, lineWidths;
                Layout(g, text, font, Color.Black, maxWidth, wordWrap, fonts, out lineHeights, out lineWidths);
                int w = 0, h = 0;
                for (int i = 0; i < lineHeights.Count; i++)
                {
                    w = Math.Max(w, lineWidths[i]);
                    h += lineHeights[i];
                }
                return new Size(w, h);
            }
            finally
            {
                DisposeFonts(fonts, font);
            }
        }

        public static void Draw(Graphics g, string text, Font font, Color color, Rectangle bounds, bool wordWrap, StringAlignment align, StringAlignment lineAlign, bool useMnemonic = false)
        {
            if (!HasMarkup(text))
            {
                TextFormatFlags flags = (wordWrap ? TextFormatFlags.WordBreak : 0) | (useMnemonic ? 0 : TextFormatFlags.NoPrefix);
                if (!wordWrap && text != null && text.IndexOf('\n') < 0) flags |= TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
                flags |= align == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : align == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
                flags |= lineAlign == StringAlignment.Center ? TextFormatFlags.VerticalCenter : lineAlign == StringAlignment.Far ? TextFormatFlags.Bottom : TextFormatFlags.Top;
                TextRenderer.DrawText(g, text ?? "", font, bounds, color, flags);
                return;
            }
            var fonts = new Dictionary<FontStyle, Font>();
            try
            {
                List<int> lineHeights, lineWidths;
                List<Run> runs = Layout(g, text, font, color, bounds.Width, wordWrap, fonts, out lineHeights, out lineWidths);
                int total = 0;
                foreach (int h in lineHeights) total += h;
                int y = bounds.Top + (lineAlign == StringAlignment.Center ? (bounds.Height - total) / 2 : lineAlign == StringAlignment.Far ? bounds.Height - total : 0);
                var lineTops = new int[lineHeights.Count];
                for (int i = 0; i < lineHeights.Count; i++)
                {
                    lineTops[i] = y;
                    y += lineHeights[i];
                }
                Region clip = g.Clip;
                g.SetClip(bounds, System.Drawing.Drawing2D.CombineMode.Intersect);
                foreach (Run run in runs)
                {
                    int free = bounds.Width - lineWidths[run.Line];
                    int x = bounds.Left + run.X + (align == StringAlignment.Center ? free / 2 : align == StringAlignment.Far ? free : 0);
                    int top = lineTops[run.Line] + lineHeights[run.Line] - run.Font.Height;
                    TextRenderer.DrawText(g, run.Text, run.Font, new Point(x, top), run.Color, MeasureFlags);
                    if (run.Underline)
                    {
                        using (Pen pen = new Pen(run.Color))
                        {
                            g.DrawLine(pen, x, top + run.Font.Height - 2, x + run.Width, top + run.Font.Height - 2);
                        }
                    }
                }
                g.Clip = clip;
            }
            finally
            {
                DisposeFonts(fonts, font);
            }
        }

        private static List<Run> Layout(Graphics g, string text, Font font, Color color, int maxWidth, bool wordWrap, Dictionary<FontStyle, Font> fonts,
            out List<int> lineHeights, out List<int> lineWidths)
        {
            var runs = new List<Run>();
            var heights = new List<int> { font.Height };
            var widths = new List<int> { 0 };
            int bold = 0, italic = 0, underline = 0, x = 0;
            var colors = new Stack<Color>();
            colors.Push(color);
            var spans = new Stack<int[]>();

            Action newLine = () =>
            {
                heights.Add(font.Height);
                widths.Add(0);
                x = 0;
            };
            Action<string> addText = chunk =>
            {
                chunk = WebUtility.HtmlDecode(Regex.Replace(chunk, @"\s+", " "));
                FontStyle style = (bold > 0 ? FontStyle.Bold : 0) | (italic > 0 ? FontStyle.Italic : 0);
                Font f;
                if (!fonts.TryGetValue(style, out f))
                {
                    f = style == font.Style ? font : new Font(font, style);
                    fonts[style] = f;
                }
                foreach (Match word in Regex.Matches(chunk, @"\S+\s*|\s+"))
                {
                    string w = word.Value;
                    if (x == 0 && w.Trim().Length == 0) continue;
                    int wordWidth = TextRenderer.MeasureText(g, w.TrimEnd(), f, Size.Empty, MeasureFlags).Width;
                    if (wordWrap && x > 0 && x + wordWidth > maxWidth)
                    {
                        newLine();
                        w = w.TrimStart();
                    }
                    int spaces = w.Length - w.TrimEnd().Length;
                    int width = wordWidth + (spaces > 0 ? spaces * SpaceWidth(g, f) : 0);
                    int line = heights.Count - 1;
                    runs.Add(new Run { Text = w, Font = f, Color = colors.Peek(), Underline = underline > 0, X = x, Width = wordWidth, Line = line });
                    x += width;
                    heights[line] = Math.Max(heights[line], f.Height);
                    widths[line] = Math.Max(widths[line], x);
                }
            };

            int pos = 0;
            foreach (Match m in TagRegex.Matches(text))
            {
                if (m.Index > pos) addText(text.Substring(pos, m.Index - pos));
                pos = m.Index + m.Length;
                bool close = m.Groups[1].Value == "/";
                string tag = m.Groups[2].Value.ToLowerInvariant();
                string attrs = m.Groups[3].Value;
                switch (tag)
                {
                    case "br":
                    case "div":
                    case "p":
                        if (tag == "br" || x > 0) newLine();
                        break;
                    case "b":
                    case "strong":
                        bold += close ? -1 : 1;
                        break;
                    case "i":
                    case "em":
                        italic += close ? -1 : 1;
                        break;
                    case "u":
                        underline += close ? -1 : 1;
                        break;
                    case "font":
                    // Links are only drawn blue and underlined. Their href is never read, so
                    // nothing here raises a link-click event the way DotNetBar's MarkupLinkClick
                    // does.
                    case "a":
                        if (close)
                        {
                            if (colors.Count > 1) colors.Pop();
                            if (tag == "a") underline--;
                        }
                        else
                        {
                            // Only the color attribute of a font tag is used here; the size and
                            // face attributes that DotNetBar markup also accepts have no effect.
                            Color c = tag == "a" ? Color.Blue : ParseColor(Attribute(attrs, "color"));
                            colors.Push(c.IsEmpty ? colors.Peek() : c);
                            if (tag == "a") underline++;
                        }
                        break;
                    case "span":
                        if (close)
                        {
                            if (spans.Count > 0)
                            {
                                int[] span = spans.Pop();
                                if (span[1] > 0 && x < span[0] + span[1]) x = span[0] + span[1];
                            }
                        }
                        else
                        {
                            int width;
                            int.TryParse(Attribute(attrs, "width"), out width);
                            spans.Push(new[] { x, width });
                        }
                        break;
                }
                bold = Math.Max(bold, 0);
                italic = Math.Max(italic, 0);
                underline = Math.Max(underline, 0);
            }
            if (pos < text.Length) addText(text.Substring(pos));

            // A trailing <br/> leaves an empty last line that takes no room.
            if (heights.Count > 1 && widths[widths.Count - 1] == 0)
            {
                bool used = false;
                foreach (Run r in runs) used |= r.Line == heights.Count - 1;
                if (!used)
                {
                    heights.RemoveAt(heights.Count - 1);
                    widths.RemoveAt(widths.Count - 1);
                }
            }
            lineHeights = heights;
            lineWidths = widths;
            return runs;
        }

        private static int SpaceWidth(Graphics g, Font f)
        {
            int with = TextRenderer.MeasureText(g, "a a", f, Size.Empty, MeasureFlags).Width;
            int without = TextRenderer.MeasureText(g, "aa", f, Size.Empty, MeasureFlags).Width;
            return Math.Max(2, with - without);
        }

        private static string Attribute(string attrs, string name)
        {
            foreach (Match m in AttrRegex.Matches(attrs ?? ""))
            {
                if (m.Groups[1].Value.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
                }
            }
            return null;
        }

        private static Color ParseColor(string value)
        {
            if (string.IsNullOrEmpty(value)) return Color.Empty;
            try
            {
                return ColorTranslator.FromHtml(value.Trim());
            }
            catch (Exception)
            {
                return Color.Empty;
            }
        }

        private static void DisposeFonts(Dictionary<FontStyle, Font> fonts, Font keep)
        {
            foreach (Font f in fonts.Values)
            {
                if (f != keep) f.Dispose();
            }
        }
    }
}
