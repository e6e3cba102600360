/*
 * Finds weighted paths and neighbourhoods in a SemanticNetwork, where passing through a node costs
 * its number of neighbours. A queue of Propagation records spreads values edge by edge. Each
 * node's Mark holds the lowest cost found from the start, and each slot in EdgeValue holds the
 * lowest value sent along that edge. FindPath and Circle reset every Mark before spreading, and
 * FindPath then walks back from the target along the Marks.
 */
using System.Collections.Generic;

namespace Lorrorel
{

    /// <summary>
    /// One pending step: send Value along FromNode's neighbour at Index. Level is 0 for the start's
    /// own edges and grows by one per step.
    /// </summary>
    public class Propagation
    {
        public Node FromNode;
        public int Index;
        public int Value;
        public int Level;
    }

    public class SemanticDistanceByEdgeNumber
    {
        private Queue<Propagation> m_Propagations = new Queue<Propagation>();
        private Node target;
        private int m_MaxCircleValue = 0;
        private SemanticNetwork m_SemanticNetwork;
        
        private Dictionary<Node, int> m_AlreadyVisited = new Dictionary<Node, int>();

        public SemanticDistanceByEdgeNumber(SemanticNetwork cm)
        {
            m_SemanticNetwork = cm;
        }

        /// <summary>
        /// Expects every Mark to be int.MaxValue beforehand, as FindPath ensures. Example: start S
        /// with 3 neighbours, A among them with 2 neighbours, T beyond A: A gets Mark 3, and T gets
        /// 3 + 2 = 5.
        /// </summary>
        public void CreateAscendingValueAssignment(Node start, Node dest)
        {
            m_Propagations.Clear();
            Node fromNode = start;
            target = dest;
            fromNode.Mark = 0;
            target.Mark = int.MaxValue;
            m_AlreadyVisited.Clear();
            m_AlreadyVisited.Add(start, 0);
            fromNode.InitEdgeValues(int.MaxValue);
            for (int i = 0; i < fromNode.Neighbours.Count; i++)
            {
                Propagation p = new Propagation();
                p.FromNode = fromNode;
                p.Index = i;
                p.Value = fromNode.Neighbours.Count;
                p.Level = 0;
                m_Propagations.Enqueue(p);
            }

            while (m_Propagations.Count != 0)
            {
                Propagation p = m_Propagations.Dequeue();
                Propagate(p);
            }
        }
      
        /// <summary>
        /// Returns false if either symbol is unknown or the network's own FindPath finds no path;
        /// that path is then discarded and lis is rebuilt from the Marks.
        /// </summary>
        public bool FindPath(string start, string end, List<Node> lis)
        {
            Node n1 = m_SemanticNetwork.GetNode(start);
            Node n2 = m_SemanticNetwork.GetNode(end);
            if (n1 == null || n2 == null) return false;
            bool b = m_SemanticNetwork.FindPath(start, end, lis);
            if (!b) return false;
            m_SemanticNetwork.MarkAllNodes(int.MaxValue);
            CreateAscendingValueAssignment(n1, n2);
            Node start0 = n1;
            Node end0 = n2;
            lis.Clear();
            lis.Add(end0);
            Node n = end0;
            while (n != start0)
            {
                Node m1 = null;
                foreach (Node m in n.Neighbours)
                {
                    // m qualifies when its Mark plus its degree fits within n's Mark, so a step
                    // from m can account for n's value. A later qualifier replaces the current one
                    // only when that sum is below m1.Mark. In the example, T has Mark 5 and A
                    // gives 3 + 2 = 5; from A, S gives 0 + 3 = 3.
                    if (m.Mark < int.MaxValue && m.Mark + m.Neighbours.Count <= n.Mark)
                   
                    {
                        if (m1 != null)
                            if (m.Mark + m.Neighbours.Count >= m1.Mark) continue;
                        m1 = m;
                    }
                }
                if (m1 != null)
                {
                    n = m1;
                    lis.Add(n);
                }

                if (n == start0) break;
            }
            // The walk collects nodes from end to start, so reversing puts the start first, e.g.
            // [S, A, T].
            lis.Reverse();
            return true;
        }

