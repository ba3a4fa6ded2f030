/*
 * Holds an XML declaration's version, encoding and standalone flag, defaulting to 1.0, utf-8 and
 * true, with getters, a reset to those defaults and a shallow clone.
 */
namespace CloudStorage2
{
    internal sealed class XmlDeclaration: BaseStream
    {
       private string version;
       private string encoding;
       private bool standalone;
       public XmlDeclaration(): base()
       {
          version = "1.0";
          encoding = "utf-8";
          standalone = true;
          return;
       }
       public void Reset()
       {
          version = "1.0";
          encoding = "utf-8";
          standalone = true;
          return;
       }
       public string GetVersion()
       {
          return this.version;
       }
       public string GetEncoding()
       {
          return encoding;
       }
       public bool IsStandalone()
       {
          return this.standalone;
       }
       public bool HasEmptyVersion()
       {
          // Length is never negative, so this is true only for an empty version string.
          return this.version.Length <= 0;
       }
       public override object Clone()
       {
          // A shallow copy is enough because every field is a bool or an immutable string.
          return this.MemberwiseClone();
       }
    }
}
