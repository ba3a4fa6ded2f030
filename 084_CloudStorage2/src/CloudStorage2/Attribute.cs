using System.Text;

namespace CloudStorage2
{
    /*
	* XmlAttribute
	*
	* An attribute is an element occurring within a start-tag of a node.
	* Each attribute has a name (usually of the form qname or ns:qname where ns is a prefix)
	* and a string value. An attribute may also have a URI and local name.
	*/

    internal sealed class Attribute : BaseStream
    {
        // the attribute name
        private string localName;
        private string prefix;
        private bool marked;

        public Attribute() : this("", "")
        {
        }

        public Attribute(string localName, string prefix)
        {
            this.localName = localName;
            this.prefix = prefix;
        }

        public string LocalName()
        {
            return this.localName;
        }

        public string Prefix()
        {
            return this.prefix;
        }

        public bool IsMarked()
        {
            return this.marked;
        }

        public void SetMarked(bool b)
        {
            this.marked = b;
        }

        public override bool Equals(object o)
        {
            if (o is string)
            {
                string other = (string)o;
                if (other.IndexOf(":", System.StringComparison.Ordinal) > 0)
                {
                    return (this.prefix + ":" + other).Equals(this.prefix + ":" + this.localName);
                }
                else return other.Equals(this.localName);
            }
            else
            {
                return base.Equals(o);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // the string form used in node.ToString()
        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("xmlns");
            if (this.prefix.Length > 0)
            {
                builder.Append(":" + this.prefix);
            }
            builder.Append("=\"" + this.localName + "\"");
            return builder.ToString();
        }

        // overide Clone to make a copy of node
        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        public bool MatchesValue(string value)
        {
            return StringUtil.EqualsNoCase(this.localName, value);
        }
    }
}
