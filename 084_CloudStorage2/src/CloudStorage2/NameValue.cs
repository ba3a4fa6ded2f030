/*
 * A sealed StringPair2 subtype whose two-string constructor forwards both to the base.
 */
using CloudStorage2;
namespace CloudStorage2 {


    internal sealed class NameValue : StringPair2 {

        public NameValue()
        {
        }
        public NameValue(string a, string b) : base(a, b)
        {
        }
    }

}
