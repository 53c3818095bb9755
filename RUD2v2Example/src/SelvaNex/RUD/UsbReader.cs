/*
 * Holds one reader connection in static fields, so every UsbReader and RUD2Reader instance uses
 * the same handle and connection flag. Every library call stores its status in returnLibrary. Each
 * method's finally block then calls message(), which shows an error dialog for a known failure
 * code and resets the status to RUD3_OK. connect() must succeed before read() and write() can do
 * useful work, and IsConnect needs both the flag and a non-zero handle. An exception in connect,
 * read or write clears the flag but leaves the handle as it is.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SelvaNex.RUD;

namespace SelvaNex.RUD
{
    /// <summary>
    /// Wraps one reader connection. Connect, the handle, the timeouts and the last return code are
    /// static, so every instance shares one connection, and constructing a new instance keeps an
    /// open one.
    /// </summary>
    class UsbReader
    {
        #region members

        Rud3Api ter;
        /// <summary>
        /// Set only by a successful connect(). It is cleared by a successful disconnect() and by
        /// any exception in connect, disconnect, read or write.
        /// </summary>
        static bool Connect;
        /// <summary>
        /// Every constructor resets both timeouts (1000 for read, 100 for write). They are passed
        /// unchanged to rud3Read and rud3Write.
        /// </summary>
        static uint readTimeOut;
        static uint writeTimeOut;
        /// <summary>
        /// Written by rud3Open through ref, and set back to zero only when rud3Close succeeds.
        /// </summary>
        static System.IntPtr Handle;
        /// <summary>
        /// Last library status. Both message overloads reset it to RUD3_OK, so a code is only seen
        /// by the finally block of the call that produced it.
        /// </summary>
        static uint returnLibrary;

        #endregion

        #region construct
        //------------------------------------------------------//
        public UsbReader()
        {
            this.ter = new Rud3Api();
            // Resets the state only when no live connection exists, so creating another instance
            // does not drop an open handle. The timeouts and status below are reset in every case.
            if (!IsConnect)
            {
                Connect = false;
                Handle = System.IntPtr.Zero;
            }
            readTimeOut = 1000;
            writeTimeOut = 100;
            returnLibrary = Rud3Api.RUD3_OK;
        }
        //------------------------------------------------------//
        #endregion

        public bool IsConnect
        {
            get {
                bool returnValue = Connect;
                // Both conditions are required. For example, after write() throws, Connect is
                // false while the handle is still non-zero, so this returns false.
                if (Connect == true && Handle != System.IntPtr.Zero)
                    returnValue = true;
                else
                    returnValue = false;

                return returnValue;
            }
            
        }


        /// <summary>
        /// Static, so it can be called before any instance exists or any connection is open.
        /// </summary>
        public static string getLibraryVersion()
        {
           //rud3 function
            StringBuilder Ver = new StringBuilder(64);
            try
            {
                // Passes the 64 given to the constructor as the length.
                returnLibrary = Rud3Api.rud3LibVer(Ver,Ver.Capacity);
                // On failure it returns empty, and the finally block still shows the dialog for
                // the failing code.
                if(returnLibrary != Rud3Api.RUD3_OK)
                    return string.Empty;

                return Ver.ToString();
            }
            catch (Exception ex) {
                // message(string) resets the status first, so the finally block's message() adds
                // no second dialog.
                message(ex.Message);
                return string.Empty;
            }
            finally
            {
                message();
            }

           
        }

        #region
        //--------------------------------------------------------//
        public List<string[]> getDevices(UInt16 deviceTypeId)
        {
            uint DeviceCount = 0;
            List<string[]> returnList = new List<string[]>();
            // The three 126-capacity builders are reused for every device and cleared at the start
            // of each iteration.
            StringBuilder SerialNumber = new StringBuilder(126);
            StringBuilder Description = new StringBuilder(126);
            StringBuilder Port = new StringBuilder(126);

            //rud3 function
            try
            {
                
                // If the count fails, the list is returned empty. The finally block still reports
                // the code.
                returnLibrary = Rud3Api.rud3GetDeviceCount(ref DeviceCount, deviceTypeId);
                if (returnLibrary != Rud3Api.RUD3_OK)
                    return returnList;

                if (DeviceCount == 0)
                {
                    return returnList;
                }

                for (uint i = 0; i < DeviceCount; i++)
                {
                    SerialNumber.Clear();
                    Description.Clear();
                    Port.Clear();

                    // A device that fails any of the three lookups is skipped. Only the last
                    // call's code reaches the finally block. For example, if device 0's serial
                    // lookup fails and device 1 succeeds, no dialog is shown.
                    returnLibrary = Rud3Api.rud3GetSerialNumber(i, deviceTypeId, SerialNumber);
                    if (returnLibrary != Rud3Api.RUD3_OK)
                        continue;

                    returnLibrary = Rud3Api.rud3GetDescriptionBySerialNumber(SerialNumber, Description);
                    if (returnLibrary != Rud3Api.RUD3_OK)
                        continue;

                    returnLibrary = Rud3Api.rud3GetPort(SerialNumber, Port);
                    if (returnLibrary != Rud3Api.RUD3_OK)
                        continue;

                    // Entry order is serial number, description, port. RUD2Reader.FindAll returns
                    // these entries.
                    string[] Device = { SerialNumber.ToString(), Description.ToString(), Port.ToString() };
                    returnList.Add(Device);


                }
            }
            catch (Exception ex)
            {
                message(ex.Message);
            }
            finally
            {
                message();
            }
            // After an exception, the devices collected so far are still returned.
            return returnList;
        }

        //------------------------------------------------------//
        #endregion

        #region connect methods
        //------------------------------------------------------//
        public bool connect(string serialNumber)
        {
            StringBuilder SerialNumber = new StringBuilder(serialNumber);
            try
            {
                // On a failure code, Connect becomes false, so IsConnect reports false whatever
                // Handle now holds.
                returnLibrary = Rud3Api.rud3Open(ref Handle, SerialNumber);
                if (returnLibrary == Rud3Api.RUD3_OK)
                    Connect = true;
                else
                    Connect = false;
            }
            catch (Exception ex)
            {
                Connect = false;
                message(ex.Message); 
            }
            finally
            {
                message();
            }
            return Connect;
        }
        //------------------------------------------------------//
        public bool disconnect()
        {
            try 
            {
                 // On a failure code, neither Connect nor Handle changes, so the method returns
                 // false and IsConnect stays as it was.
                 returnLibrary = Rud3Api.rud3Close(ref Handle);
                 if (returnLibrary == Rud3Api.RUD3_OK)
                 {
                     Connect = false;
                     Handle = System.IntPtr.Zero;
                 }
            }
             catch (Exception ex)
             {
                 // After an exception, Connect is cleared but Handle is kept, so the method
                 // returns true.
                 Connect = false;
                 message(ex.Message);
             }
            finally
            {
                message();
             }
             return !Connect;
        }
        //------------------------------------------------------//
        #endregion

        #region read methods
        //------------------------------------------------------//
        public string read()
        {
            // The capacity of 64 matches the BuffLength of 64 passed below.
            StringBuilder Buf = new StringBuilder(64);
            uint ret = 0;
            try {
                returnLibrary = Rud3Api.rud3Read(ref Handle, Buf, 64, out ret, readTimeOut);
                // Cuts the builder down to the reported count, so ret = 10 keeps the first 10
                // characters. For any other code, the builder's content is returned without this
                // cut.
                if(returnLibrary == Rud3Api.RUD3_OK)
                    Buf.Length = (int)ret;
            }
            catch(Exception ex)
            {
                // Marks the connection as lost, so IsConnect turns false and the RUD2Reader
                // methods stop sending.
                Connect = false;
                message(ex.Message);
            }
            finally
            {
                message();
            }
            return Buf.ToString();
        }
        //------------------------------------------------------//
        #endregion

        #region write methods
        //------------------------------------------------------//
        public bool write(string data)
        {
            UInt32 ret;
            bool writeStatus = false;
            try
            {


                // The length is a count of characters in data. The written count in ret is not
                // used, and only the status decides the result.
                returnLibrary = Rud3Api.rud3Write(ref Handle, data, (UInt32)(data.Length), out ret, writeTimeOut);
                if (returnLibrary == Rud3Api.RUD3_OK)
                    writeStatus = true;
                else
                    writeStatus = false;
            }
            catch (Exception ex)
            {
                Connect = false;
                message(ex.Message);
            }
            finally
            {
                message();
            }

            return writeStatus;
        }

        /// <summary>
        /// Called from every finally block. It shows one dialog for each listed failure code, then
        /// always resets the status to RUD3_OK.
        /// </summary>
        private static void message()
        {
           
            switch (returnLibrary)
            {
                case (Rud3Api.RUD3_ERROR):
                    {
                        MessageBox.Show("SelvaNex library - error","error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    }
                    break;
                case (Rud3Api.RUD3_DEVICE_NOT_FOUND):
                    {
                        MessageBox.Show("SelvaNex library  - devices not found", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);    
                    }
                    break;
                case (Rud3Api.RUD3_DEVICE_CANNOT_OPEN):
                    {
                        MessageBox.Show("SelvaNex library - cannot open communication channel", "error", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                    }
                    break;
                case (Rud3Api.RUD3_INVALID_BUFFER_SIZE):
                    {
                        MessageBox.Show("SelvaNex library - invalid buffer size", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);   
                    }
                    break;
                case (Rud3Api.RUD3_EPSO_ERROR):
                    {
                        MessageBox.Show("SelvaNex library - epso error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);  
                    }break;
                case (Rud3Api.RUD3_USB_HID_ERROR):
                    {
                        MessageBox.Show("SelvaNex library - usb hid error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);    
                    }break;
                case (Rud3Api.RUD3_TIMEOUT):
                    {
                        MessageBox.Show("SelvaNex library - timeout", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);   
                    }break;
                case (Rud3Api.RUD3_CARD_NOT_FOUND):
                    {
                        MessageBox.Show("SelvaNex library - new card not found", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);   
                    }break;
                case (Rud3Api.RUD3_DEVICE_CANNOT_CLOSE):
                    {
                        MessageBox.Show("SelvaNex library - cannot close communication channel", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);    
                    }break;
                case (Rud3Api.RUD3_WRITE_ERROR):
                    {
                        MessageBox.Show("SelvaNex library - write error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                    }break;
                case (Rud3Api.RUD3_READ_ERROR):
                    {
                        MessageBox.Show("SelvaNex library - read error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);   
                    }break;
            }
            returnLibrary = Rud3Api.RUD3_OK;
        }

        private static void message(string msg)
        {
            // Shows the exception text. The reset that follows keeps the finally block's message()
            // from showing a second dialog for an older code.
            MessageBox.Show(msg, "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            returnLibrary = Rud3Api.RUD3_OK;
        }
        //------------------------------------------------------//
        #endregion
    }
}
