/*
 * Keeps documents ordered by score. Add puts them into a SortedList keyed by value. Reads go
 * through Prepare, which copies the values into a list in key order once and reuses that list
 * until the next Add or Clear.
 */
using System;
using System.Collections.Generic;

namespace Lorrorel
{
    /// <summary>
    /// Never returns 0: equal values compare as greater, so SortedList.Add accepts duplicate scores
    /// instead of rejecting them.
    /// </summary>
    internal class MyComparer : IComparer<double>
    {
        #region IComparer<double> Members

        int IComparer<double>.Compare(double x, double y)
        {
            if (x > y) return 1;
            if (x < y) return -1;
            return 1;
        }

        #endregion
    }

    public class ValuedDocList
    {
        /// <summary>
        /// False whenever the sorted list changed since list was last rebuilt.
        /// </summary>
        private bool m_Prepared = false;


        private SortedList<double, ValuedDocument> m_SortedList =
            new SortedList<double, ValuedDocument>(new MyComparer());

        private List<ValuedDocument> list = new List<ValuedDocument>();

        public int Count
        {
            get
            {
                Prepare();
                return list.Count;
            }
        }

        private void Prepare()
        {
            if (m_Prepared) return;
            IEnumerator<KeyValuePair<double, ValuedDocument>>
                en = m_SortedList.GetEnumerator();
            list.Clear();
            list.Capacity = m_SortedList.Count;
            while (en.MoveNext())
            {
                ValuedDocument x = en.Current.Value;
                list.Add(x);
            }

            m_Prepared = true;
        }

        public void Clear()
        {
            m_SortedList.Clear();
            list.Clear();
            m_Prepared = false;
        }

        public int Capacity
        {
            set
            {
                m_SortedList.Capacity = value;
                list.Capacity = value;
            }
        }

        public void Add(IDocument obj, double value)
        {
            Add(obj, null, value);
        }

        /// <summary>
        /// s is stored with the document; the two-argument Add passes null.
        /// </summary>
        public void Add(IDocument obj, string s, double value)
        {
            m_Prepared = false;
            ValuedDocument x = new ValuedDocument(obj, s, value);
            m_SortedList.Add(value, x);
        }

        /// <summary>
        /// Indexes follow ascending score order; an index out of range returns null instead of
        /// throwing.
        /// </summary>
        public ValuedDocument this[int i]
        {
            get
            {
                Prepare();
                if (i >= 0 && i < list.Count)
                    return list[i];
                return null;
            }
        }

        public void SetMarks(bool value)
        {
            Prepare();
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Mark = value;
            }
        }
    }
}
