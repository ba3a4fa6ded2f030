/*
 * Holds a domain name with its label array and label count, all set by the constructor.
 */
namespace CloudStorage2
{
	internal sealed class DomainLabels
	{
		internal static char[] Separators;
		public string	Name	= "";
		public int		LabelCount	= 0;
		public string[]	Labels	= new string[0];
		internal DomainLabels(string name, string[] labels)
		{
			Name = name;
			LabelCount = labels.Length;
			Labels = labels;
		}
	}
}
