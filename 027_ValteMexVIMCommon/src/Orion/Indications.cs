using System;
using ValteMex.InformationService.Contract2;

namespace ValteMex.Orion.Core.Common.Indications
{
    public enum IndicationType
    {
        System_InstanceCreated,
        System_InstanceModified,
        System_InstanceDeleted
    }

    /// <summary>A change notification: its type, its own properties and those of the instance it tells about.</summary>
    public interface IIndication
    {
        string IndicationType { get; }

        PropertyBag GetIndicationProperties();

        PropertyBag GetSourceInstanceProperties();
    }

    public static class IndicationHelper
    {
        /// <summary>The type name the indication service knows: System_InstanceDeleted is "System.InstanceDeleted".</summary>
        public static string GetIndicationType(IndicationType indicationType)
        {
            return indicationType.ToString().Replace('_', '.');
        }

        /// <summary>A new indication's own properties: its id and the time it was raised.</summary>
        public static PropertyBag GetIndicationProperties()
        {
            return new PropertyBag
            {
                { "IndicationId", Guid.NewGuid() },
                { "IndicationTime", DateTime.UtcNow }
            };
        }
    }
}
