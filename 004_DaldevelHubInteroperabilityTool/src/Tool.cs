/*
 * Turns an array of objects into a JSON string or, on request, a CSV string. For CSV, the JSON is
 * parsed back and FlattenJSON reduces each top-level object to one level of string key/value
 * pairs. JsonToCSV then loads that flat JSON into a DataTable and writes a header line followed by
 * one CSV record per row. Every path starts from BuildJSONResponse, so both formats come from the
 * same serialized form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using CsvHelper;

namespace Daldevel.Hub.Interoperability.Tool
{
    /// <summary>
    /// Reusable Tool
    /// </summary>
    public static class Tool
    {
        /// <summary>
        /// Used to return a json or csv response containing the array of items
        /// </summary>
        /// <param name="dataObjects"></param>
        /// <returns></returns>
        public static string BuildResponse(object[] dataObjects, string output = "json")
        {
            // A null format falls back to JSON, while any other value besides "json" or "csv" ends
            // at the empty string returned below.
            if (output == null) 
                output = "json";

            // JSON is produced even for CSV output, because the CSV path works from the JSON text
            // rather than from the objects.
            var jsonContent = BuildJSONResponse(dataObjects);

            switch (output) {
                case "json":
                    return jsonContent;
                case "csv":
                    return JsonToCSV(jsonContent);
                default:
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Serialize the mixed dataset list to json
        /// </summary>
        /// <param name="data">Dataset List</param>
        /// <returns>JSON object</returns>
        private static string BuildJSONResponse(object data)
        {
            return JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// Convert a JSON encoded payload to a csv structure
        /// </summary>
        /// <param name="jsonContent">JSON encoded payload</param>
        /// <returns>CSV encoded payload</returns>
        private static string JsonToCSV(string jsonContent)
        {
            string response = string.Empty;

            // Each flattened object becomes one DataTable row, with its keys as column names.
            var dataTable = (DataTable)JsonConvert.DeserializeObject(FlattenJSON(jsonContent), typeof(DataTable));

            var sw = new StringWriter();
            // The StringWriter is read only after this block ends, so anything CsvWriter buffered
            // has been written into it.
            using (var csv = new CsvWriter(sw))
            {
                using (dataTable)
                {
                    //write header
                    foreach (DataColumn col in dataTable.Columns)
                    {
                        csv.WriteField(col.ColumnName);
                    }
                    csv.NextRecord();

                    //write rows
                    foreach (DataRow row in dataTable.Rows)
                    {
                        // Fields are written by column index in the same order as the header, so
                        // every record lines up with its column names.
                        for (var i = 0; i < dataTable.Columns.Count; i++)
                        {
                            csv.WriteField(row[i]);
                        }
                        csv.NextRecord();
                    }
                }
            }

            response = sw.ToString();

            return response;
        }

        /// <summary>
        /// Flatten a JSON structure with embedded arrays and objects
        /// </summary>
        /// <param name="jsonContent">JSON encoded content</param>
        /// <returns>Flattened JSON structure with key / value pairs only</returns>
        private static string FlattenJSON(string jsonContent)
        {
            // JArray.Parse requires the serialized payload to be a JSON array.
            var json = JArray.Parse(jsonContent);
            var all = new List<Dictionary<string, string>>();

            foreach (var jToken in json)
            {
                // Top-level elements that are not objects, such as bare numbers or strings,
                // produce no row.
                if (jToken is JObject jsonObject)
                {
                    // Keys are added with Dictionary.Add, so two properties that flatten to the
                    // same key throw, for example a property named "a.b" next to an object "a"
                    // holding "b".
                    var flatProperties = jsonObject.Properties().Aggregate(new Dictionary<string, string>(), (properties, jProperty) =>
                    {
                        switch (jProperty.Value.Type)
                        {
                            case JTokenType.Object:
                                {
                                    if (jProperty.Value is JObject subObject)
                                    {
                                        // All with a lambda that always returns true is used only
                                        // to visit every property of the sub-object.
                                        subObject.Properties().All(jp =>
                                        {
                                            // Only one level is flattened: {"addr":{"city":"X"}}
                                            // gives "addr.city", and any deeper value is stored as
                                            // its JSON text.
                                            properties.Add(jProperty.Name + "." + jp.Name, jp.Value.ToString());
                                            return true;
                                        });
                                    }
                                    break;
                                }
                            case JTokenType.Array:
                                {
                                    if (jProperty.Value is JArray subArray)
                                    {
                                        for (var ix = 0; ix < subArray.Count; ix++)
                                        {
                                            // Array elements that are not objects, such as numbers
                                            // or nested arrays, are skipped.
                                            var jProps = (subArray[ix] as JObject)?.Properties();
                                            if (jProps == null)
                                                continue;

                                            jProps.All(jp =>
                                            {
                                                // The element index is joined to the array name:
                                                // {"items":[{"id":1},{"id":2}]} gives "items0.id"
                                                // and "items1.id".
                                                properties.Add($"{jProperty.Name}{ix}.{jp.Name}", jp.Value.ToString());
                                                return true;
                                            });
                                        }
                                    }
                                    break;
                                }
                            default:
                                {
                                    // Scalar values are stored as their ToString text under the
                                    // property's own name.
                                    properties.Add(jProperty.Name, jProperty.Value.ToString());

                                    break;
                                }
                        }
                        return properties;
                    });
                    all.Add(flatProperties);
                }
            }

            return JsonConvert.SerializeObject(all);
        }
    }
}
