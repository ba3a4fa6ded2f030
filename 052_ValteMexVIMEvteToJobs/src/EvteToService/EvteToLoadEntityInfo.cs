using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Logging;
using ValteMex.VIM.Common.EvteToAPI;
using ValteMex.VIM.Contract;
using ValteMex.VIM.EvteTo.Util;
using ValteMex.VIM.EvteTo.Util.EvteToEntities;

namespace ValteMex.VIM.EvteTo.Jobs.EvteToService
{
  /// <summary>
  /// Class for parsing of a evteto object.
  /// </summary>
  /// <typeparam name="TVMwareClass">Concreat evteto class</typeparam>
  internal class EvteToLoadEntityInfo<TVMwareClass> where TVMwareClass : IVMwManagedObject, new()
  {
    private static Log log = new Log();

    readonly string ClassName;
    readonly Func<IEnumerable<EvteToObject>> ObjectProvider;

    public EvteToLoadEntityInfo(string className, Func<IEnumerable<EvteToObject>> objectProvider)
    {
      if (string.IsNullOrEmpty(className))
      {
        throw new ArgumentException("className");
      }

      if (objectProvider == null)
      {
        throw new ArgumentException("objectProvider");
      }

      this.ClassName = className;
      this.ObjectProvider = objectProvider;
    }

    /// <summary>
    /// Gets perticular EvteTo entity.
    /// </summary>
    /// <returns>List of evteto objects.</returns>
    public List<TVMwareClass> GetEntities()
    {
      // The provider is called again on each call, so each call re-reads the current objects.
      return GetEntities(this.ProceedResults);
    }

    internal List<TVMwareClass> GetEntities(Func<Dictionary<string, List<EvteToObject>>, List<TVMwareClass>> transformation)
    {
      IEnumerable<EvteToObject> objects = this.ObjectProvider();

      // Only objects whose ClassName equals this.ClassName match.
      List<EvteToObject> listOfEntities = objects
        .Where(item => string.Equals(this.ClassName, item.ClassName)).ToList();

      var transformedData = new Dictionary<string, List<EvteToObject>>();
      // The dictionary holds only this class's key, mapped to the filtered objects.
      transformedData.Add(this.ClassName, listOfEntities);

      return transformation(transformedData);
    }

    /// <summary>
    /// Reads all data with vCenterData.
    /// </summary>
    /// <param name="transformedData">Data object with all EvteTo data</param>
    /// <returns>List of EvteTo managed entities with IP</returns>
    List<TVMwareClass> ProceedResults(Dictionary<string, List<EvteToObject>> transformedData)
    {
      var result = new List<TVMwareClass>();

      EvteToResultHelper.ProceedVellaTroObject(this.ClassName, transformedData, result);

      return result;
    }
  }
}
