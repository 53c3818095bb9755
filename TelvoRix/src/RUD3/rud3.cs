/*
 * Declares the status codes and device-type filters of the native reader library and the P/Invoke
 * signatures of its cdecl exports. It also adds two overloads that fix the device type to
 * ALL_DEVICES. UsbReader calls these methods and compares each returned uint with the RUD3_*
 * codes.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace TelvoRix.RUD3
{
    class rud3
    {
        #region Const

        /// <summary>
        /// Status codes returned by the imports below; UsbReader.message() maps each of them to a
        /// log text.
        /// </summary>
        internal const uint RUD3_OK = 0;
        internal const uint RUD3_ERROR = 1;
        internal const uint RUD3_DEVICE_NOT_FOUND = 2;
        internal const uint RUD3_DEVICE_CANNOT_OPEN = 4;
        internal const uint RUD3_INVALID_BUFFER_SIZE = 5;
        internal const uint RUD3_EPSO_ERROR = 6;
        internal const uint RUD3_USB_HID_ERROR = 7;
        internal const uint RUD3_TIMEOUT = 8;
        internal const uint RUD3_CARD_NOT_FOUND = 9;
        internal const uint RUD3_DEVICE_CANNOT_CLOSE = 10;
        internal const uint RUD3_WRITE_ERROR = 11;
        internal const uint RUD3_READ_ERROR = 12;
        /// <summary>
        /// FTD_* values are not used in this program.
        /// </summary>
        internal const uint FTD_UNKNOW = 0;
        internal const uint FTD_RUD3 = 3;

        /// <summary>
        /// Device-type filters passed as the UInt16 DeviceType argument; ALL_DEVICES (0) is the
        /// value the two overloads below always pass.
        /// </summary>
        public const UInt16 ALL_DEVICES = 0;
        public const UInt16 RUD_3 = 1;
        public const UInt16 RUD_2 = 6;
        public const UInt16 RUD_4 = 13;

        #endregion

        #region Dll Imports
        /// <summary>
        /// The StringBuilder is marshalled as a writable buffer that the native side fills, and
        /// Length should match its capacity.
        /// </summary>
        [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3LibVer(StringBuilder Version, int Length);

        [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetDeviceCount(ref uint DeviceCount, UInt16 DeviceType);

        /// <summary>
        /// Overload that counts all device types.
        /// </summary>
        public static uint rud3GetDeviceCount(ref uint DeviceCount)
        {
            return rud3GetDeviceCount(ref DeviceCount, ALL_DEVICES);
        }

        [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetSerialNumber(uint DeviceCount, UInt16 DeviceType, StringBuilder SerialNumber);

        /// <summary>
        /// UsbReader passes a zero-based device index in the first parameter, and this overload
        /// always asks across all device types.
        /// </summary>
        public static uint rud3GetSerialNumber(uint DeviceCount, StringBuilder SerialNumber)
        {
            return rud3GetSerialNumber(DeviceCount, ALL_DEVICES, SerialNumber);
        }

        [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetIndex(StringBuilder SerialNumber, uint DeviceCount);

        [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetDescriptionBySerialNumber(StringBuilder SerialNumber, StringBuilder Description);

        [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetDescriptionByIndex(uint DeviceIndex, StringBuilder Description);

        [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetPort(StringBuilder SerialNumber, StringBuilder Port);

        [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetDeviceType(StringBuilder SerialNumber, ref uint DeviceType);

        /// <summary>
        /// The handle comes back through the ref parameter, and later Read, Write and Close calls
        /// pass the same variable.
        /// </summary>
        [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3Open(ref IntPtr RudHandle, StringBuilder SerialNumber);

        [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3Close(ref IntPtr RudHandle);

        /// <summary>
        /// With the default ANSI marshalling the string goes out as a single-byte character buffer,
        /// and UsbReader passes its character count as BuffLength.
        /// </summary>
        [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3Write(ref IntPtr RudHandle, string Buff,
                                            uint BuffLength, out uint NumberOfByteWriten, uint TimeOut);

        /// <summary>
        /// BuffLength must not exceed the builder's capacity; NumberOfByteReaden reports how much
        /// of the buffer holds data.
        /// </summary>
        [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3Read(ref IntPtr RudHandle, StringBuilder Buff,
                                            uint BuffLength, out uint NumberOfByteReaden, uint TimeOut);
        #endregion
    }
}
