/*
 * Scores how close nodes of a SemanticNetwork are to given symbols by taking random walks over
 * node neighbours, and adds a few small helpers: an edit distance, a circle comparison, a pairwise
 * distance store and a node for an indented expression tree. RandomWalk turns symbols into nodes,
 * walks from them, and writes visit counts or ranks into each Node's Mark. Both walk methods reset
 * those marks, so callers that need a walk's result later copy the marks into dictionaries first.
 * Clustering and ChooseRepresentants build on RW_SelfAvoiding. SearchSymbol runs Prepare, which
 * builds the per-symbol tables and then the pair distances, before calling EvaluateNode, which
 * reads both. CloudMatching compares two circles from SemanticNetwork.Circle by exponential mark
 * weights.
 */
using System;
using System.Collections.Generic;

namespace Lorrorel
{
    /// <summary>
    /// Random walks over the network's neighbour links. Node.Mark is the working storage for every
    /// walk, so the marks left on the network only reflect the most recent call.
    /// </summary>
    public class RandomWalk
    {
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        SemanticNetwork m_SemanticNetwork;

        /// <summary>
        /// Created without a seed, so walks, circles and clusters can differ from one run to the
        /// next.
        /// </summary>
        System.Random rndObj;

        /// <summary>
        /// Holds one value per unordered pair (i1 &lt; i2) of the prepared input symbols, in row
        /// order. After Prepare the values are divided by the largest one, so they lie in 0..1
        /// whenever that maximum is positive.
        /// </summary>
        public double[] PairDistances_0_1
        {
            get { return m_PairDistances_0_1; }
            set { m_PairDistances_0_1 = value; }
        }

        /// <summary>
        /// Filled by InitMappingSymbolToValue and keyed by Node.ToString(), so nodes with equal
        /// text share one vector.
        /// </summary>
        public Dictionary<String, EvaluationVector> DictWordToEvaluationVector
        {
            get { return m_DictWordToEvaluationVector; }
            set { m_DictWordToEvaluationVector= value; }
        }

        /// <summary>
        /// Set by Prepare. EvaluateNode and InitDistanceMatrix use it as the symbol count, so it
        /// must match the tables built in the same Prepare call.
        /// </summary>
        int m_CountOfInputSymbols;

        /// <summary>
        /// One map per input symbol, from each node in that symbol's circle to its position i /
        /// count in the sorted alpha list, a value in [0, 1).
        /// </summary>
        List<Dictionary<Node, double>> m_DictionariesForRanks = null;

        /// <summary>
        /// One map per input symbol, from node to the log-scaled mark left by an un-normalized
        /// self-avoiding walk. EvaluateNode reads these copies because Node.Mark is overwritten
        /// later.
        /// </summary>
        List<Dictionary<Node, int>> m_DictionariesForRanks2 = null;

        List<List<NodeAndMark>> m_Alpha = null;

        double[] m_PairDistances_0_1 = null;

        Dictionary<String, EvaluationVector> m_DictWordToEvaluationVector = null;
        
