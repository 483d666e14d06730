/*
 * Parses one Intel HEX-style record text (":" then hex pairs for length, two address bytes, type,
 * data and checksum) into byte fields. Then rebuilds the record with an offset added to its first
 * address byte and a checksum recomputed from the running sum. Reload must run before Offset,
 * because Offset reuses that sum and changes both the sum and the address each time it is called.
 */
using System;

namespace hextrans
{
    class Class1line
    {
        //两个字节，小头

        private byte length = 0;
        private byte[] addr = new byte[2];
        private byte type = 0;
        private byte[] buffer = new byte[255];
        private byte check = 0;
        /// <summary>
        /// Byte sum of length, address, type and data; it wraps modulo 256.
        /// </summary>
        private byte all = 0;

        public Class1line()
        {
        }

        public void Reload(string str)
        {
            ushort max = 0;
            length = Convert.ToByte(str.Substring(1, 2), 16);
            all = 0;
            max = length;

            all += length;

            addr[1] = Convert.ToByte(str.Substring(3, 2), 16);

            all += addr[1];

            addr[0] = Convert.ToByte(str.Substring(5, 2), 16);

            all += addr[0];

            type = Convert.ToByte(str.Substring(7, 2), 16);

            all += type;

            // A zero-length record returns here, so check keeps its previous value.
            if (max == 0)
                return;

            for (int i = 0; i < max; i++)
            {
                buffer[i] = Convert.ToByte(str.Substring(i * 2 + 9, 2), 16);
                all += buffer[i];
            }

            check = Convert.ToByte(str.Substring(max * 2 + 9, 2), 16);
        }

        public string Offset(byte offset)
        {
            string retstr = ":";

            all += offset;
            // For example, a sum of 0xE2 plus offset 0x10 gives 0xF2, so check = 0x100 - 0xF2 =
            // 0x0E.
            check = (byte)(0x100 - all);

            //数据长度部分
            retstr += hextostring(length);

            //地址部分
            addr[1] += offset;
            // This byte wraps modulo 256 and does not carry into addr[0].
            retstr += hextostring(addr[1]);
            retstr += hextostring(addr[0]);

            //类型字节
            retstr += hextostring(type);

            //数据缓冲区部分
            for (int i = 0; i < length; i++)
            {
                retstr += hextostring(buffer[i]);
            }

            retstr += hextostring(check);

            return retstr.ToUpper();
        }

        private string hextostring(byte val)
        {
            // Single-digit values get a leading zero so every field is two characters.
            if (val > 0xf)
                return Convert.ToString(val, 16);
            else
                return "0" + Convert.ToString(val, 16);
        }

    }
}
