/*
 * Represents nested propositions as trees of Concept objects whose slots hold further concepts,
 * and rewrites them with pattern rules. InferenceEngine.Match walks a rule's left side against an
 * instance, binding slot values whose names start with '?' to the instance's sub-concepts, and
 * returns null on mismatch. Apply then builds a new concept from the rule's right side,
 * substituting those bindings, and carries over the instance slots that neither side names. The
 * same bindings list is threaded through the recursive Match calls and then passed to Apply, so
 * Match has to run first.
 */
using System.Collections.Generic;
using Lorrorel;

namespace Concepts
{
    class Program
    {
        static void Main(string[] args)
        {
        }
    }

    /// <summary>
    /// One node of an instance network that represents nested propositions
    /// of the form (ConceptName ((SlotName1 SlotConcept1) ... (SlotNameN SlotConceptN)).
    /// </summary>
    public class Concept
    {
        public Node ConceptName;
        /// <summary>
        /// Order is kept for printing; a slot name may repeat, but FindSlot only ever returns the
        /// first pair with that name.
        /// </summary>
        public List<SlotValuePair> SlotValuePairs = new List<SlotValuePair>();

        /// <summary>
        /// Linear scan comparing slot names with ==; returns the first matching pair, or null when
        /// the concept has no such slot.
        /// </summary>
        public SlotValuePair FindSlot(Node slotName)
        {
            int count = this.SlotValuePairs.Count;
            for (int i = 0; i < count; i++)
            {
                SlotValuePair svp = this.SlotValuePairs[i];
                Node sN = svp.SlotName;
                if (slotName == sN)
                    return svp;
            }
            return null;
        }

        /// <summary>
        /// With no slots the bare name is printed. Example: name give, slot agent holding a
        /// slotless concept john, and slot object with no value gives "(give (agent john) object)".
        /// A null slot name prints as nil.
        /// </summary>
        public override string ToString()
        {
            if (this.SlotValuePairs == null || this.SlotValuePairs.Count == 0)
                return this.ConceptName.ToString();

            string s = "";
            int count = this.SlotValuePairs.Count;
            for (int i = 0; i < count; i++)
            {
                SlotValuePair svp = this.SlotValuePairs[i];
                Node sN = svp.SlotName;
                Concept sC = svp.SlotValue;
                string sNS;
                if (sN != null)
                    sNS = sN.ToString();
                else
                    sNS = "nil";

                string sCS;
                if (sC != null)
                    sCS = sC.ToString();
                else
                    sCS = "";
                if (sC != null)
                    s += " (" + sNS + " " + sCS + ")";
                else
                    s += " " + sNS;
            }
            return "(" + this.ConceptName.ToString() + s + ")";
        }
    }

    public class SlotValuePair
    {
        public Node SlotName;
        public Concept SlotValue;
    }

    public class InferenceEngine
    {
        Node m_Implies;
        Node m_Equivalent;

        Lorrorel.SemanticNetwork m_SemanticNetwork;

        public InferenceEngine(Lorrorel.SemanticNetwork semanticNetwork)
        {
            m_SemanticNetwork = semanticNetwork;
            // The constructor needs a network that can resolve both rule-type names.
            m_Implies = m_SemanticNetwork.GetNode("=>");
            m_Equivalent = m_SemanticNetwork.GetNode("<=>");
        }

        /// <summary>
        /// Static, so every engine instance sees the same rule list.
        /// </summary>
        public static List<InferenceRule> RuleBase = new List<InferenceRule>();

        /// <summary>
        /// Test whether a pattern, provided by the left side of a rule, 
        /// matches a database instance (the current inference engine state). 
        /// </summary>
        public List<Binding> Match(Concept leftSideOfRule, Concept instance)
        {
            // Starts from an empty list, so the result is either a fresh list of bindings or null.
            List<Binding> bindings = new List<Binding>();
            List<Binding> newBindings = Match(leftSideOfRule, instance, bindings);
            return newBindings;
        }

        /// <summary>
        /// Test whether a pattern, provided by the left side of a rule, 
        /// matches a database instance (the current inference engine state). 
        /// </summary>
        public List<Binding> Match(Concept leftSideOfRule, Concept instance, List<Binding> bindings)
        {
            // The top-level concept name must be equal even if it starts with '?', because only
            // slot values are treated as variables. On failure the caller's list may already hold
            // bindings added for earlier slots; only the null return signals failure.
            if (instance == null || leftSideOfRule.ConceptName != instance.ConceptName)
                return null;        // Match fails
            List<SlotValuePair> leftSlotValuePairs = leftSideOfRule.SlotValuePairs;
            int count = leftSlotValuePairs.Count;
            for (int i = 0; i < count; i++)
            {
                SlotValuePair svp = leftSlotValuePairs[i];
                Node leftSlotName = svp.SlotName;
                Concept leftSlotValue = svp.SlotValue;

                // The instance may carry extra slots; only the slots named on the left side are
                // required.
                SlotValuePair rightSlotValuePair = instance.FindSlot(leftSlotName);
                if (rightSlotValuePair == null)
                    return null;             // No match; just fail
                Concept rightSlotValue = rightSlotValuePair.SlotValue;
                // A slot without a value only asks that the instance has the slot.
                if (leftSlotValue == null)
                    continue;

                if (IsVariable(leftSlotValue))
                {
                    // A variable already bound keeps its first value; a later occurrence must match
                    // that value, or the match fails.
                    Concept leftBoundConcept = FindBinding(leftSlotValue.ConceptName, bindings);
                    if (leftBoundConcept != null)
                    {
                        leftSlotValue = leftBoundConcept;
                        // The bound concept becomes the pattern, so the instance value must have
                        // the same name and at least its slots.
                        if (Match(leftSlotValue, rightSlotValue, bindings) == null)
                            return null;
                    }
                    else
                    {
                        // First occurrence: the variable is bound to the instance's slot value,
                        // which may be a whole nested concept.
                        Binding b = new Binding();
                        b.Variable = leftSlotValue.ConceptName;
                        b.Value = rightSlotValue;
                        bindings.Add(b);
                    }
                }
                else if (Match(leftSlotValue, rightSlotValue, bindings) == null)
                    return null;
            }
            // Success returns the same list object that was passed in, now extended.
            return bindings;
        }

