/*
 * Represents a slot's value as one of five kinds: string, int, double, bool or BlospExpression.
 * Each kind can give its value as a line of text through TheLine and as a BlospExpression. The
 * base conversion wraps TheLine in a one-symbol expression, so the scalar kinds become single
 * symbols. The expression kind returns the expression it holds.
 */
using System;
using Symps;

namespace Lorrorel
{
    /// <summary>
    /// Value of a slot
    /// </summary>
    public class SlotValue
    {
        /// <summary>
        /// Every subclass must override this, because the base ToBlospExpression calls it.
        /// </summary>
        public virtual string TheLine() { throw new Exception("TheLine() must be overrided."); }
        public virtual BlospExpression ToBlospExpression()
        {
            BlospExpression expression = new BlospExpression();
            // The symbol is built with 0 as its second argument.
            expression.Add(new BlospExpressionSymbol(TheLine(),0));
            return expression;
        }
    }

    /// <summary>
    /// Value of a slot as a string value
    /// </summary>
    public class SlotValueString : SlotValue
    {
        string m_Value;

        public SlotValueString(string value)
        {
            m_Value = value;
        }

        public override string TheLine()
        {
            return m_Value;
        }
        public override string ToString()
        {
            return m_Value;
        }
    }

    /// <summary>
    /// Value of a slot as an int
    /// </summary>
    public class SlotValueInteger : SlotValue
    {
        int m_Value;
        public SlotValueInteger(int value)
        {
            m_Value = value;
        }

        public override string TheLine()
        {
            return m_Value.ToString();
        }
        public override string ToString()
        {
            return m_Value.ToString();
        }
    }

    /// <summary>
    /// Value of a slot as a double value
    /// </summary>
    public class SlotValueDouble : SlotValue
    {
        double m_Value;
        public SlotValueDouble(double value)
        {
            m_Value = value;
        }

        public override string TheLine()
        {
            // double.ToString() follows the current culture, so the decimal separator can differ
            // between machines.
            return m_Value.ToString();
        }
        public override string ToString()
        {
            return m_Value.ToString();
        }
    }

    /// <summary>
    /// Value of a slot as a boolean value
    /// </summary>
    public class SlotValueBoolean : SlotValue
    {
        bool m_Value;
        public SlotValueBoolean(bool value)
        {
            m_Value = value;
        }

        public override string TheLine()
        {
            // Gives "True" or "False".
            return m_Value.ToString();
        }
        public override string ToString()
        {
            return m_Value.ToString();
        }
    }

    /// <summary>
    /// Value of a slot as a blosp expression
    /// </summary>
    public class SlotValueBlospExpression : SlotValue
    {
        BlospExpression m_Value;
        public SlotValueBlospExpression(BlospExpression value)
        {
            m_Value = value;
        }

        /// <summary>
        /// Joins the Name of each item with single spaces and no trailing space. Example: items A
        /// and B → "A B". An empty expression gives "".
        /// </summary>
        public override string TheLine()
        {
            string result = "";
            for (int i=0; i < m_Value.Count; i++)
            {
                result += m_Value[i].Name;
                if (i < m_Value.Count - 1)
                    result += " ";
            }
            return result;
        }
        public override BlospExpression ToBlospExpression()
        {
            return m_Value;
        }
        public override string ToString()
        {
            return m_Value.ToString();
        }

    }
}
