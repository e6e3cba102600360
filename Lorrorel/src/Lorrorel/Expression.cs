using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Lorrorel
{
	public class Expression : IDocumentList, IDocument // abstract
	{
		/// <summary>
		/// Code page 1252 is used for both loading and saving expression files.
		/// </summary>
		public static Encoding encoding = Encoding.GetEncoding(1252);

		public static ExpressionList Cons(Expression car, Expression cdr)
		{
			ExpressionList result = new ExpressionList();

			result.Car = car;
			result.Cdr = cdr;

			return result;
		}

		// Load one file into a string as a single document.
		public string LoadFromFile(string filename)
		{
			string document = "";
			StreamReader sr = null;
			BufferedStream bs = new BufferedStream(new FileStream(filename, FileMode.Open));
			sr = new StreamReader(bs, encoding);

			StringBuilder sb = new StringBuilder();

			string line;

			while ((line = sr.ReadLine()) != null)
				sb.AppendLine(line.ToUpper()); // we use upper case strings !

			sr.Close();
			document = sb.ToString();

			return document; // return the entire file contents as a string
		} // LoadFromFile

		public bool SaveToFile(List<string> sl, string Filename)
		{

			// FileMode.Create truncates an existing file before anything is written.
			FileStream fs = new FileStream(Filename, FileMode.Create);

			if (!fs.CanWrite)
			{
				fs.Close();
				return false; // File not saved !
			}

			StreamWriter sw = new StreamWriter(fs, encoding);

			foreach (string z in sl)
				sw.WriteLine(z);

			sw.Flush();
			sw.Close();
			fs.Close();
			return true;
		}

		/// <summary>
		/// Generator function.
		/// </summary>
		/// <param name="ex"></param>
		/// <returns></returns>
		public static IEnumerable<Expression> EnumerateListElements(Expression ex)
		{
			if (ex is ExpressionSymbol)
				yield return ex; // root is used in a tree context (none of the preceding variant to convert the tree to a list representation was used, just a root node)
			if (ex is ExpressionList)
			{
				Expression car, cdr; // hoisted local variable
				for (cdr = ex; cdr is ExpressionList; cdr = (cdr as ExpressionList).Cdr)
				{
					car = (cdr as ExpressionList).Car;
					yield return car;
				}
				// A symbol in the final Cdr is a dotted-pair tail and is yielded as the last
				// element.
				if (cdr is ExpressionSymbol)
					yield return cdr; // last element in a pointpair context
			}

		} // EnumerateListElements

		public static string Spaces(int n)
		{
			string s = new string(' ', n);
			return s;
		}

		// Format expression for output.
		public static List<string> PrettyPrint(Expression ex, int indentation)
		{
			List<string> list = new List<string>();
			PrettyPrint(ex, indentation, list);
			return list;
		}

		public static List<string> PrettyPrint(Expression ex)
		{
			List<string> list = PrettyPrint(ex, 0);
			return list;
		}

		// private helper method for pretty printing.
		private static void PrettyPrint(Expression ex, int indentation, List<string> list)
		{
			string spaces = Spaces(indentation);

			if (ex is ExpressionSymbol)
				list.Add(spaces + (ex as ExpressionSymbol).Symbol);
			else if (ex is ExpressionList)
			{
				list.Add(spaces + "(");

				Expression car, cdr;
				car = null; // automatic variable, not a class variable !

				for (cdr = ex; cdr is ExpressionList; cdr = (cdr as ExpressionList).Cdr)
				{
					car = (cdr as ExpressionList).Car;

					PrettyPrint(car, indentation + 1, list); // recursively process the list
				}

				if (cdr is ExpressionSymbol)
				{
					// A dotted tail prints as a "." line followed by the tail symbol, at the same
					// indentation as the elements.
					list.Add(Spaces(indentation + 1) + "."); // pointpair: print element after lisp point
					PrettyPrint(cdr, indentation + 1, list);
				}

				list.Add(spaces + ")");
			}
		}

		/// <summary>
		/// Like PrettyPrint but without the outer parentheses; elements start at indentation 0.
		/// </summary>
		public static List<string> PrettyPrintList(Expression ex)
		{
			List<string> list = new List<string>();

			if (ex is ExpressionSymbol)
				list.Add((ex as ExpressionSymbol).Symbol);
			else if (ex is ExpressionList)
			{
				Expression car, cdr;
				for (cdr = ex; cdr is ExpressionList; cdr = (cdr as ExpressionList).Cdr)
				{
					car = (cdr as ExpressionList).Car;

					PrettyPrint(car, 0, list); // recursively process the list
				}

				if (cdr is ExpressionSymbol)
				{
					list.Add("."); // pointpair
					PrettyPrint(cdr, 0, list);
				}
			}


			return list;
		}


		// methods to be implemented by subclasses

		public virtual IDocument GetFirstDocument()
		{
			throw new Exception("This method is abstract");
		}

		public virtual IDocument GetNextDocument()
		{
			throw new Exception("This method is abstract.");
		}

		public virtual string GetFirstSymbol()
		{
			throw new Exception("This method is abstract.");
		}

		public virtual string GetNextSymbol()
		{
			throw new Exception("This method is abstract.");
		}

		public virtual ExpressionList FindSymbols()
		{
			throw new Exception("This method is abstract.");
		}

		/// <summary>
		/// Reverses a list.
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		public static ExpressionList Reverse(ExpressionList list)
		{
			// Builds the result by consing onto the front, so the order flips; a dotted tail
			// symbol is dropped because the walk stops at the first non-list Cdr.
			ExpressionList reversedList = null;

			while (list != null)
			{

				Expression ex = list.Car;
				list = list.Cdr as ExpressionList;
				reversedList = Cons(ex, reversedList);

			}
			return reversedList;
		}

	} // Expression

} // namespace Lorrorel
