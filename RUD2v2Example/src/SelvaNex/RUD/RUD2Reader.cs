/*
 * Adds device commands to UsbReader. Every method builds a command string with Epso, sends it with
 * write() over the shared static connection, then reads one reply with read(). The card read
 * methods return an empty string when not connected or when the write fails. Otherwise they return
 * the parsed buffer with its leading 'R' characters removed. The output methods return true as
 * soon as a reply has been read, and they discard the result of Epso.getAnswer.
 */
using System;
using System.Collections.Generic;
using SelvaNex.RUD;

namespace SelvaNex.RUD
{
    //--------------------------------------------------------------------
   
    
    // RUD-2 device
    class RUD2Reader : UsbReader
    {
        #region construct
        public RUD2Reader()
        {
           
        }
        #endregion

        /// <summary>
        /// Enumerates devices with the RUD_4 filter. Each entry is {serial number, description,
        /// port}, and a serial number from it can be passed to connect().
        /// </summary>
        public List<string[]> FindAll()
        {
            return (getDevices(Rud3Api.RUD_4));
        }

        #region Reader
        /// <summary>
        /// Passes the same three numbers to readCardBuffer and getCardBuffer, so the reply is
        /// parsed with the request's parameters.
        /// </summary>
        public string readProxy()
        {
            string cmd = Epso.readCardBuffer(0, 65, 49);
            string returnValue = string.Empty;

            // The && short-circuits, so nothing is written while disconnected, and read() runs
            // only after write() has succeeded.
            if (IsConnect == true && write(cmd) == true)
            {
                string reply = read();
                returnValue = Epso.getCardBuffer(reply, 65, 49);
                // TrimStart removes every leading 'R', not just one. For example, "RR12" becomes
                // "12".
                returnValue = returnValue.TrimStart('R');
            }
            return returnValue;
        }

        public string readMifareBuff()
        {
            // Same sequence as readProxy, differing only in the third argument (55).
            string cmd = Epso.readCardBuffer(0, 65, 55);
            string returnValue = string.Empty;

            if (IsConnect == true && write(cmd) == true)
            {
                string reply = read();
                returnValue = Epso.getCardBuffer(reply, 65, 55);
                returnValue = returnValue.TrimStart('R');
            }
            return returnValue;
        }

        public string readEMBuff()
        {
            // Same sequence as readProxy, differing only in the third argument (56).
            string cmd = Epso.readCardBuffer(0, 65, 56);
            string returnValue = string.Empty;

            if (IsConnect == true && write(cmd) == true)
            {
                string reply = read();
                returnValue = Epso.getCardBuffer(reply, 65, 56);
                returnValue = returnValue.TrimStart('R');
            }

            return returnValue;
        }
        #endregion

        #region Writer

        #region output_buzzer
        /// <summary>
        /// Returns true even when the reply is empty or getAnswer reports a problem, because its
        /// result is ignored.
        /// </summary>
        public bool buzzerON()
        {
            // Each On/Off pair shares its second argument, and each method passes the same pair of
            // numbers to getAnswer.
            string cmd = Epso.OutputON(0, 66, 49);

            if (IsConnect == true && write(cmd) == true)
            {
                string reply = read();
                Epso.getAnswer(reply, 66, 49);
                return true;
            }
            return false;
        }

        public bool buzzerOff()
        {
            string cmd = Epso.OutputOff(0, 66, 48);

            if (IsConnect == true && write(cmd) == true)
            {
                string reply = read();
                Epso.getAnswer(reply, 66, 48);
                return true;
            }
            return false;
        }
        #endregion

        #region output_green
        public bool ledGreenON()
        {
            // The green and red LED methods share the second argument 68 and differ only in the
            // third.
            string cmd = Epso.OutputON(0, 68, 53);

            if (IsConnect == true && write(cmd) == true)
            {
                string reply = read();
                Epso.getAnswer(reply, 68, 53);
                return true;
            }
            return false;
        }

        public bool ledGreenOff()
        {
            string cmd = Epso.OutputOff(0, 68, 52);

            if (IsConnect == true && write(cmd) == true)
            {
                string reply = read();
                Epso.getAnswer(reply, 68, 52);
                return true;
            }
            return false;
        }
        #endregion

        #region output_red
        public bool ledRedON()
        {
            string cmd = Epso.OutputON(0, 68, 49);

            if (IsConnect == true && write(cmd) == true)
            {
                string reply = read();
                Epso.getAnswer(reply, 68, 49);
                return true;
            }
            return false;
        }

        public bool ledRedOff()
        {
            string cmd = Epso.OutputOff(0, 68, 48);

            if (IsConnect == true && write(cmd) == true)
            {
                string reply = read();
                Epso.getAnswer(reply, 68, 48);
                return true;
            }
            return false;
        }
        #endregion

        #region output_relay
        /// <summary>
        /// Relay pair, using second argument 67.
        /// </summary>
        public bool RelayON()
        {
            string cmd = Epso.OutputON(0, 67, 49);

            if (IsConnect == true && write(cmd) == true)
            {
                string reply = read();
                Epso.getAnswer(reply, 67, 49);
                return true;
            }
            return false;
        }

        public bool RelayOff()
        {
            string cmd = Epso.OutputOff(0, 67, 48);

            if (IsConnect == true && write(cmd) == true)
            {
                string reply = read();
                Epso.getAnswer(reply, 67, 48);
                return true;
            }
            return false;
        }
        #endregion

        #endregion
        
    }
}
