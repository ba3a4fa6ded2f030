/*
 * Deserializes a serverFeatures XML document and flattens its feature tree into a dictionary from
 * feature id to feature. ParentId is filled in during the walk, with 0 for top-level features. The
 * filename overload opens the file as text and passes it to the TextReader overload, which also
 * disposes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ValteMex.Discovery.SoftwarePackageMonitoring
{
    public class ServerFeatureResourceReader
    {
        public IDictionary<uint, ServerFeature> ReadServerFeatureResource(string filename)
        {
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }

            if (filename.Length == 0)
            {
                throw new ArgumentException("file name is empty", "filename");
            }

            using (var input = File.OpenText(filename))
            {
                return this.ReadServerFeatureResource(input);
            }
        }

        public IDictionary<uint, ServerFeature> ReadServerFeatureResource(TextReader input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            var serializer = new XmlSerializer(typeof(ServerFeatures));
            // A document containing a DTD makes reading fail with an XmlException, and with no
            // resolver no external resources are fetched.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            ServerFeatures result;
            using (var reader = XmlReader.Create(input, settings))
            {
                result = (ServerFeatures)serializer.Deserialize(reader);
            }
            var idToFeature = new Dictionary<uint, ServerFeature>();
            foreach (var feature in result.Features)
            {
                // Top-level features receive parent id 0, so 0 in ParentId marks a root.
                this.AddServerFeatureToMap(0u, feature, idToFeature);
            }
            return idToFeature;
        }

        private void AddServerFeatureToMap(uint parentFeatureId, ServerFeature feature, Dictionary<uint, ServerFeature> featureMap)
        {
            // Dictionary.Add throws ArgumentException if two features anywhere in the tree share
            // an id, and the whole read fails.
            featureMap.Add(feature.Id, feature);
            feature.ParentId = parentFeatureId;
            // The walk is depth-first. For example, feature 5 containing feature 7 maps 5 with
            // parent 0 and 7 with parent 5.
            foreach (var childFeature in feature.Features)
            {
                this.AddServerFeatureToMap(feature.Id, childFeature, featureMap);
            }
        }
    }
}
