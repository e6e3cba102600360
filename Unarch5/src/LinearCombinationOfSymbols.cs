/*
 * Builds one vector per network node that records the node's mark for each query string. Evaluate
 * then combines each vector with caller-supplied integer factors into a single mark. For every
 * query, the constructor collects the nodes that semanticNetwork.Circle returns. It writes each
 * node's Mark into that node's vector at the query's index, and other slots keep whatever a new
 * vector holds. Evaluate returns one NodeAndMark for each collected node, ordered by
 * NodeAndMark.CmpNodeAndMarkAsc.
 */
using System;
using System.Collections.Generic;
using Lorrorel;

namespace Unarch5
{
    public class LinearCombinationOfSymbols
    {
        Dictionary<Node, EvaluationVector> m_Dict = new Dictionary<Node, EvaluationVector>();

        public LinearCombinationOfSymbols(SemanticNetwork semanticNetwork, List<string> queryStrings)
        {
            for (int i = 0; i < queryStrings.Count; ++i)
            {
                string query = queryStrings[i];
                List<Node> nodes = semanticNetwork.Circle(query, 100000, 9);

                foreach (Node node in nodes)
                {
                    EvaluationVector v;
                    // A node found by several queries reuses one vector, so its marks for the
                    // different queries sit side by side.
                    if (!m_Dict.TryGetValue(node, out v))
                    {
                        v = new EvaluationVector(queryStrings.Count, 9);
                        m_Dict[node] = v;
                    }
                    // Mark is read straight after query i's Circle call, so the vector keeps that
                    // query's value.
                    v[i] = node.Mark;
                }
            }
        }

        public List<NodeAndMark> Evaluate(List<int> factors)
        {
            int count = factors.Count;
            List<NodeAndMark> result = new List<NodeAndMark>();
            foreach (KeyValuePair<Node, EvaluationVector> kvp in m_Dict)
            {
                EvaluationVector v = kvp.Value;
                int mark = 0;
                // Only the first factors.Count slots are used. For example, the vector [3,0,2]
                // with factors [1,2,1] gives 3+0+2 = 5.
                for (int i = 0; i < count; ++i)
                {
                    mark += v[i] * factors[i];
                }

                NodeAndMark nam = new NodeAndMark();
                nam.Node = kvp.Key;
                nam.Mark = mark;
                result.Add(nam);
            }

            result.Sort(NodeAndMark.CmpNodeAndMarkAsc);
            return result;
        }
    }
}
