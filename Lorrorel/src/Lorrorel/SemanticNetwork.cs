using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;
using System.Windows;

namespace Lorrorel
{
	public class SemanticNetwork : IDisposable
	{
		/// <summary>
		/// Keys are stored exactly as given to AddSymbol; lookups through GetNode upper-case first,
		/// so symbols added in lower case are not found by them.
		/// </summary>
		private Dictionary<string, Node> symbolHash = new Dictionary<string, Node>(); // maps symbols to Nodes
		private List<Node> m_NodeList = new List<Node>(200000); // list of all nodes
		private Encoding m_Encoding;

		public Encoding TheEncoding
		{
			get { return m_Encoding; }
			set { m_Encoding = value; }
		}

		public List<Node> NodeList
		{
			get { return m_NodeList; }
			set { m_NodeList = value; }
		}

		public SemanticNetwork(Encoding encoding)
		{
			m_Encoding = encoding;
		}

		public void Dispose()
		{

		}

		/// <summary>
		/// Adds a symmetric association btween two symbols.
		/// </summary>
		/// <param name="sym1"></param>
		/// <param name="sym2"></param>
		public void AddPair(Node sym1, Node sym2)
		{
			// Contains keeps each neighbour list free of duplicates, at linear cost per insert.
			if (!sym1.Neighbours.Contains(sym2))
				sym1.Neighbours.Add(sym2);
			if (!sym2.Neighbours.Contains(sym1))
				sym2.Neighbours.Add(sym1);
		}

		public void RemovePair(string symbol1, string symbol2)
		{
			Node sym1 = GetNode(symbol1);
			Node sym2 = GetNode(symbol2);
			if (sym1 == null || sym2 == null)
				return;

			while (sym1.Neighbours.Contains(sym2)) sym1.Neighbours.Remove(sym2);
			while (sym2.Neighbours.Contains(sym1)) sym2.Neighbours.Remove(sym1);
		}

		public void RemovePair(Node sym1, Node sym2)
		{
			while (sym1.Neighbours.Contains(sym2)) sym1.Neighbours.Remove(sym2);
			while (sym2.Neighbours.Contains(sym1)) sym2.Neighbours.Remove(sym1);
		}

		/// <summary>
		/// Remove all associations of a node.
		/// </summary>
		/// <param name="n"></param>
		public void Isolate(Node n)
		{
			List<Node> symNeighbours = n.Neighbours;

			// Walks backwards because RemovePair shrinks this same list while iterating.
			for (int i = symNeighbours.Count - 1; i >= 0; i--) // care about correct last index !!!
			{
				Node neighbour = symNeighbours[i];
				RemovePair(n, neighbour);
			}
		}

		public void AddCluster(List<Node> cluster)
		{
			if (cluster.Count <= 0)
				return;

			// Links every pair in the cluster, so n symbols give n*(n-1)/2 pairs, e.g. 5 symbols
			// give 10 pairs.
			for (int i = 0; i < cluster.Count - 1; i++)
			{
				for (int j = i + 1; j < cluster.Count; j++)
				{
					AddPair(cluster[i], cluster[j]);
				}
			}
		}

		public Node AddSymbol(string symbol)
		{
			Node result;

			if (symbolHash.TryGetValue(symbol, out result))
				return result;

			result = new Node(symbol);
			symbolHash[symbol] = result;
			// Index equals the node's position in m_NodeList; SortByMark reorders the list without
			// updating Index.
			result.Index = m_NodeList.Count;
			m_NodeList.Add(result);

			return result;
		}

		public Node GetNode(string symbol)
		{
			symbol = symbol.ToUpper();
			Node result; 

			if (symbolHash.TryGetValue(symbol, out result))
				return result;

			return null;
		}


		/// <summary>
		/// Normalization of upper/lower case and ß/SS.
		/// </summary>
		/// <param name="symbol"></param>
		/// <returns></returns>
		public Node GetNodeTolerant(string symbol)
		{
			symbol = symbol.ToUpper();
			Node result;

			if (symbolHash.TryGetValue(symbol, out result))
				return result;

			// Only the fallback direction SS to ß is tried; a query containing ß must match
			// exactly after upper-casing.
			string symbol2 = symbol.Replace("SS", "ß");
			symbolHash.TryGetValue(symbol2, out result);
			return result;
		}

