
/*
 * An AttributeSequence under its own type, which Pkcs12AttrSet requires of its children.
 */
namespace CloudStorage2
{
	internal sealed class AttributeSetItem : AttributeSequence
	{
		public AttributeSetItem()
		{
		}
	}
}
