/*
 * Reads clusters of symbols from a text file and keeps them in an ordered list, registering each
 * symbol and each cluster in a private semantic network as it goes. In the file, a line holding a
 * single token is a symbol and a blank line ends the current cluster. The order of the list is
 * then scored by whether adjacent clusters share a symbol (longest run, number of runs, per-index
 * neighbour value). Swap and Scramble change that order, and SaveToFile writes it back out.
 * MinimalSemanticDistance measures paths through the same network, so it only sees symbols loaded
 * through this instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using Symps;

namespace Lorrorel
{
    public class ClusterList
    {
        /// <summary>
        /// Windows-1252 code page, used for reading cluster files and for the network below.
        /// Because it is static, it is set before the instance field initialiser of
        /// m_SemanticNetwork reads it.
        /// </summary>
        public static Encoding encoding = Encoding.GetEncoding(1252);
        /// <summary>
        /// Order matters: LongestRun, CountOfRuns and NeighbourValue all compare entries at
        /// neighbouring indices.
        /// </summary>
        public List<Cluster> Items;
        private SemanticNetwork m_SemanticNetwork = new SemanticNetwork(encoding);
        private Random m_Rnd = new Random();

        public ClusterList()
        {
            Items = new List<Cluster>();
        }

        public ClusterList(int count)
        {
            Items = new List<Cluster>(count);
        }

        /// <summary>
        /// Appends to Items and does not clear it first. A non-blank line with more than one token
        /// matches neither pattern, so it is skipped without ending the current cluster. Example:
        /// the lines "hund", "katze", "", "maus" give the clusters [HUND, KATZE] and [MAUS].
        /// </summary>
        public void LoadFromFile(string filename)
        {
            List<Node> cluster = new List<Node>();
            Regex blankLine = new Regex(@"^\s*$", RegexOptions.Compiled);
            Regex symbolLine = new Regex(@"^\s*\S+\s*$", RegexOptions.Compiled);

            StreamReader sr = null;

            try
            {
                // FileMode.Open throws if the file is missing. Closing the reader in the finally
                // block also closes the buffered and file streams it wraps.
                sr = new StreamReader(new BufferedStream(new FileStream(filename, FileMode.Open), 10000000), ClusterList.encoding);

                string line = "";                

                while ((line = sr.ReadLine()) != null)
                {
                    if (symbolLine.IsMatch(line))
                    {
                        Node n = m_SemanticNetwork.AddSymbol(line.ToUpper().Trim());
                        cluster.Add(n);
                    }
                    else if (blankLine.IsMatch(line))
                    {
                        AddCluster(cluster);
                        cluster.Clear();
                    }
                }
                // Flushes the last cluster, since the file need not end with a blank line.
                AddCluster(cluster);
                cluster.Clear();
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }

        /// <summary>
        /// Empty buffers are skipped, so several blank lines in a row, or a trailing blank line,
        /// never produce an empty cluster.
        /// </summary>
        private void AddCluster(List<Node> cluster)
        {
            if (cluster.Count == 0) return;
            Items.Add(new Cluster(cluster));            
            m_SemanticNetwork.AddCluster(cluster);
        }

        /// <summary>
        /// Adds HasCommonSymbol against the previous and the next cluster, leaving out whichever
        /// neighbour does not exist, so the first and last index get only one term. idx must be a
        /// valid index.
        /// </summary>
        public int NeighbourValue(int idx)
        {
            int sum = 0;

            if (idx > 0)
                sum += Items[idx].HasCommonSymbol(Items[idx - 1]);

            if (idx < Items.Count - 1)
                sum += Items[idx].HasCommonSymbol(Items[idx + 1]);

            return sum;
        }

        /// <summary>
        /// Returns the length, in clusters, of the longest stretch in which every adjacent pair
        /// shares a symbol. Example: pairs share, share, don't, share → runs of 3 and 2 → 3. An
        /// empty or one-item list gives 1.
        /// </summary>
        public int LongestRun()
        {
            int sum = 1;
            int sumLocal = 1;

            for( int idx = 1; idx < Items.Count; idx++)
            {
                Cluster c1 = Items[idx - 1];
                Cluster c2 = Items[idx];

                if (c1.HasCommonSymbol(c2) > 0)
                    sumLocal++;
                else
                {
                    if (sumLocal > sum)
                        sum = sumLocal;
                    sumLocal = 1;
                }
            }
            // Covers a run that reaches the end of the list, which the loop never closes.
            if (sumLocal > sum)
                sum = sumLocal;
            return sum;    
        }

        /// <summary>
        /// One plus the number of adjacent pairs with no common symbol. An empty list still gives
        /// 1.
        /// </summary>
        public int CountOfRuns()
        {
            int sum = 1;

            for (int idx = 1; idx < Items.Count; idx++)
            {
                Cluster c1 = Items[idx - 1];
                Cluster c2 = Items[idx];

                if (c1.HasCommonSymbol(c2) == 0)
                    sum++;
            }
            return sum;
        }

        public void Swap(int idx1, int idx2)
        {
            Cluster t = Items[idx1];
            Items[idx1] = Items[idx2];
            Items[idx2] = t;
        }

        public void Clear()
        {
            Items.Clear();
        }

        /// <summary>
        /// Writes each cluster's text on its own line, skipping a cluster whose text equals the one
        /// just written, so only consecutive duplicates collapse. A false result from the
        /// two-argument overload becomes an IOException.
        /// </summary>
        public void SaveToFile(string filename)
        {
            string last = "";
            StringBuilder sb = new StringBuilder();

            int n = Items.Count;

            for (int i = 0; i < n; i++)
            {
                String result = Items[i].ToString();
                if (result != last)
                {
                    sb.AppendLine(result);
                    last = result;
                }

            }
            
            if (!SaveToFile(filename, sb.ToString()))
                throw new IOException("ClusterList: cannot write " + filename);
        }


        /// <summary>
        /// Returns false on any failure instead of throwing; the one-argument overload throws on
        /// this result.
        /// </summary>
        public bool SaveToFile(string filename, string s)
        {
            FileStream fs = null;
            try
            {
                // FileMode.Create truncates an existing file. WriteLine adds a newline after text
                // that already ends in one from AppendLine.
                fs = new FileStream(filename, FileMode.Create);

                if (!fs.CanWrite)
                {
                    fs.Close();
                    return false;
                }

                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding(1252));

                sw.WriteLine(s);

                sw.Flush();
                sw.Close();
                fs.Close();

                return true;
            }
            catch
            {
                if (fs != null) fs.Close();
                return false;
            }
        }

        /// <summary>
        /// Each position swaps with a position drawn from m_Rnd, which may be itself.
        /// </summary>
        public void Scramble()
        {
            int n = Items.Count;

            for (int idx1 = 0; idx1 < n; idx1++)
            {
                Cluster c1 = Items[idx1];
                int idx2 = m_Rnd.Next(0, n);

                Items[idx1] = Items[idx2];
                Items[idx2] = c1;
            }
        }

        /// <summary>
        /// Tries every pair of a symbol from a and a symbol from other, passing the same path list
        /// to each FindPath call. It keeps the smallest Count seen after a successful call. Returns
        /// Int32.MaxValue when no pair is connected or either cluster is empty.
        /// </summary>
        public int MinimalSemanticDistance(Cluster a, Cluster other)
        {
            int min = Int32.MaxValue;
            
            List<Node> path = new List<Node>();

            int n1 = a.Count;
            int n2 = other.Count;

            for (int i = 0; i < n1; i++)
            {
                Node start = a.Items[i];

                for (int j = 0; j < n2; j++)
                {
                    Node dest = other.Items[j];

                    if (m_SemanticNetwork.FindPath(start, dest, path))
                    {
                        int length = path.Count;
                        if (length < min)
                            min = length;
                    }
                }
            }

            return min;    
        }

        private int CountOfSymbols()
        {
            // The keys act as a set of distinct nodes across all clusters, so the counting loop
            // below equals dictionary.Count.
            Dictionary<Node, int> dictionary = new Dictionary<Node,int>();

            foreach (Cluster cluster in Items)
            {
                foreach (Node node in cluster.Items)
                    dictionary[node] = 0;
            }

            int sum = 0;
            foreach (KeyValuePair<Node, int> kv in dictionary)
                sum++;

            return sum;

        }

        /// <summary>
        /// Returns 0 when there are no clusters.
        /// </summary>
        private int MaxClusterSize()
        {
            int max = 0;
            foreach (Cluster cluster in Items)
                max = Math.Max(max, cluster.Items.Count);

            return max;
        }
    }
}
