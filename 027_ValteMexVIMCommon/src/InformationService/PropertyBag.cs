using System;
using System.Collections.Generic;

namespace ValteMex.InformationService.Contract2
{
    /// <summary>Named values of an indication or an entity, as the information service carries them.</summary>
    [Serializable]
    public class PropertyBag : Dictionary<string, object>
    {
        public PropertyBag()
        {
        }

        public PropertyBag(IDictionary<string, object> properties) : base(properties)
        {
        }

        protected PropertyBag(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
