/*
 * Keeps a registry of conversion functions keyed by a (From, To) pair of format numbers.
 * SetConversionFunction adds or replaces the entry for a pair, GetConversionFunction looks one up,
 * and the query methods scan the keys.
 */
using System.Collections.Generic;
using System.Linq;

namespace Daldevel.Rdp.Native
{
    
    /// <summary>
    /// Equality comes from the default struct comparison of From and To, so keys built from the
    /// same two numbers find the same dictionary entry.
    /// </summary>
    internal struct ClipboardFormatterKey
    {
        internal uint From { get; private set; }
        internal uint To { get; private set; }

        internal ClipboardFormatterKey(uint from, uint to)
        {
            From = from;
            To = to;
        }

        public override string ToString()
        {
            return string.Format("From:{0} To:{1}", From, To);
            
        }
    }
    
    internal class ClipboardFormatters
    {
        private Dictionary<ClipboardFormatterKey, ConversionFunction> ConversionFunctions { get; }

        public ClipboardFormatters()
        {
            ConversionFunctions = new Dictionary<ClipboardFormatterKey, ConversionFunction>();
        }

        public void SetConversionFunction(uint from, uint to, ConversionFunction f)
        {
            var k = new ClipboardFormatterKey(from, to);
            ConversionFunctions[k] = f;
        }

        public ConversionFunction GetConversionFunction(uint from, uint to)
        {
            var k = new ClipboardFormatterKey(from, to);                             
                    
            // Uses the indexer, so a pair that was never registered throws KeyNotFoundException
            // rather than returning null.
            return ConversionFunctions[k]; 
        }

        public IEnumerable<ClipboardFormatterKey> GetConversions()
        {
            return ConversionFunctions.Select(x => x.Key);
        }

        public IEnumerable<uint> GetConversionsFrom(uint from)
        {
            // Evaluated lazily: after SetConversionFunction(13, 1, f), GetConversionsFrom(13)
            // yields 1 once enumerated, and changing the registry during enumeration throws.
            return ConversionFunctions.Where(x => x.Key.From == from).Select(x => x.Key.To);
        }

        public IEnumerable<uint> GetConversionsTo(uint to)
        {
            return ConversionFunctions.Where(x => x.Key.To == to).Select(x => x.Key.From);
        }
    }
}
