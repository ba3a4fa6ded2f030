/*
 * Maps case-sensitive type literals to CLR types and back; "password" only has a lowercase form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PolicyExecutor;

namespace AutomationManager.Workflow.Utilities
{
  public static class TypeNamesHelper
  {
    private static readonly Dictionary<string, Type> _typeNamesDictionary;

    static TypeNamesHelper()
    {
      _typeNamesDictionary = new Dictionary<string, Type>()
      {
        { "string", typeof(string) },
        { "String", typeof(string) },
        { "number", typeof(double) },
        { "Number", typeof(double) },
        { "date", typeof(DateTime) },
        { "Date", typeof(DateTime) },
        { "password", typeof(Password) }
      };
    }

    public static Type GetTypeByLiteral(this string literal)
    {
      // Any literal not in the table throws KeyNotFoundException, for example "STRING".
      return _typeNamesDictionary[literal];
    }

    public static string GetLiteralByType(this Type type)
    {
      // Returns the first matching key the dictionary enumerates, so string may come back as
      // "string" or "String". An unmapped type throws InvalidOperationException.
      return _typeNamesDictionary.Keys.First(k => GetTypeByLiteral(k) == type);
    }
  }
}
