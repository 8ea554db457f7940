/*
 * Unpacks a byte array into one boolean per bit, most significant bit first, lets bits be read and
 * written by index, and packs them back into bytes. A byte array of n bytes gives 8n bits, so
 * GetBytes returns the same bytes after a round trip with no edits.
 */
using System;
using System.Collections;

namespace Veldetro.Utility.BitArray
{
    public class BitArrayAPI
    {
        bool[] arr;

        #region Propertys
        public bool this[int i]
        {
            get
            {
                return arr[i];
            }
            set
            {
                arr[i] = value;
            }
        }
        #endregion

        public BitArrayAPI(Byte[] tmpArr)
        {
            arr = new bool[tmpArr.Length * 8];

            for (int recordIndex = 0; recordIndex < tmpArr.Length; recordIndex++)
            {
                for (int bitIndex = 0; bitIndex < 8; bitIndex++)
                {
                    // Shifting the masked bit down to position 0 tests bit 7 - bitIndex, so 0xA0
                    // gives true, false, true, then five false.
                    if ((Byte)((tmpArr[recordIndex] &
                        (1 << (7 - bitIndex))) >> (7 -
                        bitIndex)) == 0x1)
                    {
                        arr[recordIndex * 8 + bitIndex] = true;
                    }
                    else
                    {
                        arr[recordIndex * 8 + bitIndex] = false;
                    }
                }
            }
        }

        public BitArrayAPI(int count)
        {
            // All bits start false.
            arr = new bool[count];
        }

        public Byte[] GetBytes()
        {
            // Only whole bytes can be packed, so a count of 10 bits gives null.
            if (arr.Length % 8 != 0)
            {
                return null;
            }

            Byte[] bytes = new Byte[arr.Length / 8];

            for (int recordIndex = 0; recordIndex < bytes.Length;
                recordIndex++)
            {
                bytes[recordIndex] = 0;

                for (int bitIndex = 0; bitIndex < 8; bitIndex++)
                {
                    if (arr[recordIndex * 8 + bitIndex])
                    {
                        bytes[recordIndex] |=
                                (Byte)(1 << (7 - bitIndex));
                    }
                }
            }

            return bytes;
        }
    }
}
