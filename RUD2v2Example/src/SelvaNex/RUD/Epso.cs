/*
 * Builds command frames for a controller and extracts the payload from its replies, carrying each
 * byte as one char of a string. Every outgoing frame has the same layout: SOH, the source address
 * byte, the controller number as two uppercase hex ASCII digits, two function-code bytes, STX, an
 * optional payload, ETX, and a check byte that getBCC computes over everything before it. The two
 * reply parsers reverse this by checking the header, the function code and the check byte, then
 * cutting out the characters between STX and ETX. All methods are static and share only the
 * framing constants.
 */
using System;

namespace SelvaNex.RUD
{
    class Epso
    {
        private const byte SOH = 1;
        private const byte STX = 2;
        private const byte ETX = 3;
        /// <summary>
        /// Outgoing frames put epso_source_address at position 1, while the parsers accept a reply
        /// only if epso_dest_address is at that position.
        /// </summary>
        private const byte epso_source_address = 83;
        private const byte epso_dest_address = 115;

        /// <summary>
        /// Формирует строку\пакет для чтения буфера карты
        /// </summary>
        /// <param name="epsoId">номер ЕПСО</param>
        /// <param name="funCode1">код функции, первый байт</param>
        /// <param name="funCode2">код функции, второй байт</param>
        public static string readCardBuffer(byte epsoId, byte funCode1, byte funCode2)
        {
            

            // Only positions 0 to 8 are filled. The tenth byte stays zero and is still converted,
            // so the returned string is ten characters long.
            byte[] buffer = new byte[10];byte[] ebuff = new byte[2];

             //SOH
             buffer[0] = SOH;

             //'S'
             buffer[1] = epso_source_address;

             //код ЕПСО
             ebuff[0] = (byte)((epsoId & 0xF0) >> 4);ebuff[1] = (byte)(epsoId & 0x0F);
             // Splits epsoId into its high and low nibbles and writes each as an uppercase hex
             // digit: 0..9 become 48..57 and 10..15 become 65..70. For example, epsoId 0x2B gives
             // nibbles 2 and 11, which are written as '2' and 'B' at positions 2 and 3.
             for (int i = 0; i < ebuff.Length; i++)
             {
                 if(ebuff[i]>9)
                     buffer[2+i] = (byte)(ebuff[i] - 10 + 65);//A..F
                 else
                    buffer[2+i] = (byte)(ebuff[i] + 48);//0..9
             }

             //код функции
             buffer[4] = funCode1;
             buffer[5] = funCode2;

             //STX
             buffer[6] = STX;

             //ETX
             buffer[7] = ETX;

             //BCC
             buffer[8] = getBCC(buffer, 8);

            //преобразуем в string
             char[] chArr = new char[buffer.Length];
             // Convert.ToChar maps each byte to the char with the same code, so each char of the
             // result equals one frame byte.
             for (int i = 0; i < chArr.Length; i++)
             {
                 chArr[i] = Convert.ToChar(buffer[i]);
             }

            //возвращаем посылку
             return new string(chArr);
        }


