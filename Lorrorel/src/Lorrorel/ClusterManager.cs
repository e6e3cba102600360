namespace Lorrorel
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;

    public class ClusterManager : IDisposable
    {
        private Encoding m_Encoding = null;

        public void Dispose()
        {
        }

        Hashtable symbolHash = new Hashtable();
        ArrayList symbolArray = new ArrayList();

        /// <summary>
        /// Инициализация
        /// </summary>
        public ClusterManager(Encoding encoding)
        {
            m_Encoding = encoding;
        }

        //Добавление в дерево двух связанных друг с другом УЗЛОВ
        protected void AddPair(Node sym1, Node sym2)
        {
            sym1.AddNeighbour(sym2);
            sym2.AddNeighbour(sym1);
        }

        //Добавление в дерево кластера 
        protected void AddCluster(List<Node> cluster)
        {
            if (cluster.Count <= 0)
                return;

            // Each unordered pair is linked once, both ways, so a cluster of n words gives
            // n(n-1)/2 pairs; a cluster of one word adds no links.
            for (int i = 0; i < cluster.Count - 1; i++)
            {
                for (int j = i + 1; j < cluster.Count; j++)
                    if (j != i)
                        AddPair(cluster[i], cluster[j]);
            }
        }

        //Добавление слова в дерево
        protected Node AddSymbol(string symbol)
        {
            // One node per distinct word, shared by every cluster it appears in, so words that sit
            // in several clusters join those clusters in one graph.
            if (symbolHash.Contains(symbol))
                return (Node)symbolHash[symbol];
            else
            {
                Node addSymbol = new Node(symbol);
                symbolHash[symbol] = addSymbol;
                // Kept in insertion order beside the hash so MarkAllNodes can reset every node.
                symbolArray.Add(addSymbol);
                return addSymbol;
            }
        }

        /// <summary>
        /// возвращает узел, соотвествующий символу. Если узла для символа не существует, то возвращает пустую ссылку.
        /// </summary>
        public Node GetNode(string symbol)
        {
            // Keys are stored in upper case, so lookups fold the query the same way; a null symbol
            // throws here.
            return (Node)symbolHash[symbol.ToUpper()];
        }

        /// <summary>
        /// Проверяет наличие ассоциаций для символа.
        /// Возвращает true, если ассоциации есть.
        /// </summary>
        public bool HasAssociations(string symbol)
        {
            Node node = (Node)symbolHash[symbol.ToUpper()];
            if (node == null)
                return false;
            else
                return (node.GetFirstNeighbour() != null);
        }

        /// <summary>
        /// Загружает дерево ассоциаций из указанного файла.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            List<Node> nodes = new List<Node>();

            Regex symbolRegex = new Regex(@"^\s*\S+\s*$");
            Regex blankLineRegex = new Regex(@"^\s*$");

            StreamReader sr = null;

            try
            {
                sr = new StreamReader(new BufferedStream(new FileStream(filename, FileMode.Open)), m_Encoding);
                string line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    // A line holding one word joins the current cluster; a blank line closes it.
                    // Lines with several words fit neither pattern and are skipped without ending
                    // the cluster.
                    if (symbolRegex.IsMatch(line))
                    {
                        // Stored upper-cased and trimmed so that GetNode, which upper-cases its
                        // argument, finds the word.
                        Node node = AddSymbol(line.ToUpper().Trim());
                        nodes.Add(node);
                    }
                    else if (blankLineRegex.IsMatch(line))
                    {
                        AddCluster(nodes);
                        nodes.Clear();
                    }
                }
                // The last cluster has no blank line after it, so it is flushed here.
                AddCluster(nodes);
                nodes.Clear();
            }
            finally
            {
                // sr stays null if the file fails to open, so nothing is closed in that case.
                if (sr != null)
                    sr.Close();
            }

        }

        /// <summary>
        /// Загружает дерево ассоциаций от указанного провайдера
        /// </summary>
        public void LoadFromClusterProvider(IClusterProvider clusterProvider)
        {
            List<string> cluster = clusterProvider.GetFirstCluster();
            
            List<Node> nodes = new List<Node>();
            while (cluster != null)
            {
                nodes.Clear();
                for (int i = 0; i < cluster.Count; i++)
                {
                    // Stored upper-cased, so that GetNode, which upper-cases its argument, finds the
                    // word.
                    Node node = AddSymbol(cluster[i].ToUpper());
                    nodes.Add(node);
                }
                AddCluster(nodes);

                cluster = clusterProvider.GetNextCluster();
            }
        }

        /// <summary>
        /// Отмечает(присваивает) всем узлам дерева одно и то же значение
        /// </summary>
        public void MarkAllNodes(int value)
        {
            foreach (Node node in symbolArray)
            {
                node.Mark = value;
            }
        }


        /// <summary>
        /// Находит путь (с помощью алгоритма Дейкстры) между двумя словами, задаваемыми параметрами start и end.
        /// Заносит найденный путь в переданный массив lis.
        /// </summary>
        public bool FindPath(string start, string end, ArrayList lis)
        {
            Node startNode = GetNode(start);
            Node endNode = GetNode(end);

            bool flagPathWasFound = false;
            lis.Clear();
            int mar;

            // The path list is cleared before this check, so a caller always gets an empty list
            // when either word is unknown.
            if (startNode == null || endNode == null)
                return false;

            //Помечаем все узлы значением -1
            MarkAllNodes(-1);

            //Помечаем начальный узел 0
            startNode.Mark = 0;

            //создаем очередь
            Queue queue = new Queue();
            //Добавляем в конец очереди начальный узел
            queue.Enqueue(startNode);

            //Пока очередь не пуста
            while (queue.Count != 0)
            {
                //Извлекаем из начала очереди узел
                Node node = (Node)queue.Dequeue();
                // Breadth-first search on an unweighted graph: a node reaches the front of the
                // queue only after all nodes one step closer, so its mark when dequeued is its hop
                // count from the start.
                if (node == endNode)
                {
                    //Выходим с результатом, что путь найден
                    flagPathWasFound = true;
                    break;
                }

                //значение для смежной вершины
                mar = node.Mark + 1;
                // GetFirstNeighbour and GetNextNeighbour share one cursor per node, so this inner
                // loop must finish before the same node is walked again.
                Node nextSameSymbol = node.GetFirstNeighbour();
                while (nextSameSymbol != null)
                {
                    // A mark of -1 means not yet reached; a node is marked and queued only once,
                    // so its first mark is its shortest distance and the search ends on cyclic
                    // clusters.
                    if (nextSameSymbol.Mark < 0)
                    {
                        //Помечаем смежную вершину значением пометки node, увеличенным на 1
                        nextSameSymbol.Mark = mar;
                        //Добавляем найденную вершину в конец очереди
                        queue.Enqueue(nextSameSymbol);
                    }
                    nextSameSymbol = node.GetNextNeighbour();
                }
            }

            if (!flagPathWasFound)
                return flagPathWasFound;

            Node tempNode = endNode;
            lis.Add(endNode); //добавляем в путь первую вершину
            mar = endNode.Mark - 1; //смотрим, какое значение вершины нам нужно для продолжения

            // Walks back from the end node, each step taking the first neighbour whose mark is one
            // less, so the path is one shortest path and ties go to neighbour order. The loop
            // relies on the search marks being left untouched, and always ends because every
            // marked node except the start has a neighbour marked one lower.
            while (tempNode != startNode)
            {
                Node nextNode = tempNode.GetFirstNeighbour();
                while (nextNode != null)
                {
                    //если нашли нужное значение, то
                    if (nextNode.Mark == mar)
                    {
                        tempNode = nextNode; //присваиваем текущую вершину этой вершине
                        lis.Add(tempNode); //добавляем ее в путь
                        mar--; //смотрим, какое значение вершины нам нужно для продолжения
                        break;
                    }
                    // The cursor belongs to tempNode, which is only reassigned right before the
                    // break, so this still advances the node whose neighbours are being scanned.
                    nextNode = tempNode.GetNextNeighbour();
                }
            }

            lis.Reverse(); //переворачиваем путь "наоборот"

            return true;
        }


        /// <summary>
        /// Возвращает длину пути (с помощью алгоритма Дейкстры) между
        /// двумя словами, задаваемыми параметрами symbol1 и symbol2.
        /// </summary>
        public int SemanticDistance(string symbol1, string symbol2)
        {
            ArrayList arr = new ArrayList();
            if (FindPath(symbol1, symbol2, arr))
                return arr.Count - 1;
            else
                return -1;
        }

        /// <summary>
        /// Возвращает DocumentEvaluator, который можно использовать для 
        /// оценки близости исходного текста и найденных в дереве ассоциаций.
        ///
        /// Параметры:
        ///   inputSymbols     - слова, для которых необходимо найти ассоциации (исходный текст)
        ///   depth            - глубина поиска (обычно 1-2)
        ///   maxCount         - максимальное количество ассоциаций
        ///   evaluationMethod - метод оценки ассоциаций (см. допустимые значения в типе EvaluationMethod)
        /// </summary>
        public DocumentEvaluator GetDocumentEvaluator(List<string> inputSymbols, int depth, int maxCount, EvaluationMethod evaluationMethod)
        {
            return new DocumentEvaluator(this, inputSymbols, depth, maxCount, evaluationMethod);
        }
    }
}
