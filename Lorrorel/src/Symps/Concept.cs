namespace Symps {
    using System;
    using System.Collections.Generic;

    ///<summary>
    ///Class that represents a concept. Concepts are basic elements of concept systems.
    ///</summary>
    public class Concept : ConceptSystemElement {
        // generic concept with slots
        private string m_Name; // identifier of the concept
        /// <summary>
        /// Stays null until the first slot or concept list is added, so Slots can return null.
        /// </summary>
        private List<CustomSlot> m_Slots; // list with the slots
        public Concept(string name) {
            m_Name = name;
        }

        public string Name {
            get { return m_Name; }
        }
        public List<CustomSlot> Slots {
            get { return m_Slots; }
        }

        /// <summary>
        /// Adding a slot to the concept.
        /// </summary>
        /// <param name="name">The name of the slot.</param>
        /// <param name="value">The value of the slot.</param>
        public void AddSlot(string name, object value) {
            // create the list if there isn't one already
            if (m_Slots == null) m_Slots = new List<CustomSlot>();
            m_Slots.Add(new Slot(name, value));
        }
        public void AddSlot(Slot slot) {
            // create the list if there isn't one already
            if (m_Slots == null) m_Slots = new List<CustomSlot>();
            m_Slots.Add(slot);
        }
        public void AddConceptList(ConceptList list) {
            // create the list if there isn't one already
            if (m_Slots == null) m_Slots = new List<CustomSlot>();
            m_Slots.Add(list);
        }

        public string ToStringRestIndented(int indentation) {
	        if (m_Deleted) return string.Empty;   // if it is deleted, don't print and return

            string str = new string(' ', indentation);
            string s = "";

            s += m_Name;
            if (m_Slots != null && m_Slots.Count > 0) {
                s += Environment.NewLine;
                // Each slot line is prefixed with the concept's indentation and renders itself one
                // deeper; the last slot has no trailing newline.
                for (int i = 0; i < m_Slots.Count; i++)
                    if (i < m_Slots.Count - 1) s += str + m_Slots[i].ToString(indentation + 1) + Environment.NewLine;
                    else s += str + m_Slots[i].ToString(indentation + 1);
            }
            return s;
        }

        public string ToString(int indentation) {
            // Checked here too, so a deleted concept yields an empty string rather than bare
            // spaces.
            if (m_Deleted) return string.Empty; // if it is deleted, doesn't show

            string str = new string(' ', indentation);

            return str + ToStringRestIndented(indentation);
        }
        public override string ToString() {
            return ToString(0);
        }

        public override string GetFirstSymbol() {
            // Rebuilt on every call; the capacity allows one name plus two entries per slot.
            if (listOfAllWords == null) listOfAllWords = new List<string>(1 + (m_Slots == null ? 0 : m_Slots.Count) * 2);
            else listOfAllWords.Clear();

            // fills up the list of words with the concept names, slot names and slot values
            current = 0;
            // Symbols come in this order: concept name, slot names, then words of string slot
            // values.
            if (m_SearchConceptNames) listOfAllWords.Add(m_Name);
            if (m_SearchSlotNames && m_Slots != null) {
                for (int i = 0; i < m_Slots.Count; i++)
                    listOfAllWords.Add(m_Slots[i].Name);
            }
            if (m_SearchSlotValues && m_Slots != null) {
                for (int i = 0; i < m_Slots.Count; i++) {
                    // Only Slot values holding strings are split; concept lists add just their
                    // names.
                    if (m_Slots[i] is Slot && (m_Slots[i] as Slot).Value is string) {
                        // split the string into words
                        string str = (m_Slots[i] as Slot).Value as string;
                        // Adjacent spaces yield empty entries.
                        string[] words = str.Split(new Char[] { ' ' });
                        listOfAllWords.AddRange(words);
                    }
                }
            }
            return GetNextSymbol();
        }
        public override string GetNextSymbol() {
            // GetFirstSymbol must run first to build the list; once exhausted, this returns an
            // empty string.
            if (current < listOfAllWords.Count) return listOfAllWords[current++];
            else return "";
        }
    }
}