        /// <summary>
        /// Return the instance modified by the rule, if the rule applies.  
        /// The rule may specify that the instance must already contain 
        /// concepts with particular slots and values; those conditions are 
        /// checked elsewhere (by the Match function). 
        /// </summary>
        public Concept Apply(Concept leftSideOfRule, Concept rightSideOfRule, Concept instance, List<Binding> bindings)
        {
            // The instance itself is never modified, but slot pairs carried over from it are added
            // by reference, not cloned.
            Concept newInstance = new Concept();            // Don't change instance; make a copy of it, if no changes are required
            newInstance.ConceptName = rightSideOfRule.ConceptName;
            List<SlotValuePair> rightSlotValuePairs = rightSideOfRule.SlotValuePairs;

            // A variable concept name must already be bound, since the name is read from
            // FindBinding's result.
            if (IsVariable(newInstance.ConceptName))
                newInstance.ConceptName = FindBinding(newInstance.ConceptName, bindings).ConceptName;

            List<SlotValuePair> leftSlotValuePairs;
            // A null left side marks a recursive call that only rebuilds a nested value with
            // substitutions.
            if (leftSideOfRule != null)
            {
                leftSlotValuePairs = leftSideOfRule.SlotValuePairs;
            }
            else
            {
                leftSlotValuePairs = null;
            }
            foreach (SlotValuePair rightSideSvp in rightSlotValuePairs)
            {
                Node rightSideSN = rightSideSvp.SlotName;
                Concept rightSideSC = rightSideSvp.SlotValue;

                Concept boundRightSideSC;
                if (rightSideSC == null)
                    boundRightSideSC = null;
                else
                {
                    // A bound variable is replaced by its value; an unbound one is kept as
                    // written. Other nested values are rebuilt recursively, with bindings applied
                    // at every depth.
                    if (IsVariable(rightSideSC))
                    {
                        boundRightSideSC = FindBinding(rightSideSC.ConceptName, bindings);
                        if (boundRightSideSC == null)
                            boundRightSideSC = rightSideSC;
                    }
                    else
                        boundRightSideSC = Apply(null, rightSideSC, null, bindings);
                }

                SlotValuePair svp = new SlotValuePair();
                svp.SlotName = rightSideSN;
                svp.SlotValue = boundRightSideSC;
                newInstance.SlotValuePairs.Add(svp);
            }
            // Without an instance, the result is only the substituted right side.
            if (instance == null)
                return newInstance;
            List<SlotValuePair> oldInstanceSlotValuePairs = instance.SlotValuePairs;
            // Slots named on the right side have already been rewritten, and slots named only on
            // the left are dropped as consumed. Example: instance (p (a x) (b y)), left (p (a
            // ?v)), right (q (c ?v)) gives (q (c x) (b y)).
            foreach (SlotValuePair svp in oldInstanceSlotValuePairs)
            {
                Node instanceSN = svp.SlotName;
                bool match = false;
                foreach (SlotValuePair rightslot in rightSlotValuePairs)
                {
                    Node snName = rightslot.SlotName;
                    if (instanceSN == snName)
                    {
                        match = true;
                        break;
                    }
                }
                if (match)
                    continue;
                // With an instance present, the left side must be non-null here, or this loop has
                // no list to scan.
                foreach (SlotValuePair leftSvp in leftSlotValuePairs)
                {
                    Node snName = leftSvp.SlotName;
                    if (instanceSN == snName)
                    {
                        match = true;
                        break;
                    }
                }
                if (match)
                    continue;
                newInstance.SlotValuePairs.Add(svp);
            }

            return newInstance;
        }

        #region Supporting functions

        /// <summary>
        /// A name is a variable when its text begins with '?'; an empty name is not a variable.
        /// </summary>
        private bool IsVariable(Concept c)
        {
            string s = c.ConceptName.ToString();
            if (s.Length > 0)
                return (s[0] == '?');
            return false;
        }

        private bool IsVariable(Node n)
        {
            string s = n.ToString();
            if (s.Length > 0)
                return (s[0] == '?');
            return false;
        }

        /// <summary>
        /// Returns the value of the first binding for n, or null. Match adds a binding only when
        /// none is found, so a variable it bound once appears only once.
        /// </summary>
        public Concept FindBinding(Node n, List<Binding> bindings)
        {
            int count = bindings.Count;
            for (int i = 0; i < count; i++)
            {
                Binding b = bindings[i];
                if (n == b.Variable)
                    return b.Value;
            }
            return null;
        }

        #endregion Supporting functions
    }

    public class Binding
    {
        public Node Variable;
        public Concept Value;
    }

    public class InferenceRule
    {
        /// <summary>
        /// Printed form is (RuleType LeftSide RightSide), for example (=&gt; (p (a ?v)) (q (c
        /// ?v))).
        /// </summary>
        public Node RuleType;           // "=>" or "<=>"; treat as one way or both ways
        public Concept LeftSide;        // Pattern to match against
        public Concept RightSide;       // Concept to replace that pattern (possibly containing variables)

        public override string ToString()
        {
            return "(" + this.RuleType.ToString() + " " + this.LeftSide.ToString() + " " + this.RightSide.ToString() + ")";
        }
    }
}