		public bool HasAssociations(string symbol)
		{
			symbol = symbol.ToUpper();
			Node node;
			bool found = symbolHash.TryGetValue(symbol, out node);

			if (!found) node = null;
			if (node == null) return false;
			return node.GetFirstNeighbour() != null;
		}

		public void LoadFromFile(string filename)
		{
			List<Node> cluster = new List<Node>();

			Regex regexBlank = new Regex(@"^\s*$", RegexOptions.Compiled);
			// A line holding exactly one token is a cluster member; a blank line ends the cluster;
			// lines with several tokens are ignored and do not end it.
			Regex regexBlock = new Regex(@"^\s*\S+\s*$", RegexOptions.Compiled);
			// The stream is closed only on normal completion; an exception while reading leaves
			// the file open.
			StreamReader sr = new StreamReader(new System.IO.BufferedStream(new System.IO.FileStream(filename, System.IO.FileMode.Open), 10000000), m_Encoding); // enable collective loading
			string sLine = "";

			while ((sLine = sr.ReadLine()) != null)
			{
				if (regexBlock.IsMatch(sLine))
				{
					// Symbols are upper-cased before insertion so that GetNode's upper-cased
					// lookups find them.
					Node symbol = AddSymbol(sLine.ToUpper().Trim());
					cluster.Add(symbol);
				}
				else
				{
					if (regexBlank.IsMatch(sLine)) // empty line 
					{
						AddCluster(cluster);
						cluster.Clear();
					}
				}
			}

			// close cluster at end of file
			AddCluster(cluster);
			cluster.Clear();
			sr.Close();
		}


		/// <summary>
		/// Adds the clusters in the specified cluster provider to the Semantic Network.
		/// The nodes will not be loaded from Cache, but recreated from the cluster provider.
		/// </summary>
		/// <param name="clusterProvider"></param>
		public void LoadFromClusterProvider(IClusterProvider clusterProvider)
		{
			if (clusterProvider == null) return;

			List<string> symList = clusterProvider.GetFirstCluster();
			List<Node> nodeList = new List<Node>();// new list, so that call of method AddCluster will not require renewal of node list

			while (symList != null)
			{
				// The same list is reused for each cluster; AddCluster only reads it, so clearing
				// here is sufficient.
				nodeList.Clear();

				for (int i = 0; i < symList.Count; i++)
				{
					Node symbol = AddSymbol(symList[i].ToUpper());
					nodeList.Add(symbol);
				}

				AddCluster(nodeList);

				symList = clusterProvider.GetNextCluster();
			}
		}

		public void MarkAllNodes(int value)
		{
			for (int i = 0; i < m_NodeList.Count; i++)
			{
				Node node = m_NodeList[i];
				node.Mark = value;
			}
		}

		public bool FindPath(string start, string end, List<Node> list)
		{
			Node startNode = GetNode(start);
			Node endNode = GetNode(end);

			return FindPath(startNode, endNode, list);
		}

		public bool FindPath(Node startNode, Node endNode, List<Node> list)
		{
			Node sym;
			bool found = false;
			list.Clear();

			if (startNode == null || endNode == null)
				return false;

			Queue queue = new Queue();

			// Breitensuche
			found = false;
			// Mark holds the breadth-first distance from the start, with -1 meaning unvisited;
			// this overwrites marks on every node.
			MarkAllNodes(-1);
			startNode.Mark = 0;
			queue.Enqueue(startNode);

			while (queue.Count != 0)
			{
				sym = (Node)queue.Dequeue();

				if (sym == endNode)
				{
					found = true;
					break;
				}

				// Neighbours are read through the node's GetFirstNeighbour/GetNextNeighbour
				// cursor, so this loop must not be nested inside another walk over the same node.
				int c = sym.Mark + 1;

				for (Node neighbour = sym.GetFirstNeighbour(); neighbour != null; neighbour = sym.GetNextNeighbour())
					if (neighbour.Mark < 0)
					{
						neighbour.Mark = c;
						queue.Enqueue(neighbour);
					}
			}

			if (!found) return false;

			//---Rekonstruieren des Pfades
			sym = endNode;
			list.Add(endNode);
			// Walks back from the end, each step taking a neighbour whose distance is one less,
			// which yields one shortest path.
			int n = endNode.Mark - 1;

			while (sym != startNode)
			{
				// Nachbarn suchen, der Distanz - 1 hat
				for (Node neighbour = sym.GetFirstNeighbour(); neighbour != null; neighbour = sym.GetNextNeighbour())
				{
					if (neighbour.Mark == n)
					{
						sym = neighbour;
						list.Add(sym);
						n--;
						break;
					}
				}
			}

			// The path was collected end-first; reversing gives start to end, both inclusive.
			list.Reverse();

			return true;

		}

