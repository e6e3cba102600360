/*
 * Measures how central nodes of a SemanticNetwork are and how robustly two symbols are connected.
 * RunTestCycles samples random node pairs and counts how often each node lies on a found path.
 * RobustDistance finds a path, removes its best-connected inner node by cloning the network
 * without it, repeats, and averages the path lengths. ConnectedComponents and
 * MarkConnectedComponent use node Mark values as visited flags, so they overwrite every Mark in
 * the network.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lorrorel
{
    public class StringAndCount
    {
        public string s;
        public int count;
    }

    /// <summary>
    /// Mutable box for a counter, so an entry fetched with TryGetValue can be incremented in place
    /// without storing it back.
    /// </summary>
    public class IntegerValue
    {
        public int value;
    }

    public class Betweenness
    {
        /// <summary>
        /// Rebuilds the network by name, leaving out every node whose ToString() equals exception
        /// and every edge touching it. A node with no remaining edges is still added, because
        /// AddSymbol runs before its neighbour loop.
        /// </summary>
        private SemanticNetwork CloneClusterManagerWithException(
            SemanticNetwork cm, string exception)
        {
            SemanticNetwork retVal = new SemanticNetwork(cm.TheEncoding);
            List<Node> lis = cm.NodeList;
            for (int i = 0; i < lis.Count; i++)
            {
                Node n = lis[i];
                string s = n.ToString();

                if (s == exception) continue;
                Node n1 = retVal.AddSymbol(s);

                List<Node> neighs = n.Neighbours;
                for (int j = 0; j < neighs.Count; j++)
                {
                    Node neigh1 = neighs[j];
                    string s1 = neigh1.ToString();
                    if (s1 == exception) continue;
                    Node n2 = retVal.AddSymbol(s1);
                    retVal.AddPair(n1, n2);
                }
            }
            return retVal;
        }


        /// <summary>
        /// Transit counts per node for RunTestCycles; cleared at the start of each call.
        /// </summary>
        private Dictionary<Node, IntegerValue> m_Transits =
            new Dictionary<Node, IntegerValue>();
        private System.Random m_Rnd = new Random();

        /// <summary>
        /// Picks random start and end nodes, possibly the same one, until a path is found, then
        /// tallies every node on it. An entry starts at 0 on a node's first appearance, so the node
        /// is returned on appearance maxTransits + 1: with maxTransits 2 it must appear three
        /// times. The break only leaves the for loop; the do-while then ends because retVal is set.
        /// </summary>
        public string RunTestCycles(SemanticNetwork cm, int maxTransits)
        {
            string retVal = null;

            List<Node> lis = cm.NodeList;
            List<Node> lisPath = new List<Node>();
            int len = lis.Count;
            m_Transits.Clear();
            do
            {
                Node k = lis[m_Rnd.Next(0, len)];
                Node k1 = lis[m_Rnd.Next(0, len)];

                bool bFound = cm.FindPath(k.ToString(), k1.ToString(), lisPath);
                if (!bFound) continue;

                for (int j = 0; j < lisPath.Count; j++)
                {
                    Node n1 = lisPath[j];
                    IntegerValue integ;
                    if (m_Transits.TryGetValue(n1, out integ)) integ.value++;
                    else
                    {
                        integ = new IntegerValue();
                        m_Transits.Add(n1, integ);
                    }
                    if (integ.value >= maxTransits)
                    {
                        retVal = n1.ToString();
                        break;
                    }
                }
            } while (retVal == null);
            return retVal;
        }

        public void RobustDistance1(SemanticNetwork cm,
            string symbol1, string symbol2)
        {
            double val = RobustDistance(cm, symbol1, symbol2);
            MessageBox.Show(symbol1 + " " + symbol2 + " " + val);
        }

        public string Test(SemanticNetwork cm, int maxTransits)
        {
            
            RobustDistance1(cm, "wolke", "zum");
            RobustDistance1(cm, "wolke", "gruseln");
            RobustDistance1(cm, "zum", "gruseln");
  
            return "";
        }

        /// <summary>
        /// Returns one entry per connected component: the seed symbol and the node count. Later
        /// seeds are the first unmarked nodes in NodeList order. Example: edge A-B plus isolated C,
        /// seed A, gives (A, 2) then (C, 1). An unknown symbol gives an empty list.
        /// </summary>
        public List<StringAndCount> ConnectedComponents(SemanticNetwork cm,
            string symbol)
        {
            List<StringAndCount> retList = new List<StringAndCount>();
            int count;
            if (cm.GetNode(symbol) == null) return retList;
            cm.MarkAllNodes(0);
            while (true)
            {
                count = MarkConnectedComponent(cm, symbol);
                StringAndCount newOne = new StringAndCount();
                newOne.s = symbol;
                newOne.count = count;
                retList.Add(newOne);
                symbol = FindFirstUnmarked(cm);
                if (symbol == null) break;
            }
            return retList;
        }

        private string FindFirstUnmarked(SemanticNetwork cm)
        {
            string retVal = null;
            List<Node> lis = cm.NodeList;
            for (int i = 0; i < lis.Count; i++)
            {
                Node n = lis[i];
                if (n.Mark == 0)
                {
                    retVal = n.ToString();
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Depth-first marking with an explicit stack. A node can be pushed more than once before
        /// it is popped, so the Mark check after Pop keeps each node counted once. symbol must name
        /// an existing node.
        /// </summary>
        public int MarkConnectedComponent(SemanticNetwork cm,
            string symbol)
        {
            int retVal = 0;
            Stack<Node> wait = new Stack<Node>();
            Node k = cm.GetNode(symbol);
            wait.Push(k);
            while (wait.Count != 0)
            {
                k = wait.Pop();
                if (k.Mark == 1) continue;
                k.Mark = 1;
                retVal++;
                List<Node> lis = k.Neighbours;
                for (int i = 0; i < lis.Count; i++)
                {
                    Node n = lis[i];
                    if (n.Mark == 0) wait.Push(n);
                }
            }
            return retVal;
        }

        public double RobustDistance(SemanticNetwork cm,
            string symbol1, string symbol2)
        {
            int g = 0;
            int c1 = 0;
            const int maxRuntries = 7;
            // Up to eight rounds, g running 0 to 7. A round counts only if the path has an inner
            // node; a shorter or missing path ends the loop, and if the first round fails the
            // result is maxRuntries.
            while (g++ <= maxRuntries)
            {
                List<Node> lis = new List<Node>();
                if (cm.FindPath(symbol1, symbol2, lis) && lis.Count >= 3)
                {
                    c1 += lis.Count;
                    // q1 starts below any count, so the first inner node is always taken; ties
                    // keep the earlier node, and the endpoints at 0 and Count - 1 are never
                    // chosen.
                    int q1 = int.MinValue;
                    int q2 = -1;
                    for (int i1 = 1; i1 < lis.Count - 1; i1++)
                    {
                        Node r = lis[i1];
                        if (r.Neighbours.Count > q1)
                        {
                            q1 = r.Neighbours.Count;
                            q2 = i1;
                        }
                    }
                    String s1 = lis[q2].ToString();
                    // Only the local cm is reassigned, so the caller's network is not modified and
                    // later rounds search the reduced copy.
                    cm = CloneClusterManagerWithException(cm, s1);
                }
                else break;
            }
            // g has been incremented once more than the completed rounds. Example: lengths 4 and
            // 5, then no path gives g = 3 and (4 + 5) / 2 = 4.5.
            if (g > 1) return c1 / (double) (g - 1);
            return maxRuntries;
        }
    }
}
