/*
 * Base for pollers that keep a target address and build type-description arrays whose first
 * element is the type name and the rest its property names, e.g. ("HostSystem", {"name"}) gives
 * {"HostSystem", "name"}.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.VIM.Common;
using ValteMex.VIM.Common.EvteToAPI;
using ValteMex.VIM.EvteTo.Util;
using ValteMex.VIM.EvteTo.Util.EvteToEntities;
using ValteMex.VIM.EvteTo.Util.EvteToService;

namespace ValteMex.VIM.EvteTo.Jobs.EvteToService
{
  public abstract class EvtetoPollerBase 
  {
    protected string Address { get; set; }


    public EvtetoPollerBase(string address)
    {
      this.Address = address;
    }

    protected string[] MakeTypeInfo(string type, ICollection<string> properties)
    {
      var result = new List<string>(1 + properties.Count);
      result.Add(type);
      result.AddRange(properties);
      return result.ToArray();
    }
  }
}
