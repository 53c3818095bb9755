/*
 * Builds and parses byte frames for a module addressed by an id byte, with each byte carried as
 * one char of a .NET string. The request builders write fixed marker bytes, the id as two
 * uppercase hex digits, a two-byte function code, an optional payload and a checksum from getBCC.
 * The parsers check the marker bytes, the function bytes and the trailing checksum. They then
 * return the payload that lies between index 7 and the last two characters.
 */
using System;

namespace TelvoRix.RUD3_v2
{
    class Epso
    {
        public static String readSignature(Byte epsoId)
        {
            // The array has ten slots but only slots 0 to 8 are set, so the returned string ends
            // with a zero character.
            Byte[] buff = new Byte[10];
            Byte[] temp = new Byte[2];
            Int32 i;

            buff[0] = 0x01;
            buff[1] = 0x53;
            // Splits the id into its high and low nibbles. For example, 0x3C gives 3 and 12, which
            // the loop writes as '3' and 'C'.
            temp[0] = (Byte)((epsoId & 0xF0) >> 4);
            temp[1] = (Byte)((epsoId) & 0x0F);
            for (i = 0; i < temp.Length; i++)
            {
                // Values 10 to 15 map to 'A' to 'F', and 0 to 9 map to '0' to '9'.
                if (temp[i] > 9)
                {
                    buff[2 + i] = (Byte)(temp[i] - 10 + 0x41);
                }
                else
                {
                    buff[2 + i] = (Byte)(temp[i] + 0x30);
                }
            }
            buff[4] = 0x45;
            buff[5] = 0x31;
            buff[6] = 0x02;
            buff[7] = 0x03;
            // The checksum covers bytes 0 to 7.
            buff[8] = getBCC(buff, 8);
            Char[] frame = new Char[buff.Length];
            for (i = 0; i < frame.Length; i++)
            {
                frame[i] = Convert.ToChar(buff[i]);
            }
            return new string(frame);
        }

        public static String getSignature(String receiveFrame)
        {
            Char[] frame = receiveFrame.ToCharArray();
            Byte[] buff = new Byte[frame.Length];
            for (Int32 i = 0; i < buff.Length; i++)
            {
                // Convert.ToByte throws OverflowException for a char above 255, and an input
                // shorter than six characters throws IndexOutOfRangeException in the check below.
                buff[i] = Convert.ToByte(frame[i]);
            }
            // The reply must carry 0x73 in slot 1 and the same fixed bytes in slots 4 and 5 that
            // readSignature sends. Its last character must be the checksum of everything before
            // it.
            if ((buff[0] == 0x01) && (buff[1] == 0x73) && (buff[4] == 0x45) &&
               (buff[5] == 0x31) && ((getBCC(buff, buff.Length - 1) == buff[buff.Length - 1])))
            {
                // The payload skips the 7-byte header and the last two characters. For example, a
                // 12-character reply yields characters 7 to 9, and a reply under 9 characters
                // throws ArgumentOutOfRangeException.
                Int32 start = 7;
                Int32 stop = buff.Length - 2;
                return (receiveFrame.Substring(start, stop - start));
            }
            return String.Empty;
        }

        public static String readCardBuffer(Byte epsoId, Byte funCode1, Byte funCode2)
        {
            Byte[] buff = new Byte[10];
            Byte[] temp = new Byte[2];
            Int32 i;

            buff[0] = 0x01;
            buff[1] = 0x53;
            temp[0] = (Byte)((epsoId & 0xF0) >> 4);
            temp[1] = (Byte)((epsoId) & 0x0F);
            for (i = 0; i < temp.Length; i++)
            {
                if (temp[i] > 9)
                {
                    buff[2 + i] = (Byte)(temp[i] - 10 + 0x41);
                }
                else
                {
                    buff[2 + i] = (Byte)(temp[i] + 0x30);
                }
            }
            // The caller's function code goes here, and the reply is accepted by getCardBuffer or
            // getAnswer only when they get the same pair.
            buff[4] = funCode1;
            buff[5] = funCode2;
            buff[6] = 0x02;
            buff[7] = 0x03;
            buff[8] = getBCC(buff, 8);
            Char[] frame = new Char[buff.Length];
            for (i = 0; i < frame.Length; i++)
            {
                frame[i] = Convert.ToChar(buff[i]);
            }
            return new string(frame);
        }

