/*
 * Holds the root node of a polled wireless tree: the controller, its access points, and the rogue
 * devices attached directly to it. Its scalar values live in the base class property store under
 * the keys in the nested Property class. The static tables list which keys count as current
 * statistics and what column name each key maps to in the NPM_ naming.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace ValteMex.Wireless.Pollers.Models
{
    [Serializable]
    [DebuggerDisplay("WLController - IP: {IPAddress}, Name: {Name}, Children: {Children.Count}")]
    public class WLController : WLModelBase, IRootModel
    {
        /// <summary>
        /// Gets or Sets the Access Point Children of this Controller.
        /// </summary>
        [DataMember]
        public List<WLAccessPoint> AccessPoints { get; set; }        

        /// <summary>
        /// Gets or Sets the Rogue children not explicitly assigned to an Access Point
        /// </summary>
        [DataMember]
        public List<WLRogue> Rogues { get; set; }

        /// <summary>
        /// Yields every access point first and then every rogue; both lists are read only when the
        /// sequence is enumerated, not when the getter is called.
        /// </summary>
        public override IEnumerable<WLModelBase> Children
        {
            get
            {
                foreach (var accessPoint in AccessPoints)
                    yield return accessPoint;

                foreach (var rogue in Rogues)
                    yield return rogue;
            }
        }

        /// <summary>
        /// Gets the default values for the Controller
        /// </summary>
        public WLController()
        {
            // Both lists start empty and non-null, which Children relies on; assigning null to
            // either property would make enumerating Children throw.
            AccessPoints = new List<WLAccessPoint>();
            Rogues = new List<WLRogue>();
   
        }
        /// <summary>
        /// Each of these values reads from the property store with null as the default, so an unset
        /// Name, IPAddress or Model returns null.
        /// </summary>
        public virtual string Name { get { return GetPropertyValue<string>(Property.Name, null); } set { SetPropertyValue(Property.Name, value); } }
        public virtual string IPAddress { get { return GetPropertyValue<string>(Property.IPAddress, null); } set { SetPropertyValue(Property.IPAddress, value); } }
        public virtual string Model { get { return GetPropertyValue<string>(Property.Model, null); } set { SetPropertyValue(Property.Model, value); } }

        /// <summary>
        /// Translates each property key to its NPM_ column name; Model maps to ModelName rather
        /// than to a Controller_ prefixed name.
        /// </summary>
        public static Dictionary<string, string> WirelessToNpmColumnMapping = new Dictionary<string, string>
        {
            { Property.Name, Property.NPM_Name },
            { Property.IPAddress, Property.NPM_IPAddress },
            { Property.Model , Property.NPM_Model}
        };

        /// <summary>
        /// Lists all three property keys.
        /// </summary>
        public static string[] CurrentStatisticsColumns = new string[] { WLController.Property.Name, WLController.Property.IPAddress, WLController.Property.Model };

        public static class Property
        {
            public const string Name = "Name";
            public const string IPAddress = "IPAddress";
            public const string Model = "Model";
            public const string NPM_Name = "Controller_Name";
            public const string NPM_IPAddress = "Controller_IPAddress";
            public const string NPM_Model = "ModelName";
        }
    }
}
