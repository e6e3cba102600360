/*
 * Ranks nodes of the semantic network by how often they appear on paths between random nodes near
 * a query. Search turns the query into nodes and builds a cloud with GetCircleRandomWalkAlpha,
 * where each node's Mark counts how many walk steps visited it. It then draws 1000 pairs from the
 * cloud's top 50, weighted by mark, and counts every node on each path FindPath finds. The counts
 * come back sorted highest first. Node marks are shared state: the walk methods reset them, and
 * SearchNodes overwrites them with the final counts.
 */
using System;
using System.Collections.Generic;

namespace Lorrorel
{
    public class SymFndRndBetweenness2
    {
        SemanticNetwork m_SemanticNetwork;
        RandomWalk m_RandomWalk;
        /// <summary>
        /// Path-occurrence counts for the current search; cleared at the start of each Search.
        /// </summary>
        Dictionary<Node, int> m_Dict = new Dictionary<Node, int>();
        Random m_Rnd = new Random();

        public SymFndRndBetweenness2(SemanticNetwork semanticNetwork)
        {
            m_SemanticNetwork = semanticNetwork;
            m_RandomWalk = new RandomWalk(m_SemanticNetwork);
        }

        public List<NodeAndMark> Search(string queryString)
        {
            List<Node> nodes = new List<Node>();
            m_Dict.Clear();
            List<Node> qnodes = ToNodes(queryString);

            // For each query node, runs 100001 walks of up to six steps each, since both loops use
            // <=.
            List<NodeAndMark> cloud = GetCircleRandomWalkAlpha(qnodes, 100000, 5);
            for (int i = 0; i < 1000; i++)
            {
                // Both draws use the same list, so they can return the same node.
                List<NodeAndMark> t1 = cloud;
                List<NodeAndMark> t2 = cloud;
                    Node n1 = ChooseNode(t1);
                    Node n2 = ChooseNode(t2);
                    if (n1 == null || n2 == null) continue;
                    // The same list is refilled by every call; only successful paths are counted.
                    if (m_SemanticNetwork.FindPath(n1, n2, nodes))
                        StorePath(nodes);
                }

            List<NodeAndMark> nodesAndMarks = EvaluateDictionary();
            return nodesAndMarks;
        }

        private Node ChooseNode(List<NodeAndMark> nodesAndMarks)
        {
            int sum = 0;
            // Only the first 50 entries are used; in a cloud sorted by descending mark these are
            // the 50 highest. Example: marks 5, 3, 2 → sum 10. A val of 0–4 picks the first, 5–7
            // the second, 8–9 the third.
            int n = Math.Min(nodesAndMarks.Count, 50);
            for (int i = 0; i < n; i++)
                sum += nodesAndMarks[i].Mark;

            // Next(sum) throws if sum is negative. With sum 0 it returns 0, and then no node is
            // chosen.
            int val = m_Rnd.Next(sum);
            int sum2 = 0;

            for (int i = 0; i < n; i++)
            {
                sum2 += nodesAndMarks[i].Mark;
                if (sum2 > val)
                    return nodesAndMarks[i].Node;
            }

            // Reached only when the list is empty or all its marks are 0.
            return null;
        }

        /// <summary>
        /// Writes each final count into the node's own Mark, replacing the walk marks, and returns
        /// the nodes in ranked order.
        /// </summary>
        public List<Node> SearchNodes(string queryString)
        {
            List<NodeAndMark> nodesAndMarks = this.Search(queryString);
            List<Node> nodes = new List<Node>(nodesAndMarks.Count);

            foreach (NodeAndMark nodeAndMark in nodesAndMarks)
            {
                nodeAndMark.Node.Mark = nodeAndMark.Mark;
                nodes.Add(nodeAndMark.Node);
            }

            return nodes;
        }
        private List<Node> ToNodes(string queryString)
        {
            List<Node> nodes = new List<Node>();
            List<String> symbols = StringUtils.GetQuerySymbols(queryString);
            foreach (string s in symbols)
                nodes.Add(m_SemanticNetwork.AddSymbol(s));

            return nodes;
        }

        private List<Node> ToNodes(Node n)
        {
            List<Node> nodes = new List<Node>();
            nodes.Add(n);
            return nodes;
        }

        private void StorePath(List<Node> path)
        {
            foreach (Node n in path)
            {
                int value;
                if (!m_Dict.TryGetValue(n, out value))
                    value = 0;
                value++;
                m_Dict[n] = value;
            }
        }

        private List<NodeAndMark> EvaluateDictionary()
        {
            List<NodeAndMark> result = new List<NodeAndMark>();

            foreach (KeyValuePair<Node, int> kv in m_Dict)
            {
                NodeAndMark nodeAndMark = new NodeAndMark();
                nodeAndMark.Node = kv.Key;
                nodeAndMark.Mark = kv.Value;
                result.Add(nodeAndMark);
            }

            result.Sort(NodeAndMark.CmpNodeAndMarkDesc);        
            return result;
        }

        /// <summary>
        /// Resets every node's mark to 0, then takes maxDepth+1 random steps. At a node with no
        /// neighbours it stays put for the remaining steps and returns that node.
        /// </summary>
        public Node ChooseFromNeighborhoodRandomWalk(Node startNode, int maxDepth)
        {
            m_SemanticNetwork.MarkAllNodes(0);

            Node curNode = startNode;
            for (int i = 0; i <= maxDepth; i++)
            {
                int n = curNode.Neighbours.Count;
                if (n < 1) { continue; }
                int idx = m_Rnd.Next(n);
                curNode = curNode.Neighbours[idx];
            }

            return curNode;
        }

        /// <summary>
        /// Builds one cloud per input node, with the same walk counts as Search.
        /// </summary>
        private List<List<NodeAndMark>> GetClouds(List<Node> nodesInput)
        {
            List<List<NodeAndMark>> result = new List<List<NodeAndMark>>();
            foreach (Node n in nodesInput)
            {
                List<NodeAndMark> cloud = GetCircleRandomWalkAlpha(ToNodes(n), 100000, 5);
                result.Add(cloud);
            }

            return result;
        }

        /// <summary>
        /// Marks are reset first, so a node is added to result only the first time its mark leaves
        /// 0, and result has no duplicates. Walks from different input nodes share marks, so
        /// overlapping neighbourhoods add up. At a node with no neighbours, the remaining steps
        /// keep adding to that node's mark.
        /// </summary>
        public List<NodeAndMark> GetCircleRandomWalkAlpha(List<Node> nodesInput, int maxCount, int maxDepth)
        {
            List<Node> result = new List<Node>(m_SemanticNetwork.NodeList.Count);

            m_SemanticNetwork.MarkAllNodes(0);

            foreach (Node nodeInput in nodesInput)
            {
                for (int i = 0; i <= maxCount; i++)
                {
                    Node curNode = nodeInput;
                    for (int depth = 0; depth <= maxDepth; depth++)
                    {
                        if (curNode.Mark == 0) result.Add(curNode);
                        curNode.Mark++;
                        int n = curNode.Neighbours.Count;
                        if (n < 1) { continue; }
                        int idx = m_Rnd.Next(n);
                        curNode = curNode.Neighbours[idx];
                    }
                }
            }

            List<NodeAndMark> Result = NodeAndMark.ToNodeAndMark(result);
            Result.Sort(NodeAndMark.CmpNodeAndMarkDesc);        

            return Result;
        }
    }
}
