namespace CloudStorage2;

using System;

/// <summary>
/// This class wraps an attribute.
/// </summary>
internal sealed class NodeAttribute : BaseCertificate
{
    internal string LocalName;
    internal string Scope;
    internal string Prefix;
    internal string Value;

    /// <summary>
    /// Creates an attribute.
    /// </summary>
    /// <param name="localName">The name of this attribute.</param>
    /// <param name="scope">The scope of this attribute.</param>
    /// <param name="prefix">The prefix portion of this attribute name.</param>
    /// <param name="value">The value of this attribute.</param>
    public NodeAttribute(string localName, string scope, string prefix, string value)
    {
        this.LocalName = localName;
        this.Scope = scope;
        this.Prefix = prefix;
        this.Value = value;
    }

    /// <summary>
    /// Creates an attribute.
    /// </summary>
    public NodeAttribute()
    {
        this.LocalName = "";
        this.Scope = "";
        this.Prefix = "";
        this.Value = "";
    }

    public string GetLocalName()
    {
        return this.LocalName;
    }

    public void SetScope(string aValue)
    {
        this.Scope = aValue;
    }

    public string GetPrefix()
    {
        return this.Prefix;
    }

    public string GetValue()
    {
        return this.Value;
    }

    /// <summary>
    /// Indictaes if <i>name</i> identify this attribute.
    /// </summary>
    /// <param name="name">The name to match.</param>
    /// <returns>True if matches, false otherwise.</returns>
    public bool Matches(string name)
    {
        if (name.IndexOf(":", StringComparison.Ordinal) > 0)
        {
            return name.Equals(this.Prefix + ":" + this.LocalName);
        }
        return name.Equals(this.LocalName);
    }

    /// <summary>
    /// Compares this object to <i>obj</i>.
    /// </summary>
    /// <param name="obj">The object or name to compare.</param>
    /// <returns>True if this object matches <i>obj</i>.</returns>
    public override bool Equals(object obj)
    {
        if (obj is string)
        {
            return this.Matches((string)obj);
        }
        if (obj is NodeAttribute)
        {
            NodeAttribute a = (NodeAttribute)obj;
            return this.Scope.Equals(a.Scope) && this.LocalName.Equals(a.LocalName);
        }
        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// Formats this attribute as XML.
    /// </summary>
    /// <returns>The XML/String representation of this attribute.</returns>
    public override string ToString()
    {
        TextBuilder b = new TextBuilder();
        if (this.Prefix.Length > 0)
        {
            b.Add(this.Prefix + ":");
        }
        char c = '\'';
        if (this.Value.IndexOf("\"", StringComparison.Ordinal) >= 0)
        {
            c = '\'';
        }
        else
        {
            c = '"';
        }
        b.Add(this.LocalName.ToString() + "=" + c + this.Value + c);
        return b.AsString();
    }

    public override object Clone()
    {
        return this.MemberwiseClone();
    }

}
