/*
 * Pairs a document with an optional string and its score, plus a Mark flag that starts false and
 * ValuedDocList.SetMarks sets.
 */
using System;

namespace Lorrorel
{
    public class ValuedDocument
    {
        public IDocument Object;
        public string theString;
        public double Value;
        public bool Mark;

        public ValuedDocument(IDocument obj, string theString, double value)
        {
            Object = obj;
            this.theString = theString;
            Value = value;
            Mark = false;
        }
    }
}
