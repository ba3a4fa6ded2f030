using System;
using System.Collections;
using System.Linq;
using System.Text;


namespace ValteMex.VIM.Common.Helpers
{
	public class LoggingHelper
	{
		/// <summary>
		/// Shortcut for <see cref="DumpObjectProperties(object,bool)"/> method with <c>false</c> for includeNullValues parameter.
		/// </summary>
		public static string DumpObjectProperties(object objectToDump)
		{
			return DumpObjectProperties(objectToDump, false);
		}

		/// <summary>
		/// Iterate all properties of given <paramref name="objectToDump"/>.
		/// </summary>
		/// <param name="objectToDump">Object to iterate.</param>
		/// <param name="includeNullValues">
		/// Include also properties with null or default value? If set to <c>false</c> then only properties with
		/// some meaningful value will be included. If set to <c>true</c> then all properties will be included
		/// (even if they have null or default value.).
		/// </param>
		/// <returns>All properties and them values, separated with a new line symbol.</returns>
		public static string DumpObjectProperties(object objectToDump, bool includeNullValues)
		{
			if (objectToDump == null)
				return "[null]";

			var result = new StringBuilder();
			var type = objectToDump.GetType();

			result.AppendFormat("[{0}]: ", type.Name);

			// Indexers are skipped because GetValue with null arguments would throw for them.
			// Ordinal sorting keeps the output order stable between runs.
			var properties = type.GetProperties()
				 .Where(p => !p.GetIndexParameters().Any())
				 .OrderBy(p => p.Name, StringComparer.Ordinal)
				 .ToList();

			if (properties.Count > 0)
			{
				result.AppendLine("{");
				foreach (var property in properties)
				{
					var val = property.GetValue(objectToDump, null);

					if (val != null)
					{
						// Strings implement IEnumerable but are printed whole, not char by char.
						if (property.PropertyType != typeof (string))
						{
							if (property.PropertyType.GetInterfaces().Any(t => t == typeof (IEnumerable)))
							{
								result.AppendFormat("{0}: [", property.Name);

								// This flag becomes true after the first item,
								// so a separator goes before every item except the first. Items
								// are rendered through Append(object), so null items add nothing.
								var needsSeparator = false;
								foreach (var item in (IEnumerable)val)
								{
									if (needsSeparator)
										result.Append(", ");

									result.Append(item);

									needsSeparator = true;
								}
								result.AppendLine("]");
								// Skips the plain "name: value" line below, since the collection
								// has already been written.
								continue;
							}
						}

						result.AppendFormat("{0}: {1}", property.Name, val);
						result.AppendLine();
					}
					else if (includeNullValues)
					{
						result.AppendFormat("{0}: [null]", property.Name);
						result.AppendLine();
					}
				}
				result.AppendLine("}");
			}
			else
			{
				// A type with no readable non-indexed properties falls back to its own ToString.
				result.AppendLine(objectToDump.ToString());
			}

			return result.ToString();
		}
	}
}
