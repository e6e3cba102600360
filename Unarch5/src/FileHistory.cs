/*
 * Keeps a list of recent files in a queue and mirrors it into a menu. The generated entries sit
 * between two fixed marker items of a parent menu. After each Add, ToMenu clears that span and
 * refills it. The queue holds at most MaxCount distinct paths and drops the oldest first. Each
 * generated item keeps its path in Tag and calls the shared click handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Unarch5
{
    class FileHistory
    {
        private ToolStripMenuItem m_Parent;
        private ToolStripItem m_Start;
        private ToolStripItem m_End;
        private EventHandler m_OnClick;
        private Queue q = new Queue();
        private int m_MaxCount = 3;

        public FileHistory(ToolStripMenuItem parent, ToolStripItem start, ToolStripItem end, EventHandler onClick)
        {
            m_Parent = parent;
            m_Start = start;
            m_End = end;
            m_OnClick = onClick;
        }

        public int MaxCount
        {
            get
            {
                return m_MaxCount;
            }
            set
            {
                m_MaxCount = value;
            }
        }

        public void ClearMenu()
        {
            int start = m_Parent.DropDownItems.IndexOf(m_Start);
            int end = m_Parent.DropDownItems.IndexOf(m_End);

            // Goes backwards from just before the end marker so removals don't shift indices still
            // to be visited; items outside the two markers stay.
            for (int i = end - 1; i > start; i--)
                m_Parent.DropDownItems.RemoveAt(i);
        }

        public void Add(string filename)
        {
            // A path already queued keeps its old position, so re-adding it does not make it
            // newest.
            if (!q.Contains(filename))
                q.Enqueue(filename);
            // A smaller MaxCount only takes effect here, on the next Add.
            while (q.Count > m_MaxCount)
            {
                q.Dequeue();
            }
            ToMenu();

        }

        public void Add(List<string> filenames)
        {
            q.Clear();
            foreach (string s in filenames)
                if (!q.Contains(s))
                    q.Enqueue(s);
            while (q.Count > m_MaxCount)
            {
                q.Dequeue();
            }
            ToMenu();
        }

        public List<string> ToStringList()
        {
            object[] a = q.ToArray();
            List<String> x = new List<String>();
            foreach (String s in a)
                x.Add(s);
            return x;
        }

        public void ToMenu()
        {
            List<String> x = new List<String>();

            ClearMenu();

            foreach (String s in q)
                x.Add(s);

            for (int i = 0; i < x.Count; i++)
            {
                // Reads from the back, so the newest path comes first: queue a,b,c (a oldest)
                // gives "&0 c", "&1 b", "&2 a", each inserted before the end marker in turn.
                string s = x[x.Count - i - 1];
                ToolStripMenuItem item = new ToolStripMenuItem("&" + i.ToString() + " " + s, null, m_OnClick);
                item.Tag = s;                                   // Path
                m_Parent.DropDownItems.Insert(m_Parent.DropDownItems.IndexOf(m_End), item);
            }
        }
    }
}