        /// <summary>
        /// Формирует строку\пакет для записи кода карты
        /// </summary>
        /// <param name="epsoId">номер ЕПСО</param>
        /// <param name="cardCode">код карты</param>
        public static string writeCardCode(byte epsoId, byte[] cardCode)
        {
            // The array is fixed at 64 bytes: 7 header bytes, two hex chars per cardCode byte, ETX
            // and BCC. cardCode may hold at most 27 bytes, which puts BCC at index 8 + 2*27 = 62.
            // With 28 or more bytes, BCC would land at 64 or beyond and an
            // IndexOutOfRangeException is thrown. Unused trailing positions stay zero and remain
            // in the returned 64-character string.
            byte[] buffer = new byte[64]; byte[] ebuff = new byte[2];

            //SOH
            buffer[0] = SOH;

            //'S'
            buffer[1] = epso_source_address;

            //код ЕПСО 
            ebuff[0] = (byte)((epsoId & 0xF0) >> 4); ebuff[1] = (byte)(epsoId & 0x0F);
            for (int i = 0; i < ebuff.Length; i++)
            {
                if (ebuff[i] > 9)
                    buffer[2 + i] = (byte)(ebuff[i] - 10 + 65);//A..F
                else
                    buffer[2 + i] = (byte)(ebuff[i] + 48);//0..9
            }

            //код функции
            buffer[4] = 53;
            // Unlike the other builders, which take the function code from the caller, this method
            // writes a fixed function code.
            buffer[5] = 49;

            //STX
            buffer[6] = STX;


            //Код карты
            int index = 7;
            byte[] b = new byte[2];
            // Each card byte becomes two hex chars, high nibble first, so index advances by two
            // per byte. For example, 0x5C writes '5' and then 'C'.
            for (int i = 0; i < cardCode.Length; i++)
            {
                b[0] = (byte)((cardCode[i] & 0xF0) >> 4); b[1] = (byte)(cardCode[i] & 0x0F);

                for (int j = 0; j < b.Length; j++)
                {
                    if (b[j] > 9)
                        buffer[index] = (byte)(b[j] - 10 + 65);//A..F
                    else
                        buffer[index] = (byte)(b[j] + 48);//0..9

                    index++;
                }
            }

            //ETX
            buffer[index] = ETX;
            // The check byte covers SOH through ETX, that is, the first index bytes. It is written
            // right after ETX, and the zero padding that follows is left out of it.
            index++;

            //BCC
            buffer[index] = getBCC(buffer, index);




            //преобразуем в string
            char[] chArr = new char[buffer.Length];
            for (int i = 0; i < chArr.Length; i++)
            {
                chArr[i] = Convert.ToChar(buffer[i]);
            }

            //возвращаем посылку
            return new string(chArr);
        }
        /// <summary>
        /// Вычленяет ответ из сообщения от контроллера
        /// </summary>        
        public static string getCardBuffer(string receiveFrame, byte funCode1, byte funCode2)
        {
            char[] chArr = receiveFrame.ToCharArray();
            byte[] sarr = new byte[chArr.Length];
            for (int i = 0; i < sarr.Length;i++)
            {
                // Convert.ToByte throws OverflowException for any char above 255.
                sarr[i] = Convert.ToByte(chArr[i]);
            }


            // An empty string throws at sarr[0], and replies shorter than six chars throw
            // IndexOutOfRangeException. The checks compare only SOH, the reply address, both
            // function-code bytes, and the last char against getBCC over all chars before it.
            if(sarr[0] == SOH && sarr[1] == epso_dest_address && sarr[4] == funCode1 && sarr[5] == funCode2 && getBCC(sarr, sarr.Length-1) == sarr[sarr.Length-1])
            {
                int index = 7;
                int len = sarr.Length-2;
                
                // Returns the chars from position 7 up to length minus 3, assuming STX sits at
                // position 6 and ETX and BCC are the last two chars. For example, a 12-char reply
                // yields Substring(7, 3). A reply shorter than nine chars that passes the checks
                // gives a negative length and throws ArgumentOutOfRangeException.
                return receiveFrame.Substring(index, len-index);

            }
                // Any mismatch returns an empty string, which is the same result as a valid
                // nine-char reply with no payload.
                return string.Empty;
        }


