/*
 * Wraps one symbol as a one-item sequence: the first calls return the symbol itself, and the next
 * calls end it with null or an empty string.
 */
namespace Lorrorel
{
	public class ExpressionSymbol: Expression, IDocumentList
	{
		public string Symbol;

		// Constructor
		public ExpressionSymbol(string symbol)
		{
			Symbol = symbol;
		}

		public override IDocument GetFirstDocument()
		{
			return this;
		}

		public override IDocument GetNextDocument()
		{
			return null; // just one symbol without list context !!!
		}

		public override string GetFirstSymbol()
		{
			return Symbol;
		}

		public override string GetNextSymbol()
		{
			return "";
		}
	}
}
