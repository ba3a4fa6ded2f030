/*
 * Describes a discovery import for one profile as an indication. It carries the profile ID and a
 * mapping keyed by discovery node ID. GetSourceInstanceProperties splits the mapping into two
 * parallel arrays and serializes them as data-contract XML. It then Base64-encodes that text into
 * a single VimItems property, so the whole mapping travels as one string value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using ValteMex.InformationService.Contract2;
using ValteMex.Orion.Core.Common.Indications;

namespace ValteMex.VIM.Common.Notification
{
    public class DiscoveryImportVimIndication : IIndication
    {
        private int profileID;
        private IndicationType indicationType;
        /// <summary>
        /// Kept by reference, not copied: changes the caller makes to the dictionary before
        /// GetSourceInstanceProperties show up in its output, and a null dictionary makes that
        /// method throw at Count.
        /// </summary>
        private Dictionary<int, int> OrionNodeIDs;

        public DiscoveryImportVimIndication(IndicationType indicationType, int profileID, Dictionary<int, int> mapDiscoveryNodeToOrionNode)
        {
            this.indicationType = indicationType;
            this.profileID = profileID;
            this.OrionNodeIDs = mapDiscoveryNodeToOrionNode;
        }

        #region IIndication Members

        public PropertyBag GetIndicationProperties()
        {
            return IndicationHelper.GetIndicationProperties();
        }

        public PropertyBag GetSourceInstanceProperties()
        {
            var properties = new PropertyBag();

            properties.Add("VimImportProfileID", profileID);

            var discoveryNodes = new int[OrionNodeIDs.Count];
            var orionNodes = new int[OrionNodeIDs.Count];

            // One pass fills both arrays, so index i of DiscoveryNodes pairs with index i of
            // OrionNodes; {5→12, 7→30} gives [5, 7] and [12, 30], in the dictionary's enumeration
            // order.
            int count = 0;
            foreach (var node in OrionNodeIDs)
            {
                discoveryNodes[count] = node.Key;
                orionNodes[count] = node.Value;
                count++;
            }

            var myDict = new MyDictionary()
                             {
                                 DiscoveryNodes = discoveryNodes,
                                 OrionNodes = orionNodes,
                             };

            using (var stream = new MemoryStream())
            {
                var serializer = new DataContractSerializer(typeof(MyDictionary));

                serializer.WriteObject(stream, myDict);
                // The writer leaves the position at the end, so it is rewound before reading the
                // XML back as text.
                stream.Position = 0;
                using (var sr = new StreamReader(stream))
                {
                    // Encoding.ASCII turns any non-ASCII character into '?' before the bytes are
                    // Base64-encoded.
                    var encoded = Convert.ToBase64String(Encoding.ASCII.GetBytes(sr.ReadToEnd()));

                    properties.Add("VimItems", encoded);
                }
            }

            return properties;
        }

        #endregion

        public string IndicationType
        {
            get
            {
                return IndicationHelper.GetIndicationType(indicationType);
            }
        }


        /// <summary>
        /// Defines the wire shape of VimItems: whoever decodes it needs the same contract Name and
        /// Namespace to deserialize the two arrays.
        /// </summary>
        [Serializable]
        [DataContract(Name = "MyDictionary", Namespace = ServiceNamespace.Virtualization)]
        public class MyDictionary
        {
            [DataMember]
            public int[] DiscoveryNodes { get; set; }

            [DataMember]
            public int[] OrionNodes { get; set; }
        }
    }
}
