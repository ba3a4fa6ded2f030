/*
 * Defines plain data holders: an integer-keyed byte-array lookup kept in two parallel lists, a
 * channel record, and range segments carrying text buffers, with a linked subclass adding forward
 * and backward buffers and a revision count.
 */
using System;
using System.Collections.Generic;

namespace CloudStorage2 {
    #region CloudStorage2/ByteLookup.cs
    sealed class ByteLookup {
        public List<Int32> Keys = new List<Int32>();
        public List<Byte[]> Values = new List<Byte[]>();

        /// <summary>
        /// Scans Keys in order and returns the Values entry at the same index, so on duplicate keys
        /// the first match wins and a missing key gives null; Keys and Values must stay the same
        /// length.
        /// </summary>
        public Byte[] FindBytes(Int32 key) {
            for (Int32 index = 0; index < Keys.Count; index++) {
                if (Keys[index] == key) {
                    return Values[index];
                }
            }
            return null;
        }
    }
    #endregion CloudStorage2/ByteLookup.cs
    #region CloudStorage2/ChannelState.cs
    sealed class ChannelState {
        public Int32 Id = -1;
        public Int32 Slot = -1;
        public TextBuffer Buffer = new TextBuffer();
    }
    #endregion CloudStorage2/ChannelState.cs
    #region CloudStorage2/Segment.cs
    class Segment {
        public Int32 Start = -1;
        public Int32 End = -1;
        /// <summary>
        /// Data and Meta can be null, while Extras is always created.
        /// </summary>
        public TextBuffer Data = null;
        public CryptoEngine2 Meta = null;
        public TextBuffer Extras = new TextBuffer();

        public Segment(Int32 start, Int32 end, TextBuffer data) {
            Start = start;
            End = end;
            Data = data;
        }
    }
    #endregion CloudStorage2/Segment.cs
    #region CloudStorage2/LinkedSegment.cs
    sealed class LinkedSegment : Segment {
        public CryptoEngine2 Tag = null;
        public TextBuffer Forward = new TextBuffer();
        public TextBuffer Backward = new TextBuffer();
        public Int32 Revision = 0;

        public LinkedSegment(Int32 start, Int32 end, TextBuffer data) : base(start, end, data) {
        }
    }
    #endregion CloudStorage2/LinkedSegment.cs
}
