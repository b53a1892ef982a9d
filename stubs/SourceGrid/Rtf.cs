// Stand-in for the SourceGrid/DevAge grid library, written from the calls TabelMainForm makes.
// A rich-text cell holds one RTF document with one format for all its text (one font, one colour,
// one alignment), which is what TabelMainForm writes. This reads the plain text and that format out
// of the RTF and writes them back in the same shape. Mono's RichTextBox is not used for this: it
// turns CJK text into '?' and drops the paragraph alignment when it writes RTF.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;

namespace SourceGrid.Cells
{
    internal class RtfFormat
    {
        public string Text = "", FontName = "宋体";
        public float Size = 9f;
        public Color Color = Color.Black;
        public bool Bold, Italic, Underline;
        public StringAlignment Align = StringAlignment.Near;

        public Font CreateFont()
        {
            FontStyle style = (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0) | (Underline ? FontStyle.Underline : 0);
            try
            {
                return new Font(FontName, Size, style);
            }
            catch (ArgumentException)
            {
                return new Font(FontFamily.GenericSansSerif, Size, style);
            }
        }

        public void SetFont(Font font)
        {
            FontName = font.Name;
            Size = font.SizeInPoints;
            Bold = font.Bold;
            Italic = font.Italic;
            Underline = font.Underline;
        }

        /// <summary>Writes the document in the shape TabelMainForm.CreateRichTextBox builds.</summary>
        public string Write()
        {
            StringBuilder sb = new StringBuilder("{\\rtf1\\ansi\\ansicpg936\\deff0\\deflang1033\\deflangfe2052");
            sb.Append("{\\fonttbl{\\f0\\fnil\\fcharset");
            sb.Append(Text.Trim().Length == 0 || Regex.IsMatch(Text, "[\u4e00-\u9fa5（）。！，]") ? "134 " : "0 ");
            sb.Append(FontName).Append(";}}{\\colortbl ;\\red").Append(Color.R).Append("\\green").Append(Color.G);
            sb.Append("\\blue").Append(Color.B).Append(";}\\viewkind4\\uc1\\pard\\sa200\\sl276\\slmult1");
            sb.Append(Align == StringAlignment.Center ? "\\qc" : Align == StringAlignment.Far ? "\\qr" : "\\ql");
            sb.Append("\\cf1\\lang2052").Append(Underline ? "\\ul" : "\\ul0").Append(Bold ? "\\b" : "\\b0").Append(Italic ? "\\i" : "\\i0");
            sb.Append("\\f0\\fs").Append((int)Math.Round(Size * 2)).Append(' ');
            foreach (char ch in Text.Replace("\r", ""))
                sb.Append(ch == '\\' || ch == '{' || ch == '}' ? "\\" + ch : ch == '\n' ? "\\par " : ch == '\t' ? "\\tab " : ch.ToString());
            return sb.Append("\\par}").ToString();
        }

        /// <summary>Reads the text and the character format in force at its first character.</summary>
        public static RtfFormat Parse(string rtf)
        {
            RtfFormat f = new RtfFormat { Text = rtf ?? "" };
            return rtf == null || !rtf.TrimStart().StartsWith("{\\rtf") ? f : new Reader(f).Read(rtf);
        }

        /// <summary>
        /// Only the character format in force at the first text character is kept; the text of
        /// later runs is read but their own fonts, colours and styles are dropped, where a rich
        /// text control that loads RTF keeps each run's format.
        /// </summary>
        private class Reader
        {
            private class State
            {
                public int Dest, Font, ColorIndex, HalfPoints = 24;   // Dest: 0 text, 1 font table, 2 colour table, 3 skipped
                public bool Bold, Italic, Underline;
                public StringAlignment Align;
                public State Copy() => (State)MemberwiseClone();
            }

            private readonly RtfFormat f_;
            private readonly Dictionary<int, string> fonts_ = new Dictionary<int, string>();
            private readonly List<Color> colors_ = new List<Color>();
            private readonly StringBuilder text_ = new StringBuilder(), name_ = new StringBuilder();
            private readonly List<byte> bytes_ = new List<byte>();
            private State s_ = new State();
            private int codePage_ = 1252, uc_ = 1, skip_, fontId_, red_, green_, blue_;
            private bool captured_;

            public Reader(RtfFormat f)
            {
                f_ = f;
            }

