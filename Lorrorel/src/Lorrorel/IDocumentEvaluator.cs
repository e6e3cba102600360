using System.Collections.Generic;

namespace Lorrorel
{
    /// <summary>
    /// Provides an interface for evaluating a document
    /// </summary>
    public interface IDocumentEvaluator
    {
        /// <summary>
        /// Concated string keywords
        /// </summary>
        string Symbols
        {
            get;
        }

        /// <summary>
        /// Further symbols linked to the evaluator's keywords.
        /// </summary>
        List<string> AssociatedSymbols
        {
            get;
        }

        /// <summary>
        /// Rates a document with the chosen scoring method.
        /// </summary>
        double Evaluate(IDocument document);
    }
}
