/*
 * Splits a string into tokens by walking the matches of one alternation regex, storing each
 * match's kind and text in public fields. A First method must run before any Next method, since
 * the match starts unset; the skipping variants pass over whitespace, and having no further match
 * yields EOF.
 */
using System;
using System.Text.RegularExpressions;

namespace Lorrorel
{
	public class Tokenizer
	{
		private string s; // string to tokenize
		private Match m; // matching expression

		public string TokenType; // type of matched token
		public string TokenValue; // value of matched token

		/// <summary>
		/// Every character falls into exactly one group, so matches are contiguous; a symbol is any
		/// run without parentheses or whitespace.
		/// </summary>
		private Regex regex = new Regex(@"(?<SPACE>\s+)|(?<OPENPARENTHESE>\()|(?<CLOSEPARENTHESE>\))|(?<SYMBOL>[^\(\)\s]+)"); // regular expression for tokenizing text

		public Tokenizer(string toTokenize)
		{
			s = toTokenize; // store string to be tokenized
		}

		public void FirstToken()
		{
			m = regex.Match(s);
			SetToken();
		}

		public void NextToken()
		{
			m = m.NextMatch();
			SetToken();
		}

		public void FirstTokenSkippingSpaces()
		{
			FirstToken();
			while (TokenType.Equals("SPACE")) NextToken();
		}

		public void NextTokenSkippingSpaces()
		{
			NextToken();
			while (TokenType.Equals("SPACE")) NextToken();
		}

		public void SetToken()
		{
			if (m.Success)
			{
				TokenType = "UNEXPECTED";
				TokenValue = "UNEXPECTED";

				for (int i = 1; i < m.Groups.Count; ++i)
				{
					int cnt = 0;
					Group group = m.Groups[i];
					CaptureCollection captures = group.Captures;

					for (int j = 0; j < captures.Count; ++j)
					{
						++cnt;
						Capture capture = captures[j];
						// The group that captured names the token type, e.g. "(" gives
						// OPENPARENTHESE.
						TokenType = regex.GroupNameFromNumber(i);
						TokenValue = capture.ToString();
					}

					if (captures.Count > 1)
						throw new Exception(string.Format("Tokenizer.SetToken: illegal count of matches {0}", cnt));
				}
			}
			else // EOF
			{
				TokenType = "EOF";
				TokenValue = "EOF";
			}
		}

	} // Tokenizer
} // Lorrorel namespace
