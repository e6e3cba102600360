namespace Lorrorel
{
	public class ExpressionList : Expression
	{
		public Expression Car = null;
		public Expression Cdr = null;

		private ExpressionList Symbols = null;

		private Expression m_CurrentDocument; // iterator
		private Expression m_CurrentSymbol; // iterator

		public override IDocument GetFirstDocument()
		{
			// The first document is the first element of a list.
			m_CurrentDocument = Cdr; // cdr may be a symbol or null or list
			return Car; // must be a document as well !
		}

		public override IDocument GetNextDocument()
		{
			IDocument d;

			if (m_CurrentDocument is ExpressionSymbol)
			{
				d = m_CurrentDocument as ExpressionSymbol;
				// A symbol Cdr is a dotted tail: returned once, then iteration ends.
				m_CurrentDocument = null;
			}
			else if (m_CurrentDocument is ExpressionList)
			{
				d = (m_CurrentDocument as ExpressionList).Car;
				m_CurrentDocument = (m_CurrentDocument as ExpressionList).Cdr;
			}
			else
				return null;

			return d;
		}

		public override string GetFirstSymbol()
		{
			Symbols = FindSymbols();
			m_CurrentSymbol = Symbols;
			return GetNextSymbol();
		}

		public override string GetNextSymbol()
		{
			// End of iteration is signalled by an empty string, not null.
			if (m_CurrentSymbol == null)
				return "";

			// Every Car of the FindSymbols list is a symbol, so this cast holds.
			string s = ((m_CurrentSymbol as ExpressionList).Car as ExpressionSymbol).Symbol;
			m_CurrentSymbol = (m_CurrentSymbol as ExpressionList).Cdr as ExpressionList;

			return s;
		}

		/// <summary>
		/// Enumerate the symbols of a list collectively.
		/// </summary>
		/// <returns></returns>
		public override ExpressionList FindSymbols()
		{
			ExpressionList list;

			// The symbols in the cdr are equivalently created first so that we return them in inverse order to the original list (but this is of no importance).
			if (Cdr != null)
				list = Cdr.FindSymbols();
			else
				list = null;

			if (Car is ExpressionSymbol)
				list = Cons(Car, list);
			else if (Car is ExpressionList)
			{
				// Nested list symbols are consed one by one, which flattens the tree into a single
				// list.
				ExpressionList h = Car.FindSymbols();

				while (h != null)
				{
					list = Cons(h.Car, list);
					h = h.Cdr as ExpressionList;
				}
			}

			return list;
		}

	}
}