            public RtfFormat Read(string rtf)
            {
                Stack<State> stack = new Stack<State>();
                for (int i = 0; i < rtf.Length;)
                {
                    char c = rtf[i++];
                    if (c == '\\' && i + 2 < rtf.Length && rtf[i] == '\'')
                    {
                        // Each \'hh byte is decoded with the document-wide \ansicpg code page; the
                        // \fcharset of the font in force is never read, though RTF lets that
                        // charset choose the code page for text in that font.
                        bytes_.AddRange(skip_ > 0 ? new byte[0] : new[] { Convert.ToByte(rtf.Substring(i + 1, 2), 16) });
                        skip_ = Math.Max(0, skip_ - 1);
                        i += 3;
                        continue;
                    }
                    Flush();
                    if (c == '{')
                        stack.Push(s_.Copy());
                    else if (c == '}')
                        s_ = stack.Count > 0 ? stack.Pop() : s_;
                    else if (c != '\\' || i >= rtf.Length)
                        Emit(c == '\r' || c == '\n' ? '\0' : c);
                    else if (!char.IsLetter(rtf[i]))
                    {
                        char sym = rtf[i++];
                        // Every group opened with \* is skipped, even one whose destination this
                        // reader handles; RTF asks a reader to skip such a group only when it does
                        // not know the destination.
                        s_.Dest = sym == '*' ? 3 : s_.Dest;
                        Emit(sym == '~' ? '\u00a0' : sym == '\\' || sym == '{' || sym == '}' ? sym : '\0');
                    }
                    else
                    {
                        int start = i, end = Scan(rtf, i, char.IsLetter), sign = end < rtf.Length && rtf[end] == '-' ? 1 : 0;
                        int stop = Scan(rtf, end + sign, char.IsDigit);
                        i = stop > end + sign ? stop : end;
                        Word(rtf.Substring(start, end - start), int.TryParse(rtf.Substring(end, i - end), out int p) ? p : 1);
                        i += i < rtf.Length && rtf[i] == ' ' ? 1 : 0;
                    }
                }
                Flush();
                Capture();
                f_.Text = text_.ToString().TrimEnd('\n');
                return f_;
            }

            private static int Scan(string s, int i, Func<char, bool> accept)
            {
                while (i < s.Length && accept(s[i]))
                    i++;
                return i;
            }

            private void Word(string word, int p)
            {
                switch (word)
                {
                    case "ansicpg": codePage_ = p; break;
                    case "fonttbl": s_.Dest = 1; break;
                    case "colortbl": s_.Dest = 2; break;
                    case "stylesheet": case "info": case "pict": case "header": case "footer": s_.Dest = 3; break;
                    case "red": red_ = p; break;
                    case "green": green_ = p; break;
                    case "blue": blue_ = p; break;
                    case "f": fontId_ = p; s_.Font = s_.Dest == 1 ? s_.Font : p; break;
                    case "fs": s_.HalfPoints = p; break;
                    case "cf": s_.ColorIndex = p; break;
                    case "b": s_.Bold = p != 0; break;
                    case "i": s_.Italic = p != 0; break;
                    case "ul": case "uld": case "uldb": case "ulw": s_.Underline = p != 0; break;
                    case "ulnone": s_.Underline = false; break;
                    case "plain": s_.Bold = s_.Italic = s_.Underline = false; s_.HalfPoints = 24; break;
                    case "pard": case "ql": case "qj": s_.Align = StringAlignment.Near; break;
                    case "qc": s_.Align = StringAlignment.Center; break;
                    case "qr": s_.Align = StringAlignment.Far; break;
                    case "par": case "line": Emit('\n'); break;
                    case "tab": Emit('\t'); break;
                    case "uc": uc_ = p; break;
                    case "u": Emit((char)(p < 0 ? p + 65536 : p)); skip_ = uc_; break;
                }
            }

            /// <summary>Decodes the \'hh bytes gathered so far with the document's code page.</summary>
            private void Flush()
            {
                if (bytes_.Count > 0)
                {
                    foreach (char ch in Decode(bytes_.ToArray(), codePage_))
                        Emit(ch);
                    bytes_.Clear();
                }
            }

            private static string Decode(byte[] bytes, int codePage)
            {
                try
                {
                    return Encoding.GetEncoding(codePage).GetString(bytes);
                }
                catch (Exception)
                {
                    return Encoding.GetEncoding(28591).GetString(bytes);
                }
            }

            private void Emit(char ch)
            {
                bool skipped = skip_ > 0 && ch != '\0';
                skip_ -= skipped ? 1 : 0;
                if (ch == '\0' || skipped || s_.Dest == 3)
                    return;
                if (s_.Dest == 0)
                {
                    Capture();
                    text_.Append(ch);
                }
                else if (s_.Dest == 1 && ch == ';')
                {
                    fonts_[fontId_] = name_.ToString().Trim();
                    name_.Length = 0;
                }
                else if (s_.Dest == 1)
                    name_.Append(ch);
                else if (ch == ';')
                {
                    colors_.Add(Color.FromArgb(red_, green_, blue_));
                    red_ = green_ = blue_ = 0;
                }
            }

            private void Capture()
            {
                string font;
                if (!captured_)
                {
                    captured_ = true;
                    f_.FontName = fonts_.TryGetValue(s_.Font, out font) && font.Length > 0 ? font : f_.FontName;
                    f_.Size = s_.HalfPoints / 2f;
                    f_.Color = s_.ColorIndex < colors_.Count ? colors_[s_.ColorIndex] : f_.Color;
                    f_.Bold = s_.Bold;
                    f_.Italic = s_.Italic;
                    f_.Underline = s_.Underline;
                    f_.Align = s_.Align;
                }
            }
        }
    }
}
