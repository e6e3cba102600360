using System;
using System.Linq;

namespace Lorrorel
{
	public class Parser
	{
		Tokenizer tokenizer;
		string TokenType;
		string TokenValue;

		public Parser(string toParse)
		{
			tokenizer = new Tokenizer(toParse);
		} // Parser

		private void consume(string tokentype)
		{
			// The current token is checked before advancing, so a mismatch reports the token
			// actually found.
			if (TokenType != tokentype)
				throw new Exception(string.Format("Syntax error: expected {0} but got '{1}'", tokentype, TokenValue));

			tokenizer.NextTokenSkippingSpaces();
			TokenType = tokenizer.TokenType;
			TokenValue = tokenizer.TokenValue;
		}

		public Expression Parse()
		{
			tokenizer.FirstTokenSkippingSpaces(); // get first token, skip spaces !
			TokenType = tokenizer.TokenType;
			TokenValue = tokenizer.TokenValue;

			Expression expr = ImplicitParentheses();
			return expr;
		}

		private ExpressionList ImplicitParentheses()
		{
			ExpressionList result = null;

			// This is the right behaviour for parsing SEEL files, since these files consist of nothing but symbols and lists,
			// NEVER a single symbol or point pair context, e.g. A B C or (A . B) or . A !
			// It is like LISP with an non-transparant implicit abstractor (above mentioned cases are not allowed)
			// ImplicitParentheses corresponds to a text where the first character is a left parentheses and the last character is a right parentheses.
			while (tokenizer.TokenType != "EOF")
			{
				Expression f = Factor();
				// Consing builds the list in reverse; Reverse afterwards restores source order.
				result = Expression.Cons(f, result);
			}

			consume("EOF");

			result = Expression.Reverse(result);

			return result;

		} // ImplicitParentheses 

		private Expression Factor()
		{
			Expression result;
			ExpressionList list; // ()
			Expression f;

			if (TokenType.Equals("OPENPARENTHESE"))
			{
				list = null; // nil list 
				consume("OPENPARENTHESE");

				// A missing closing parenthesis reaches EOF, and Factor then fails consuming EOF
				// as a SYMBOL, raising a syntax error.
				while (tokenizer.TokenType != "CLOSEPARENTHESE")
				{
					f = Factor();
					list = Expression.Cons(f, list);
				}

				consume("CLOSEPARENTHESE");
				result = Expression.Reverse(list);
			}
			else
			{
				// Symbols are upper-cased to match the upper-cased keys of the semantic network; a
				// stray ")" fails here as an unexpected token.
				result = new ExpressionSymbol(TokenValue.ToUpper());
				consume("SYMBOL");
			}

			return result;

		} // Factor
	} // Parser
} // namespace Lorrorel