		/// <summary>
		/// Wide search up to the specified depth starting from symbol, abort after specified count has been encountered.
		/// </summary>
		/// <param name="symbol"></param>
		/// <param name="maxCount"></param>
		/// <param name="maxDepth"></param>
		/// <returns></returns>
		public List<Node> Circle(string symbol, int maxCount, int maxDepth)
		{
			List<Node> list = new List<Node>();
			int count = 0;
			int depth = 0;

			Node startNode = GetNode(symbol);

			// not found, not in hash
			if (startNode == null) 
			{
				// An unknown symbol is added to the network as an isolated node and returned alone
				// with mark 0.
				Node sym = AddSymbol(symbol.ToUpper()); // we still add the symbol so that our clients won't become instable !
				sym.Mark = 0;
				list.Add(sym);
				return list;
			}

			Queue<Node> queue = new Queue<Node>();  // Breitensuche

			// Breitensuche
			MarkAllNodes(-1);
			startNode.Mark = 0;
			queue.Enqueue(startNode);

			while (queue.Count != 0)
			{
				startNode = queue.Dequeue();
				depth = startNode.Mark;
				count++;

				// depth++ tests the dequeued node's depth, then holds the depth given to its
				// neighbours; nodes with depth up to maxDepth and at most maxCount nodes are kept.
				if (count > maxCount || depth++ > maxDepth)
					break;

				list.Add(startNode);

				foreach (Node neighbour in startNode.Neighbours)
				{
					if (neighbour.Mark < 0)
					{
						neighbour.Mark = depth;
						queue.Enqueue(neighbour);
					}
				}
			}

			return list;
		}

		public int SemanticDistance(string symbol1, string symbol2)
		{
			List<Node> list = new List<Node>();

			if (FindPath(symbol1, symbol2, list))
				return list.Count - 1;
			else
				return -1;

		}

		public int SemanticDistanceByCloudMatching(string symbol1, string symbol2, int maxCount, int maxDepth)
		{
			CloudMatching cm = new CloudMatching(this);
			int dist = cm.SemanticDistance(symbol1, symbol2, maxCount, maxDepth);
			return dist;
		}

		public IDocumentEvaluator NewDocumentEvaluator(List<string> inputSymbols, int depth, int maxCount, EvaluationMethod evaluationMethod, bool fullTextSearch)
		{
			if (evaluationMethod == EvaluationMethod.RandomWalk)
				return new DocumentEvaluatorRandomWalk(this, inputSymbols, depth, maxCount);
			else
				return new DocumentEvaluator(this, inputSymbols, depth, maxCount, evaluationMethod, fullTextSearch);
		}


		// Comparisons for sorting nodes by mark with the generic List<T>.Sort() method.
		public static int cmpMarksAscending(Node a, Node b)
		{
			return a.Mark.CompareTo(b.Mark);
		}

		public static int cmpMarksDescending(Node a, Node b)
		{
			// Negating CompareTo swaps the order; CompareTo on int returns -1, 0 or 1, so negation
			// cannot overflow.
			return -a.Mark.CompareTo(b.Mark);
		}

		public void SortByMark()
		{
			NodeList.Sort(cmpMarksAscending);
		}
	}
}