        public static String getCardBuffer(String receiveFrame, Byte funCode1, Byte funCode2)
        {
            Char[] frame = receiveFrame.ToCharArray();
            Byte[] buff = new Byte[frame.Length];
            for (Int32 i = 0; i < buff.Length; i++)
            {
                buff[i] = Convert.ToByte(frame[i]);
            }
            if ((buff[0] == 0x01) && (buff[1] == 0x73) && (buff[4] == funCode1) &&
               (buff[5] == funCode2) && ((getBCC(buff, buff.Length - 1) == buff[buff.Length - 1])))
            {
                Int32 start = 7;
                Int32 stop = buff.Length - 2;
                return (receiveFrame.Substring(start, stop - start));
            }
            return String.Empty;
        }

        /// <summary>
        /// Runs the same check and slicing as getCardBuffer.
        /// </summary>
        public static String getAnswer(String receiveFrame, Byte funCode1, Byte funCode2)
        {
            Char[] frame = receiveFrame.ToCharArray();
            Byte[] buff = new Byte[frame.Length];
            for (Int32 i = 0; i < buff.Length; i++)
            {
                buff[i] = Convert.ToByte(frame[i]);
            }
            if ((buff[0] == 0x01) && (buff[1] == 0x73) && (buff[4] == funCode1) &&
               (buff[5] == funCode2) && ((getBCC(buff, buff.Length - 1) == buff[buff.Length - 1])))
            {
                Int32 start = 7;
                Int32 stop = buff.Length - 2;
                return (receiveFrame.Substring(start, stop - start));
            }
            return String.Empty;
        }

        public static String writeCardCode(Byte epsoId, Char[] cardCode)
        {
            // The frame is a fixed 64 bytes, so the code fits up to 55 characters after the 7
            // header bytes and before the end marker and checksum. Longer codes throw
            // IndexOutOfRangeException. Unused slots stay zero, so the returned string is always
            // 64 characters long.
            Byte[] buff = new Byte[64];
            Byte[] temp = new Byte[2];
            Int32 i;

            buff[0] = 0x01;
            buff[1] = 0x53;
            temp[0] = (Byte)((epsoId & 0xF0) >> 4);
            temp[1] = (Byte)((epsoId) & 0x0F);
            for (i = 0; i < temp.Length; i++)
            {
                if (temp[i] > 9)
                {
                    buff[2 + i] = (Byte)(temp[i] - 10 + 0x41);
                }
                else
                {
                    buff[2 + i] = (Byte)(temp[i] + 0x30);
                }
            }
            buff[4] = 0x35;
            buff[5] = 0x31;
            buff[6] = 0x02;
            Int32 st = 7;
            for (i = 0; i < cardCode.Length; i++)
            {
                // The cast keeps only the low byte of each char.
                buff[st] = (Byte)(cardCode[i]);
                st++;
            }
            buff[st] = 0x03;
            st++;
            // The checksum covers bytes 0 to st-1, including the end marker.
            buff[st] = getBCC(buff, st);
            Char[] frame = new Char[buff.Length];
            for (i = 0; i < frame.Length; i++)
            {
                frame[i] = Convert.ToChar(buff[i]);
            }
            return new string(frame);
        }

        /// <summary>
        /// XORs the first length bytes, then sets bit 5. For example, {0x01, 0x53} gives 0x52, and
        /// setting the bit makes 0x72.
        /// </summary>
        private static Byte getBCC(Byte[] buff, Int32 length)
        {
            Byte bcc = 0x00;
            for (Int32 i = 0; i < length; i++)
            {
                bcc = (Byte)(bcc ^ buff[i]);
            }
            bcc = (Byte)(bcc | 0x20);
            return bcc;
        }
    }
}
