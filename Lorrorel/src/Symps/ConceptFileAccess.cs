/*
 * Saves a concept to an XML file and loads a list of concepts back from one. When saving, each
 * string slot becomes an attribute on the concept's element, a nested concept becomes a child
 * element wrapping its own element, and any other value becomes a placeholder element. When
 * loading, the file's root element becomes the list, and each element under it becomes one
 * concept.
 */
using System;
using System.Xml;

namespace Symps
{


	public class ConceptFileAccess
	{
		public void SaveToFile(Concept concept, String filename)
		{

			XmlTextWriter textWriter = new XmlTextWriter(filename,null);
			try
			{
				WriteConcept(textWriter, concept);
			}
			finally
			{
				// Closing in finally releases the file even when writing throws.
				textWriter.Close();
			}
		}

		public void WriteConcept( XmlTextWriter writer, Concept concept)
		{
			writer.WriteStartElement(concept.Name);
			foreach (CustomSlot slot in concept.Slots)
			{
				WriteCustomSlot(writer, slot);
			}
			writer.WriteEndElement();
		}

		private void WriteCustomSlot(XmlTextWriter writer, CustomSlot slot)
		{
			// A ConceptList slot is left out, since nothing here writes one.
			Slot s = slot as Slot;
			if (s == null)
				return;
			if (s.Value is string)
				WriteSlotAsAttribute(writer, s);
			else
				WriteSlotAsNode(writer, s);
		}

		public void WriteSlotAsAttribute(XmlTextWriter writer, Slot slot)
		{
			writer.WriteAttributeString(slot.Name, (string)slot.Value);
		}

		public void WriteSlotAsNode(XmlTextWriter writer, Slot slot)
		{
			object s = slot.Value;
			if (s is Concept)
			{
				writer.WriteStartElement(slot.Name);
				WriteConcept(writer, (Concept)s);
				writer.WriteEndElement();
			}
			else
			{
				writer.WriteElementString(slot.Name, "???");
			}
		}

		public ConceptList LoadFromFile(String filename)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, loading fetches no external DTDs or entities.
			doc.XmlResolver = null;
			doc.Load(filename);
			
			XmlElement root = doc.DocumentElement;
			
			return ReadConceptList(root);
		}

		public Concept ReadConcept(XmlNode node)
		{
			Concept concept = new Concept(node.Name);

			foreach(XmlAttribute attr in node.Attributes)
			{
				concept.AddSlot(attr.Name,attr.Value);
			}

			// Every child node, of any type, becomes a slot named after the node and holding its
			// Value, so a text node gives a slot named #text.
			foreach(XmlNode child in node.ChildNodes)
			{

				concept.AddSlot(child.Name, child.Value);
			}
			return concept;
		}

		public ConceptList ReadConceptList(XmlNode node)
		{
			ConceptList conceptList = new ConceptList(node.Name);
			foreach (XmlNode child in node.ChildNodes)
			{
				// Comments and text under the root are no concepts.
				if (child.NodeType != XmlNodeType.Element)
					continue;
				Concept newConcept = ReadConcept(child);
				conceptList.Add(newConcept);
			}
			return conceptList;
		}
	}
}
