/*
 * Uppercases the query and splits it on runs of whitespace: "red  apple" gives RED and APPLE, and
 * a blank string gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Lorrorel
{
    public class StringUtils
    {
        public static List<string> GetQuerySymbols(string s)
        {
            List<string> retList = new List<string>();
            s = s.ToUpper();

            Regex re = new Regex(@"[^\s]+");
            MatchCollection mc = re.Matches(s);
            foreach (Match m in mc)
            {
                string sQuery = m.ToString();
                retList.Add(sQuery);
            }
            return retList;
        }
    }
}
