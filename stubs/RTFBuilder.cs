// Stand-in for the outside RTF builder library (namespace RTF) that no package registry serves.
// A small working replacement written from Form1's calls: it builds a real RTF document that
// RichTextBox.Rtf takes. A colour or bold set before an Append holds for that Append only.
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace RTF
{
    public class RTFBuilder
    {
        private readonly StringBuilder body = new StringBuilder();

        private readonly List<Color> colors = new List<Color>();

        private Color? foreColor;

        private FontStyle fontStyle = System.Drawing.FontStyle.Regular;

        public RTFBuilder ForeColor(Color color)
        {
            foreColor = color;
            return this;
        }

        public RTFBuilder FontStyle(FontStyle style)
        {
            fontStyle = style;
            return this;
        }

        public RTFBuilder Append(object value)
        {
            string text = Escape(value == null ? "" : value.ToString());
            if (foreColor.HasValue || fontStyle != System.Drawing.FontStyle.Regular)
            {
                body.Append('{');
                if (foreColor.HasValue)
                {
                    int index = colors.IndexOf(foreColor.Value);
                    if (index == -1)
                    {
                        colors.Add(foreColor.Value);
                        index = colors.Count - 1;
                    }
                    body.Append("\\cf").Append(index + 1);
                }
                if ((fontStyle & System.Drawing.FontStyle.Bold) != 0)
                {
                    body.Append("\\b");
                }
                body.Append(' ').Append(text).Append('}');
            }
            else
            {
                body.Append(text);
            }
            foreColor = null;
            fontStyle = System.Drawing.FontStyle.Regular;
            return this;
        }

        public RTFBuilder AppendLine()
        {
            body.Append("\\par\r\n");
            return this;
        }

        public RTFBuilder AppendLine(string value)
        {
            return Append(value).AppendLine();
        }

        public override string ToString()
        {
            StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\colortbl ;");
            foreach (Color color in colors)
            {
                rtf.AppendFormat("\\red{0}\\green{1}\\blue{2};", color.R, color.G, color.B);
            }
            return rtf.Append("}\r\n").Append(body).Append('}').ToString();
        }

        private static string Escape(string text)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                {
                    escaped.Append('\\').Append(c);
                }
                else if (c == '\t')
                {
                    escaped.Append("\\tab ");
                }
                else if (c > 127)
                {
                    escaped.Append("\\u").Append((int)(short)c).Append('?');
                }
                else
                {
                    escaped.Append(c);
                }
            }
            return escaped.ToString();
        }
    }
}
