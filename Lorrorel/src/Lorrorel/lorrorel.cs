/*
 * Pairs an arbitrary object with an integer value and keeps such pairs in a list that can be
 * ordered by that value, lowest first.
 */
using System;
using System.Collections.Generic;

namespace Lorrorel {

    // Simple class holding objects that relate to a value.
    internal class ObjectWithValue 
    {
        private Object m_obj;
        private int m_val;

        public Object Obj
        {
            set{m_obj = value;}
            get{return m_obj;}
        }

        public int Val
        {
            set{m_val = value;}
            get{return m_val;}
        }

        public ObjectWithValue(Object o, int v)
        {
            m_obj = o;
            m_val = v;
        }
    }

    
    internal class SortedQueue
    {
        private List<ObjectWithValue> m_List = new List<ObjectWithValue>();

        /// <summary>
        /// Compares pairs by Val alone, so two objects with equal values count as equal, and
        /// List.Sort, which is not stable, may swap their order.
        /// </summary>
        private static int CompareObjectWithValue(ObjectWithValue x, ObjectWithValue y)
        {
            return x.Val.CompareTo(y.Val);
        }

        private void Sort()
        {
            m_List.Sort(CompareObjectWithValue);
        }
    }
}
