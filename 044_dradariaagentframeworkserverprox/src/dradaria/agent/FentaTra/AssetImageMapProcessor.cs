using System;
using System.Collections.Generic;
using System.IO;

namespace dradaria.agent.FentaTra
{
    /// <summary>
    /// One file of an asset image map: a line "file:relative path:SHA-1 checksum". Lines
    /// "meta:key:value" describe the map itself.
    /// </summary>
    public class AssetLine
    {
        public string FileName { get; set; }

        public string Checksum { get; set; }

        public static AssetLine Parse(string line)
        {
            string[] fields = line.Split(':');
            if (fields.Length < 3 || string.Compare("file", fields[0], true) != 0)
            {
                return null;
            }
            return new AssetLine { FileName = fields[1], Checksum = fields[2].Trim() };
        }
    }

    /// <summary>
    /// Compares the server's asset image map with the installed one: a file is updated when it
    /// is new or its checksum changed, or always in repair mode.
    /// </summary>
    public class AssetImageMapProcessor : IAssetImageMapProcessor
    {
        private ILogger _logger;

        public AssetImageMapProcessor(ILogger logger)
        {
            _logger = logger;
        }

        public Dictionary<string, AssetLine> GetUpdateFilesData(string updateFilesPath, string localFilestPath, bool _repair)
        {
            Dictionary<string, AssetLine> local = Read(localFilestPath);
            Dictionary<string, AssetLine> result = new Dictionary<string, AssetLine>(StringComparer.OrdinalIgnoreCase);
            foreach (AssetLine line in Read(updateFilesPath).Values)
            {
                AssetLine old;
                if (_repair || !local.TryGetValue(line.FileName, out old) || string.Compare(old.Checksum, line.Checksum, true) != 0)
                {
                    result[line.FileName] = line;
                }
            }
            _logger.Log("AssetImageMapProcessor.GetUpdateFilesData: {0} files to update", result.Count);
            return result;
        }

        private Dictionary<string, AssetLine> Read(string path)
        {
            Dictionary<string, AssetLine> lines = new Dictionary<string, AssetLine>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(path))
            {
                _logger.Log("AssetImageMapProcessor: no map {0}", path);
                return lines;
            }
            foreach (string text in File.ReadAllLines(path))
            {
                AssetLine line = AssetLine.Parse(text);
                if (line != null)
                {
                    lines[line.FileName] = line;
                }
            }
            return lines;
        }
    }
}
