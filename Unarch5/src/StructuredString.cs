/*
 * Breaks the entered text into symbols and hands them out one at a time. The constructor first
 * cuts the text at runs of separator characters, then cuts each piece again wherever the kind of
 * character changes, and stores every part in order. GetFirstSymbol rewinds a shared cursor,
 * GetNextSymbol advances it, and an empty string marks the end.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Unarch5 {
public class StructuredString: Lorrorel.IDocument {

    public string Text;  // what the user entered

    /// <summary>
    /// This list holds every part in input order, and it never contains an empty string, so the ""
    /// from GetNextSymbol always means there are no parts left.
    /// </summary>
    List<string> m_Parts             = new List<string>();

    public StructuredString(string s,Lorrorel.SemanticNetwork semanticNetwork) {

        Text=s;

        string[] raw=SplitRaw(s);
        foreach(string d in raw) {
            List<string> fine=SplitFine(d);
            m_Parts.AddRange(fine);
        }

    }

    // split white space and unix/microsoft directory separators
    private string[] SplitRaw(string s) {

        // ExplicitCapture keeps the group from capturing, so the separators do not appear in the
        // result. A separator at the start or end yields an empty piece, which SplitFine then
        // drops. For example, "my_file.txt" gives "my", "file" and "txt".
        string[] result=Regex.Split(s,@"(_|\.|-|\,|\;|\(|\)|\s|\/|\\)+",RegexOptions.ExplicitCapture);

        return result;

    }

    private bool IsLetter(char c) {

        if (IsLowcase(c)  ||  IsUpcase(c))  return true;

        return false;

    }

    private bool IsUpcase(char c) {

            if (c >= 'A'  &&  c <= 'Z')  return true;
            if (c == 'Ä'  ||  c == 'Ö')  return true;
            // The value 220 is compared as a character code.
            if (c ==  220  /* 'Ü' */)  return true;
        return false;

    }

    private bool IsLowcase(char c) {

        if (c >= 'a'         &&  c <= 'z')  return true;
        if (c == 'ä' || c == 'ö' || c == 'ü')  return true;
        if (c ==  223  /* 'ß' */)  return true;

        return false;

    }

    // split at change of letter to digit or at change of digit to letter, or
    // a lower case letter to an upper case letter

    private List<string> SplitFine(string s) {

        List<string> result=new List<string>();

        string part="";

        char prev='?';
        for(int i=0; i<s.Length; i++) {

            char c=s[i];

            // The starting value '?' is not a letter, so a leading letter triggers a split before
            // part has any content, and the length check ignores it. Tracing "abc12Def" gives
            // "abc", "12" and "Def". Uppercase followed by lowercase never splits, so "ABCdef"
            // stays whole. Characters that are not in the letter tests group with digits.
            if ( (IsLowcase(prev) && !IsLowcase(c)) || (IsLetter(prev) && !IsLetter(c)) || (!IsLetter(prev) &&  IsLetter(c))) {
                if (part.Length>0) {
                    result.Add(part);
                    part="";
                }
            }
             
            part=part+c;
            prev=c;

        }
        if (part.Length>0)  result.Add(part);

        return result;

    }

    public string GetFirstSymbol() {

        // Resetting the cursor lets a caller run through the symbols again.
        m_Idx=0;

        return GetNextSymbol();

    }

    public string GetNextSymbol() {

        string result;

        if (m_Idx < m_Parts.Count) {

            result=m_Parts[m_Idx++];

        }
        else {

            result="";

        }
        return result;

    }

    /// <summary>
    /// This cursor is shared by both symbol methods, and it starts at 0, so GetNextSymbol works
    /// even before GetFirstSymbol is called.
    /// </summary>
    private int m_Idx=0;

}

}
