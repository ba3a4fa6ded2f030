namespace CloudStorage2;

using System;

/// <summary>
/// This class wraps a namespace declaration.
/// </summary>
internal sealed class NamespaceDeclaration : BaseCertificate
{

    /// <summary>
    /// The value (URI) of this namespace declaration.
    /// </summary>
    private string uri;

    /// <summary>
    /// The prefix portion of this namespace declaration.
    /// </summary>
    private string prefix;

    /// <summary>
    /// Flag to indicate if this declaration is marked.
    /// </summary>
    private bool marked;

    public NamespaceDeclaration()
        : this("", "")
    {
    }

    /// <summary>
    /// Create new instance
    /// </summary>
    /// <param name="value">Namespace URI</param>
    /// <param name="prefix">Namespace prefix, blank for default</param>
    public NamespaceDeclaration(string value, string prefix)
    {
        this.uri = value;
        this.prefix = prefix;
    }

    /// <summary>
    /// Returns the value (URI) of this namespace declaration.
    /// </summary>
    public string GetUri()
    {
        return uri;
    }

    /// <summary>
    /// Returns the prefix portion of this namespace declaration.
    /// </summary>
    public string GetPrefix()
    {
        return prefix;
    }

    /// <summary>
    /// Gets the flag that indicates if this namespace declaration is marked.
    /// </summary>
    public bool IsMarked()
    {
        return marked;
    }

    /// <summary>
    /// Sets the flag that indicates if this namespace declaration is marked.
    /// </summary>
    public void SetMarked(bool value)
    {
        marked = value;
    }

    /// <summary>
    /// Compares this object or String with another value.
    /// </summary>
    /// <param name="o">a String or Object to compare</param>
    /// <returns>True if the values match.</returns>
    public override bool Equals(object o)
    {
        if (o is string)
        {
            string b = (string)o;
            if (b.IndexOf(":", StringComparison.Ordinal) > 0)
            {
                return (this.prefix + ":" + b).Equals(this.prefix + ":" + this.uri);
            }
            else
            {
                return b.Equals(this.uri);
            }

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

    /// <summary>
    /// Formats this namespace declaration as XML.
    /// </summary>
    public override string ToString()
    {
        TextBuilder a = new TextBuilder();
        a.Add("xmlns");
        if (prefix.Length > 0)
        {
            a.Add(":" + prefix);
        }
        a.Add("=\"" + uri + "\"");
        return a.AsString();
    }

    public override object Clone()
    {
        return this.MemberwiseClone();
    }

    public bool MatchesUri(string value)
    {
        return ByteArrayHelper.SameIgnoringCase(uri, value);
    }
}
