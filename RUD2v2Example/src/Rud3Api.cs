/*
 * P/Invoke bindings for the SelvaNex3.dll reader library, all using the Cdecl calling convention.
 * Each call returns a UInt32 status code, and RUD3_OK is the only success value. A caller counts
 * devices and lists them by index, opens one by serial number to get a handle, and passes that
 * handle by ref to every write, read and close. Two overloads without a type argument forward
 * ALL_DEVICES as the filter.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

/// <summary>
/// Static P/Invoke declarations for SelvaNex3.dll, all Cdecl. Every call returns one of the RUD3_*
/// codes below, and RUD3_OK is the only success value.
/// </summary>
class Rud3Api
{
    /*
     *  Return codes
     */

    internal const UInt32 RUD3_OK = 0x00000000; 
    /// <summary>
    /// Failure codes. UsbReader.message() shows a dialog for each of them, and it shows nothing for
    /// RUD3_OK or for any value not listed here.
    /// </summary>
    internal const UInt32 RUD3_ERROR = 0x00000001;
    internal const UInt32 RUD3_DEVICE_NOT_FOUND = 0x00000002;
    internal const UInt32 RUD3_DEVICE_CANNOT_OPEN = 0x00000004;
    internal const UInt32 RUD3_INVALID_BUFFER_SIZE = 0x00000005;
    internal const UInt32 RUD3_EPSO_ERROR = 0x00000006;
    internal const UInt32 RUD3_USB_HID_ERROR = 0x00000007;
    internal const UInt32 RUD3_TIMEOUT = 0x00000008;
    internal const UInt32 RUD3_CARD_NOT_FOUND = 0x00000009;
    internal const UInt32 RUD3_DEVICE_CANNOT_CLOSE = 0x0000000A;
    internal const UInt32 RUD3_WRITE_ERROR = 0x0000000B;
    internal const UInt32 RUD3_READ_ERROR = 0x0000000C;


    /*
     *  Device type
     */

    internal const UInt32 FTD_UNKNOW = 0x00000000;
    internal const UInt32 FTD_RUD3 = 0x00000003;

    /*
     *  rud3GetDeviceCount, rud3GetSerialNumber, rud3GetDescriptionByIndex paremeters values
     */

    public const UInt16 ALL_DEVICES = 0x0000;
    /// <summary>
    /// Filter values for the UInt16 DeviceType argument of rud3GetDeviceCount and
    /// rud3GetSerialNumber.
    /// </summary>
    public const UInt16 RUD_3 = 0x0001;
    public const UInt16 RUD_2 = 0x0006;
    public const UInt16 RUD_4 = 0x000D;

    /*
     *  rud3 library functions
     */
    [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 rud3LibVer(StringBuilder Version, int Length);

    
    /// <summary>
    /// Writes the number of devices that match DeviceType into DeviceCount. UsbReader.getDevices
    /// then uses indexes 0 to DeviceCount-1 with rud3GetSerialNumber.
    /// </summary>
    [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 rud3GetDeviceCount(ref UInt32 DeviceCount, UInt16 DeviceType);

    
    /// <summary>
    /// Counts every device type by forwarding ALL_DEVICES.
    /// </summary>
    public static UInt32 rud3GetDeviceCount(ref UInt32 DeviceCount)
    {
        return rud3GetDeviceCount(ref DeviceCount, ALL_DEVICES);
    }

    
    /// <summary>
    /// Despite its name, UsbReader.getDevices passes the loop index in DeviceCount. The serial
    /// number is written into the supplied StringBuilder.
    /// </summary>
    [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 rud3GetSerialNumber(UInt32 DeviceCount, UInt16 DeviceType, StringBuilder SerialNumber);

    
    public static UInt32 rud3GetSerialNumber(UInt32 DeviceCount, StringBuilder SerialNumber)
    {
        // Looks up the serial number with the ALL_DEVICES filter.
        return rud3GetSerialNumber(DeviceCount, ALL_DEVICES, SerialNumber);
    }

   
    [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 rud3GetIndex(StringBuilder SerialNumber, UInt32 DeviceCount);

    
    [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 rud3GetDescriptionBySerialNumber(StringBuilder SerialNumber, StringBuilder Description);


   
    [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 rud3GetDescriptionByIndex(UInt32 DeviceIndex, StringBuilder Description);


    
    [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 rud3GetPort(StringBuilder SerialNumber, StringBuilder Port);


   
    [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 rud3GetDeviceType(StringBuilder SerialNumber, ref UInt32 DeviceType);


    
    /// <summary>
    /// Fills RudHandle through ref. UsbReader stores the handle in a static field that every
    /// instance shares.
    /// </summary>
    [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 rud3Open(ref System.IntPtr RudHandle, StringBuilder SerialNumber);


    
    [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 rud3Close(ref System.IntPtr RudHandle);

    
    /// <summary>
    /// Buff is a managed string, and the default DllImport CharSet marshals it as ANSI.
    /// UsbReader.write passes data.Length, which is a count of characters, as BuffLength.
    /// </summary>
    [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 rud3Write(ref System.IntPtr RudHandle, String Buff, UInt32 BuffLength, out UInt32 NumberOfByteWriten, UInt32 TimeOut);

    
    /// <summary>
    /// Fills Buff with at most BuffLength characters and reports the count in NumberOfByteReaden.
    /// UsbReader.read cuts the builder down to that count.
    /// </summary>
    [DllImport("SelvaNex3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 rud3Read(ref System.IntPtr RudHandle, StringBuilder Buff, UInt32 BuffLength, out UInt32 NumberOfByteReaden, UInt32 TimeOut);
}
