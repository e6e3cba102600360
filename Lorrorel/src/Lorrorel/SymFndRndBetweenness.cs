/*
 * Ranks nodes by how often they lie on paths between nodes near a query. Search takes up to 11
 * nodes from a random walk over the query symbols and finds a path between every ordered pair of
 * them. It counts each node's appearances in m_Dict and returns the nodes sorted with
 * NodeAndMark.CmpNodeAndMarkDesc. m_Dict is shared state, cleared only at the start of Search.
 */
using System;
using System.Collections.Generic;

namespace Lorrorel
{
    public class SymFndRndBetweenness
    {
        private SemanticNetwork m_SemanticNetwork;
        private System.Random m_Rnd = new System.Random();
        private RandomWalk m_RandomWalk;
        private Dictionary<Lorrorel.Node, int> m_Dict = new Dictionary<Node, int>();
        
        public SymFndRndBetweenness(SemanticNetwork semanticNetwork)
        {
            m_SemanticNetwork = semanticNetwork;
            m_RandomWalk = new RandomWalk(m_SemanticNetwork);
        }

        // 1- determine a part of the network that is very close
        // to the query
        // 2- Determine the shortest paths between each start node in the cloud and each target node in the cloud
        // 3- In a network of the shortest paths the nodes that have the largest centrality
        // determine the nodes that are most appropriate

        public List<NodeAndMark> Search(string queryString)
        {
            List<NodeAndMark> queryCloud = CloudMultipleSymbols(queryString);
            m_Dict.Clear();
            Paths(queryCloud, queryCloud);
            List<NodeAndMark> retList = EvaluateDictionary();
            return retList;
        }

        /// <summary>
        /// Gives the same ranking, but writes each count into the node's Mark so callers can read
        /// it from the Node list.
        /// </summary>
        public List<Node> SearchNodes(string queryString)
        {
            var retList1 = Search(queryString);
            List<Node> retList2 = new List<Node>(retList1.Count);
            foreach (NodeAndMark n in retList1)
            {
                n.Node.Mark = n.Mark;
                retList2.Add(n.Node);
            }
            return retList2;
        }

        private List<Node> ToNodeList(Node n)
        {
            List<Node> list1 = new List<Node>();
            list1.Add(n);
            return list1;
        }

        /// <summary>
        /// Like CloudMultipleSymbols, but walks from the single node that AddSymbol returns for
        /// symbol.
        /// </summary>
        private List<NodeAndMark> Cloud(string symbol)
        {
            Node n = m_SemanticNetwork.AddSymbol(symbol);
            var lis = m_RandomWalk.RW_AllAllowed(
                ToNodeList(n), 50 * 200, 5, true);

            List<NodeAndMark> retList = new List<NodeAndMark>(lis.Count);
            int uppBound = 10;
            // i <= uppBound keeps up to 11 nodes, not 10. Each node's Mark is copied as the walk
            // left it.
            for (int i = 0; i <= uppBound && i < lis.Count; i++)
            {
                Node k = lis[i];
                NodeAndMark r = new NodeAndMark();
                r.Node = k;
                r.Mark = k.Mark;
                retList.Add(r);
            }
            return retList;
        }

        private List<NodeAndMark> CloudMultipleSymbols(string symbols)
        {
          List<string> lis0 = StringUtils.GetQuerySymbols(symbols);
          var lis = m_RandomWalk.GetCircleRandomWalk(lis0, 50*200, 5, true);

            List<NodeAndMark> retList = new List<NodeAndMark>(lis.Count);
            int uppBound = 10;
            // Uses the same 11-node cut as Cloud.
            for (int i = 0; i <= uppBound && i < lis.Count; i++)
            {
                Node k = lis[i];
                NodeAndMark r = new NodeAndMark();
                r.Node = k;
                r.Mark = k.Mark;
                retList.Add(r);
            }
            return retList;
        }

        /// <summary>
        /// Runs Paths once for each unordered pair of clouds: 3 clouds give pairs (0,1), (0,2) and
        /// (1,2).
        /// </summary>
        private void ProcessAllPairsOfClouds(List<List<NodeAndMark>>
            clouds)
        {
            int count = clouds.Count;
            for (int i = 0; i < count; i++)
            {
                List<NodeAndMark> cloud1 = clouds[i];
                for (int j = i + 1; j < count; j++)
                {
                    List<NodeAndMark> cloud2 = clouds[j];
                    Paths(cloud1, cloud2);
                }
            }
        }

        /// <summary>
        /// Tries every node of cloud1 against every node of cloud2, self-pairs included when the
        /// clouds overlap, so two 11-node clouds mean 121 FindPath calls. The path list is reused,
        /// and only successful searches are counted.
        /// </summary>
        private void Paths(List<NodeAndMark> cloud1, List<NodeAndMark> cloud2)
        {
            List<Node> path = new List<Node>();
            int ct1 = cloud1.Count;
            int ct2 = cloud2.Count;
            for (int i = 0; i < ct1; i++)
            {
                NodeAndMark n1 = cloud1[i];
                for (int j = 0; j < ct2; j++)
                {
                    NodeAndMark n2 = cloud2[j];
                    if (m_SemanticNetwork.FindPath(n1.Node, n2.Node, path))
                        StorePath(path);
                }
            }
        }

        /// <summary>
        /// Adds one per occurrence, so a node appearing twice in a path gains 2. Example: paths
        /// A-B-C and A-D-C leave A at 2, C at 2, B at 1 and D at 1.
        /// </summary>
        private void StorePath(List<Node> path)
        {
            int p;
            foreach (Node n in path)
            {
                if (!m_Dict.TryGetValue(n, out p)) p = 0;
                p++;
                m_Dict[n] = p;
            }
        }

        /// <summary>
        /// Turns the counts into NodeAndMark records with the count as Mark, ordered by
        /// CmpNodeAndMarkDesc.
        /// </summary>
        private List<NodeAndMark> EvaluateDictionary()
        {
            List<NodeAndMark> retList = new List<NodeAndMark>();
            foreach (KeyValuePair<Node, int> p in m_Dict)
            {
                NodeAndMark nm = new NodeAndMark();
                nm.Node = p.Key;
                nm.Mark = p.Value;
                retList.Add(nm);
            }
            retList.Sort(NodeAndMark.CmpNodeAndMarkDesc);
            return retList;
        }
    }
}
