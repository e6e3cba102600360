namespace Symps {
    /// <summary>
    /// Abstract class that represents the slot of a concept or concept lists. Used within concepts and concepts lists.
    /// </summary>
    public abstract class CustomSlot : ConceptSystemElement {
        protected string m_Name;

        /// <summary>
        /// Concept passes its own indentation plus one when rendering its slots.
        /// </summary>
        public abstract string ToString(int indentation);

        public string Name {
            get { return m_Name; }
        }
    }
}
