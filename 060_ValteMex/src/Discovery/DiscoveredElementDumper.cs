/*
 * Renders a DiscoveredItem tree in one of two forms: as XML through an XmlTextWriter, or as
 * indented text through a TextWriter. Each public entry checks its arguments and hands the root to
 * a private recursive walker. The walker visits every property of the item: plain values are
 * written directly, and collections and nested DiscoveredItem values are descended into. A
 * property declared as DiscoveredEndpoint is printed as a placeholder instead of being walked. The
 * XML walker passes one DefaultValueDictionary through the whole recursion, so value-type
 * properties equal to their type's default can be left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Discovery.Contract;
using System.Xml;
using System.IO;
using System.Collections;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Logging;
using ValteMex.Orion.Discovery.Contract.Interfaces;
using ValteMex.Common.Security;
using ValteMex.Orion.Core.Common.i18n;
using ValteMex.Orion.Discovery.Contract.Enums;

namespace ValteMex.Discovery
{
	/// <summary>
	/// Tool for pumping DiscoveryElement structure into Xml or dump it as text
	/// </summary>
    public static class DiscoveredElementDumper
	{
		public static void DumpXml(XmlTextWriter writer, DiscoveredItem e, bool propertiesAsAttributes)
		{
			if (writer == null) throw new ArgumentNullException("writer");
			if (e == null) throw new ArgumentNullException("e");

			// One dictionary serves the whole tree, so every level of the recursion looks up
			// defaults through the same instance.
			DefaultValueDictionary defaultValues = new DefaultValueDictionary();

			DumpElementXml(writer, e, propertiesAsAttributes, defaultValues);
        }

		private static void DumpElementXml(XmlTextWriter writer, DiscoveredItem e, bool propertiesAsAttributes, DefaultValueDictionary defaultValues)
		{
			writer.WriteStartElement(e.ElementName);
			// Scalar properties go in a first pass and child content in a second. When
			// propertiesAsAttributes is true, attributes must be written before any child element
			// of the open element.
			foreach (var p in e.Properties.Where(p => p.IsCollection == false && typeof(DiscoveredItem).IsAssignableFrom(p.Type) == false))
			{
				object defaultvalue;

				if (p.Type.IsValueType == true)
				{
					// If the dictionary yields 0 for int, an int property holding 0 writes nothing
					// at all.
					defaultvalue = defaultValues.GetDefaultValueForType(p.Type);
					// A null value in a nullable value-type property is skipped like a default.
					if (p.Value == null || p.Value.Equals(defaultvalue) == true)
					{
						continue;	// skip dumping of same as default
					}
				}
				else
				{
					if (p.Value == null)
						continue;	// don't bother dumping null values
				}


				if (propertiesAsAttributes == true)
				{
					// Attribute and element names come straight from property names, and values
					// are their ToString text.
					writer.WriteAttributeString(p.Name, p.Value.ToString());
				}
				else
				{
					writer.WriteStartElement(p.Name);
					writer.WriteValue(p.Value.ToString());
					writer.WriteEndElement();
				}
			}

			foreach (var p in e.Properties.Where(p => p.IsCollection == true || typeof(DiscoveredItem).IsAssignableFrom(p.Type) == true))
			{
				if (p.IsCollection == true)
				{
                    IList col = (IList)p.Value;
                    // An empty collection writes nothing, not even the wrapper element. Otherwise
                    // every entry is nested inside one wrapper named after the property. Each
                    // entry must be a DiscoveredItem, or the foreach cast throws.
                    if (col.Count != 0)
                    {
                        writer.WriteStartElement(p.Name);
                        foreach (DiscoveredItem val in col)
                        {
                            DumpElementXml(writer, val, propertiesAsAttributes, defaultValues);
                        }
                        writer.WriteEndElement();
                    }
				}
				else if (typeof(DiscoveredItem).IsAssignableFrom(p.Type) == true)
				{
					if (p.Value != null)
					{
						if (p.Type != typeof(DiscoveredEndpoint))	// don't resolve to prevent cyclic references
						{
							// A nested item gets no wrapper named after the property; its element
							// is named by its own ElementName.
							DumpElementXml(writer, (DiscoveredItem)p.Value, propertiesAsAttributes, defaultValues);
						}
						else
						{
							writer.WriteStartElement(p.Name);
							// The check matches the declared type exactly, so only properties
							// declared as DiscoveredEndpoint get this text, which carries the
							// endpoint's Name.
							writer.WriteValue(string.Format("reference to [{0}] - [{1}]", p.Type.Name, ((DiscoveredEndpoint)p.Value).Name));
							writer.WriteEndElement();
						}
					}
				}

			}
			writer.WriteEndElement();
		}

		public static void Dump(TextWriter writer, DiscoveredItem e)
		{
			if (writer == null) throw new ArgumentNullException("writer");
			if (e == null) throw new ArgumentNullException("e");

			// The root is printed at indent level 0, and the whole dump ends with one dashed
			// separator line.
			DumpElement(writer, e, 0);
			writer.WriteLine("-----------------------------------");
		}

		private static void DumpElement(TextWriter writer, DiscoveredItem e, int level)
		{
			int i;
			IList items;

			// Unlike the XML walker, nothing is skipped here: null values print as null and
			// default values are printed too.
			foreach (var p in e.Properties)
			{
				if (p.IsCollection == true)
				{
					items = (IList)p.Value;

					i = 0;
					foreach (var item in items)
					{
						// Each entry prints as Name[index] : { with the index counting from 0,
						// then its properties one level deeper, then a closing brace. The doubled
						// braces are escapes, because WriteLineWithIndent formats every line with
						// string.Format rules.
						WriteLineWithIndent(writer, level, "{0}[{1}] : {{", p.Name, i++);
						DumpElement(writer, (DiscoveredItem)item, level + 1);
						WriteLineWithIndent(writer, level, "}}");
					}
				}
				else if (typeof(DiscoveredItem).IsAssignableFrom(p.Type) == true)
				{
					if (p.Value != null)
					{
						if (p.Type != typeof(DiscoveredEndpoint))
						{
							WriteLineWithIndent(writer, level, "{0} : {{", p.Name);
							DumpElement(writer, (DiscoveredItem)p.Value, level + 1);
							WriteLineWithIndent(writer, level, "}}");
						}
						else
						{
							// Endpoint properties print only a <reference> marker, mirroring the
							// XML walker's choice not to descend into them.
							WriteLineWithIndent(writer, level, "{0} : <reference>",p.Name);
						}
					}
					else
					{
						WriteLineWithIndent(writer, level, "{0} : null", p.Name);
					}
				}
				else
				{
					WriteLineWithIndent(writer, level, "{0} : {1}", p.Name, p.Value != null ? p.Value.ToString() : "null");
				}
			}
		}

		// indents output about multiplier of 4 spaces 
		private static void WriteLineWithIndent(TextWriter writer, int level, string format, params object[] args)
		{
			if (level > 0)
			{
                // Level n prefixes 4n spaces, so level 2 puts 8 spaces before the formatted text.
                for (int i = 0; i < level; ++i)
					writer.Write("    ");
			}
			writer.WriteLine(format, args);
		}
    }
}
