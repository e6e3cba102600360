using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

using Lorrorel;

namespace Unarch5
{
    /// <summary>
    /// One record of a .una file: the lines between two blank lines. Its symbols are the words of
    /// the text, as StringUtils.GetQuerySymbols splits them; an empty string ends them.
    /// </summary>
    public class LineRecord : IDocument
    {
        public string Text;
        private List<string> m_Symbols;
        private int m_Idx;

        private static Regex m_Date = new Regex(@"^(\d{1,2})\.(\d{1,2})\.(\d{4})$");

        public LineRecord(List<string> lines)
        {
            Text = string.Join(Environment.NewLine, lines.ToArray());
            m_Symbols = StringUtils.GetQuerySymbols(Text);
        }

        /// <summary>
        /// A record whose first line is a date D.M.YYYY is a link when its second line holds "://",
        /// otherwise a note; any other record stays a plain LineRecord.
        /// </summary>
        public static LineRecord FromLines(List<string> lines)
        {
            Match m = m_Date.Match(lines[0].Trim());
            if (!m.Success)
                return new LineRecord(lines);

            if (lines.Count > 1 && lines[1].Contains("://"))
                return new LineRecordUrl(lines, m);
            return new LineRecordNotiz(lines, m);
        }

        /// <summary>
        /// Returns line i, or "" where the record has fewer lines.
        /// </summary>
        protected static string Line(List<string> lines, int i)
        {
            return i < lines.Count ? lines[i] : "";
        }

        public string GetFirstSymbol()
        {
            m_Idx = 0;
            return GetNextSymbol();
        }

        public string GetNextSymbol()
        {
            if (m_Idx < m_Symbols.Count)
                return m_Symbols[m_Idx++];
            return "";
        }
    }

    /// <summary>
    /// Dated note: date, Info over one or more lines, keywords on the last line.
    /// </summary>
    public class LineRecordNotiz : LineRecord
    {
        public int Tag, Monat, Jahr;
        public string Info;
        public string Stichworte;

        public LineRecordNotiz(List<string> lines, Match date) : base(lines)
        {
            Tag = int.Parse(date.Groups[1].Value);
            Monat = int.Parse(date.Groups[2].Value);
            Jahr = int.Parse(date.Groups[3].Value);
            if (lines.Count <= 2)
            {
                Info = Line(lines, 1);
                Stichworte = "";
            }
            else
            {
                Info = string.Join(Environment.NewLine, lines.GetRange(1, lines.Count - 2).ToArray());
                Stichworte = lines[lines.Count - 1];
            }
        }
    }

    /// <summary>
    /// Dated link: date, URL, title, keywords.
    /// </summary>
    public class LineRecordUrl : LineRecord
    {
        public int Tag, Monat, Jahr;
        public string URL;
        public string Titel;
        public string Stichworte;

        public LineRecordUrl(List<string> lines, Match date) : base(lines)
        {
            Tag = int.Parse(date.Groups[1].Value);
            Monat = int.Parse(date.Groups[2].Value);
            Jahr = int.Parse(date.Groups[3].Value);
            URL = Line(lines, 1);
            Titel = Line(lines, 2);
            Stichworte = Line(lines, 3);
        }
    }

    /// <summary>
    /// The records of a .una file, read with Configuration.encoding; blank lines separate them.
    /// </summary>
    public class LineRecordList : IDocumentList
    {
        public List<LineRecord> Items = new List<LineRecord>();
        private int m_Idx;

        public LineRecordList(string filename)
        {
            List<string> lines = new List<string>();
            using (StreamReader sr = new StreamReader(filename, Configuration.encoding))
            {
                for (string line = sr.ReadLine(); line != null; line = sr.ReadLine())
                {
                    if (line.Trim().Length > 0)
                        lines.Add(line);
                    else if (lines.Count > 0)
                    {
                        Items.Add(LineRecord.FromLines(lines));
                        lines = new List<string>();
                    }
                }
            }
            if (lines.Count > 0)
                Items.Add(LineRecord.FromLines(lines));
        }

        public IDocument GetFirstDocument()
        {
            m_Idx = 0;
            return GetNextDocument();
        }

        public IDocument GetNextDocument()
        {
            if (m_Idx < Items.Count)
                return Items[m_Idx++];
            return null;
        }
    }
}
