/*
 * Loads rules of the form "LEFT := SYM SYM ..." from database\violet.txt beside the executable. On
 * Run, each rule gets a Value found by a random walk over the global semantic network, starting
 * from its right-side symbols. A right-side item starting with '#' stands for the current Value of
 * the rule whose left side follows the '#', so rules can feed each other. Because the order is
 * shuffled on each Run, such a reference may see a value from an earlier run or none at all yet.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;

namespace Lorrorel
{
  public class Violet
  {
    public List<VioletRule> Rules = new List<VioletRule>();
    private Random m_Rnd = new Random();

    /// <summary>
    /// Example: "A := B #C" gives left side A and captures B and #C. Lines that do not match are
    /// skipped.
    /// </summary>
    private static string m_RegexRuleString = @"^\s*(?<leftside>[^\s]+)\s+:=(\s+(?<symbol>[^\s]+))*.*?$";
    private static Regex m_RegexRule = new Regex(m_RegexRuleString);

    public Violet()
    {
      Load();
    }

    private void Load()
    {
      string path = Path.GetDirectoryName(Application.ExecutablePath) + @"\database\violet.txt";
      string[] lines = File.ReadAllLines(path);
      Rules.Clear();
      foreach (string s in lines)
      {
        VioletRule rule = ParseLine(s);
        if (rule != null)
          Rules.Add(rule);
      }
    }

    private VioletRule ParseLine(string s)
    {
      Match m = m_RegexRule.Match(s);
      if(m.Success)
      {
        VioletRule rule = new VioletRule();
        rule.LeftSide = m.Groups["leftside"].Value.ToUpper();
        Group g = m.Groups["symbol"];
        CaptureCollection captures = g.Captures;
        for(Int32 i=0;i<captures.Count;i++)
        {
          Capture c = captures[i];
          rule.RightSide.Add(c.Value.ToUpper());
        }
        return rule;
      }
      return null;
    }

    public void Run()
    {
      // kopiere die Rule-Vektoren-Liste
      List<VioletRule> rules = new List<VioletRule>(this.Rules);

      // mische sie gut
      for (Int32 i = 0; i < rules.Count; i++)
      {
        // The rule objects are shared with Rules, so Values set through the shuffled copy are
        // visible there.
        Int32 j = m_Rnd.Next(rules.Count);

        VioletRule temp = rules[i];
        rules[i] = rules[j];
        rules[j] = temp;
      }
      
      // durchlaufe die gemischte Liste
      for(Int32 i=0;i<rules.Count;i++)
      {
        VioletRule rule = rules[i];

        List<string> rightSideValues = new List<string>();
        for(Int32 j=0;j<rule.RightSide.Count;j++)
        {
          string value = rule.RightSide[j];
          if(!string.IsNullOrEmpty(value) && value[0] == '#')
          {
            // An unknown name, or a rule without a Value yet, gives an empty or null value, and
            // such items are dropped below.
            string searchValue = FindValue(value.Substring(1));
            value = searchValue;
          }
          if (!string.IsNullOrEmpty(value))
            rightSideValues.Add(value);
        }
        rule.Value = Search(rightSideValues);
      }
    }

    private string FindValue(string s)
    {
      foreach(VioletRule r in Rules)
      {
        if (r.LeftSide == s) return r.Value;
      }
      return "";
    }

    private string Search(List<string> inputSymbols)
    {
      Int32 iterations = 1000000;
      Int32 maxDepth = 5;

      GlobalClusterManager clustermanager = GlobalClusterManager.GetInstance();
      RandomWalk randomWalk = new RandomWalk(clustermanager.SemanticNetwork);
      // Only the first node found is used; no result gives an empty Value.
      List<Node> lstUnderstanding = randomWalk.SearchSymbol(inputSymbols, iterations, maxDepth);
      if (lstUnderstanding.Count > 0)
      {
        return lstUnderstanding[0].ToString();
      }        
      else
        return "";
    }
  }
}
