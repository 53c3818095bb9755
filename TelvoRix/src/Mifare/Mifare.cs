/*
 * Reads and writes Mifare Classic blocks and card codes by pairing a native frame library with a
 * USB reader. Classic holds the sector, block, key and key type for the next block access. Reader
 * passes these to an EpsoParser host call that builds a request frame, sends that frame with
 * Communication, and hands the reply to the matching terminal call. EpsoParser.Return turns each
 * library code into text and shows an error box for any non-OK code. Each exchange method logs to
 * a ConsolBox and prints it in a finally block, so the log appears even when the exchange fails.
 * connect must succeed before any exchange, because Communication refuses to write without a
 * connection.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelvoRix.Mifare
{
    /// <summary>
    /// Sector, block, key and key type used for a Mifare Classic block access; KeyType 0 means type
    /// A and any other value means type B.
    /// </summary>
    class Classic
    {
        public enum KeyTypeBlockAccess { TypeA, TypeB }

        /// <summary>
        /// No range check is made here, so the value reaches mfClassicReadHost and
        /// mfClassicWriteHost exactly as set.
        /// </summary>
        private byte Sector;
        private byte Block;
        /// <summary>
        /// Fixed 6-byte buffer that is never reassigned, because the key setter and setKey copy
        /// into it. The array the getter returns is therefore the same object for the whole life of
        /// the instance.
        /// </summary>
        byte[] Key = new byte[6];
        /// <summary>
        /// Raw byte handed to the native calls. Writing it directly bypasses the enum, and any
        /// value other than MF_CLASSIC_KEY_TYPE_A reads back as TypeB.
        /// </summary>
        public byte KeyType;
   

        public byte sector { get { return Sector; } set { Sector = value; } }
        public byte block {get {return Block;}set { Block = value; }}
        /// <summary>
        /// KeyType is the raw byte passed to the native library, so this property only maps between
        /// the enum and 0 or 1.
        /// </summary>
        public KeyTypeBlockAccess keyType { get { return KeyType == EpsoParser.MF_CLASSIC_KEY_TYPE_A ? KeyTypeBlockAccess.TypeA : KeyTypeBlockAccess.TypeB; } set { KeyType = value == KeyTypeBlockAccess.TypeA ? EpsoParser.MF_CLASSIC_KEY_TYPE_A : EpsoParser.MF_CLASSIC_KEY_TYPE_B; } }
        /// <summary>
        /// Text form used in the log lines. As with keyType, a raw value such as 5 is reported as
        /// "TypeB".
        /// </summary>
        public string GetKeyType() { return KeyType == EpsoParser.MF_CLASSIC_KEY_TYPE_A ? "TypeA" : "TypeB"; }
        /// <summary>
        /// The getter returns the internal buffer itself, so a caller that changes the returned
        /// array changes the stored key.
        /// </summary>
        public byte[] key
        {
            get { return Key; }
            // Only an array of exactly 6 bytes is taken. A 5- or 16-byte array is ignored silently
            // and the old key stays, and a null value throws on Length.
            set
            { if (value.Length == 6) { value.CopyTo(Key, 0); } }
        }
        /// <summary>
        /// With the default key, every byte is 0xFF, so the result is six U+00FF characters.
        /// </summary>
        public string GetKeyStr()
        {
          string dataStr=string.Empty;
            for (int i = 0; i < 6; i++)
            {
              // Each key byte is taken as a code point, so the result is one character per byte
              // rather than hex text.
              dataStr += char.ConvertFromUtf32(Key[i]);
            }
            return dataStr;
        }

        /// <summary>
        /// A new array is built on every get, so a caller can change the result without touching
        /// Key or later results.
        /// </summary>
        public byte[] defaultKey
        {
          get
          {
            byte[] defaultKey = new byte[] {0xFF,0xFF,0xFF,0xFF,0xFF,0xFF};
            // Both branches set the same bytes as the initial array, so every sector and key type
            // gets the same result.
            if (Sector == 0)
            {
              if (KeyType == EpsoParser.MF_CLASSIC_KEY_TYPE_A)
              {
                defaultKey[0] = 0xFF;
                defaultKey[1] = 0xFF;
                defaultKey[2] = 0xFF;
                defaultKey[3] = 0xFF;
                defaultKey[4] = 0xFF;
                defaultKey[5] = 0xFF;
              }
              else
              {
                defaultKey[0] = 0xFF;
                defaultKey[1] = 0xFF;
                defaultKey[2] = 0xFF;
                defaultKey[3] = 0xFF;
                defaultKey[4] = 0xFF;
                defaultKey[5] = 0xFF;
              }
            }
            return defaultKey;
          }
        }

        public Classic()
        {
          // Key starts as the default key, so a read can be attempted before any key is set.
          Array.Copy(defaultKey, Key, 6);
        }

        /// <summary>
        /// Unlike the key setter, which ignores any array not exactly 6 long, this copies the first
        /// 6 bytes of a longer array through the key getter into the internal buffer.
        /// </summary>
        public void setKey(byte[] KeyValue, KeyTypeBlockAccess KeyType)
        {
            // KeyValue must hold at least 6 bytes or Array.Copy throws; extra bytes are ignored.
            Array.Copy(KeyValue, key, 6);
            // Goes through the keyType property, so the enum parameter is stored as 0 or 1 in the
            // KeyType field.
            keyType = KeyType;
        }
    }
    /// <summary>
    /// P/Invoke wrappers for the native Mifare library plus a mapping from its return codes to
    /// text.
    /// </summary>
    class EpsoParser
    {

        //**************************NEW EPSO*************************//

        internal const uint MIFARE_OK = 0x00;
        /// <summary>
        /// Codes 0x02 and 0x03 have no constant here, so Return gives them an empty description.
        /// </summary>
        internal const uint MIFARE_ERROR = 0x01;

        internal const uint MIFARE_WRONG_EPSO_FRAME = 0x04;
        internal const uint MIFARE_NEW_CARD_NOT_FOUND = 0x05;

        internal const uint MIFARE_WRONG_KEY = 0x06;

        internal const uint MIFARE_WRONG_BLOCK = 0x07;
        internal const uint MIFARE_WRONG_PAGE = 0x08;
        internal const uint MIFARE_WRONG_SECTOR = 0x09;

        /// <summary>
        /// These are the only values the keyType property writes into Classic.KeyType, which is
        /// then passed as the KeyType argument of the read and write host calls.
        /// </summary>
        internal const byte MF_CLASSIC_KEY_TYPE_A = 0x00;
        internal const byte MF_CLASSIC_KEY_TYPE_B = 0x01;

        internal const byte VALUE_BLOCK_INCREMENT = 0x00;
        internal const byte VALUE_BLOCK_DECREMENT = 0x01;
        internal const byte VALUE_BLOCK_RESTORE = 0x02;

       /// <summary>
       /// GetlibVersion passes a builder of capacity 64 and that capacity as Length. It uses the
       /// text only when this call returns MIFARE_OK.
       /// </summary>
       [DllImport("DrataraMifare.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint mifareLibVer(
                                                            StringBuilder Version,
                                                            int Length
                                                        );


        /// <summary>
        /// Host calls build a request frame of up to 64 chars to send to the reader; terminal calls
        /// parse the reader's answer.
        /// </summary>
        [DllImport("DrataraMifare.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint readCardBufferHost(
                                                        byte ID,
                                                        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 64)] char[] Frame,
                                                        out byte FrameLength
                                                    );

        /// <summary>
        /// Takes the reply text and its length and fills a 21-char CardCode. ReadCardBuffer trims
        /// trailing NULs from it only for the log.
        /// </summary>
        [DllImport("DrataraMifare.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint readCardBufferTerminal(
                                                        byte ID,
                                                        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 64)] char[] Frame,
                                                        byte FrameLength,
                                                        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 21)]
                                                        char[] CardCode
                                                    );

        /// <summary>
        /// Has the same frame-building shape as readCardBufferHost, and ReadCardId passes the
        /// shared FrameLength field as its out value.
        /// </summary>
        [DllImport("DrataraMifare.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint readCardIDHost(
                                                        byte ID,
                                                        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 64)] char[] Frame,
                                                        out byte FrameLength
                                                    );

        /// <summary>
        /// CardCode has no SizeConst, so the size of the array passed in, 10 bytes in ReadCardId,
        /// sets how much is marshalled. CardCodeLength is then used to cut that array down.
        /// </summary>
        [DllImport("DrataraMifare.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint readCardIDTerminal(
                                                        byte ID,
                                                        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 64)] char[] Frame,
                                                        byte FrameLength,
                                                        [Out, MarshalAs(UnmanagedType.LPArray)]
                                                        byte[] CardCode,
                                                        out byte CardCodeLength
                                                    );

        /// <summary>
        /// Key is marshalled as 6 bytes and KeyType as the raw byte from Classic. The request comes
        /// back in a 64-char array.
        /// </summary>
        [DllImport("DrataraMifare.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint mfClassicReadHost(
                                                        byte ID,
                                                        byte Sector,
                                                        byte Block,
                                                        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 6)]
                                                        byte[] Key,
                                                        byte KeyType,
                                                        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 64)] char[] Frame,
                                                        out byte FrameLength
                                                    );

        /// <summary>
        /// ReadCard logs the 16-byte Data buffer only when this returns MIFARE_OK.
        /// </summary>
        [DllImport("DrataraMifare.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint mfClassicReadTerminal(
                                                        byte ID,
                                                        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 64)] char[] Frame,
                                                        byte FrameLength,
                                                        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)]
                                                        byte[] Data
                                                    );


        /// <summary>
        /// Data is marshalled as 16 bytes, one block. WriteCard passes its dataTab straight through
        /// with no length check of its own.
        /// </summary>
        [DllImport("DrataraMifare.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint mfClassicWriteHost(
                                                        byte ID,
                                                        byte Sector,
                                                        byte Block,
                                                        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)]
                                                        byte[] Data,
                                                        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 6)]
                                                        byte[] Key,
                                                        byte KeyType,
                                                        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 64)] char[] Frame,
                                                        out byte FrameLength
                                                    );

        /// <summary>
        /// Returns only a status code, so the write path has no data to log from the reply.
        /// </summary>
        [DllImport("DrataraMifare.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint mfClassicWriteTerminal(
                                                        byte ID,
                                                        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 64)] char[] Frame,
                                                        byte FrameLength
                                                    );



        /// <summary>
        /// Used for both the host and terminal steps, with the text stored through HostReturn or
        /// TerminalReturn. For example, 0x07 returns "Wrong block" and also shows an error box with
        /// that text.
        /// </summary>
        public static string Return(uint returnLibrary)
        {
            string Description = string.Empty;
            // MIFARE_WRONG_PAGE and any unknown code leave the description empty, so the error box
            // is shown with no text.
            switch (returnLibrary)
            {
                case MIFARE_OK: Description = "Frame OK";
                    break;
                case MIFARE_ERROR: Description = "Frame ERROR";
                    break;
                case MIFARE_WRONG_EPSO_FRAME: Description = "Wrong EPSO frame";
                    break;
                case MIFARE_NEW_CARD_NOT_FOUND: Description = "New card not found";
                    break;
                case MIFARE_WRONG_KEY: Description = "Wrong key type";
                    break;
                case MIFARE_WRONG_BLOCK: Description = "Wrong block";
                    break;
                case MIFARE_WRONG_SECTOR: Description = "Wrong sector";
                    break;
            }
            // Every non-OK code pops a modal error box as well as returning the text.
            if (returnLibrary != MIFARE_OK)
            {
                InfoBuffer.error(Description);
            }
            return Description;
        }

    }
    //*****************************************************************************************//

    class Reader
    {
        //RUD3 usb reader
        TelvoRix.RUD3.UsbReader Usb = new TelvoRix.RUD3.UsbReader();
        /// <summary>
        /// Shared out target of every host call. In ReadCardId it also receives the ID length from
        /// the terminal call, and each exchange overwrites it.
        /// </summary>
        private byte FrameLength;
        /// <summary>
        /// Never assigned in this class, so it stays 0 and every native and Epso call receives 0 as
        /// its ID.
        /// </summary>
        byte ID;
        /// <summary>
        /// Public so that callers can set sector, block, key and key type before ReadCard or
        /// WriteCard. Both methods read these values at call time.
        /// </summary>
        public Classic CardMifareClassic = new Classic();
        /// <summary>
        /// Static, so it is shared by all Reader instances. Only getDevices writes it, because the
        /// exchange methods declare locals with the same name.
        /// </summary>
        static uint returnLibrary = 0;
        public Reader()
        {
        }

        //*******************************************//
        public List<string[]> FindAll()
        {
          // Merges RUD-2, RUD-3 and RUD-4 readers in that order into one list.
          List<string[]> rudData = getDevices(TelvoRix.RUD3.rud3.RUD_2);
          List<string[]> rudv2Data = getDevices(TelvoRix.RUD3.rud3.RUD_3);
          for(int i = 0; i< rudv2Data.Count; i++)
          {
            rudData.Add(rudv2Data[i]);
          }
          // RUD_4 entries go last. Each getDevices call swallows its own failures, so one device
          // type failing still lets the other types be listed.
          List<string[]> rudv2VCPData = getDevices(TelvoRix.RUD3.rud3.RUD_4);
          for (int i = 0; i < rudv2VCPData.Count; i++)
          {
            rudData.Add(rudv2VCPData[i]);
          }

          // The box appears only when all three types found nothing, and the empty list is still
          // returned.
          if (rudData.Count == 0)
          {
            MessageBox.Show("No RUD Devices available");
          }
          return rudData;
        }
        //*******************************************//
        public string GetlibVersion()
        {
          StringBuilder version = new StringBuilder(64);
          string Version = string.Empty;
          try
          {
            // The length passed is the 64-character capacity of the buffer.
            uint result = EpsoParser.mifareLibVer(version, version.Capacity);
            // On a non-OK result the native version text is dropped, and only the USB library
            // version follows.
            if (result == EpsoParser.MIFARE_OK) { Version = version.ToString() + Environment.NewLine; }
            Version += Usb.getLibraryVersion();
          }
          catch (Exception ex)
          {
            // If either call throws, the box shows the exception text and whatever was built so
            // far is returned, possibly empty.
            InfoBuffer.error(ex.Message);
          }
          return Version;
        }
        /// <summary>
        /// serialNumber is the first field of an entry from getDevices. Communication checks
        /// Usb.IsConnect, so every exchange fails with an error box until this succeeds.
        /// </summary>
        public bool connect(string serialNumber)
        {
            return Usb.connect(serialNumber);
        }
        /// <summary>
        /// After this, Communication reports "No device connected!" if Usb.IsConnect is false.
        /// </summary>
        public bool disconnect()
        {
            return Usb.disconnect();
        }

        /// <summary>
        /// Returns one entry per device as { serial, description, port, device type id }; any
        /// failure returns what was found so far.
        /// </summary>
        public List<string[]> getDevices(ushort deviceTypeId)
        {
            uint deviceCount = 0;
            List<string[]> rudData = new List<string[]>();
            // The three builders are created once and cleared for each device, so one device's
            // text never carries into the next entry.
            StringBuilder serialNumber = new StringBuilder(126);
            StringBuilder description = new StringBuilder(126);
            StringBuilder port = new StringBuilder(126);
            try
            {
                returnLibrary = TelvoRix.RUD3.rud3.rud3GetDeviceCount(ref deviceCount,
                                                                                  deviceTypeId);
                if (returnLibrary == TelvoRix.RUD3.rud3.RUD3_OK)
                {
                    // With deviceCount 3, indexes 0, 1 and 2 are queried in turn. A count of 0
                    // returns an empty list.
                    for (uint i = 0; i < deviceCount; i++)
                    {
                        serialNumber.Clear();
                        description.Clear();
                        port.Clear();
                        // Each later lookup runs only if the previous one returned RUD3_OK, and it
                        // is keyed by the serial number just read.
                        returnLibrary = TelvoRix.RUD3.rud3.rud3GetSerialNumber(i, deviceTypeId, serialNumber);
                        if (returnLibrary == TelvoRix.RUD3.rud3.RUD3_OK)
                        {
                            returnLibrary = TelvoRix.RUD3.rud3.rud3GetDescriptionBySerialNumber(serialNumber, description);
                            if (returnLibrary == TelvoRix.RUD3.rud3.RUD3_OK)
                            { returnLibrary = TelvoRix.RUD3.rud3.rud3GetPort(serialNumber, port); }
                        }
                        // A device is added only when all three lookups succeeded; a failure skips
                        // only that device.
                        if (returnLibrary == TelvoRix.RUD3.rud3.RUD3_OK)
                        {
                            string[] info = new string[4]{serialNumber.ToString(),
                                                                      description.ToString(),
                                                                      port.ToString(),
                                                                      deviceTypeId.ToString()};
                            rudData.Add(info);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return rudData;
        }

        //***************************NEW EPSO*****************************//
        public byte[] ReadCard()
        {
          // Every exchange has two steps: the host call builds a frame, it is sent over USB, then
          // the terminal call parses the answer.
          char[] Frame = new char[64];
          byte[] Data = new byte[16];
          ConsolBox consol = new ConsolBox("read card ");
          try
          {
             //Host
            consol.AddHostData("sector", CardMifareClassic.sector);
            // Together with the sector line, these entries log the inputs before the native call,
            // so a failing host call still shows what it was given. Sector and block are bytes, so
            // they appear as 0xNN.
            consol.AddHostData("block", CardMifareClassic.block);
            consol.AddHostData("key", CardMifareClassic.key);
            // Logged as a string because AddData unboxes value types only as byte, so the keyType
            // enum would throw there.
            consol.AddHostData("key Type", CardMifareClassic.GetKeyType());
            //EPSO framework
            uint returnLibrary = EpsoParser.mfClassicReadHost(ID, CardMifareClassic.sector, CardMifareClassic.block, CardMifareClassic.key, CardMifareClassic.KeyType, Frame, out FrameLength);

            //Return
            consol.HostReturn = EpsoParser.Return(returnLibrary);
            // A non-OK host code has already shown its error box through Return, and nothing is
            // sent to the reader.
            if (returnLibrary == EpsoParser.MIFARE_OK)
            {
              string Answer  = Communication(Frame);
              // An empty answer means the device is not connected or the write failed; the
              // terminal step is then skipped.
              if (!Answer.Equals(string.Empty))
              {
                //EPSO framework
                returnLibrary = EpsoParser.mfClassicReadTerminal(ID, Answer.ToCharArray(), (byte)Answer.Length, Data);
                //Terminal

                consol.TerminalReturn = EpsoParser.Return(returnLibrary);
                // Data is logged only on success, but it is returned to the caller either way.
                if (returnLibrary == EpsoParser.MIFARE_OK)
                {
                  consol.AddTerminalData("DATA", Data);
                }
              }
            }
          }
          catch (Exception ex)
          {
            // The box shows the exception text, and the finally block still prints whatever the
            // log holds so far.
            InfoBuffer.error(ex.Message);
          }
          finally { consol.Show(); }

          // On failure the 16 bytes stay zero, so callers cannot tell a failed read from a block
          // of zeros.
          return Data;
        }
        /// <summary>
        /// dataTab is marshalled to the native call as 16 bytes and is logged in full, as "0xNN, "
        /// text, before the call.
        /// </summary>
        public bool WriteCard(byte[] dataTab)
        {
          char[] Frame = new char[64];
          ConsolBox consol = new ConsolBox("mifare classic - write card ");
          bool result = false;
          try
          {
            //Host
            consol.AddHostData("sector", CardMifareClassic.sector);
            consol.AddHostData("block", CardMifareClassic.block);
            consol.AddHostData("key", CardMifareClassic.key);
            consol.AddHostData("key Type", CardMifareClassic.GetKeyType());
            consol.AddHostData("DATA", dataTab);
            //EPSO framework
            uint returnLibrary = EpsoParser.mfClassicWriteHost(ID, CardMifareClassic.sector, CardMifareClassic.block, dataTab, CardMifareClassic.key, CardMifareClassic.KeyType, Frame, out FrameLength);

            //Return
            consol.HostReturn = EpsoParser.Return(returnLibrary);
            if (returnLibrary == EpsoParser.MIFARE_OK)
            {
              string Answer = Communication(Frame);
              if (!Answer.Equals(string.Empty))
              {
                //EPSO framework
                returnLibrary = EpsoParser.mfClassicWriteTerminal(ID, Answer.ToCharArray(), (byte)Answer.Length);
                //Terminal

                consol.TerminalReturn = EpsoParser.Return(returnLibrary);
                if (returnLibrary == EpsoParser.MIFARE_OK)
                {
                  // Success shows an info box in addition to the log entry.
                  InfoBuffer.info("Write OK");
                  result = true;
                }
                else result = false;
              }
            }
          }
          catch (Exception ex)
          {
            InfoBuffer.error(ex.Message);
            result = false;
          }
          finally { consol.Show(); }
          // Stays false when the host step fails or no answer arrives.
          return result;
        }

        public char[] ReadCardBuffer()
        {
          char[] Frame = new char[64];
          // 21 chars, matching the SizeConst of CardCode in readCardBufferTerminal.
          char[] ID_Data = new char[21];
          ConsolBox consol = new ConsolBox("read card buffer ");
          try
          {
            // readCardBufferHost takes only the ID, so no host inputs are logged for this
            // exchange.
            uint returnLibrary = EpsoParser.readCardBufferHost(ID, Frame, out FrameLength);
            //Return
            consol.HostReturn = EpsoParser.Return(returnLibrary);
            if (returnLibrary == EpsoParser.MIFARE_OK)
            {
              string Answer = Communication(Frame);
              if (!Answer.Equals(string.Empty))
              {
                //EPSO framework
                returnLibrary = EpsoParser.readCardBufferTerminal(ID, Answer.ToCharArray(), (byte)Answer.Length, ID_Data);
                //Terminal

                consol.TerminalReturn = EpsoParser.Return(returnLibrary);
                if (returnLibrary == EpsoParser.MIFARE_OK)
                {
                  // Trailing NULs are trimmed only for the log text, and the returned array keeps
                  // them.
                  consol.AddTerminalData("Card CODE",new string(ID_Data).TrimEnd('\0'));
                }
              }
            }
          }
          catch (Exception ex)
          {
            InfoBuffer.error(ex.Message);
            // Cleared so partial data is not returned after an exception.
            Array.Clear(ID_Data, 0, ID_Data.Length);
          }
          finally { consol.Show(); }
          return ID_Data;
        }
        public byte[] ReadCardId()
        {
          char[] Frame = new char[64];
          // Starts at 10 bytes and is cut to the length the library reports only after a
          // successful terminal step.
          byte[] cardLogicSer = new byte[10];
          ConsolBox consol = new ConsolBox("mifare classic - read card ID ");
          try
          {
            //EPSO framework
            uint returnLibrary = EpsoParser.readCardIDHost(ID, Frame, out FrameLength);

            //Return
            consol.HostReturn = EpsoParser.Return(returnLibrary);
            if (returnLibrary == EpsoParser.MIFARE_OK)
            {
              string Answer  = Communication(Frame);
              if (!Answer.Equals(string.Empty))
              {
                // Reset so a failed parse cannot leave a length from the host frame in place.
                FrameLength = 0;
                //EPSO framework
                returnLibrary = EpsoParser.readCardIDTerminal(ID, Answer.ToCharArray(), (byte)Answer.Length, cardLogicSer, out FrameLength);
                //Terminal

                consol.TerminalReturn = EpsoParser.Return(returnLibrary);
                if (returnLibrary == EpsoParser.MIFARE_OK)
                {
                  // Trims the 10-byte buffer to the ID length the library reported.
                  Array.Resize(ref cardLogicSer, FrameLength);
                  consol.AddTerminalData("Card ID", cardLogicSer);
                }
              }
            }
          }
          catch (Exception ex)
          {
            InfoBuffer.error(ex.Message);
            Array.Clear(cardLogicSer, 0, cardLogicSer.Length);
          }
          finally { consol.Show(); }
          // Without a successful terminal step, the array is returned at its full 10-byte length.
          return cardLogicSer;
        }
        public string ReadSignature()
        {
          ConsolBox consol = new ConsolBox("Read Signature ");
          try
          {
            // The frame text comes from the Epso helper rather than the native library, so no
            // Return code is checked or logged for this exchange.
            string Frame = TelvoRix.RUD3_v2.Epso.readSignature(ID);
            string Answer = Communication(Frame.ToCharArray());
            if (!Answer.Equals(string.Empty))
            {
              // The parsed signature is logged and returned as it is, even when the helper gives
              // an empty string.
              Answer = TelvoRix.RUD3_v2.Epso.getSignature(Answer);
              consol.AddTerminalData("Read Signature", Answer);
              return Answer;
            }
          }
          catch (Exception ex)
          {
            InfoBuffer.error(ex.Message);
          }
          finally { consol.Show(); }
          // Reached after an exception or when there is no answer. The return inside the try still
          // runs the finally block, so the log prints in every case.
          return string.Empty;
        }
        public string ReadCardCode()
        {
          ConsolBox consol = new ConsolBox("Read card code ");
          try
          {
            // The numeric arguments are passed through unchanged from this call; their meaning is
            // defined by the Epso helper.
            string Frame = TelvoRix.RUD3_v2.Epso.readCardBuffer(ID,65, 49);
            string Answer = Communication(Frame.ToCharArray());
            if (!Answer.Equals(string.Empty))
            {
              // The same two numbers as in the request are passed again to parse the reply.
              Answer = TelvoRix.RUD3_v2.Epso.getCardBuffer(Answer,65, 49);
              consol.AddTerminalData("Read card code", Answer);
              return Answer;
            }
          }
          catch (Exception ex)
          {
            InfoBuffer.error(ex.Message);
          }
          finally { consol.Show(); }
          return string.Empty;
        }
        public bool WriteCardCode(char[] cardCode)
        {
          ConsolBox consol = new ConsolBox("write card code ");
          try
          {
            // cardCode is passed to the Epso helper unchanged, and no host inputs are logged for
            // this exchange.
            string Frame = TelvoRix.RUD3_v2.Epso.writeCardCode(ID, cardCode);
            string Answer = Communication(Frame.ToCharArray());
            // Returns true only when the answer parses as a write card code reply; getAnswer gives
            // an empty string for any other answer.
            if (!Answer.Equals(string.Empty))
            {
              Answer = TelvoRix.RUD3_v2.Epso.getAnswer(Answer, 53, 49);
              consol.AddTerminalData("Write card code",Answer);
              return !Answer.Equals(string.Empty);
            }
          }
          catch (Exception ex)
          {
            InfoBuffer.error(ex.Message);
          }
          finally { consol.Show(); }
          // Also returned after an exception, when the box has already shown the exception text.
          return false;
        }
        /// <summary>
        /// Writes the frame and then reads the reply, returning an empty string when there is no
        /// connection or the write fails.
        /// </summary>
        private string Communication(char[] charBuff)
        {
          string Answer  = string.Empty;
          // The string is built from the whole array, so for host frames its length is 64.
          string Frame = new string(charBuff);
          // The connection check comes first, so a missing device gives an error box and an empty
          // answer without any write being attempted.
          if (Usb.IsConnect)
          {
            // A failed write gives an empty answer with no box here, and callers then skip their
            // terminal step.
            if (Usb.write(Frame))
            {
              // The reply is returned as it is, and callers treat only an empty string as no
              // answer.
              Answer = Usb.read();
            }
          }
          else
          {
            InfoBuffer.error("No device connected!");
          }
          return Answer;
        }
    }
}
