/*
 * Applies rule-like transformations to Concepts. A transformation is a ConceptList named "->" or
 * "IF-THEN" that holds a pattern and a consequence. Unify matches the pattern against a concept by
 * name and slots, binding variables whose names start with '?' and recursing into nested concepts.
 * ApplyBinding then builds a new concept from the consequence using those bindings. Errors come
 * back as concepts whose names describe the failure, not as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Lorrorel;
using Symps;

namespace Symps
{
    /// <summary>
    /// Maps variable names to values, and the first value stored for a name wins. Get returns the
    /// binding object itself when a name is missing, so a stored null can still be told apart.
    /// Callers test the result against the binding by reference.
    /// </summary>
    class VariableBinding
    {
        Hashtable m_Hashtable = new Hashtable();

        public bool Add(string name, object value)
        {
            if (m_Hashtable.ContainsKey(name))
                return false;
            m_Hashtable.Add(name, value);
            return true;
        }

        public object Get(string name)
        {
            if (m_Hashtable.ContainsKey(name))
                return m_Hashtable[name];
            return this;
        }


    }

    public class ConceptInferenceSystem
    {
        Lorrorel.SemanticNetwork m_ClusterManager;
        public Lorrorel.SemanticNetwork ClusterManager
        {
            set
            {
                m_ClusterManager = value;
            }
        }

        /// <summary>
        /// Returns the text when a string, or a Concept's name, starts with '?'; otherwise returns
        /// null. Example: "?x" → "?x"; "x" and "" → null. A null argument matches neither type
        /// check and also gives null.
        /// </summary>
        public static string IsVariable(Object o)
        {
            string word;

            if (o is string)
                word = o as string;
            else if (o is Concept)
                word = (o as Concept).Name;
            else
                return null;

            if (word.Length > 0 && word[0] == '?')
                return word;
            return null;
        }


        /// <summary>
        /// The result keeps the consequence's name. ConceptList slots are added unchanged. A Slot
        /// is added only when its value is a variable, and it takes the bound value. Any unbound
        /// variable replaces the whole result with UNBOUND-VARIABLE.
        /// </summary>
        internal Concept ApplyBinding(Concept consequence, VariableBinding binding)
        {
            Concept result = new Concept(consequence.Name);
            if (consequence.Slots == null)
                return result;

            foreach (CustomSlot customSlot in consequence.Slots)
            {
                if (customSlot is ConceptList)
                {
                    result.AddConceptList(customSlot as ConceptList);
                }
                else
                {
                    Slot slot = customSlot as Slot;
                    string varName = IsVariable(slot.Value);
                    if (varName != null)
                    {
                        Object value = binding.Get(varName);
                        if (value == binding)
                            return new Concept("UNBOUND-VARIABLE");
                        result.AddSlot(slot.Name, value);
                    }
                }
            }

            return result;
        }

        internal VariableBinding Unify(Concept pattern, Concept instance)
        {
            VariableBinding result = new VariableBinding();

            return Unify(pattern, instance, result);
        }

        /// <summary>
        /// Names must match exactly. Every Slot of the pattern must exist on the instance, while
        /// extra instance slots are ignored. Nested concepts are unified into the same binding, so
        /// a variable must take the same value everywhere it appears. Returns null on any mismatch.
        /// </summary>
        internal VariableBinding Unify(Concept pattern, Concept instance, VariableBinding result)
        {
            VariableBinding instanceBinding;

            if (pattern.Name != instance.Name)
                return null;

            // Convert the slots of the instance into a binding
            instanceBinding = GetSlotsOfConceptAsVariableBinding(instance);

            if (pattern.Slots == null)
                return result;

            foreach (CustomSlot customSlot in pattern.Slots)
            {
                if (!(customSlot is Slot))
                    continue;

                Slot slot = customSlot as Slot;
                Object instanceValue = instanceBinding.Get(slot.Name);
                if (instanceValue == instanceBinding)
                    return null;
                string varName = IsVariable(slot.Value);
                if (varName != null)
                {
                    // Example: pattern slots A=?x and B=?x against instance slots A=1 and B=2. The
                    // first binds ?x to 1; the second Add fails, Get gives 1, 1 ≠ 2, so the result
                    // is null.
                    if (!result.Add(varName, instanceValue) && !Object.Equals(result.Get(varName), instanceValue))
                        return null;
                }
                else
                {
                    if (slot.Value is Concept && instanceValue is Concept)
                    {
                        result = Unify(slot.Value as Concept, instanceValue as Concept, result);
                        if (result == null)
                            return null;
                    }
                    else
                        if (!Object.Equals(slot.Value, instanceValue))
                            return null;
                };
            }

            return result;
        }

        /// <summary>
        /// If the instance repeats a slot name, the first value is kept, because Add ignores
        /// duplicates.
        /// </summary>
        private VariableBinding GetSlotsOfConceptAsVariableBinding(Concept c)
        {
            VariableBinding binding = new VariableBinding();
            if (c.Slots == null)
                return binding;
            foreach (CustomSlot customSlot in c.Slots)
            {
                if (customSlot is Slot)
                {
                    Slot slot = customSlot as Slot;
                    binding.Add(slot.Name, slot.Value);
                }
            }

            return binding;
        }

        /// <summary>
        /// The transformation must hold exactly two concepts: the pattern first, then the
        /// consequence.
        /// </summary>
        public Concept Implication(ConceptList transformation, Concept concept)
        {
            List<Concept> concepts = transformation.Concepts;
            if (concepts == null || concepts.Count != 2)
                return new Concept("TWO-PARAMETERS-EXPECTED");
            Concept pattern = concepts[0];
            Concept consequence = concepts[1];

            VariableBinding result = this.Unify(pattern, concept);
            if (result != null)
                return ApplyBinding(consequence, result);

            return new Concept("CONCEPT-TRANSFORMATION-NOT-APPLICABLE");
        }

        /// <summary>
        /// Dispatches on the list's name. Only "-&gt;" and "IF-THEN" are recognised; any other name
        /// yields an error concept.
        /// </summary>
        public Concept Transform(ConceptList possibleTransformation, Concept concept)
        {
            switch (possibleTransformation.Name)
            {
                case "->":
                case "IF-THEN":
                    return Implication(possibleTransformation, concept); 
            }

            return new Concept("NOT-A-KNOWN-CONCEPT-TRANSFORMATION");
        }
    }

}
