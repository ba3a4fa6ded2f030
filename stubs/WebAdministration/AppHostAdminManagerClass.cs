// Stand-in for the web server's configuration COM class (CLSID 228FB8F7-FB53-4FD5-8C7B-FF59DE606C5B),
// which Mono cannot activate: the configuration sections of applicationHost.config as elements,
// child elements, collections (the items of a plural element: "sites" holds "site") and properties
// (the attributes).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Microsoft.Web.Administration;

namespace AppHostAdminLibrary
{
    [Guid("228FB8F7-FB53-4FD5-8C7B-FF59DE606C5B")]
    public class AppHostAdminManagerClass : AppHostAdminManager
    {
        public IAppHostElement GetAdminSection(string bstrSectionName, string bstrPath)
        {
            string path;
            XElement element = ApplicationHostConfig.Load(out path).Root;
            foreach (string name in bstrSectionName.Split('/'))
            {
                element = element == null ? null : element.Element(name);
            }
            if (element == null)
            {
                throw new COMException(string.Format("Section '{0}' is not found at '{1}'.", bstrSectionName, bstrPath));
            }
            return new Element(element);
        }

        private class Element : IAppHostElement, IAppHostChildElementCollection
        {
            private readonly XElement m_element;

            public Element(XElement element)
            {
                m_element = element;
            }

            public string Name
            {
                get { return m_element.Name.LocalName; }
            }

            public IAppHostElementCollection Collection
            {
                get { return new ElementCollection(m_element.Elements().Where(e => e.Name.LocalName + "s" == m_element.Name.LocalName).ToList()); }
            }

            public IAppHostPropertyCollection Properties
            {
                get { return new PropertyCollection(m_element.Attributes().ToList()); }
            }

            public IAppHostChildElementCollection ChildElements
            {
                get { return this; }
            }

            uint IAppHostChildElementCollection.Count
            {
                get { return (uint)m_element.Elements().Count(); }
            }

            IAppHostElement IAppHostChildElementCollection.this[object cIndex]
            {
                get
                {
                    List<XElement> children = m_element.Elements().ToList();
                    XElement child = cIndex is string ? m_element.Element((string)cIndex) : children.ElementAtOrDefault(Convert.ToInt32(cIndex));
                    return child == null ? null : new Element(child);
                }
            }
        }

        private class ElementCollection : IAppHostElementCollection
        {
            private readonly List<XElement> m_items;

            public ElementCollection(List<XElement> items)
            {
                m_items = items;
            }

            public uint Count
            {
                get { return (uint)m_items.Count; }
            }

            public IAppHostElement this[object cIndex]
            {
                get { return new Element(m_items[Convert.ToInt32(cIndex)]); }
            }
        }

        private class PropertyCollection : IAppHostPropertyCollection
        {
            private readonly List<XAttribute> m_attributes;

            public PropertyCollection(List<XAttribute> attributes)
            {
                m_attributes = attributes;
            }

            public uint Count
            {
                get { return (uint)m_attributes.Count; }
            }

            public IAppHostProperty this[object cIndex]
            {
                get
                {
                    XAttribute attribute = cIndex is string ? m_attributes.FirstOrDefault(a => a.Name.LocalName == (string)cIndex) : m_attributes[Convert.ToInt32(cIndex)];
                    return attribute == null ? null : new Property(attribute);
                }
            }
        }

        private class Property : IAppHostProperty
        {
            private readonly XAttribute m_attribute;

            public Property(XAttribute attribute)
            {
                m_attribute = attribute;
            }

            public string Name
            {
                get { return m_attribute.Name.LocalName; }
            }

            public string StringValue
            {
                get { return m_attribute.Value; }
            }
        }
    }
}