        /// <summary>
        /// Only Prepare assigns this field; the methods that declare a local of the same name leave
        /// it untouched.
        /// </summary>
        List<Node> inputSymbols;

        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        public RandomWalk(SemanticNetwork semanticNetwork)
        {
            rndObj = new System.Random();
            m_SemanticNetwork = semanticNetwork;
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        public List<Node> StringsToNodes(List<String> symbols)
        {
            // The output has the same count and order as the input: any symbol the network does
            // not know is replaced by the node returned from AddSymbol("???").
            List<Node> inputSymbols = new List<Node>();
            foreach (String s in symbols)
            {
                Node n = m_SemanticNetwork.GetNode(s);
                if (n == null)
                    n = m_SemanticNetwork.AddSymbol("???");
                inputSymbols.Add(n);
            }
            return inputSymbols;
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //Start from the symbols
        public List<Node> GetCircleRandomWalk(List<String> symbols, int maxCount, int maxDepth, bool normalize)
        {
            List<Node> inputSymbols = StringsToNodes(symbols);
            List<Node> circle = RW_SelfAvoiding(inputSymbols, maxCount, maxDepth, normalize);
            return circle;
        }

        /// <summary>
        /// Differs from GetCircleRandomWalk only in using RW_AllAllowed, where walks may revisit
        /// nodes.
        /// </summary>
        public List<Node> GetCircleRandomWalkAlpha(List<String> symbols, int maxCount, int maxDepth, bool normalize)
        {
            List<Node> inputSymbols = StringsToNodes(symbols);
            return RW_AllAllowed(inputSymbols, maxCount, maxDepth, normalize);
        }

        public List<Node> GetCircleRandomWalkBeta(String symbol, int maxCount, int maxDepth, bool normalize)
        {
            List<String> inputSymbols = new List<String>();
            inputSymbols.Add(symbol);
            return GetCircleRandomWalk(inputSymbols, maxCount, maxDepth, normalize);
        }

        public List<Node> GetCircleRandomWalkBeta(List<String> symbols, int maxCount, int maxDepth, bool normalize)
        {
            return GetCircleRandomWalk(symbols, maxCount, maxDepth, normalize);
        }

        //Using one node
        public List<Node> GetCircle_RW_SelfAvoiding(Node n, int maxCount, int maxDepth, bool normalize)
        {
            // A null start node is replaced by the "???" symbol node, the same substitute
            // StringsToNodes uses.
            List<Node> inputSymbols = new List<Node>();
            if (n == null)
                n = m_SemanticNetwork.AddSymbol("???");

            inputSymbols.Add(n);

            List<Node> circle = RW_SelfAvoiding(inputSymbols, maxCount, maxDepth, normalize);
            return circle;
        }

        public List<Node> RW_AllAllowed(List<Node> nodesInput, int maxCount, int maxDepth, Boolean normalize)
        {
            // Output gets each visited node once, at its first visit, while Mark keeps counting
            // every visit.
            List<Node> output = new List<Node>(m_SemanticNetwork.NodeList.Count);
            // The counting below treats Mark as a visit count that starts at zero, so all marks
            // are set to 0 first.
            m_SemanticNetwork.MarkAllNodes(0);
            foreach (Node n in nodesInput)
            {
                // Both bounds are inclusive: each start node gets maxCount + 1 walks of maxDepth +
                // 1 counted steps each.
                for (int i = 0; i <= maxCount; i++)
                {
                    Node node = n;
                    for (int j = 0; j <= maxDepth; j++)
                    {
                        if (node.Mark == 0)
                            output.Add(node);
                        node.Mark++;
                        int c = node.Neighbours.Count;
                        // With no neighbours the walk stays put, and its remaining steps keep
                        // raising the same mark. For example, an isolated start node with maxCount
                        // 2 and maxDepth 3 ends with mark 3 * 4 = 12.
                        if (c < 1)
                            continue;
                        int r = rndObj.Next(c);
                        node = node.Neighbours[r];
                    }
                }
            }
            // With normalize set, the list order from cmpMarksDescending decides the rank each
            // node receives.
            output.Sort(SemanticNetwork.cmpMarksDescending);
            if (normalize)
                MarkToRankDescending(output, maxCount);

            return output;
        }

        //Input: Start-Nodes
        public List<Node> RW_SelfAvoiding(List<Node> nodesInput, int maxCount, int maxDepth, Boolean normalize)
        {
            // Indexed by node.Index, so every Index must lie in 0..NodeList.Count-1. Each entry
            // counts how many walks passed through that node.
            int[] counter = new int[m_SemanticNetwork.NodeList.Count];
            m_SemanticNetwork.MarkAllNodes(0);
            // Each walk gets its own mark id, starting at 1 after the reset to 0, so Mark == mark
            // means "already visited in this walk". The walk stops at the first revisit instead of
            // stepping around it.
            int mark = 1;

            List<Node> output = new List<Node>();
            foreach (Node n in nodesInput)
            {
                // Unlike RW_AllAllowed, this bound is exclusive: exactly maxCount walks per start
                // node. The depth bound stays inclusive, so a walk counts at most maxDepth + 1
                // nodes.
                for (int i = 0; i < maxCount; i++)
                {
                    Node node = n;
                    for (int j = 0; j <= maxDepth; j++)
                    {
                        if (node.Mark == mark)
                            break; //Self avoiding
                        node.Mark = mark;
                        // A node is counted at most once per walk, so a start node always ends
                        // with at least maxCount, and no count can exceed maxCount times the
                        // number of start nodes.
                        counter[node.Index]++;
                        int count = node.Neighbours.Count;
                        if (count < 1)
                            break; //Self avoiding
                        int r = rndObj.Next(count);
                        node = node.Neighbours[r];
                    }
                    mark++;
                }
            }
            // Walks only: marks hold walk ids until this pass replaces each reached node's mark
            // with its visit count. Unreached nodes keep a stale id but are left out of the
            // circle.
            List<Node> circle = new List<Node>(m_SemanticNetwork.NodeList.Count);
            foreach(Node node in m_SemanticNetwork.NodeList)
            {
                int c = counter[node.Index];
                if (c > 0)
                {
                    circle.Add(node);
                    node.Mark = c;
                }
            }

            circle.Sort(SemanticNetwork.cmpMarksDescending);

            if (normalize)
                MarkToRankDescending(circle, maxCount);
            else
            {
                // Un-normalized marks run the opposite way to normalized ones: more visits give a
                // smaller mark. With maxCount 100, ln 100 rounds to 5, so a node visited 100 times
                // gets 0, one visited 10 times gets 5 - 2 = 3, and one visited once gets 5. A
                // count well above maxCount, possible with several start nodes, gives a negative
                // mark.
                int log_maxCount = (int)Math.Round(Math.Log(maxCount));
                foreach (Node node in circle)
                {
                    node.Mark = log_maxCount - (int)Math.Round(Math.Log(node.Mark));
                }
            }
            return circle;
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        public void MarkToRankAscending(List<Node> nodes, int max)
        {
            // Marks run from 0 for the first node toward max for the last. For example, with 4
            // nodes and max 100 they are 0, 25, 50, 75.
            int count = nodes.Count;
            if (count == 0)
                return;
            double inverse = 1.0 / count;
            for (int i = 0; i < count; i++)
            {
                nodes[i].Mark = (int)Math.Round(max * i * inverse);
            }
        }

        /// <summary>
        /// The first node in list order gets max and later nodes get less, never reaching 0. For
        /// example, with 4 nodes and max 100 the marks are 100, 75, 50, 25.
        /// </summary>
        public void MarkToRankDescending(List<Node> nodes, int max)
        {
            int count = nodes.Count;
            if (count == 0)
                return;
            double inverse = 1.0 / count;
            for (int i = 0; i < count; i++)
            {
                nodes[i].Mark = (int)Math.Round(max * (1.0 - i * inverse));
            }
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        public List<List<Node>> Clustering(List<String> symbols, int maxCount, int maxDepth, int countOfClusters)
        {
            List<Node> inputSymbols = StringsToNodes(symbols);

            List<List<Node>> clusters = new List<List<Node>>();
            // More clusters than distinct input slots cannot each get a representative, so an
            // empty result is returned.
            if (countOfClusters > inputSymbols.Count)
                return clusters;

            //Representants
            List<Node> representants = ChooseRepresentants(inputSymbols, maxCount, maxDepth, countOfClusters);

            // Despite its name, this is the stop flag: the loop ends after the eleventh pass or as
            // soon as a re-walked cluster comes back empty.
            bool reclustering = false;

            int it = 0;
            while (!reclustering)
            {
                it++;
                if (it > 10)
                    reclustering = true;

                //Circles
                List<Dictionary<Node, int>> circleDictionaries = new List<Dictionary<Node, int>>();
                for (int r = 0; r < countOfClusters; r++)
                {
                    // Normalized circles give marks by list position, from maxCount for the first
                    // node downward. Each circle is copied into a dictionary right away because
                    // the next walk overwrites Node.Mark.
                    List<Node> circle = GetCircle_RW_SelfAvoiding(representants[r], maxCount, maxDepth, true);

                    Dictionary<Node, int> circleDictionary = new Dictionary<Node, int>();
                    for (int c = 0; c < circle.Count; c++)
                    {
                        circleDictionary[circle[c]] = circle[c].Mark;
                    }
                    circleDictionaries.Add(circleDictionary);
                }

                //Cluster Forming
                clusters.Clear();
                for (int i = 0; i < countOfClusters; i++)
                {
                    clusters.Add(new List<Node>());
                }

                // Each symbol joins the representative whose circle gives it the highest mark.
                // Ties keep the lower index, and a symbol that appears in no circle compares as
                // int.MinValue and falls into cluster 0.
                for (int sc = 0; sc < inputSymbols.Count; sc++)
                {
                    int maxValue = int.MinValue;
                    int maxCluster = 0;
                    Node symbol = inputSymbols[sc];
                    for (int r = 0; r < countOfClusters; r++)
                    {
                        Dictionary<Node, int> circleDictionary = circleDictionaries[r];
                        Int32 val;
                        bool exists = circleDictionary.TryGetValue(symbol, out val);
                        if (!exists)
                            val = int.MinValue;
                        if (val > maxValue)
                        {
                            maxValue = val;
                            maxCluster = r;
                        }
                    }
                    clusters[maxCluster].Add(symbol);
                }

                //Choose Representants
                for (int i = 0; i < countOfClusters; i++)
                {
                    List<Node> cluster = clusters[i];

                    // Rebinds only the local: clusters[i] keeps its members, and the first node of
                    // the walk from all members, which need not be an input symbol, becomes the
                    // next representative.
                    cluster = RW_SelfAvoiding(cluster, maxCount, maxDepth, true);

                    // A cluster with no members gives an empty walk. The pass stops there and
                    // later representatives keep their old values; the clusters already formed are
                    // returned.
                    if (cluster.Count < 1)
                    {
                        reclustering = true;
                        break;
                    }
                    representants[i] = cluster[0];
                }
            }
            return clusters;
        }

        //Chooses representants from the cloud that are the most far away
        private List<Node> ChooseRepresentants(List<Node> nodesInput, int maxCount, int maxDepth, int countOfClusters)
        {
            // The first input becomes the first representative. Each later pick is the remaining
            // input that ranks lowest in the combined circle of all representatives chosen so far.
            List<Node> representants = new List<Node>();

            // Works on a copy so that removing chosen nodes does not alter the caller's list.
            List<Node> list = new List<Node>();
            foreach (Node node in nodesInput)
                list.Add(node);

            Node startNode = list[0];
            representants.Add(startNode);
            list.Remove(startNode);

            while (representants.Count < countOfClusters)
            {
                List<Node> circle = RW_SelfAvoiding(representants, maxCount, maxDepth, true);
                Dictionary<Node, int> circleDictionary = new Dictionary<Node, int>();
                foreach (Node n in circle)
                {
                    circleDictionary.Add(n, n.Mark);
                }

                int minValue = int.MaxValue;
                Node nextNode = null;
                // Inputs the walk never reached score int.MinValue, so they are picked before any
                // reached node. Ties go to the earliest in list order because the comparison is
                // strict.
                foreach (Node n in list)
                {
                    Int32 val;
                    bool exists = circleDictionary.TryGetValue(n, out val);
                    if (!exists)
                        val = int.MinValue;
                    if (val < minValue)
                    {
                        minValue = val;
                        nextNode = n;
                    }
                }

                // nextNode stays null only when no candidate scores below int.MaxValue, for
                // example when the list is empty.
                if (nextNode != null)
                {
                    representants.Add(nextNode);
                    list.Remove(nextNode);
                }
            }

            return representants;
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        public void Prepare(List<String> symbols, int maxCount, int maxDepth)
        {
            m_CountOfInputSymbols = symbols.Count;
            // Sets the field that EvaluateNode's tables are built from. InitMappingSymbolToValue
            // must run before InitDistanceMatrix, because DetermineDistance reads
            // m_DictionariesForRanks.
            inputSymbols = StringsToNodes(symbols);

            //Initializing
            InitMappingSymbolToValue(inputSymbols, maxCount, maxDepth);
            InitDistanceMatrix(inputSymbols);
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //Finds the most fitting nodes for a given set of symbols
        public List<Node> SearchSymbol(List<String> symbols, int maxCount, int maxDepth)
        {
            // Prepare's walks overwrite every mark; the loop below then overwrites them again with
            // rounded fitness values.
            Prepare(symbols, maxCount, maxDepth);

            List<Node> nodes = m_SemanticNetwork.NodeList;
            int count = nodes.Count;
            for (int i = 0; i < count; i++)
            {
                Node n = nodes[i];
                double e = EvaluateNode(n);
                n.Mark = (int)Math.Round(e);
            }

            // Sorts the list obtained from NodeList in place and returns that same list object
            // rather than a copy.
            nodes.Sort(SemanticNetwork.cmpMarksDescending);
            return nodes;
        }

        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private Dictionary<Node, int> MarksOfNodes(List<Node> nodes)
        {
            // Snapshots marks before a later walk overwrites them. If a node appears twice, the
            // later entry wins.
            Dictionary<Node, int> dict = new Dictionary<Node, int>();
            foreach (Node n in nodes)
                dict[n] = n.Mark;
            return dict;
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void InitMappingSymbolToValue(List<Node> inputSymbols, int maxCount, int maxDepth)
        {
            m_DictionariesForRanks = new List<Dictionary<Node, double>>();
            m_DictionariesForRanks2 = new List<Dictionary<Node, int>>();
            m_Alpha = new List<List<NodeAndMark>>();

            m_DictWordToEvaluationVector = new Dictionary<String, EvaluationVector>();

            int inputSymbolsCount = inputSymbols.Count;

            for (int s = 0; s < inputSymbols.Count; s++)
            {
                Node node = inputSymbols[s];
                // Un-normalized walk, so marks are the log-scaled values where a smaller number
                // means more visits.
                List<Node> circle = GetCircle_RW_SelfAvoiding(node, maxCount, maxDepth, false);// false== no normalization
                Dictionary<Node, int> dict2 = MarksOfNodes(circle);

                List<NodeAndMark> alpha = new List<NodeAndMark>();
                foreach (Node n in circle)
                {
                    NodeAndMark nam = new NodeAndMark();
                    nam.Node = n;
                    nam.Mark = n.Mark;
                    alpha.Add(nam);
                }

                // The position in this sorted order becomes the node's rank: i / count, for
                // example 0, 0.25, 0.5, 0.75 for a circle of four.
                alpha.Sort(NodeAndMark.CmpNodeAndMarkAsc);

                Dictionary<Node, double> dict = new Dictionary<Node, double>();

                int countOfCircle = alpha.Count;
                for (int i = 0; i < countOfCircle; i++)
                {
                    NodeAndMark node_mark = alpha[i];
                    Node n = node_mark.Node;
                    double rank = (double)i / countOfCircle;
                    dict.Add(n, rank);

                    String word = n.ToString();
                    EvaluationVector evaluationVector;
                    // One vector per word, shared across input symbols; slot s records this
                    // symbol's mark and label for that word.
                    bool found = m_DictWordToEvaluationVector.TryGetValue(word, out evaluationVector);
                    if (!found)
                    {
                        evaluationVector = new EvaluationVector(inputSymbolsCount, maxDepth);
                        m_DictWordToEvaluationVector[word] = evaluationVector;
                    }
                    evaluationVector[s] = node_mark.Mark;
                    evaluationVector.Symbols[s] = node_mark.ToString();
                }

                m_DictionariesForRanks.Add(dict);
                m_DictionariesForRanks2.Add(dict2);
                m_Alpha.Add(alpha);
            }
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void InitDistanceMatrix(List<Node> inputSymbols)
        {
            // Counts the unordered pairs, n(n-1)/2; for example, 4 symbols give 6 entries in the
            // order (0,1) (0,2) (0,3) (1,2) (1,3) (2,3). EvaluateNode walks the pairs in this same
            // order.
            int length = 0;
            for (int i1 = 0; i1 < m_CountOfInputSymbols; i1++)
                for (int i2 = i1 + 1; i2 < m_CountOfInputSymbols; i2++)
                    length++;

            m_PairDistances_0_1 = new double[length];

            int index = 0;

            //find maximum
            double max = double.MinValue;
            for (int i1 = 0; i1 < m_CountOfInputSymbols; i1++)
                for (int i2 = i1 + 1; i2 < m_CountOfInputSymbols; i2++)
            {
                double dist = DetermineDistance(inputSymbols, i1, i2);
                m_PairDistances_0_1[index++] = dist;
                if (dist > max)
                    max = dist;
            }

            // Every distance is a rank in [0, 1) or the 1.0 used for a miss, so the maximum is
            // positive unless all are zero. With fewer than two symbols the array is empty and max
            // stays double.MinValue, so no scaling happens.
            if (max > 0)
            {
                for (int i1 = 0; i1 < length; i1++)
                {
                    m_PairDistances_0_1[i1] /= max;
                }
            }
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private double DetermineDistance(List<Node> inputSymbols, int i, int j)
        {
            // Not symmetric: this is the rank of symbol j inside symbol i's circle, and only pairs
            // with i < j are asked for. A symbol missing from that circle counts as 1.0, the
            // farthest value.
            Dictionary<Node, double> mapping = m_DictionariesForRanks[i];
            Node symbol2 = inputSymbols[j];

            Double val2;
            bool exists = mapping.TryGetValue(symbol2, out val2);
            if (!exists)
                val2 = 1.0;

            return val2;
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        public double EvaluateNode(Node n)
        {
            //Determine fitness
            double fitness = 0;

            // Requires Prepare, since it reads the log-mark tables and the pair distances. index
            // must advance in the same pair order InitDistanceMatrix used.
            int index = 0;
            for (int i1 = 0; i1 < m_CountOfInputSymbols; i1++)
            {
                int m1;
                // A node missing from a symbol's circle counts as mark 0.
                bool exists = m_DictionariesForRanks2[i1].TryGetValue(n, out m1);
                if (!exists)
                    m1 = 0;

                // With a single symbol there are no pairs, so that symbol's mark alone is the
                // fitness.
                if (m_CountOfInputSymbols == 1)
                    fitness += m1;

                for (int i2 = i1 + 1; i2 < m_CountOfInputSymbols; i2++)
                {
                    int m2;
                    exists = m_DictionariesForRanks2[i2].TryGetValue(n, out m2);
                    if (!exists)
                        m2 = 0;

                    int max = Math.Max(m1, m2);
                    int min = Math.Min(m1, m2);
                    double dist = m_PairDistances_0_1[index];

                    // A weighted mix of the pair's marks: close symbols (dist near 0) weight the
                    // smaller mark, far ones the larger. For example, m1 3, m2 1 and dist 0.25 add
                    // 3*0.25 + 1*0.75 = 1.5.
                    fitness += max * dist + min * (1.0 - dist);

                    index++;
                }
            }
            return fitness;
        }

        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
    }
}

namespace Lorrorel
{
    public static class LevenshteinDistance
    {
        /// <summary>
        /// Edit distance: the fewest single-character insertions, deletions and substitutions that
        /// turn s into t; for example, "kitten" and "sitting" give 3.
        /// </summary>
        public static int Compute(String s, String t)
        {
            int n = s.Length; //length of s
            int m = t.Length; //length of t
            // d[i, j] holds the distance between the first i characters of s and the first j of t.
            int[,] d = new int[n + 1, m + 1]; //matrix

            int i; //iterates through s
            int j; //iterates through t
            int cost; //cost

            //step 1
            if (n == 0)
            {
                return m;
            }
            if (m == 0)
            {
                return n;
            }

            //Step 2
            for (i = 0; i <= n; d[i, 0] = i++)
            {
            }
            // Row 0 and column 0 hold the cost of building a prefix from nothing: the loop above
            // fills 0..n and this one fills 0..m.
            for (j = 0; j <= m; d[0, j] = j++)
            {
            }

            // Each cell takes the cheapest of a deletion (cell above + 1), an insertion (cell to
            // the left + 1), or a match or substitution (diagonal + cost).
            for (i = 1; i <= n; i++)
            {
                //Step 3
                //Step 4
              
                for (j = 1; j <= m; j++)
                {
                    //Step 5
                    cost = t[j - 1] == s[i - 1] ? 0 : 1;

                    //Step 6		
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                }
            }

            //Step 7
            return d[n, m];
        }
    }
}

namespace Lorrorel
{
    public class CloudMatching
    {
        SemanticNetwork m_SemanticNetwork;
        public CloudMatching(SemanticNetwork semanticNetwork)
        {
            m_SemanticNetwork = semanticNetwork;
        }

        //0...100
        public int SemanticDistance(String symbol1, String symbol2, int maxCount, int maxDepth)
        {
            double sum1;
            double sum2;
            // Holds the first circle's marks, kept apart from those read off the second circle.
            // Add throws if the first circle lists a node twice.
            Dictionary<Node, int> circleDict = new Dictionary<Node, int>();
            List<Node> circle = m_SemanticNetwork.Circle(symbol1, maxCount, maxDepth);
            sum1 = SumOfCircle(circle);
            for(int i=0;i<circle.Count;i++)
            {
                Node node=circle[i];
                circleDict.Add(node,node.Mark);
            }
            
            circle = m_SemanticNetwork.Circle(symbol2, maxCount, maxDepth);
            sum2 = SumOfCircle(circle);
            double match = 0;

            for (int i=0;i<circle.Count;i++)
            {
                Node node=circle[i];
                Int32 m1;
                bool exists=circleDict.TryGetValue(node,out m1);
                if (exists)
                {
                    int m2 = node.Mark;
                    int m1_and_m2 = Math.Max(m1, m2);
                    double e = Math.Exp(-m1_and_m2);
                    match += e;
                }
            }

            double max = Math.Max(sum1, sum2);
            double rel;
            // exp is always positive, so max is 0 only when both circles are empty; that case
            // counts as distance 0.
            if (max != 0)
                rel = 1.0 - match / max;
            else
                rel = 0;

            return (int)Math.Round(100 * rel);
        }

        private double SumOfCircle(List<Node> list)
        {
            double sum = 0;
            for (int i = 0; i < list.Count; i++)
            {
                Node node = list[i];
                int mark = node.Mark;
                sum += Math.Exp(-mark);
            }
            return sum;
        }
    }
}

namespace Lorrorel
{
    public class DistanceManager
    {
        int m_MaxDistance;
        Dictionary<String, DistanceElement> m_Distances = new Dictionary<string, DistanceElement>();

        public DistanceManager(int maxDistance)
        {
            m_MaxDistance = maxDistance;
        }

        public void Add(String symbol1, String symbol2, int distance)
        {
            DistanceElement de = new DistanceElement();
            de.Symbol1 = symbol1.ToUpper();
            de.Symbol2 = symbol2.ToUpper();
            de.Distance = distance;

            // The key is the upper-cased ordered pair, so re-adding the same pair in any letter
            // case replaces the entry, while (a, b) and (b, a) stay separate.
            m_Distances[de.Symbol1 + " " + de.Symbol2] = de;
        }

        public List<DistanceElement> DistanceElements()
        {
            // Returns a new list; changing it does not affect the stored map.
            List<DistanceElement> list = new List<DistanceElement>();
            foreach (KeyValuePair<String, DistanceElement> kvp in m_Distances)
            {
                DistanceElement de = kvp.Value;
                list.Add(de);
            }
            return list;
        }
    }
}

namespace Lorrorel 
{
    public class BlospExpressionSymbol
    {
        String m_Name;
        String m_RestOfTheLine;
        int m_Indentation;
        List<BlospExpression> m_Children;

        /// <summary>
        /// These flags are static, so one setting applies to every instance.
        /// </summary>
        static protected bool m_SearchConceptNames = false;
        static protected bool m_SearchSlotNames = false;
        static protected bool m_SearchSlotValues = false;

        static public bool SearchConceptNames
        {
            get { return m_SearchConceptNames; }
            set { m_SearchConceptNames = value; }
        }

        static public bool SearchSlotNames
        {
            get { return m_SearchSlotNames; }
            set { m_SearchSlotNames = value; }
        }

        static public bool SearchSlotValues
        {
            get { return m_SearchSlotValues; }
            set { m_SearchSlotValues = value; }
        }

        public BlospExpressionSymbol(String s, int i)
        {
            m_Name = s;
            m_Indentation = i;
        }

        public String Name 
        {
            // Reads as an empty string when no name is set.
            get { return m_Name != null ? m_Name : ""; }
            set { m_Name = value; }
        }

        public String RestOfTheLine
        {
            get { return m_RestOfTheLine; }
            set { m_RestOfTheLine = value; }
        }

        public int Indentation
        {
            get { return m_Indentation;  }
            set { m_Indentation = value; }
        }

        public List<BlospExpression> Children 
        {
            // Created on first read. HasChildren does not create the list, so use it to test for
            // children without allocating.
            get 
            {
                if (m_Children == null)
                    m_Children = new List<BlospExpression>(); 
                return m_Children;
            }
        }

        public bool HasChildren
        {
            get { return m_Children != null && m_Children.Count>0; }
        }

        public void AddChild(BlospExpression line)
        {
            if (m_Children == null)
                m_Children = new List<BlospExpression>();
            
            m_Children.Add(line);
        }

        public void InsertChild(int index, BlospExpression line)
        {
            if (m_Children == null)
                m_Children = new List<BlospExpression>();

            // index must lie in 0..Count, as List.Insert requires.
            m_Children.Insert(index, line);
        }


        public Symps.Slot ListAsSlot(List<BlospExpressionSymbol> list)
        {
            // Needs at least two entries, yet only the first one's Name and RestOfTheLine become
            // the slot's name and value.
            if (list == null || list.Count < 2)
                throw new Exception("ListAsSlot: not slot list");

            String slotName = list[0].Name;
            String slotValue = list[0].RestOfTheLine;

            Symps.Slot s1 = new Symps.Slot(slotName, slotValue);
            return s1;
        } 
    }
}
