/*
 * Searches the global cluster manager's semantic network for connecting nodes among a given set.
 * Each round walks every ordered pair of the input nodes, including a node paired with itself, and
 * counts each node found in nodePath after FindPath. The counts dictionary is kept across rounds,
 * so the tallies keep adding up. The non-input node with the highest count is passed to Isolate on
 * that shared network, so the change lasts beyond the call, and Clusters then runs. The loop stops
 * in the first round where no path holds a node outside the input set. Test1 starts this with six
 * fixed words.
 */
using System;
using System.Collections.Generic;
using System.Resources;

namespace Lorrorel
{
    public class GraphClustering
    {
        private Random rnd = new Random();

        public void Test1()
        {
            GlobalClusterManager gcm = GlobalClusterManager.GetInstance();
            SemanticNetwork sn = gcm.SemanticNetwork;
            string[] strings1 = { "hund", "katze", "maus", "trompete", "tuba", "violine" };

            Test(ToNodes(strings1, sn));
        }

        private List<Node> ToNodes(string[] strings, SemanticNetwork sn)
        {
            List<Node> result = new List<Node>();
            foreach (string s in strings)
                result.Add(sn.AddSymbol(s.ToUpper()));

            return result;
        }

        public void Test(List<Node> nodes)
        {
            GlobalClusterManager gcm = GlobalClusterManager.GetInstance();
            SemanticNetwork sn = gcm.SemanticNetwork;

            // Used only as a set of the input nodes; the stored value is ignored.
            Dictionary<Node, int> inputDict = new Dictionary<Node, int>();

            foreach (Node n in nodes)
                inputDict[n] = 1;

            Dictionary<Node, int> counts = new Dictionary<Node, int>();
            List<Node> nodePath = new List<Node>();

            bool repeat = true;

            while (repeat)
            {
                int maxValue = 0;
                Node maxNode = null;

                foreach (Node n1 in nodes)
                {
                    foreach (Node n2 in nodes)
                    {
                        // The return value is not checked; whatever nodePath holds after the call
                        // is counted.
                        sn.FindPath(n1, n2, nodePath);
                        foreach (Node n in nodePath)
                        {
                            int value;
                            if (!counts.TryGetValue(n, out value))
                            {
                                counts[n] = 0;
                                value = 0;
                            }
                            value++;
                            counts[n] = value;
                            if (!inputDict.ContainsKey(n) && value > maxValue)
                            {
                                maxValue = value;
                                maxNode = n;
                            }

                        }
                    }
                }

                if (maxNode != null)
                {

                    sn.Isolate(maxNode);
                    Clusters(nodes, sn);
                } else {
                    repeat = false;
                }

            }
        }

        /// <summary>
        /// Gives each node its index as a label. For every pair that FindPath connects, both labels
        /// become the smaller of their current labels. Example: nodes 0, 1, 2 with 0–2 and 1–2
        /// connected: after (0,2) the labels are 0,1,0; after (1,2) min(1,0) = 0, so all are 0.
        /// </summary>
        private void Clusters(List<Node> nodes, SemanticNetwork sn)
        {
            Dictionary<Node, int> dict = new Dictionary<Node, int>();

            int n = nodes.Count;

            for (int i = 0; i < n; i++)
                dict[nodes[i]] = i;

            List<Node> path = new List<Node>();
            for (int i = 0; i < n; i++)
            {
                Node n1 = nodes[i];
                for (int j = i + 1; j < n; j++)
                {
                    Node n2 = nodes[j];
                    if (sn.FindPath(n1, n2, path))
                    {
                        int idx1 = dict[n1];
                        int idx2 = dict[n2];

                        int min = Math.Min(idx1, idx2);

                        dict[n1] = min;
                        dict[n2] = min;
                    }
                }                
            }


        }
    }
}
