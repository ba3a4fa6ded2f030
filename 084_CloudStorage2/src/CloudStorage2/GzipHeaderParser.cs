/*
 * Consumes a gzip member header through the base block parser. Each state requests a fixed-size
 * block with SetBlockLength, and OnBlockComplete moves to the next state once that many bytes have
 * arrived. The flag byte decides which optional states follow. A block length of 0 stops the base
 * loop and marks the header finished. The file name and comment are read one byte per block until
 * a zero byte.
 */
using System;

namespace CloudStorage2
{
    // Steps through a gzip member header: magic and method, flags, fixed fields,
    // then the optional extra field, file name, comment and header CRC.
    sealed class GzipHeaderParser : BlockParser
    {
        /// <summary>
        /// Flag byte from the header. Bit 4 means an extra field, 8 a file name, 16 a comment and 2
        /// a header CRC, as tested in OnBlockComplete.
        /// </summary>
        internal int Flags = 0;
        const int _ROOTSTATE = 100;
        const int _FLAGSSTATE = 110;
        const int _FIXEDFIELDSSTATE = 120;
        const int _EXTRALENSTATE = 130;
        const int _EXTRADATASTATE = 131;
        const int _FILENAMESTATE = 140;
        const int _COMMENTSTATE = 150;
        const int _HEADERCRCSTATE = 160;

        /// <summary>
        /// Current step. It starts at the root state, where the first three bytes are awaited.
        /// </summary>
        internal int State = _ROOTSTATE;
        internal TextBuilder3 headerReader = new TextBuilder3();

        public GzipHeaderParser()
        {   // first get the magic bytes and the method
            SetBlockLength(3);
            State = _ROOTSTATE;
        }

        public override void OnBlockComplete(byte[] b, int c, int e)
        {
            switch (State)
            {
                case _ROOTSTATE:
                    // After the first three bytes, one byte is requested for the flags.
                    State = _FLAGSSTATE;
                    SetBlockLength(1);
                    break;
                case _FLAGSSTATE:
                    Flags = b[c];
                    State = _FIXEDFIELDSSTATE;
                    // In gzip the six bytes after the flags hold the modification time (four
                    // bytes), then the extra flags and the OS byte.
                    SetBlockLength(6);
                    break;
                case _FIXEDFIELDSSTATE:
                    // The optional parts are taken in gzip order: extra field, name, comment,
                    // header CRC. The first flag found set picks the next state; with none set the
                    // header ends here.
                    if ((Flags & 4) != 0)
                    {
                        State = _EXTRALENSTATE;
                        SetBlockLength(2);
                    }
                    else if ((Flags & 8) != 0)
                    {
                        State = _FILENAMESTATE;
                        SetBlockLength(1);
                    }
                    else if ((Flags & 16) != 0)
                    {
                        State = _COMMENTSTATE;
                        SetBlockLength(1);
                    }
                    else if ((Flags & 2) != 0)
                    {
                        State = _HEADERCRCSTATE;
                        SetBlockLength(2);
                    }
                    else
                    {
                        SetBlockLength(0);
                    }
                    break;
                case _EXTRALENSTATE:
                    // The extra length is little-endian: bytes 0x10, 0x01 give 16 + (1 << 8) = 272
                    // bytes to skip.
                    int k = (b[c] & 0xFF);
                    int l = (b[c + 1] & 0xFF);
                    int m = (k + (l << 8));
                    // A zero length skips the data state, since requesting a zero-length block
                    // would end parsing instead.
                    if (m > 0)
                    {
                        State = _EXTRADATASTATE;
                        SetBlockLength(m);
                    }
                    else
                    {
                        if ((Flags & 8) != 0)
                        {
                            State = _FILENAMESTATE;
                            SetBlockLength(1);
                        }
                        else if ((Flags & 16) != 0)
                        {
                            State = _COMMENTSTATE;
                            SetBlockLength(1);
                        }
                        else if ((Flags & 2) != 0)
                        {
                            State = _HEADERCRCSTATE;
                            SetBlockLength(2);
                        }
                        else
                        {
                            SetBlockLength(0);
                        }
                    }
                    break;
                case _EXTRADATASTATE:
                    // The extra field content is not inspected. The same flag chain picks the next
                    // part, and the header ends if none remain.
                    SetBlockLength(0);
                    if ((Flags & 8) != 0)
                    {
                        State = _FILENAMESTATE;
                        SetBlockLength(1);
                    }
                    else if ((Flags & 16) != 0)
                    {
                        State = _COMMENTSTATE;
                        SetBlockLength(1);
                    }
                    else if ((Flags & 2) != 0)
                    {
                        State = _HEADERCRCSTATE;
                        SetBlockLength(2);
                    }
                    else
                    {
                        SetBlockLength(0);
                    }
                    break;
                case _FILENAMESTATE:
                    // Name bytes come one per block. A non-zero byte leaves the state and the
                    // block length of 1 as they are, so the next byte is requested.
                    byte tmpbuf = (byte)(b[c] & 0xFF);
                    if (tmpbuf == 0)
                    {
                        if ((Flags & 16) != 0)
                        {
                            State = _COMMENTSTATE;
                            SetBlockLength(1);
                        }
                        else if ((Flags & 2) != 0)
                        {
                            State = _HEADERCRCSTATE;
                            SetBlockLength(2);
                        }
                        else
                        {
                            SetBlockLength(0);
                        }
                    }
                    break;
                case _COMMENTSTATE:
                    // Comment bytes are consumed the same way until the terminating zero.
                    byte tmpbuf2 = (byte)(b[c] & 0xFF);
                    if (tmpbuf2 == 0)
                    {
                        if ((Flags & 2) != 0)
                        {
                            State = _HEADERCRCSTATE;
                            SetBlockLength(2);
                        }
                        else
                        {
                            SetBlockLength(0);
                        }
                    }
                    break;
                case _HEADERCRCSTATE:
                    // The two CRC bytes end the header.
                    SetBlockLength(0);
                    break;
            }
        }
    }
}
