/*
 * Collects primitive values and strings into an ordered list of members and turns that list into
 * one DPAPI-protected byte array, and back again. One set of SerializeMember calls serves both
 * directions: in save mode each call appends its value, and in load mode each call reads the
 * member at a running index and then advances it. Reading back therefore works only when the calls
 * repeat the types and the order used when saving. GetBytes builds a count-prefixed,
 * length-prefixed layout and encrypts it through VmCryptHelper, and SetBytes decrypts that layout
 * and splits it again. Each VmSerialMember also keeps its own bytes encrypted while they are in
 * memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace VmSetupHelpLib
{
    /// <summary>
    /// Callers choose a direction with SetMode and then make SerializeMember calls; the mode
    /// decides whether each ref argument is read or written.
    /// </summary>
    public class VmSerializator
    {
        /// <summary>
        /// Members in the order they were added or loaded; position is the only key, with no names
        /// or type tags.
        /// </summary>
        private List<VmSerialMember> m_vecMembers;
        /// <summary>
        /// False, meaning save, after construction.
        /// </summary>
        private bool m_bLoading;
        /// <summary>
        /// Next member to read in load mode; it is not used while saving.
        /// </summary>
        private int m_nIndex;

        public VmSerializator()
        {
            m_vecMembers = new List<VmSerialMember>();
            m_nIndex = 0;
            m_bLoading = false;
        }

        /// <summary>
        /// Only an actual change of mode resets the index. Switching to save discards all members
        /// so a new save starts empty, while switching to load keeps them so they can be read from
        /// the first one; calling with the current mode changes nothing.
        /// </summary>
        public void SetMode(bool bLoad)
        {
            if (bLoad != m_bLoading)
            {
                m_bLoading = bLoad;
                m_nIndex = 0;

                if (!m_bLoading)
                {
                    m_vecMembers.Clear();
                }
            }
        }

        public void SetBytes(byte[] data)
        {
            // Replaces the list without touching the mode or the index; the index returns to zero
            // only through SetMode switching from save to load.
            m_vecMembers.Clear();
            
            data = VmCryptHelper.Decrypt(data);
            // After decryption the layout is an 8-byte member count, then for each member an
            // 8-byte length and that many bytes, in host byte order. For members of 4 and 1 bytes
            // the plain array is 8 + (8 + 4) + (8 + 1) = 29 bytes.
            ulong nSize = BitConverter.ToUInt64(data, 0);
            int nIndex= 8;
            for (ulong i = 0; i < nSize; ++i)
            {
                ulong nLen = BitConverter.ToUInt64(data, nIndex);
                nIndex += 8;

                // These member bytes are plain; the VmSerialMember constructor encrypts them again
                // for storage in memory.
                byte[] curData = new byte[nLen];
                Buffer.BlockCopy(data, nIndex, curData, 0, curData.Length);
                nIndex += (int)nLen;

                VmSerialMember member = new VmSerialMember((int)nLen, curData);
                m_vecMembers.Add(member);
            }
        }

        /// <summary>
        /// Builds and encrypts the whole array just to report its length; the array itself is
        /// discarded.
        /// </summary>
        public int GetBytesCount()
        {
            byte[] data;
            return GetBytes(out data);
        }

        /// <summary>
        /// Builds the plain layout with GetByteArray and protects it as one block; the return value
        /// equals data.Length.
        /// </summary>
        public int GetBytes(out byte[] data)
        {
            data = GetByteArray();
            data = VmCryptHelper.Encrypt(data);
            return data.Length;
        }

        /// <summary>
        /// On save a null string becomes empty, and a member of zero bytes is stored with no data;
        /// on load such a member yields string.Empty rather than null.
        /// </summary>
        public void SerializeMember(ref string strMember)
        {
            if (IsLoading())
            {
                byte[] data;
                // Reading past the last member makes the list indexer throw
                // ArgumentOutOfRangeException.
                int nLen = m_vecMembers[m_nIndex].GetData(out data);

                if (nLen != 0)
                {
                    strMember = VmByteArrayHelper.GetStringFromBytes(data);
                }
                else
                {
                    strMember = string.Empty;
                }

                ++m_nIndex;
            }
            else
            {
                if (strMember == null)
                {
                    strMember = "";
                }

                byte[] tmpArr = VmByteArrayHelper.GetBytesFromString(strMember);
                VmSerialMember member = new VmSerialMember(tmpArr.Length, tmpArr);
                m_vecMembers.Add(member);
            }
        }

        /// <summary>
        /// The fixed-size overloads all follow this pattern with BitConverter. A bool takes 1 byte,
        /// so reading it back through a wider overload such as int would throw, because fewer bytes
        /// than needed are present.
        /// </summary>
        public void SerializeMember(ref bool bMember)
        {
            if (IsLoading())
            {
                byte[] data;
                m_vecMembers[m_nIndex].GetData(out data);

                bMember = BitConverter.ToBoolean(data, 0);
                ++m_nIndex;
            }
            else
            {
                byte[] tmpArr = BitConverter.GetBytes(bMember);
                VmSerialMember member = new VmSerialMember(tmpArr.Length, tmpArr);
                m_vecMembers.Add(member);
            }
        }

        /// <summary>
        /// Takes 4 bytes; for example 258 is stored as 02 01 00 00 on a little-endian machine, and
        /// ToInt32 reads it back from offset 0.
        /// </summary>
        public void SerializeMember(ref int nMember)
        {
            if (IsLoading())
            {
                byte[] data;
                m_vecMembers[m_nIndex].GetData(out data);

                nMember = BitConverter.ToInt32(data, 0);
                ++m_nIndex;
            }
            else
            {
                byte[] tmpArr = BitConverter.GetBytes(nMember);
                VmSerialMember member = new VmSerialMember(tmpArr.Length, tmpArr);
                m_vecMembers.Add(member);
            }
        }

        /// <summary>
        /// Takes 8 bytes; a member saved from an int has only 4 bytes and cannot be read here.
        /// </summary>
        public void SerializeMember(ref long lMember)
        {
            if (IsLoading())
            {
                byte[] data;
                m_vecMembers[m_nIndex].GetData(out data);

                lMember = BitConverter.ToInt64(data, 0);
                ++m_nIndex;
            }
            else
            {
                byte[] tmpArr = BitConverter.GetBytes(lMember);
                VmSerialMember member = new VmSerialMember(tmpArr.Length, tmpArr);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref short sMember)
        {
            if (IsLoading())
            {
                byte[] data;
                m_vecMembers[m_nIndex].GetData(out data);

                sMember = BitConverter.ToInt16(data, 0);
                ++m_nIndex;
            }
            else
            {
                byte[] tmpArr = BitConverter.GetBytes(sMember);
                VmSerialMember member = new VmSerialMember(tmpArr.Length, tmpArr);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref uint unMember)
        {
            if (IsLoading())
            {
                byte[] data;
                m_vecMembers[m_nIndex].GetData(out data);

                unMember = BitConverter.ToUInt32(data, 0);
                ++m_nIndex;
            }
            else
            {
                byte[] tmpArr = BitConverter.GetBytes(unMember);
                VmSerialMember member = new VmSerialMember(tmpArr.Length, tmpArr);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref ulong ulMember)
        {
            if (IsLoading())
            {
                byte[] data;
                m_vecMembers[m_nIndex].GetData(out data);

                ulMember = BitConverter.ToUInt64(data, 0);
                ++m_nIndex;
            }
            else
            {
                byte[] tmpArr = BitConverter.GetBytes(ulMember);
                VmSerialMember member = new VmSerialMember(tmpArr.Length, tmpArr);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref ushort usMember)
        {
            if (IsLoading())
            {
                byte[] data;
                m_vecMembers[m_nIndex].GetData(out data);

                usMember = BitConverter.ToUInt16(data, 0);
                ++m_nIndex;
            }
            else
            {
                byte[] tmpArr = BitConverter.GetBytes(usMember);
                VmSerialMember member = new VmSerialMember(tmpArr.Length, tmpArr);
                m_vecMembers.Add(member);
            }
        }

        /// <summary>
        /// An 8-byte IEEE double, stored in host byte order like the integer overloads.
        /// </summary>
        public void SerializeMember(ref double dMember)
        {
            if (IsLoading())
            {
                byte[] data;
                m_vecMembers[m_nIndex].GetData(out data);

                dMember = BitConverter.ToDouble(data, 0);
                ++m_nIndex;
            }
            else
            {
                byte[] tmpArr = BitConverter.GetBytes(dMember);
                VmSerialMember member = new VmSerialMember(tmpArr.Length, tmpArr);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref float fMember)
        {
            if (IsLoading())
            {
                byte[] data;
                m_vecMembers[m_nIndex].GetData(out data);

                fMember = BitConverter.ToSingle(data, 0);
                ++m_nIndex;
            }
            else
            {
                byte[] tmpArr = BitConverter.GetBytes(fMember);
                VmSerialMember member = new VmSerialMember(tmpArr.Length, tmpArr);
                m_vecMembers.Add(member);
            }
        }

        /// <summary>
        /// A char is stored as its 2-byte UTF-16 code unit.
        /// </summary>
        public void SerializeMember(ref char chMember)
        {
            if (IsLoading())
            {
                byte[] data;
                m_vecMembers[m_nIndex].GetData(out data);

                chMember = BitConverter.ToChar(data, 0);
                ++m_nIndex;
            }
            else
            {
                byte[] tmpArr = BitConverter.GetBytes(chMember);
                VmSerialMember member = new VmSerialMember(tmpArr.Length, tmpArr);
                m_vecMembers.Add(member);
            }
        }

        /// <summary>
        /// Produces the plain layout that SetBytes parses: the count first, then the length and
        /// bytes of each member, with each member decrypted through GetData.
        /// </summary>
        private byte[] GetByteArray()
        {
            byte[] arrToWrite = BitConverter.GetBytes((UInt64)m_vecMembers.Count);
            for (int i = 0; i < m_vecMembers.Count; ++i)
            {
                byte[] data;
                int nLen = m_vecMembers[i].GetData(out data);

                // The length is widened to 8 bytes to match the ulong that SetBytes reads; a
                // zero-length member writes only these 8 bytes.
                byte[] lenArr = BitConverter.GetBytes((UInt64)nLen);

                arrToWrite = VmByteArrayHelper.ConcatArrays(arrToWrite, lenArr);
                arrToWrite = VmByteArrayHelper.ConcatArrays(arrToWrite, data);
            }

            return arrToWrite;
        }

        private bool IsLoading()
        {
            return m_bLoading;
        }
    }

    /// <summary>
    /// Holds one serialized value, encrypted with VmCryptHelper while it is in memory; GetData
    /// returns the plain bytes.
    /// </summary>
    public class VmSerialMember
    {
        /// <summary>
        /// Length of the encrypted bytes, not of the plain value; zero marks an empty member.
        /// </summary>
        private int m_nDataLen;
        private byte[] m_arrData;

        public VmSerialMember(int nLen, byte[] data)
        {
            SetData(nLen, data);
        }

        /// <summary>
        /// nLen only chooses between empty and non-empty: any non-zero value encrypts all of data
        /// whatever its length, and zero stores nothing even if data is not null.
        /// </summary>
        public void SetData(int nLen, byte[] data)
        {
            if (nLen == 0)
            {
                m_nDataLen = 0;
                m_arrData = null;
            }
            else
            {
                if (data == null)
                {
                    throw new ArgumentNullException();
                }

                byte[] enc = VmCryptHelper.Encrypt(data);

                m_nDataLen = enc.Length;
                m_arrData = new byte[m_nDataLen];
                enc.CopyTo(m_arrData, 0);
            }
        }

        /// <summary>
        /// Returns the decrypted length, so GetByteArray writes the original size and not the
        /// encrypted one; an empty member gives 0 and an empty array, never null.
        /// </summary>
        public int GetData(out byte[] data)
        {
            int nLen = 0;

            if (m_nDataLen > 0)
            {
                byte[] dec = VmCryptHelper.Decrypt(m_arrData);

                nLen = dec.Length;
                data = new byte[nLen];
                dec.CopyTo(data, 0);
            }
            else
            {
                data = new byte[nLen];
            }

            return nLen;
        }

    }
}
