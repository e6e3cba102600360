/*
 * Keeps a named list of concepts that is created on first use, renders it as indented text, and
 * hands out its words one at a time. GetFirstSymbol rebuilds the inherited word buffer from the
 * list's name and its concepts' names, as the static search flags allow, and resets the cursor.
 * GetNextSymbol then walks that buffer, so it needs GetFirstSymbol to fill it first. A deleted
 * list renders as an empty string.
 */
using System;
using System.Collections.Generic;

namespace Symps
{
    public class ConceptList : CustomSlot
    {
        private List<Concept> m_Concepts;

        public List<Concept> Concepts
        {
            // Stays null until the first Add, so callers must expect null for an empty list.
            get { return m_Concepts; }
        }

        public ConceptList(string name)
        {
            m_Name = name;
        }

        public void Add(Concept concept)
        {
            if (m_Concepts == null)
                m_Concepts = new List<Concept>();
            m_Concepts.Add(concept);
        }

        public string ToStringRestIndented(int indentation)
        {
            if (m_Deleted)
                return String.Empty;

            string indent = new String(' ', indentation);
            String result = "";

            result += m_Name;
            if (m_Concepts != null && m_Concepts.Count > 0)
            {
                result += Environment.NewLine;
                for (int idx = 0; idx < m_Concepts.Count; idx++)
                {
                    // A newline follows every concept but the last, so the text has no trailing
                    // line break; for example, two concepts give name, newline, first, newline,
                    // second.
                    if (idx < m_Concepts.Count - 1)
                        result += indent + m_Concepts[idx].ToString(indentation + 1) + Environment.NewLine;
                    else
                        result += indent + m_Concepts[idx].ToString(indentation + 1);
                }
            }
            return result;
        }

        public override string ToString(int indentation)
        {
            if (m_Deleted)
                return String.Empty;

            string indent = new String(' ', indentation);
            // The indent is prefixed here once, while ToStringRestIndented adds it only before
            // each concept line.
            return indent + ToStringRestIndented(indentation);

        }

        public override string ToString()
        {
            return ToString(0);
        }

        #region ConceptSystemElement Members

        public override string GetFirstSymbol()
        {
            // The capacity covers the name plus one entry per concept.
            if (listOfAllWords == null)
                listOfAllWords = new List<string>(1 + (m_Concepts == null ? 0 : m_Concepts.Count));
            else
                listOfAllWords.Clear();

            current = 0;
            if (ConceptSystemElement.m_SearchConceptNames)
                listOfAllWords.Add(m_Name);

            if (ConceptSystemElement.m_SearchSlotNames && m_Concepts != null)
            {
                // add the names of all concepts
                for (int idx = 0; idx < m_Concepts.Count; idx++)
                {
                    listOfAllWords.Add(m_Concepts[idx].Name);
                }
            }
            // return the first one
            return GetNextSymbol();
        }

        public override string GetNextSymbol()
        {
            // Past the end this returns an empty string rather than null.
            if (current < listOfAllWords.Count)
            {
                return listOfAllWords[current++];
            }
            else
                return "";
        }

        #endregion
    }
}
