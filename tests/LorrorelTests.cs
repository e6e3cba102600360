/*
 * Tests the Lorrorel library directly: loading the network, paths and distances, document ranking
 * with every evaluation method, related-word searches, the Blosp and S-expression formats, and the
 * Violet rules, symbol codes and cluster lists with the forms that use them. Most networks are
 * built by Dialogs.Net from space-separated clusters, so "a b" links A and B; the assertions show
 * that node names are upper case. Several tests replace the GlobalClusterManager network that the
 * forms read, which is one reason the tests run one at a time. DatabaseTests create the database
 * folder beside the executable when it is missing, and remove the files they write along with any
 * folder they created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorrorel;
using Unarch5;
using Xunit;

namespace Proofs.Tests
{
    /// <summary>
    /// L1, L2: the network, its paths and distances.
    /// </summary>
    public class NetworkTests
    {
        /// <summary>
        /// Hands out two clusters in turn and then null, which marks the end.
        /// </summary>
        class Provider : IClusterProvider
        {
            int m_Idx;
            /// <summary>
            /// The lower-case words in the clusters show that provider words also become the
            /// upper-case nodes X, Y and Z.
            /// </summary>
            readonly List<string>[] m_Clusters = { new List<string> { "x", "Y" }, new List<string> { "y", "Z" } };
            public List<string> GetFirstCluster() { m_Idx = 0; return GetNextCluster(); }
            public List<string> GetNextCluster() { return m_Idx < m_Clusters.Length ? m_Clusters[m_Idx++] : null; }
        }

        static bool Linked(SemanticNetwork net, string a, string b)
        {
            // Checks for a direct edge only: b must be a neighbour of a, not just reachable from
            // it.
            return net.GetNode(a).Neighbours.Contains(net.GetNode(b));
        }

        [Fact]
        public void FilesAndProvidersLoadClusters()
        {
            // The line "zwei worte" holds two words and must add no node ZWEI. The blank line
            // splits the cluster HAUS MIETE from MIETE GELD, so HAUS and GELD stay unlinked.
            string first = Dialogs.TempFile("haus\nmiete\nzwei worte\n\nmiete\ngeld\n");
            string second = Dialogs.TempFile("wald\nbaum\n");
            // The missing file in the middle is skipped, and the two files around it still load.
            AssociationFiles files = new AssociationFiles(new[] { first, "fehlt.txt", second }, Configuration.encoding, null);
            SemanticNetwork net = files.Get();

            Assert.True(Linked(net, "HAUS", "MIETE") && Linked(net, "MIETE", "GELD") && Linked(net, "WALD", "BAUM"));
            Assert.False(Linked(net, "HAUS", "GELD"));
            Assert.Null(net.GetNode("ZWEI"));
            // A second call to Get must return the same network rather than load a new one.
            Assert.Same(net, files.Get());

            // The provider's clusters are added to the network that is already loaded.
            net.LoadFromClusterProvider(new Provider());
            Assert.True(Linked(net, "X", "Y") && Linked(net, "Y", "Z") && !Linked(net, "X", "Z"));
        }

        [Fact]
        public void PathsAndDistances()
        {
            // A chain A-B-C-D plus a separate pair E-F.
            SemanticNetwork net = Dialogs.Net("a b", "b c", "c d", "e f");
            List<Node> path = new List<Node>();
            Assert.True(net.FindPath("a", "d", path));
            Assert.Equal("A B C D", string.Join(" ", path));
            // Distance counts the edges on the path, so A to D is 3; with no path between them, A
            // and E give -1.
            Assert.Equal(3, net.SemanticDistance("a", "d"));
            Assert.Equal(-1, net.SemanticDistance("a", "e"));
            // The circle around A with the last argument 1 is expected to hold only A and its
            // neighbour B.
            Assert.Equal(new[] { "A", "B" }, net.Circle("A", 100, 1).Select(n => n.ToString()));

            // Cloud matching gives 0 for a word against itself and 100 for words in separate
            // components here.
            Assert.Equal(0, net.SemanticDistanceByCloudMatching("A", "A", 100, 3));
            Assert.Equal(100, net.SemanticDistanceByCloudMatching("A", "E", 100, 3));

            SemanticDistanceByEdgeNumber edges = new SemanticDistanceByEdgeNumber(net);
            // The edge-number distance is expected to be 0 for neighbours A and B and 4 for A to
            // D, with -1 when no path exists.
            Assert.Equal(0, edges.SemanticDistance("A", "B"));
            Assert.Equal(4, edges.SemanticDistance("A", "D"));
            Assert.Equal(-1, edges.SemanticDistance("A", "E"));

            List<StringAndCount> parts = new Betweenness().ConnectedComponents(net, "A");
            // Each component comes back as one member and a node count: A's component holds A to D
            // (4), and E's holds E and F (2).
            Assert.Equal(new[] { "A:4", "E:2" }, parts.Select(p => p.s + ":" + p.count));
        }

        [Fact]
        public void BetweennessFindsTheHubOfAStar()
        {
            SemanticNetwork net = Dialogs.Net("hub a", "hub b", "hub c", "hub d");
            // In a star every shortest path between two leaves passes through HUB, so the sampling
            // run is expected to name it.
            Assert.Equal("HUB", new Betweenness().RunTestCycles(net, 60));
            // Over the chain A-B-C the robust distance from A to C is expected to be 3.0.
            Assert.Equal(3.0, new Betweenness().RobustDistance(Dialogs.Net("a b", "b c"), "a", "c"));
        }
    }

    /// <summary>
    /// L3: ranking documents against a query.
    /// </summary>
    public class SearchTests : ISearchProgressReceiver
    {
        /// <summary>
        /// Progress is not needed, because the tests read only the result list.
        /// </summary>
        void ISearchProgressReceiver.SetCountOfDocuments(int count) { }
        void ISearchProgressReceiver.SetIndexOfDocument(int idx) { }

        static string Words(ValuedDocument doc)
        {
            // Renders a ranked S-expression document as its symbols joined by blanks, so (a d)
            // gives "A D".
            return string.Join(" ", Expression.PrettyPrintList((Expression)doc.Object));
        }

        ValuedDocList Rank(SemanticNetwork net, string documents, string query, EvaluationMethod method)
        {
            ValuedDocList result = new ValuedDocList();
            // The 4 passed here is the starting distance per query word that
            // EachEvaluationMethodScoresHitsAndMisses counts on.
            IDocumentEvaluator evaluator = net.NewDocumentEvaluator(StringUtils.GetQuerySymbols(query), 4, 20000, method, true);
            // Run scores every parsed document and fills result in ascending order of value,
            // nearest first.
            new SearchManager(this, new Parser(documents).Parse(), result, evaluator, net).Run();
            return result;
        }

        [Fact]
        public void SearchManagerRanksNearerDocumentsFirst()
        {
            SemanticNetwork net = Dialogs.Net("a b", "b c", "c d");
            // From A, the word B is 1 edge away and D is 3, while X is not in the network at all,
            // so the order is B, D, X.
            ValuedDocList result = Rank(net, "(x) (d) (b)", "a", EvaluationMethod.Sum);
            Assert.Equal(new[] { "B", "D", "X" }, result.Items().Select(Words));
            Assert.True(result[0].Value < result[1].Value);
        }

        /// <summary>
        /// A document with both query words scores 0; one with none keeps the starting distance 4 in
        /// each dimension, which every method then weighs in its own way.
        /// </summary>
        [Fact]
        public void EachEvaluationMethodScoresHitsAndMisses()
        {
            SemanticNetwork net = Dialogs.Net("a b", "b c", "c d");
            // For the document with no query word both dimensions stay at 4. Sum gives 4+4=8,
            // SquareSum 16+16=32, and the other three methods give 4.
            var expected = new Dictionary<EvaluationMethod, double>
            {
                { EvaluationMethod.Sum, 8 },
                { EvaluationMethod.SquareSum, 32 },
                { EvaluationMethod.Lorrorel, 4 },
                { EvaluationMethod.EdgeSum, 4 },
                { EvaluationMethod.CloudMatching, 4 },
            };
            foreach (var method in expected)
            {
                // (a d) holds both query words, so for every method it must come first with 0.
                ValuedDocList result = Rank(net, "(x y) (a d)", "a d", method.Key);
                Assert.Equal("A D", Words(result[0]));
                Assert.Equal(0, result[0].Value);
                Assert.Equal(method.Value, result[1].Value);
            }

            // RandomWalk is checked on its own: the document made only of unknown words is
            // expected to get 1000000000.
            ValuedDocList walk = Rank(net, "(x y) (a d)", "a d", EvaluationMethod.RandomWalk);
            Assert.Equal(1000000000, walk.Items().Single(d => Words(d) == "X Y").Value);
        }

        [Fact]
        public void SympsSearchRanksWithCloudMatching()
        {
            SemanticNetwork net = Dialogs.Net("a b", "b c", "c d", "e f");
            ValuedDocList result = new ValuedDocList();
            // The query has blanks around b. The E F document, which is not connected to B, is
            // expected to rank last of the three.
            new SympsSearchCustomization(net, new Parser("(e f) (c) (a)").Parse(), result, " b ").Search();
            Assert.Equal(3, result.Count);
            Assert.Equal("E F", Words(result[2]));
        }

        [Fact]
        public void FilenameSearchRanksFilesOfAFolder()
        {
            // A fresh folder holding two empty files; their names are the documents that get
            // searched.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "auto_verkehr.txt"), "");
            File.WriteAllText(Path.Combine(dir, "miete.txt"), "");
            Configuration config = Configuration.GetInstance();
            config.ActiveClusterFiles.Clear();
            // The search takes its network from the active cluster files set here, where WOHNUNG
            // and MIETE share a cluster, so miete.txt is expected first.
            config.ActiveClusterFiles.Add(Dialogs.TempFile("wohnung\nmiete\n\nauto\nverkehr\n"));

            ValuedDocList result = new ValuedDocList();
            new FilenameSearchCustomization(new FilenameDocuments(dir), result, "wohnung").Search();
            Assert.Equal(2, result.Count);
            Assert.EndsWith("miete.txt", ((StructuredString)result[0].Object).Text);
        }

        [Fact]
        public void UnknownWordsLeaveEverySearchRunning()
        {
            SemanticNetwork net = Dialogs.Net("a b", "b c");
            // The unknown word must not stop the search, and B, the neighbour of A, still ranks
            // first.
            ValuedDocList result = Rank(net, "(c) (b)", "a unbekannt", EvaluationMethod.Lorrorel);
            Assert.Equal("B", Words(result[0]));

            Assert.False(net.FindPath("A", "NIRGENDS", new List<Node>()));
            // A circle around a word missing from the network still yields one node, named after
            // that word.
            Assert.Equal("WEG", net.Circle("weg", 10, 2).Single().ToString());
            // A string with no node is turned into a node printed as ???.
            Assert.Equal("???", new RandomWalk(net).StringsToNodes(new List<string> { "NIX" }).Single().ToString());
            // A search from an unknown word still returns entries.
            Assert.NotEmpty(new SymFndRndBetweenness(net).Search("fremd"));
        }
    }

    static class ValuedDocListExtensions
    {
        /// <summary>
        /// Lets LINQ walk a ValuedDocList through its Count and indexer.
        /// </summary>
        public static IEnumerable<ValuedDocument> Items(this ValuedDocList list)
        {
            for (int i = 0; i < list.Count; i++)
                yield return list[i];
        }
    }

    /// <summary>
    /// L4: words related to a query, and clusters.
    /// </summary>
    public class RelatedWordsTests
    {
        [Fact]
        public void RandomWalkSearchesAndClusters()
        {
            SemanticNetwork net = Dialogs.Net("a b", "b c", "c d", "e f");
            RandomWalk walk = new RandomWalk(net);
            // Every node of the network is returned, ordered by Mark from highest to lowest, which
            // the Zip over each neighbouring pair checks.
            List<Node> found = walk.SearchSymbol(new List<string> { "A", "B" }, 2000, 4);
            Assert.Equal(net.NodeList.Count, found.Count);
            Assert.True(found.Zip(found.Skip(1), (x, y) => x.Mark >= y.Mark).All(b => b));

            List<List<Node>> clusters = walk.Clustering(new List<string> { "A", "B", "E", "F" }, 2000, 4, 2);
            // Grouping four words into two clusters is expected to split them along the components
            // A B and E F.
            Assert.Equal(new[] { "A B", "E F" }, clusters.Select(c => string.Join(" ", c)));

            RandomWalk chain = new RandomWalk(Dialogs.Net("a b", "b c", "c d", "d e"));
            // On the chain A-B-C-D-E with the words A, B and D, the first pair distance is
            // expected to be smaller than the second.
            chain.Prepare(new List<string> { "A", "B", "D" }, 1000, 5);
            Assert.True(chain.PairDistances_0_1[0] < chain.PairDistances_0_1[1]);
        }

        [Fact]
        public void BetweennessSearchesFindInnerNodes()
        {
            SemanticNetwork net = Dialogs.Net("a b", "b c", "c d");
            List<NodeAndMark> first = new SymFndRndBetweenness(net).Search("b");
            // On the chain A-B-C-D the inner nodes B and C get mark 11 and the end nodes get 7,
            // with the highest marks first.
            Assert.Equal(new[] { 11, 11, 7, 7 }, first.Select(n => n.Mark));
            Assert.Equal(new[] { "B", "C" }, first.Take(2).Select(n => n.Node.ToString()).OrderBy(s => s));

            List<Node> second = new SymFndRndBetweenness2(net).SearchNodes("b");
            // The second variant is expected to put one of the two inner nodes first.
            Assert.Contains(second[0].ToString(), new[] { "B", "C" });
        }

        [Fact]
        public void LinearCombinationWeighsDistances()
        {
            SemanticNetwork net = Dialogs.Net("a b", "b c", "c d");
            // Each node's value is its distance to A times 1 plus its distance to B times 2,
            // sorted ascending: B is 1·1+0·2=1, A is 0·1+1·2=2, C is 2·1+1·2=4 and D is 3·1+2·2=7.
            List<NodeAndMark> result = new LinearCombinationOfSymbols(net, new List<string> { "A", "B" }).Evaluate(new List<int> { 1, 2 });
            Assert.Equal(new[] { "B 1", "A 2", "C 4", "D 7" }, result.Select(n => n.ToString()));
        }

        [Fact]
        public void GraphClusteringIsolatesTheBridge()
        {
            // GraphClustering works on the global network, so the test puts its own chain A-B-C
            // there first.
            GlobalClusterManager.GetInstance().SemanticNetwork = Dialogs.Net("a b", "b c");
            SemanticNetwork net = GlobalClusterManager.GetInstance().SemanticNetwork;
            new GraphClustering().Test(new List<Node> { net.GetNode("A"), net.GetNode("C") });
            // Separating A from C is expected to remove every edge of the bridge node B, which
            // leaves no path between them.
            Assert.Empty(net.GetNode("B").Neighbours);
            Assert.False(net.FindPath("A", "C", new List<Node>()));
        }
    }
    /// <summary>
    /// L5, L6: the Blosp settings format and S-expressions.
    /// </summary>
    public class FormatTests
    {
        [Fact]
        public void BlospSlotsAreSavedAndReadBack()
        {
            BlospDatabase db = new BlospDatabase();
            BlospExpression window = db.FindOrCreate("Fenster");
            // An integer, a string with a blank, a bool and a list are saved, one value of each
            // slot kind.
            window.SetSlotValue("Breite", 640);
            window.SetSlotValue("Titel", "Mein Fenster");
            window.SetSlotValue("An", true);
            window.SetSlotValue("Liste", new List<string> { "eins", "zwei drei" });
            string file = Dialogs.TempFile("");
            db.SaveToFile(file);

            BlospDatabase loaded = new BlospDatabase();
            loaded.LoadFromFile(file);
            // Looking up FENSTER finds the entry saved as Fenster, so entry names match regardless
            // of case, and it must be the only entry.
            BlospExpression read = loaded.FindOrCreate("FENSTER");
            Assert.Equal(1, loaded.Count);
            Assert.Equal(640, read.SlotAsInteger("Breite", 1));
            Assert.Equal("Mein Fenster", read.SlotAsString("Titel"));
            Assert.True(read.SlotAsBool("An", false));
            Assert.Equal(new[] { "eins", "zwei drei" }, read.SlotAsMemo("Liste"));
            // Saving below a path that is an ordinary file throws IOException.
            Assert.Throws<IOException>(() => db.SaveToFile(Path.Combine(file, "fehlt.cfg")));
        }

        [Fact]
        public void BlospMissingOrMalformedSlotsGiveDefaults()
        {
            // Indented lines are slots of the unindented entry above them. Here Breite holds two
            // words and An holds a value that is not a boolean.
            List<string> lines = new List<string> { "Fenster", " Breite 1 2", " An ja" };
            BlospExpression window = new BlospParser(lines).Parse()[0].Children[0];
            // An integer read of "1 2" and a missing slot both return the default 7, while "ja"
            // read as a bool gives false rather than the default true.
            Assert.Equal(7, window.SlotAsInteger("Breite", 7));
            Assert.Equal(7, window.SlotAsInteger("Fehlt", 7));
            Assert.False(window.SlotAsBool("An", true));
            // Read as a string, the slot keeps both of its words.
            Assert.Equal("1 2", window.SlotAsString("Breite", "x"));
            Assert.Equal(new[] { "x" }, window.SlotAsMemo("Fehlt", new List<string> { "x" }));
        }

        [Fact]
        public void BlospSlotValuesAreSearchSymbolsOncePerPass()
        {
            BlospExpression window = new BlospParser(new List<string> { "Fenster", " Breite 640", " Titel Mein Fenster" }).Parse()[0].Children[0];
            // SearchSlotValues is a static switch, set back in finally so that other tests see it
            // off again.
            BlospExpression.SearchSlotValues = true;
            try
            {
                // Two passes check that GetFirstSymbol starts the walk over, and that only the
                // words of slot values come back, never the slot names.
                for (int pass = 0; pass < 2; pass++)
                {
                    List<string> symbols = new List<string>();
                    for (string s = window.GetFirstSymbol(); s != ""; s = window.GetNextSymbol())
                        symbols.Add(s);
                    Assert.Equal(new[] { "640", "Mein", "Fenster" }, symbols);
                }
            }
            finally
            {
                BlospExpression.SearchSlotValues = false;
            }
        }

        [Fact]
        public void SExpressionsGiveDocumentsSymbolsAndPrint()
        {
            // Two top-level documents: the list (a (b c)) and the symbol d.
            Expression list = new Parser("(a (b c)) d").Parse();
            IDocument first = list.GetFirstDocument();
            Assert.Equal("D", ((ExpressionSymbol)list.GetNextDocument()).Symbol);
            Assert.Null(list.GetNextDocument());

            List<string> symbols = new List<string>();
            for (string s = first.GetFirstSymbol(); s != ""; s = first.GetNextSymbol())
                symbols.Add(s);
            // Symbols of nested lists come back flattened, and sorting keeps their order out of
            // the check.
            Assert.Equal(new[] { "A", "B", "C" }, symbols.OrderBy(s => s));
            // PrettyPrint indents each element one blank further for every level of nesting.
            Assert.Equal(new[] { "(", " A", " (", "  B", "  C", " )", ")" }, Expression.PrettyPrint((Expression)first));

            // A list with no closing parenthesis makes Parse throw.
            Assert.Throws<Exception>(() => new Parser("(a b").Parse());
        }

        [Fact]
        public void DottedPairPrintsItsTailAfterAPoint()
        {
            // Cons with a symbol as tail makes a dotted pair, which prints with a point before the
            // tail; enumerating its elements still yields both symbols.
            Expression pair = Expression.Cons(new ExpressionSymbol("A"), new ExpressionSymbol("B"));
            Assert.Equal(new[] { "(", " A", " .", " B", ")" }, Expression.PrettyPrint(pair));
            Assert.Equal(new[] { "A", "B" }, Expression.EnumerateListElements(pair).Select(e => ((ExpressionSymbol)e).Symbol));
        }
    }

    /// <summary>
    /// L8, L9, L10: Violet rules, symbol codes and cluster lists, and the screens P7 and P8 that use
    /// them. Violet and the codes live in database\ beside the running executable.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// The folder where Violet and the symbol codes keep their files, beside the running
        /// executable.
        /// </summary>
        static readonly string Database = Path.Combine(Dialogs.ExeDir, "database");
        /// <summary>
        /// Recorded before the constructor creates the folder, so Dispose deletes it only when this
        /// test made it.
        /// </summary>
        readonly bool m_Created = !Directory.Exists(Database);

        public DatabaseTests()
        {
            Directory.CreateDirectory(Database);
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(Database, "violet.txt"));
            File.Delete(Path.Combine(Database, "symbolbits.txt"));
            if (m_Created) Directory.Delete(Database);
        }

        [Fact]
        public void VioletRulesGetValuesThroughReferences()
        {
            GlobalClusterManager.GetInstance().SemanticNetwork = Dialogs.Net("a b", "b c", "c d");
            // The middle line has no := and is dropped; the third rule's value goes through the
            // reference #x.
            File.WriteAllLines(Path.Combine(Database, "violet.txt"), new[] { "x := a", "kein regel", "y := #x" });
            Violet violet = new Violet();
            Assert.Equal(new[] { "X := A", "Y := #X" }, violet.Rules.Select(r => r.ToString()));

            // Run is called twice before any value is checked.
            violet.Run();
            violet.Run();
            Assert.Equal("D", violet.Rules[0].Value);
            Assert.Equal("A", violet.Rules[1].Value);
        }

        [Fact]
        public void SymbolBitsTrainSearchAndReadSavedCodesBack()
        {
            SemanticNetwork net = Dialogs.Net("a b", "b c", "c d", "d e", "e a");
            // The codes are 32 bits wide, and 2000 training steps must lower the average error.
            SymbolAsBitsManager bits = new SymbolAsBitsManager(net, 32);
            double before = bits.ErrorAvg();
            for (int i = 0; i < 2000; i++)
                bits.TrainingStep();
            Assert.True(bits.ErrorAvg() < before);
            bits.AvoidCollisions();

            string a = bits.Find("a").ToString();
            // The unknown word in the query is ignored. A's first 32 characters, its bits, find A
            // again.
            Assert.Equal(a, bits.SearchByString(new List<string> { "A", "UNBEKANNT" }, false)[0]);
            Assert.Equal(a, bits.SearchByBits(a.Substring(0, 32), true)[0]);
            // Distribution gives 33 lines, one for each count of differing bits from 0 to 32, and
            // none for an unknown word.
            Assert.Equal(33, bits.Distribution("A").Count);
            Assert.Empty(bits.Distribution("UNBEKANNT"));

            bits.Save();
            // The appended line has a short code for a word that is not in the network, and
            // loading must leave that word out.
            File.AppendAllText(bits.Filename(), "0101 FREMD" + Environment.NewLine);
            SymbolAsBitsManager loaded = new SymbolAsBitsManager(net, 32);
            Assert.Equal(a, loaded.Find("A").ToString());
            Assert.Null(loaded.Find("FREMD"));
        }

        [Fact]
        public void DistributionCountsAnExactlyComplementaryCode()
        {
            SemanticNetwork net = Dialogs.Net("a b");
            File.WriteAllLines(Path.Combine(Database, "symbolbits.txt"),
                new[] { new string('0', 32) + " A", new string('1', 32) + " B" });
            List<string> lines = new SymbolAsBitsManager(net, 32).Distribution("A");
            Assert.Equal(33, lines.Count);
            Assert.StartsWith(" 32:        1 ", lines[32]);
        }

        [Fact]
        public void SymbolCodesStartWithoutAFolderAndReadShorterLines()
        {
            SemanticNetwork net = Dialogs.Net("a b");
            // With the folder gone, the manager is expected to create it and symbolbits.txt again.
            Directory.Delete(Database);
            new SymbolAsBitsManager(net, 32);
            Assert.True(File.Exists(Path.Combine(Database, "symbolbits.txt")));

            // A 4-bit code is read and padded to 32 bits, keeping its first four.
            File.WriteAllLines(Path.Combine(Database, "symbolbits.txt"), new[] { "0101 A" });
            SymbolAsBitsManager bits = new SymbolAsBitsManager(net, 32);
            Assert.Matches("^0101[01]{28} A$", bits.Find("A").ToString());
            Assert.Equal(33, bits.Distribution("B").Count);
        }

        /// <summary>
        /// Clicks the named button of form once the loop that the click before it started runs.
        /// </summary>
        static void ClickLater(Form form, string button, int milliseconds)
        {
            // The timer ticks on the UI thread inside the loop that the next click starts, and
            // stops itself after the first tick.
            Timer timer = new Timer();
            timer.Interval = milliseconds;
            timer.Tick += delegate
            {
                timer.Stop();
                Dialogs.Find<Button>(form, button).PerformClick();
            };
            timer.Start();
        }

        /// <summary>
        /// Clicks button after three seconds, should closing the form not have ended its loop.
        /// </summary>
        static Timer Fallback(Button button)
        {
            // A test that still finds this timer enabled knows that closing the form, not this
            // click, ended the loop.
            Timer timer = new Timer();
            timer.Interval = 3000;
            timer.Tick += delegate
            {
                timer.Stop();
                button.PerformClick();
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void SymbolBitsFormTrainsUntilStopSearchesAndSaves()
        {
            GlobalClusterManager.GetInstance().SemanticNetwork = Dialogs.Net("a b", "b c", "c d");
            FormSymbolBits form = new FormSymbolBits();
            form.Show();
            // Training runs inside the next click until buttonStop is clicked 300 ms later.
            ClickLater(form, "buttonStop", 300);
            Dialogs.Find<Button>(form, "buttonTraining").PerformClick();
            // After training the label is expected to show something other than its design text.
            Assert.NotEqual("Output", Dialogs.Find<Label>(form, "label1").Text);

            Dialogs.Find<TextBox>(form, "textBoxInput").Text = "A";
            Dialogs.Find<Button>(form, "buttonSearch").PerformClick();
            Assert.EndsWith(" A", Dialogs.Find<TextBox>(form, "textBoxOutput").Lines[0]);
            Dialogs.Find<Button>(form, "buttonDistribution").PerformClick();
            Assert.StartsWith("  0:", Dialogs.Find<TextBox>(form, "textBoxOutput").Lines[0]);
            Dialogs.Find<Button>(form, "buttonStore").PerformClick();
            // Store writes one code line for each of the four nodes A, B, C and D.
            Assert.Equal(4, File.ReadAllLines(Path.Combine(Database, "symbolbits.txt")).Count(line => line.Length > 0));
            form.Close();
        }

        [Fact]
        public void SymbolBitsAndOptimizerEndTheirLoopsWhenClosed()
        {
            GlobalClusterManager.GetInstance().SemanticNetwork = Dialogs.Net("a b", "b c", "c d");
            FormSymbolBits bits = new FormSymbolBits();
            bits.Show();
            Timer fallback = Fallback(Dialogs.Find<Button>(bits, "buttonStop"));
            ClickLater(bits, "buttonClose", 300);
            Dialogs.Find<Button>(bits, "buttonTraining").PerformClick();
            // The fallback is still enabled, so the close ended training before three seconds
            // passed.
            Assert.True(fallback.Enabled);
            fallback.Stop();

            FormOptimizeAssociationFile optimizer = new FormOptimizeAssociationFile();
            optimizer.Show();
            Dialogs.Find<TextBox>(optimizer, "textBoxFilename").Text = Dialogs.TempFile("haus\nmiete\n\nauto\nbahn\n\nbank\ngeld\n");
            Button start = Dialogs.Find<Button>(optimizer, "buttonStart");
            fallback = Fallback(start);
            ClickLater(optimizer, "buttonClose", 300);
            start.PerformClick();
            // The optimizer's loop likewise has to end through the close, before the fallback
            // fires.
            Assert.True(fallback.Enabled);
            fallback.Stop();
        }

        [Fact]
        public void OptimizerRunsUntilStoppedAndShowsStatistics()
        {
            GlobalClusterManager.GetInstance().SemanticNetwork = Dialogs.Net("a b");
            FormOptimizeAssociationFile form = new FormOptimizeAssociationFile();
            form.Show();
            Dialogs.Find<TextBox>(form, "textBoxFilename").Text = Dialogs.TempFile("haus\nmiete\n\nmiete\ngeld\n\nauto\nbahn\n\nhaus\nmiete\ngeld\n\nbank\ngeld\n");
            TextBox steps = Dialogs.Find<TextBox>(form, "textBoxSteps");
            Timer stop = new Timer();
            stop.Interval = 100;
            // Waits until the step counter shows a value, then clicks Start once more to stop the
            // run.
            stop.Tick += delegate
            {
                if (steps.Text.Length == 0) return;
                stop.Stop();
                Dialogs.Find<Button>(form, "buttonStart").PerformClick();
            };
            stop.Start();
            Dialogs.Find<Button>(form, "buttonStart").PerformClick();

            // The run is expected to stop with 100000 in the step box, the button labelled &Start
            // again and both statistics boxes filled.
            Assert.Equal("100000", steps.Text);
            Assert.Equal("&Start", Dialogs.Find<Button>(form, "buttonStart").Text);
            Assert.NotEqual("", Dialogs.Find<TextBox>(form, "textBoxCountOfRuns").Text);
            Assert.NotEqual("", Dialogs.Find<TextBox>(form, "textBoxActions").Text);
            form.Close();
        }

        [Fact]
        public void ClusterListLoadsCountsRunsAndSaves()
        {
            ClusterList clusters = new ClusterList();
            // A doubled blank line does not add an empty cluster, which leaves three clusters: a
            // b, b c and d e.
            clusters.LoadFromFile(Dialogs.TempFile("a\nb\n\n\nb\nc\n\nd\ne\n"));
            Assert.Equal(3, clusters.Items.Count);
            Assert.Equal(2, clusters.LongestRun());
            Assert.Equal(2, clusters.CountOfRuns());
            Assert.Equal(1, clusters.NeighbourValue(1));

            string file = Dialogs.TempFile("");
            clusters.SaveToFile(file);
            ClusterList loaded = new ClusterList();
            loaded.LoadFromFile(file);
            // Saving and loading again must give the same clusters in the same order.
            Assert.Equal(clusters.Items.Select(c => c.ToString()), loaded.Items.Select(c => c.ToString()));
            Assert.Throws<IOException>(() => clusters.SaveToFile(Path.Combine(file, "fehlt.txt")));
        }
    }
}
