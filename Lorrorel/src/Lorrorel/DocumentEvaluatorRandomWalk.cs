/*
 * Scores a document against a fixed list of input symbols, using a RandomWalk that the constructor
 * prepares once over the semantic network. Evaluate looks up each upper-cased document word in the
 * walk's word-to-vector table and merges every match into one vector with MergeMaxima. It then
 * folds the per-symbol values into a single sum and returns a billion minus that sum. Symbols
 * holds the text of the vector from the most recent Evaluate call.
 */
using System;
using System.Collections.Generic;
using System.Resources;

namespace Lorrorel
{
    public class DocumentEvaluatorRandomWalk : IDocumentEvaluator
    {
        private SemanticNetwork m_SemanticNetwork;
        RandomWalk rw;
        List<string> m_InputSymbols;
        int m_InputSymbolCount;
        int m_Depth;
        int m_MaxCount;
        private String m_Symbols;

        public string Symbols
        {
            get
            {
                return m_Symbols;
            }
        }

        public List<String> AssociatedSymbols
        {
            get
            {
                // Runs SearchSymbol again on every get, using the constructor's parameters.
                List<Node> nodeList = rw.SearchSymbol(m_InputSymbols, m_MaxCount, m_Depth);

                List<String> result = new List<String>();

                foreach (Node n in nodeList)
                {
                    result.Add(n.ToString());
                }

                return result;
            }
        }

        public DocumentEvaluatorRandomWalk(SemanticNetwork semanticNetwork, List<string> inputSymbols, int depth, int maxCount)
        {
            m_SemanticNetwork = semanticNetwork;
            m_InputSymbols = inputSymbols;
            m_InputSymbolCount = m_InputSymbols.Count;
            m_Depth = depth;
            m_MaxCount = maxCount;

            rw = new RandomWalk(semanticNetwork);
            // Must run before Evaluate reads DictWordToEvaluationVector and PairDistances_0_1.
            rw.Prepare(m_InputSymbols, m_MaxCount, m_Depth);
        }

        public double Evaluate(IDocument document)
        {
            EvaluationVector resultVector = new EvaluationVector(m_InputSymbolCount, 0);

            Dictionary<string, EvaluationVector> dictWordToEvaluationVector = rw.DictWordToEvaluationVector;

            string word = document.GetFirstSymbol();
            // The document marks the end of its symbols with an empty string.
            while (word != "")
            {
                word = word.ToUpper();

                EvaluationVector vec;
                if (dictWordToEvaluationVector.TryGetValue(word, out vec))
                {
                    resultVector.MergeMaxima(vec);
                }
                word = document.GetNextSymbol();
            }

            double sum = 0;
            int idx = 0;
            // With one input symbol there are no pairs, so that symbol's value is the whole sum.
            // With none, the loop adds nothing and the result is 1000000000.
            if (m_InputSymbolCount == 1)
            {
                sum = resultVector.DistanceList[0];
            }
            else
            {
                for (int idx1 = 0; idx1 < m_InputSymbolCount; idx1++)
                {
                    int v1 = resultVector.DistanceList[idx1];
                    for (int idx2 = idx1 + 1; idx2 < m_InputSymbolCount; idx2++)
                    {
                        int v2 = resultVector.DistanceList[idx2];
                        int valMax = Math.Max(v1, v2);
                        int valMin = Math.Min(v1, v2);

                        // idx counts pairs in the order (0,1), (0,2), …, (1,2), …, so the weights
                        // must be stored in that same order. Example: weight 0.25, v1 4, v2 2 →
                        // 4·0.25 + 2·0.75 = 2.5.
                        Double pairWeight = rw.PairDistances_0_1[idx];

                        sum += valMax * pairWeight + valMin * (1.0 - pairWeight);
                        idx++;
                    }
                }
            }

            m_Symbols = resultVector.ToString();
            double maxVal = 1000000000;
            return (maxVal - sum);
        }
    }
}
