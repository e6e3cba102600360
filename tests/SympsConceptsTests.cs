/*
 * Tests two concept systems. The Symps tests write concepts as indented text through Knowledgebase
 * and as XML through ConceptFileAccess, then apply two-entry IF-THEN rule lists with
 * ConceptInferenceSystem.Transform, which reports a failure as a concept with an error name. The
 * Concepts tests build instances over SemanticNetwork symbols and run InferenceEngine.Match, then
 * Apply, reusing the bindings that Match returned. Every fixture is built fresh inside its test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorrorel;
using Symps;
using Xunit;
using Concept = Symps.Concept;

namespace Proofs.Tests
{
    /// <summary>
    /// L7: Symps concepts, their text and XML files and IF-THEN transformations.
    /// </summary>
    public class SympsTests
    {
        /// <summary>
        /// A value starting with "?" makes this house a rule pattern whose FARBE slot is a
        /// variable, as the transform tests use it.
        /// </summary>
        static Concept House(string colour)
        {
            Concept house = new Concept("HAUS");
            house.AddSlot("FARBE", colour);
            return house;
        }

        /// <summary>
        /// The two-level shape, a concept held in the TEIL slot of another concept, is what the
        /// text and XML tests expect to see written out nested.
        /// </summary>
        static Concept HouseWithRoof()
        {
            Concept house = House("rot");
            Concept roof = new Concept("DACH");
            roof.AddSlot("FORM", "spitz");
            house.AddSlot("TEIL", roof);
            return house;
        }

        /// <summary>
        /// Transform reads the list's name as the rule kind and its entries as pattern, then
        /// consequence, so the order of these two Add calls matters.
        /// </summary>
        static ConceptList Rule(string name, Concept pattern, Concept consequence)
        {
            ConceptList rule = new ConceptList(name);
            rule.Add(pattern);
            rule.Add(consequence);
            return rule;
        }

        [Fact]
        public void KnowledgebaseSavesConceptsAsIndentedText()
        {
            Concept house = HouseWithRoof();
            ConceptList list = new ConceptList("STADT");
            list.Add(house);
            // The deleted house is added to the knowledgebase, but no "blau" line is expected, so
            // deleted concepts are left out of the saved text.
            Concept gone = House("blau");
            gone.Delete();

            Knowledgebase kb = new Knowledgebase(Expression.encoding);
            kb.Add(list);
            kb.Add(gone);
            string file = Dialogs.TempFile("");
            kb.SaveToFile(file);

            // Lines are trimmed before comparing, so only order and content are checked, not
            // indentation; the final empty entry means the file ends with a blank line.
            Assert.Equal(new[] { "STADT", "HAUS", "FARBE rot", "TEIL DACH", "FORM spitz", "" },
                File.ReadAllLines(file, Expression.encoding).Select(line => line.Trim()));
        }

        [Fact]
        public void ConceptFileAccessWritesSlotsAsAttributesAndElements()
        {
            Concept house = HouseWithRoof();
            // The empty list does not show up in the expected XML, so an empty concept list writes
            // nothing.
            house.AddConceptList(new ConceptList("LISTE"));
            string file = Dialogs.TempFile("");
            new ConceptFileAccess().SaveToFile(house, file);
            // String slots become attributes, while a concept-valued slot becomes an element named
            // after the slot that wraps the concept's own element.
            Assert.Equal("<HAUS FARBE=\"rot\"><TEIL><DACH FORM=\"spitz\" /></TEIL></HAUS>", File.ReadAllText(file));

            // Loading does not rebuild the saved shape: the root becomes a list named HAUS, TEIL
            // becomes its only concept and DACH becomes that concept's only slot.
            ConceptList loaded = new ConceptFileAccess().LoadFromFile(file);
            Assert.Equal("HAUS", loaded.Name);
            Assert.Equal("TEIL", loaded.Concepts.Single().Name);
            Assert.Equal("DACH", loaded.Concepts.Single().Slots.Single().Name);

            // Comments and loose text inside the root are skipped, leaving TEIL as the only
            // concept.
            File.WriteAllText(file, "<HAUS><!-- alt --><TEIL />text</HAUS>");
            Assert.Equal("TEIL", new ConceptFileAccess().LoadFromFile(file).Concepts.Single().Name);
        }

        [Fact]
        public void TransformAppliesIfThenRules()
        {
            ConceptInferenceSystem system = new ConceptInferenceSystem();
            Concept wall = new Concept("WAND");
            wall.AddSlot("FARBE", "?F");
            // ?F binds to "rot" from the instance and is replaced in the consequence, giving WAND
            // with FARBE rot.
            Concept result = system.Transform(Rule("IF-THEN", House("?F"), wall), House("rot"));
            Assert.Equal("WAND", result.Name);
            Assert.Equal("rot", ((Slot)result.Slots.Single()).Value);
            // "->" is accepted as a rule name just like "IF-THEN".
            Assert.Equal("WAND", system.Transform(Rule("->", House("?F"), wall), House("gelb")).Name);
            // The pattern value is a separate string object equal to "rot", so a match here shows
            // that values are compared by content.
            Assert.Equal("WAND", system.Transform(Rule("IF-THEN", House(new string("rot".ToCharArray())), new Concept("WAND")), House("rot")).Name);
        }

        [Fact]
        public void TransformReportsWhatCannotBeApplied()
        {
            ConceptInferenceSystem system = new ConceptInferenceSystem();
            Concept wall = new Concept("WAND");
            wall.AddSlot("FARBE", "?F");
            Concept car = new Concept("AUTO");
            car.AddSlot("FARBE", "rot");
            Concept unbound = new Concept("WAND");
            unbound.AddSlot("HOEHE", "?H");

            // The concept names differ (AUTO against HAUS), so the rule does not apply.
            Assert.Equal("CONCEPT-TRANSFORMATION-NOT-APPLICABLE", system.Transform(Rule("IF-THEN", House("?F"), wall), car).Name);
            // A constant pattern value must equal the instance value, and "blau" does not equal
            // "rot".
            Assert.Equal("CONCEPT-TRANSFORMATION-NOT-APPLICABLE", system.Transform(Rule("IF-THEN", House("blau"), wall), House("rot")).Name);
            // ?H appears only in the consequence, so nothing binds it.
            Assert.Equal("UNBOUND-VARIABLE", system.Transform(Rule("IF-THEN", House("?F"), unbound), House("rot")).Name);
            // A list named UND is not a known rule kind.
            Assert.Equal("NOT-A-KNOWN-CONCEPT-TRANSFORMATION", system.Transform(Rule("UND", House("?F"), wall), House("rot")).Name);
            ConceptList single = new ConceptList("IF-THEN");
            single.Add(wall);
            // A rule list with one entry instead of two is reported before any matching.
            Assert.Equal("TWO-PARAMETERS-EXPECTED", system.Transform(single, House("rot")).Name);

            Concept roundRoof = new Concept("DACH");
            roundRoof.AddSlot("FORM", "rund");
            Concept pattern = new Concept("HAUS");
            pattern.AddSlot("TEIL", roundRoof);
            pattern.AddSlot("FARBE", "?F");
            // FARBE would bind, but matching goes into the concept-valued TEIL slot and FORM rund
            // fails against spitz.
            Assert.Equal("CONCEPT-TRANSFORMATION-NOT-APPLICABLE", system.Transform(Rule("IF-THEN", pattern, wall), HouseWithRoof()).Name);

            // A variable used twice must get the same value both times, and TUER blau conflicts
            // with FARBE rot.
            Concept twice = House("?F");
            twice.AddSlot("TUER", "?F");
            Concept door = House("rot");
            door.AddSlot("TUER", "blau");
            Assert.Equal("CONCEPT-TRANSFORMATION-NOT-APPLICABLE", system.Transform(Rule("IF-THEN", twice, wall), door).Name);
        }
    }

    /// <summary>
    /// L11: InferenceEngine over concept instances built on the network's nodes.
    /// </summary>
    public class ConceptsTests
    {
        /// <summary>
        /// Symbols are added to this network, so GetNode("?V") in a test finds the same node that C
        /// created.
        /// </summary>
        readonly SemanticNetwork m_Net = new SemanticNetwork(Expression.encoding);

        /// <summary>
        /// Reads slots in pairs, slot name first and concept value second, so a null value gives a
        /// slot with no value.
        /// </summary>
        Concepts.Concept C(string name, params object[] slots)
        {
            Concepts.Concept concept = new Concepts.Concept();
            concept.ConceptName = m_Net.AddSymbol(name);
            for (int i = 0; i < slots.Length; i += 2)
            {
                Concepts.SlotValuePair svp = new Concepts.SlotValuePair();
                svp.SlotName = m_Net.AddSymbol((string)slots[i]);
                svp.SlotValue = (Concepts.Concept)slots[i + 1];
                concept.SlotValuePairs.Add(svp);
            }
            return concept;
        }

        [Fact]
        public void MatchBindsVariablesAndApplyRewritesTheInstance()
        {
            Concepts.InferenceEngine engine = new Concepts.InferenceEngine(m_Net);
            Concepts.Concept left = C("A", "X", C("?V"));
            Concepts.Concept right = C("B", "Y", C("?V"));
            Concepts.Concept instance = C("A", "X", C("1"), "Z", C("2"));

            // A successful match returns a list of bindings, and a failed one returns null.
            List<Concepts.Binding> bindings = engine.Match(left, instance);
            Assert.Equal("1", engine.FindBinding(m_Net.GetNode("?V"), bindings).ToString());
            // Apply takes the name and slots from the right side with ?V replaced by 1, carries
            // over Z, which the left side did not name, and drops X.
            Assert.Equal("(B (Y 1) (Z 2))", engine.Apply(left, right, instance, bindings).ToString());
        }

        [Fact]
        public void MatchFailsOnAnotherConceptOrAMissingSlot()
        {
            Concepts.InferenceEngine engine = new Concepts.InferenceEngine(m_Net);
            // Each of these fails: a different concept name, a missing slot name, a different
            // nested concept name, or a different nested constant.
            Assert.Null(engine.Match(C("A", "X", C("?V")), C("B", "X", C("1"))));
            Assert.Null(engine.Match(C("A", "X", C("?V")), C("A", "Z", C("1"))));
            Assert.Null(engine.Match(C("A", "X", C("B", "Y", C("1"))), C("A", "X", C("C", "Y", C("1")))));
            Assert.Null(engine.Match(C("A", "X", C("B", "Y", C("1"))), C("A", "X", C("B", "Y", C("2")))));
        }

        [Fact]
        public void MatchComparesARepeatedVariableAndAcceptsASlotWithoutValue()
        {
            Concepts.InferenceEngine engine = new Concepts.InferenceEngine(m_Net);
            Concepts.Concept twice = C("A", "X", C("?V"), "Y", C("?V"));
            // X binds ?V to 1, and Y then brings 2, which conflicts.
            Assert.Null(engine.Match(twice, C("A", "X", C("1"), "Y", C("2"))));
            // The repeated variable yields one binding, not two.
            Assert.Single(engine.Match(twice, C("A", "X", C("1"), "Y", C("1"))));
            // A pattern slot without a value matches any value and binds nothing, so the result is
            // empty rather than null.
            Assert.Empty(engine.Match(C("A", "X", null), C("A", "X", C("1"))));
        }
    }
}
