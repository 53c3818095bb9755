/*
 * Wraps the native reader library calls from rud3 in methods that log failures instead of throwing
 * them. Connection state lives in static fields, so every instance shares one Handle and one
 * Connect flag. A typical sequence is getDevices to list readers, connect with one of the returned
 * serial numbers, write and read to exchange strings, then disconnect. Each call stores the native
 * status in returnLibrary, and the finally block of each public method hands it to message(),
 * which logs it and resets it to OK.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

namespace TelvoRix.RUD3
{
    class UsbReader
    {
        rud3 ter = new rud3();

        /// <summary>
        /// Passed unchanged as the TimeOut argument of rud3Read and rud3Write respectively.
        /// </summary>
        private static uint readTimeOut = 1000;
        private static uint writeTimeOut = 100;

        /// <summary>
        /// Static and shared by all instances, so a Handle opened through one UsbReader is used and
        /// closed through any other.
        /// </summary>
        private static bool Connect;
        private static IntPtr Handle;

        /// <summary>
        /// Status of the last native call; message() reads it and sets it back to RUD3_OK so a
        /// later finally block does not report it a second time.
        /// </summary>
        private static uint returnLibrary;

        // konstruktor

        public UsbReader()
        {
            // Creating a new instance resets the shared state, but keeps a connection that another
            // instance holds open.
            if (!IsConnect)
            {
                // IsConnect is false whenever Handle is zero, so this reset only runs while no
                // handle is open.
                Connect = false;
                Handle = IntPtr.Zero;
            }
            returnLibrary = rud3.RUD3_OK;
        }

        //Glowne metody czytnika UsbReader

        public bool IsConnect
        {
            get
            {
                // The count is fixed at 1, so the result depends only on Handle being non-zero,
                // and every read of this property sets Connect to true.
                int DeviceCounter = 1;
                if (DeviceCounter > 0)
                {
                    Connect = true;
                }
                else { Connect = false; }

                if (DeviceCounter > 0 && Handle != IntPtr.Zero)
                {
                    return true;
                }
                return false;
            }

        }

        public string getLibraryVersion()
        {
            String version;
            StringBuilder ver = new StringBuilder(64);
            try
            {
                // The native call writes into ver and is told its capacity (64) as the buffer
                // size.
                returnLibrary = rud3.rud3LibVer(ver, ver.Capacity);
                // The finally block still runs on this return and logs the failing status through
                // message().
                if (returnLibrary != rud3.RUD3_OK) return String.Empty;
                version = ver.ToString();
            }
            catch (Exception e)
            {
                message(e.Message); return (String.Empty);
            }
            finally { message(); }

            return (version);
        }

        public List<String[]> getDevices()
        {
            uint deviceCount = 0;
            List<string[]> deviceArray = new List<string[]>();

            StringBuilder SerialNumber = new StringBuilder(126);
            StringBuilder Description = new StringBuilder(126);
            StringBuilder Port = new StringBuilder(126);

            try
            {
                // The wrapper passes ALL_DEVICES, so devices of every type are counted.
                returnLibrary = rud3.rud3GetDeviceCount(ref deviceCount);
                if (returnLibrary != rud3.RUD3_OK) return deviceArray;
                // Indexes run from 0 to deviceCount-1; a failure for one device skips its row, but
                // the loop goes on with the next.
                for (uint i = 0; i < deviceCount; i++)
                {
                    // Clearing keeps the capacity of 126 and stops text from the previous device
                    // ending up in this row.
                    SerialNumber.Clear();
                    Description.Clear();
                    Port.Clear();
                    returnLibrary = rud3.rud3GetSerialNumber(i, SerialNumber);
                    if (returnLibrary == rud3.RUD3_OK)
                    {
                        returnLibrary = rud3.rud3GetDescriptionBySerialNumber(SerialNumber, Description);
                        if (returnLibrary == rud3.RUD3_OK)
                        {
                            returnLibrary = rud3.rud3GetPort(SerialNumber, Port);
                        }
                    }
                    // A non-OK code here means one step of the chain failed: serial number, then
                    // description, then port. After the loop returnLibrary holds only the last
                    // device's status, so message() reports that one alone.
                    if (returnLibrary == rud3.RUD3_OK)
                    {
                        // Row order is serial number, description, port.
                        string[] row = new string[] { SerialNumber.ToString(), Description.ToString(), Port.ToString() };
                        deviceArray.Add(row);
                    }
                }
            }
            catch (Exception e) { message(e.Message); }
            finally { message(); }

            return (deviceArray);
        }

        public bool connect(String serialNumber)
        {
            StringBuilder devSerialNumber = new StringBuilder(serialNumber);
            try
            {
                // The native side fills the shared static Handle through the reference.
                returnLibrary = rud3.rud3Open(ref Handle, devSerialNumber);
                if (returnLibrary == rud3.RUD3_OK)
                {
                    Connect = true;
                }
                else
                {
                    Connect = false;
                }
            }
            catch (Exception e)
            {
                Connect = false;
                message(e.Message);
            }
            finally
            {
                message();
            }
            return Connect;
        }

        public bool disconnect()
        {
            try
            {
                // On a failing status Connect and Handle keep their values, so the method returns
                // false while a connection is flagged.
                returnLibrary = rud3.rud3Close(ref Handle);
                if (returnLibrary == rud3.RUD3_OK)
                {
                    Connect = false;
                    Handle = IntPtr.Zero;
                }
            }
            catch (Exception e)
            {
                Connect = false;
                message(e.Message);
            }
            finally
            {
                message();
            }
            // True means no connection is flagged, and that includes the case after an exception,
            // which clears Connect.
            return !Connect;
        }

        public String read()
        {
            StringBuilder devBuffer = new StringBuilder(64);
            uint nrOfBytes = 0;
            try
            {
                // Asks for at most 64 units in devBuffer and waits up to readTimeOut.
                returnLibrary = rud3.rud3Read(ref Handle, devBuffer, 64, out nrOfBytes, readTimeOut);
                if (returnLibrary == rud3.RUD3_OK)
                {
                    // Cuts or pads the builder to the count the library reports. For example,
                    // nrOfBytes 12 gives a 12-character string. On a failing status the builder is
                    // not cut.
                    devBuffer.Length = (int)nrOfBytes;
                }
            }
            catch (Exception e)
            {
                Connect = false;
                message(e.Message);
            }
            finally { message(); }

            return devBuffer.ToString();
        }

        public bool write(String data)
        {
            bool writeResult = false;
            uint nrOfBytes;
            try
            {
                // The length passed is the character count of data. A null data throws here and is
                // caught below, so the method returns false.
                returnLibrary = rud3.rud3Write(ref Handle, data, (uint)(data.Length), out nrOfBytes, writeTimeOut);
                if (returnLibrary == rud3.RUD3_OK)
                {
                    writeResult = true;
                }
                else { writeResult = false; }
            }
            catch (Exception e)
            {
                Connect = false;
                message(e.Message);
            }
            finally { message(); }

            return writeResult;
        }

        #region Wiadomosci i bledy

        /// <summary>
        /// Maps each known status to an InfoBuffer entry. Only RUD3_CARD_NOT_FOUND is logged as a
        /// warning, and codes not listed log nothing. The reset at the end keeps a status from
        /// carrying over into the next call.
        /// </summary>
        private void message() //wiadomosci i bledy systemowne sterownika
        {
            switch (returnLibrary)
            {
                case rud3.RUD3_OK:
                    break;
                case rud3.RUD3_ERROR:
                    InfoBuffer.error("SelvaNex3 - library "+" function return error");
                    break;
                case rud3.RUD3_DEVICE_NOT_FOUND:
                    InfoBuffer.error("Rud-3 devices not found");
                    break;
                case rud3.RUD3_DEVICE_CANNOT_OPEN:
                    InfoBuffer.error("Rud-3 cann't open comunication chanel");
                    break;
                case rud3.RUD3_INVALID_BUFFER_SIZE:
                    InfoBuffer.error("Rud-3 invalid buffer size");
                    break;
                case rud3.RUD3_EPSO_ERROR:
                    InfoBuffer.error("Rud-3 epso error");
                    break;
                case rud3.RUD3_USB_HID_ERROR:
                    InfoBuffer.error("Rud-3 library usb hib error");
                    break;
                case rud3.RUD3_TIMEOUT:
                    InfoBuffer.error("Rud-3 TimeOut");
                    break;
                case rud3.RUD3_CARD_NOT_FOUND:
                    InfoBuffer.warning("Rud-3 new card not found");
                    break;
                case rud3.RUD3_DEVICE_CANNOT_CLOSE:
                    InfoBuffer.error("Rud-3 cann't close comunication chanel");
                    break;
                case rud3.RUD3_WRITE_ERROR:
                    InfoBuffer.error("Rud-3 write error");
                    break;
                case rud3.RUD3_READ_ERROR:
                    InfoBuffer.error("Rud-3 read error");
                    break;
            }
            returnLibrary = rud3.RUD3_OK;
        }

        /// <summary>
        /// Logs an exception text. The reset turns the message() call in the following finally
        /// block into a no-op.
        /// </summary>
        private void message(String msg)
        {
            InfoBuffer.error(msg);
            returnLibrary = rud3.RUD3_OK;
        }
        #endregion

    }
}
