/*
 * Holds a group of nodes and compares groups by shared nodes and by Levenshtein distance between
 * node names. The set checks CountOfCommonSymbols, HasCommonSymbol and Contains compare nodes with
 * ==, while the distance members compare ToString() text.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lorrorel
{
    [XmlInclude(typeof(Cluster))]
    public class Cluster
    {
        /// <summary>
        /// -1 means not yet computed; LD fills it on first read and reuses it afterwards.
        /// </summary>
        [XmlIgnore]
        private double m_LD = -1.0;

        public List<Node> Items;

        /// <summary>
        /// Averages over each unordered pair of items: 4 items give 6 pairs, and the sum is divided
        /// by 6. Fewer than two items give 0.0.
        /// </summary>
        private double LevenshteinDistanceInternal()
        {
            int sum = 0;
            int pairs = 0;
            for (int i = 0; i < this.Count; i++)
                for (int k = 0; k < i; k++)
                {
                    sum += LevenshteinDistance.Compute
                        (this.Items[i].ToString(), this.Items[k].ToString());
                    pairs++;
                }
            if (pairs > 0) return sum / (double) pairs;
            return 0.0;
        }

        [XmlIgnore]
        public double LD
        {
            get
            {
                if (m_LD < 0) m_LD = LevenshteinDistanceInternal();
                return m_LD;
            }
        }

        [XmlIgnore]
        public int Count
        {
            get { return this.Items.Count; }
        }

        public Cluster(List<Node> items)
        {
            this.Items = new List<Node>(items);
        }

        /// <summary>
        /// Lists each distinct node once, in first-seen order, each followed by a newline; repeats
        /// are skipped.
        /// </summary>
        public override string ToString()
        {
            List<Node> lis = new List<Node>(this.Count);
            string t = "";
            for (int i = 0; i < this.Count; i++)
            {
                Node n = this.Items[i];
                if (lis.Contains(n)) continue;
                t += n + Environment.NewLine;
                lis.Add(n);
            }
            return t;
        }

        // intersection of Items and other.Items
        public int CountOfCommonSymbols(Cluster other)
        {
            // Counts matching pairs, so duplicates count more than once: a node twice in this
            // cluster and once in other adds 2.
            int comm = 0;
            List<Node> list1 = other.Items;
            int count1 = other.Count;
            for (int i = 0; i < Count; i++)
                for (int j = 0; j < count1; j++)
                {
                    if (Items[i] == list1[j])
                    {
                        comm++;
                    }
                }
            return comm;
        }


        /// <summary>
        /// Returns 1 at the first node found in both clusters, and 0 otherwise, including when
        /// either cluster is empty.
        /// </summary>
        public int HasCommonSymbol(Cluster other)
        {
            List<Node> list1 = other.Items;
            int count1 = other.Count;
            for (int i = 0; i < Count; i++)
                for (int j = 0; j < count1; j++)
                {
                    if (Items[i] == list1[j])
                    {
                        return 1;
                    }
                }
            return 0;
        }

        /// <summary>
        /// Sums rather than averages over every cross pair: 2 items against 3 make 6 comparisons
        /// added together.
        /// </summary>
        public int LevenShteinDistance(Cluster other)
        {
            int dist = 0;
            List<Node> list1 = other.Items;
            int count0 = this.Count;
            int count1 = other.Count;
            for (int i = 0; i < count0; i++)
            {
                Node n1 = Items[i];
                string s1 = n1.ToString();
                for (int j = 0; j < count1; j++)
                {
                    Node n2 = list1[j];
                    dist += LevenshteinDistance.Compute(s1,
                        n2.ToString());
                }
            }
            return dist;
        }

        /// <summary>
        /// True when every node of other appears in this cluster; an empty other always gives true,
        /// and multiplicity is ignored.
        /// </summary>
        public bool Contains(Cluster other)
        {
            int count1 = this.Count;
            List<Node> list1 = other.Items;
            int count0 = other.Count;
            for (int i = 0; i < count0; i++)
            {
                Node n1 = list1[i];
                bool found = false;
                for (int j = 0; j < count1; j++)
                {
                    if (this.Items[j] == n1)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found) return false;
            }
            return true;
        }

        public void Clear()
        {
            this.Items.Clear();
        }
    }
}
