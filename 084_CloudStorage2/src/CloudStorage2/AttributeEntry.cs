using System;
using CloudStorage2;

namespace CloudStorage2{
internal sealed class AttributeEntry : BaseStream {

  internal string Name; //The name of the attribute
  internal string Value; //The type of the attribute
  internal string Prefix; //The prefix of the attribute (may be empty)
  internal string RawValue; //The value of the attribute
  
  /// <summary>
  /// Arguments are in the order name, type, prefix, then the attribute's value.
  /// </summary>
  public AttributeEntry(string name, string value, string prefix, string rawValue) {
    Name=name;Value=value;Prefix=prefix;RawValue=rawValue;
  }

  /// <summary>
  /// Creates a new attribute.
  /// </summary>
  public AttributeEntry() {
    // Empty strings rather than null let ToString and Matches run on a default-constructed
    // attribute.
    Name="";Value="";Prefix="";RawValue="";
  }

  /// <summary>
  /// Returns the name of the attribute.
  /// </summary>
  /// <value> The name of the attribute. </value>
  public string GetName() {
  
    return Name;
  }

  /// <summary>
  /// Returns the type of the attribute.
  /// </summary>
  /// <value> The type of the attribute as provided by the service. </value>
  public string GetValue() {
  
    return Value;
  }

  /// <summary>
  /// Sets the type of the attribute.
  /// </summary>
  /// <param name='value'> The type of the attribute. </param>
  public void SetValue(string value) {
  
    Value=value;
  }

  /// <summary>
  /// Returns the XML prefix of the attribute.
  /// </summary>
  /// <value> IXML prefix of the attribute, or an empty string if not applicable. </value>
  public string GetPrefix() {

    return Prefix;
  }

  /// <summary>
  /// Returns the value of the attribute.
  /// </summary>
  /// <value> The value of the attribute. </value>
  public string GetRawValue() {
  
    return RawValue;
  }

  public string AttributeName() { return GetName(); }
  public string PrefixText() { return GetPrefix(); }
  public string ValueText() { return GetValue(); }
  public string RawText() { return GetRawValue(); }
  public void ChangeValue(string value) { SetValue(value); }

  /// <summary>
  /// Returns whether the passed in name is equal to the name of this attribute.
  /// The name can be the fully qualified QName.
  /// For instance, "xmlns:cp=".../metadata/" would return
  /// True if the attribute name is "xmlns"
  /// or "xmlns:cp" but not if the name is "xmlns=".../metadata/"
  /// </summary>
  /// <returns> True if name matches the name of this attribute.
  /// <param name='name'> The name to be compared. </param>
  public bool Matches(string name) {
  
    // Only a colon after the first character counts as a prefix separator. "cp:id" is compared
    // against Prefix + ":" + Name, while ":id" or "id" is compared against the bare Name. Both
    // comparisons are ordinal and case-sensitive.
    if (name.IndexOf(":", System.StringComparison.Ordinal)>0) {
      return (name.Equals((Prefix + ":" + Name)));
    }
    return (name.Equals(Name));
  }

// Compares two attributes. The attributes are equal if they have the same
// name and type. The prefix and value do not matter.
  public override bool Equals(object obj) {
    // A string argument is treated as a name to match, so Equals("cp:id") behaves like
    // Matches("cp:id").
    if (obj is string) {
      return this.Matches((string)obj);
    }
    else if (obj is AttributeEntry) {
      AttributeEntry other=(AttributeEntry)obj;
      // Only the name and the type in Value take part; Prefix and RawValue are ignored.
      return (Value.Equals(other.Value) && Name.Equals(other.Name));
    }
    return base.Equals(obj);
  }

  public override int GetHashCode() {

    return base.GetHashCode();
  }

  /// <summary>
  /// Converts an attribute to a string. Example: dt:b.type="1"
  /// <returns> The string representation of the attribute. </returns>
  public override string ToString() {
    TextBuilder2 builder=new TextBuilder2();
    // An empty Prefix adds no "prefix:" text, so the output starts at the name.
    if (Prefix.Length>0) {
      builder.Add((Prefix + ":"));
    }
    // Pick the quote that does not appear in RawValue. For example, a"b renders as name='a"b', and
    // ab renders as name="ab".
    char quote=(RawValue.IndexOf("\"", System.StringComparison.Ordinal)>=0 ? '\'' : '"');
    builder.Add((Name + "=" + quote + RawValue + quote));
    return builder.AsString();
    
  }

  /// <summary>
  /// Creates a duplicate of this attribute.
  /// <returns> Clone of the attribute. </returns>
  public override object Clone() {

    // The copy shares the same string references, and because strings are immutable, setting a
    // field on one copy does not change the other.
    return this.MemberwiseClone();
  }
}
}
