/*
 * Runs the libraries end to end on the console. It loads the association network from
 * database\cluster.txt beside the assembly and prints a path and a distance between two words. It
 * then ranks three S-expression documents against a two-word query and applies one inference rule,
 * matched first against an instance. One network object serves all three parts, and every concept
 * name and slot is a symbol added to it. The class is also the search's progress receiver, and it
 * ignores both callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Concepts;
using Lorrorel;

namespace LibraryExample
{
    /// <summary>
    /// Calls the libraries from code: paths in the association network, associative search over
    /// S-expression documents and one inference rule.
    /// </summary>
    class Program : ISearchProgressReceiver
    {
        static void Main()
        {
            string dir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            // The cluster file is read as Windows code page 1252.
            SemanticNetwork network = new SemanticNetwork(Encoding.GetEncoding(1252));
            network.LoadFromFile(Path.Combine(dir, "database", "cluster.txt"));

            List<Node> path = new List<Node>();
            network.FindPath("WOHNUNG", "KONTO", path);
            Console.WriteLine("Pfad WOHNUNG - KONTO: " + string.Join(" - ", path));
            Console.WriteLine("Distanz: " + network.SemanticDistance("WOHNUNG", "KONTO"));

            Expression documents = new Parser("(auto strasse) (haus miete zimmer) (wald regen)").Parse();
            ValuedDocList result = new ValuedDocList();
            // The query words come from StringUtils.GetQuerySymbols, the same splitter LineRecord
            // uses for record text; the other arguments are passed as they stand.
            IDocumentEvaluator evaluator = network.NewDocumentEvaluator(StringUtils.GetQuerySymbols("wohnung geld"), 7, 100000, EvaluationMethod.Lorrorel, true);
            new SearchManager(new Program(), documents, result, evaluator, network).Run();
            Console.WriteLine("Suche nach WOHNUNG GELD:");
            for (int i = 0; i < result.Count; i++)
                Console.WriteLine("  " + result[i].Value + "  " + string.Join(" ", Expression.PrettyPrintList((Expression)result[i].Object)));

            InferenceEngine engine = new InferenceEngine(network);
            Concept instance = NewConcept(network, "HAUS", "MIETE", NewConcept(network, "GELD", null, null));
            Concept left = NewConcept(network, "HAUS", "MIETE", NewConcept(network, "?BETRAG", null, null));
            Concept right = NewConcept(network, "WOHNUNG", "MIETE", NewConcept(network, "?BETRAG", null, null));
            // The bindings from matching the rule's left side against the instance are handed to
            // Apply together with the right side.
            List<Binding> bindings = engine.Match(left, instance);
            Console.WriteLine("Regel " + left + " => " + right + " auf " + instance + ": " + engine.Apply(left, right, instance, bindings));
        }

        /// <summary>
        /// Builds a concept named by a symbol added to the network. With a non-null slot it gets
        /// one slot-value pair, whose value may itself be a concept with no slot, as for the leaves
        /// here.
        /// </summary>
        static Concept NewConcept(SemanticNetwork network, string name, string slot, Concept value)
        {
            Concept concept = new Concept();
            concept.ConceptName = network.AddSymbol(name);
            if (slot != null)
            {
                SlotValuePair svp = new SlotValuePair();
                svp.SlotName = network.AddSymbol(slot);
                svp.SlotValue = value;
                concept.SlotValuePairs.Add(svp);
            }
            return concept;
        }

        /// <summary>
        /// Progress is not shown, because the example prints only the final ranking.
        /// </summary>
        public void SetCountOfDocuments(int count)
        {
        }

        public void SetIndexOfDocument(int idx)
        {
        }
    }
}
