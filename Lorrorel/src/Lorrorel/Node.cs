/*
 * A graph vertex that holds a label, a list of adjacent nodes, integer edge values kept parallel
 * to that list, and a cursor for walking the neighbours. It also computes its local clustering
 * coefficient from how many pairs of its neighbours are linked to each other.
 */
using System;
using System.Collections.Generic;

namespace Lorrorel
{
    public class Node
    {
        private string m_symbol;
		public List<Node> Neighbours = new List<Node>();
		private List<int> m_EdgeValue;
		/// <summary>
		/// This is the shared cursor for GetFirstNeighbour and GetNextNeighbour, so only one walk
		/// per node can be in progress at a time.
		/// </summary>
		private int CurrentNeighbour;
		public int Mark;
		private int m_Index;
		
		public int Index
		{
			get { return m_Index; }
			set { m_Index = value; }
		}

		public Node(string symbol)
        {
            m_symbol = symbol;
        }

		public List<int> EdgeValue
		{
			get
			{
				if (m_EdgeValue == null)
					m_EdgeValue = new List<int>(Neighbours.Count);
				return m_EdgeValue;
			}
		}

		/// <summary>
		/// This adds one value per current neighbour, so it must be called after Neighbours is
		/// filled for the indices to line up.
		/// </summary>
		public void InitEdgeValues(int value)
		{
			if (m_EdgeValue == null)
				m_EdgeValue = new List<int>(Neighbours.Count);
			else
				m_EdgeValue.Clear();
			for (int i = 0; i < Neighbours.Count; i++)
				m_EdgeValue.Add(value);
		}

		public override string ToString()
        {
            return m_symbol;
        }

		public Node GetFirstNeighbour()
		{
			CurrentNeighbour = 0;
			return GetNextNeighbour();
		}
		/// <summary>
		/// This returns null once every neighbour has been visited. Call GetFirstNeighbour to
		/// restart the walk.
		/// </summary>
		public Node GetNextNeighbour()
		{
			if (CurrentNeighbour < Neighbours.Count)
				return Neighbours[CurrentNeighbour++];
			else
				return null;
		}

		/// <summary>
		/// Koeficient gruenovania vrcholu. Pre vrcholy s jedným susedom je nedefinovany[sic!]
		/// </summary>
		public double ClusterCoefficient()
		{
			int count = Neighbours.Count;
			int edgeCount = 0;
            //clustering coefficient is not define for nodes with one neighbor.
			for (int v = 1; v < count; v++)
			{
				Node nv = Neighbours[v];
				// Because u < v, each unordered pair of neighbours is checked once.
				for (int u = 0; u < v; u++)
				{
					if (nv.DirectNeighbor(Neighbours[u]))
						edgeCount ++;
				}
			}
			// For example, three neighbours with one link among them give 2*1/(3*2) = 1/3. A node
			// with fewer than two neighbours gets 0.
			if (count > 1)
				return 2.0 * edgeCount / ((double)count * (count - 1));
			else
				return 0;
		}

		private bool DirectNeighbor(Node n)
		{
			return Neighbours.Contains(n);
		}
    }
}
