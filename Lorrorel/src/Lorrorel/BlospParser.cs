/*
 * Turns lines of space-indented text into a tree of BlospExpressionSymbol tokens. Split tokenises
 * each line and records each token's column as its Indentation. CombineLinesFromLastToFirst then
 * hangs every line under a token on the nearest earlier, less-indented line, or under the root.
 * Parse runs these two steps in that order and returns an expression wrapping the root.
 */
using System.Collections.Generic;
using System;

namespace Lorrorel
{
    public class BlospParser
    {
        private List<string> m_Lines = new List<string>();

        private List<BlospExpression> m_IndentedStrings =
            new List<BlospExpression>();

        /// <summary>
        /// Indentation -1 is below every real column, so lines with no less-indented predecessor
        /// can hang here.
        /// </summary>
        private BlospExpressionSymbol root = new BlospExpressionSymbol("root",
                                                                       -1);

        public BlospParser(List<string> lines)
        {
            m_Lines.AddRange(lines);
        }

        public BlospExpression Parse()
        {
            ReadIndentedStrings();
            CombineLinesFromLastToFirst();
            BlospExpression outerList = new BlospExpression();
            outerList.Add(root);
            return outerList;
        }

        /// <summary>
        /// Only ' ' separates tokens; f1 is the column of a token's first character. Example: "  ab
        /// c" gives ab at 2 and c at 5.
        /// </summary>
        private BlospExpression Split(string s)
        {
            BlospExpression result = new BlospExpression();
            string t = "";
            int f1 = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == ' ')
                {
                    if (t.Length > 0)
                    {
                        result.Add(new BlospExpressionSymbol(t, f1));
                        t = "";
                    }
                }
                else
                {
                    if (t.Length == 0) f1 = i;
                    t += s[i];
                }
            }
            if (t.Length > 0) result.Add(new BlospExpressionSymbol(t, f1));

            TryToGetRestOfTheLineInRawFormat(result, s);
            return result;
        }

        /// <summary>
        /// For lines with two or more tokens, stores everything after the first token and one
        /// separator, keeping the original spacing. Example: in "  set a  b", set is at 2, position
        /// is 2 + 3 + 1 = 6, and the rest is "a  b".
        /// </summary>
        private void TryToGetRestOfTheLineInRawFormat(
            List<BlospExpressionSymbol> result, string s)
        {
            if (result.Count < 2) return;
            BlospExpressionSymbol sym1 = result[0];
            int position = sym1.Indentation + sym1.Name.Length + 1;
            int len = s.Length - position;
            sym1.RestOfTheLine = s.Substring(position, len);
        }

        private void ReadIndentedStrings()
        {
            foreach (string l in m_Lines)
            {
                BlospExpression indentedStringList = Split(l);
                m_IndentedStrings.Add(indentedStringList);
            }
        }

        /// <summary>
        /// Returns the token whose column is below indentation while the next token's column is
        /// not. Example: tokens at 0 and 2 with indentation 4 give the second token; indentation 2
        /// gives the first. The caller passes a line whose first token is less indented, so a match
        /// exists.
        /// </summary>
        private BlospExpressionSymbol GetSuperior(
            List<BlospExpressionSymbol> line, int indentation)
        {
            for (int i = 0; i < line.Count; i++)
            {
                BlospExpressionSymbol istr1 = line[i];
                BlospExpressionSymbol istr2 = null;
                if (i < line.Count - 1)
                    istr2 = line[i + 1];
                if (indentation > istr1.Indentation &&
                    (istr2 == null || indentation <= istr2.Indentation))
                    return istr1;
            }
            return null;
        }

        private void CombineLinesFromLastToFirst()
        {
            // Walking backwards and inserting at index 0 keeps children in their original line
            // order. Empty lines are skipped both as children and as parents.
            for (int i = m_IndentedStrings.Count - 1; i >= 0; i--)
            {
                BlospExpression line1 = m_IndentedStrings[i];
                if (line1.Count == 0) continue;
                int indent1 = line1[0].Indentation;
                bool bFound = false;
                for (int j = i - 1; j >= 0; j--)
                {
                    BlospExpression line2 = m_IndentedStrings[j];
                    if (line2.Count == 0)
                        continue;
                    if (line2[0].Indentation < indent1)
                    {
                        bFound = true;
                        BlospExpressionSymbol superior = GetSuperior(line2, indent1);
                        superior.InsertChild(0, line1);
                        break;
                    }
                }
                if (!bFound) root.InsertChild(0, line1);
            }
        }
    }
}