        /// <summary>
        /// Sums the neighbour counts of the path's inner nodes: 2 for S, A, T above, 0 for adjacent
        /// symbols, and -1 when no path is found.
        /// </summary>
        public int SemanticDistance(string symbol1, string symbol2)
        {
            List<Node> lis = new List<Node>();
            if (FindPath(symbol1, symbol2, lis))
            {
                int i1 = 0;
                for (int i = 1; i < lis.Count-1; i++)
                {
                    Node n = lis[i];
                    i1 += n.Neighbours.Count;
                }
                return i1;
            }
            return -1;
        }

        /// <summary>
        /// Spreads from symbol like CreateAscendingValueAssignment but is bounded by Level instead
        /// of a target. It returns every node with a finite Mark, the start included, in NodeList
        /// order. With maxCircleValue 0, the start's edges at Level 0 are followed and every Level
        /// 1 step is dropped, so only the start and its direct neighbours come back.
        /// </summary>
        public List<Node> Circle(string symbol, int maxCircleValue)
        {
            List<Node> retList = new List<Node>();
            Node fromNode = m_SemanticNetwork.GetNode(symbol);
            if (fromNode == null) return retList;
            m_MaxCircleValue = maxCircleValue;
            m_SemanticNetwork.MarkAllNodes(int.MaxValue);
            m_Propagations.Clear();
            fromNode.Mark = 0;
            fromNode.InitEdgeValues(int.MaxValue);
            m_AlreadyVisited.Clear();
            m_AlreadyVisited.Add(fromNode, 0);
            for (int i = 0; i < fromNode.Neighbours.Count; i++)
            {
                Propagation p = new Propagation();
                p.FromNode = fromNode;
                p.Index = i;
                p.Value = fromNode.Neighbours.Count;
                p.Level = 0;
                m_Propagations.Enqueue(p);
            }

            while (m_Propagations.Count != 0)
            {
                Propagation p = m_Propagations.Dequeue();
                Propagate2(p, retList);
            }

            foreach (Node n in m_SemanticNetwork.NodeList)
            {
                if (n.Mark < int.MaxValue)
                {
                    retList.Add(n);
                }
            }
            return retList;
        }


        private void Propagate(Propagation p)
        {
            Node fromNode = p.FromNode;
            int value = p.Value;
            int level = p.Level;
            // An edge already carrying an equal or lower value is not followed again, and neither
            // is a value no better than the target's current Mark; this pruning bounds the queue.
            if (value >= fromNode.EdgeValue[p.Index]) return;
            if (value >= target.Mark) return;
            fromNode.EdgeValue[p.Index] = value;
            Node targetNode = fromNode.Neighbours[p.Index];
            // Each node's EdgeValue is reset once per run, the first time the node is reached.
            if (!m_AlreadyVisited.ContainsKey(targetNode))
            {
                targetNode.InitEdgeValues(int.MaxValue);
                m_AlreadyVisited.Add(targetNode, 0);
            }
            if (value < targetNode.Mark)
            {
                targetNode.Mark = value;
                for (int i = 0; i < targetNode.Neighbours.Count; i++)
                {
                    Propagation p2 = new Propagation();
                    p2.FromNode = targetNode;
                    p2.Index = i;
                    // A node's outgoing value is its own cost plus its degree, the charge for
                    // passing through it.
                    p2.Value = targetNode.Mark + targetNode.Neighbours.Count;
                    p2.Level = level + 1;
                    m_Propagations.Enqueue(p2);
                }
            }
        }

        private void Propagate2(Propagation p, List<Node> list)
        {
            Node fromNode = p.FromNode;
            int value = p.Value;
            int level = p.Level;
            if (value >= fromNode.EdgeValue[p.Index]) return;
            // There is no target check here; Level alone limits the spread.
            if (level > m_MaxCircleValue) return;
            fromNode.EdgeValue[p.Index] = value;
            Node targetNode = fromNode.Neighbours[p.Index];
            if (!m_AlreadyVisited.ContainsKey(targetNode))
            {
                targetNode.InitEdgeValues(int.MaxValue);
                m_AlreadyVisited.Add(targetNode, 0);
            }
            if (value < targetNode.Mark)
            {
                targetNode.Mark = value;
                for (int i = 0; i < targetNode.Neighbours.Count; i++)
                {
                    Propagation p2 = new Propagation();
                    p2.FromNode = targetNode;
                    p2.Index = i;
                    p2.Value = targetNode.Mark + targetNode.Neighbours.Count;
                    p2.Level = level + 1;
                    m_Propagations.Enqueue(p2);
                }
            }
        }
    }
}