        /// <summary>
        /// Команда включения выходов
        /// </summary>
        public static string OutputON(byte epsoId, byte funCode1, byte funCode2)
        {
            // Three fixed payload bytes occupy positions 7 to 9. The array is sized exactly, so
            // the string ends at the check byte.
            byte[] buffer = new byte[12]; byte[] ebuff = new byte[2];

            //SOH
            buffer[0] = SOH;

            //'S'
            buffer[1] = epso_source_address;

            //код ЕПСО
            ebuff[0] = (byte)((epsoId & 0xF0) >> 4); ebuff[1] = (byte)(epsoId & 0x0F);
            for (int i = 0; i < ebuff.Length; i++)
            {
                if (ebuff[i] > 9)
                    buffer[2 + i] = (byte)(ebuff[i] - 10 + 65);//A..F
                else
                    buffer[2 + i] = (byte)(ebuff[i] + 48);//0..9
            }

            //код функции
            buffer[4] = funCode1;
            buffer[5] = funCode2;

            //STX
            buffer[6] = STX;

            //выходы
            buffer[7] = 50;
            buffer[8] = 53;
            buffer[9] = 53;

            //ETX
            buffer[10] = ETX;

            //BCC
            buffer[11] = getBCC(buffer, 11);

            //преобразуем в string
            char[] chArr = new char[buffer.Length];
            for (int i = 0; i < chArr.Length; i++)
            {
                chArr[i] = Convert.ToChar(buffer[i]);
            }

            //возвращаем посылку
            return new string(chArr);
        }


        /// <summary>
        /// Команда выключения выходов
        /// </summary>
        public static string OutputOff(byte epsoId, byte funCode1, byte funCode2)
        {
            // Uses the same layout as readCardBuffer but is sized to nine bytes, so nothing
            // follows the check byte.
            byte[] buffer = new byte[9]; byte[] ebuff = new byte[2];

            //SOH
            buffer[0] = SOH;

            //'S'
            buffer[1] = epso_source_address;

            //код ЕПСО
            ebuff[0] = (byte)((epsoId & 0xF0) >> 4); ebuff[1] = (byte)(epsoId & 0x0F);
            for (int i = 0; i < ebuff.Length; i++)
            {
                if (ebuff[i] > 9)
                    buffer[2 + i] = (byte)(ebuff[i] - 10 + 65);//A..F
                else
                    buffer[2 + i] = (byte)(ebuff[i] + 48);//0..9
            }

            //код функции
            buffer[4] = funCode1;
            buffer[5] = funCode2;

            //STX
            buffer[6] = STX;

            //ETX
            buffer[7] = ETX;

            //BCC
            buffer[8] = getBCC(buffer, 8);

            //преобразуем в string
            char[] chArr = new char[buffer.Length];
            for (int i = 0; i < chArr.Length; i++)
            {
                chArr[i] = Convert.ToChar(buffer[i]);
            }
            
            //возвращаем посылку
            return new string(chArr);
        }

        /// <summary>
        /// Вычленяет ответ из сообщения от контроллера
        /// </summary>        
        public static string getAnswer(string receiveFrame, byte funCode1, byte funCode2)
        {
            char[] chArr = receiveFrame.ToCharArray();
            byte[] sarr = new byte[chArr.Length];
            for (int i = 0; i < sarr.Length; i++)
            {
                sarr[i] = Convert.ToByte(chArr[i]);
            }

            // Applies the same checks and extraction as getCardBuffer, and throws the same
            // exceptions on short input or on chars above 255.
            if (sarr[0] == SOH && sarr[1] == epso_dest_address && sarr[4] == funCode1 && sarr[5] == funCode2 && getBCC(sarr, sarr.Length - 1) == sarr[sarr.Length - 1])
            {
                int index = 7;
                int len = sarr.Length - 2;

                return receiveFrame.Substring(index, len - index);

            }
                return string.Empty;
        }

        /// <summary>
        /// Вычисляет CRC BCC для контроллера ЕПСО
        /// </summary>
        /// <param name="buff">массив байтов</param>
        /// <param name="length">длина массива</param>
        /// <returns>CRC BCC</returns>
        private static byte getBCC(byte[] buff, int length)
        {
            byte bcc = 0;
            for (int i = 0; i < length; i++)
            {
                // XORs only the first length bytes, so callers pass the check byte's index to
                // leave it and anything after it out.
                bcc = (byte)(bcc ^ buff[i]);
            }
            // Setting bit 5 keeps the result at 0x20 or above: an XOR of 0x03 becomes 0x23, while
            // 0x25 stays 0x25. As a result, XOR values that differ only in that bit give the same
            // check byte.
            bcc |= 0x20;
            return bcc;
        }
    }
}
