/*
 * Loads three native libraries into the process once, from a static constructor, by full path
 * through kernel32 LoadLibrary. The root folder is the application base directory, or, when that
 * has no "lib" subfolder, the nearest ancestor of the working directory named "SDK". Failures are
 * passed to InfoBuffer.error instead of being thrown.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TelvoRix {
    public class loadDrataraLibrary { 
        /// <summary>
        /// Returns a module handle, or IntPtr.Zero on failure; the handle is not kept, so each
        /// module stays loaded for the life of the process.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string libraryName);
        /// <summary>
        /// Runs once, before the type is first used; the catch below keeps load problems from
        /// failing type initialization.
        /// </summary>
        static loadDrataraLibrary()
        {
            string sPath = AppDomain.CurrentDomain.BaseDirectory;
            string libFolder = "lib";
            string DrataraUSB = "DrataraUSBHID";
            string SelvaNex3 = "SelvaNex3";
            string DrataraMifare = "DrataraMifare";
            try
            {
                if (!Directory.Exists(Path.Combine(sPath, libFolder)))
                {
                    // the process don't find the path of the libs
                    Console.WriteLine("-------------------- 0");
                    // save the current location
                    string actual_dir = Environment.CurrentDirectory;
                    DirectoryInfo d;
                    do
                    {
                        // Only parents are tested, not the working directory itself, and the name
                        // match is case-sensitive. Example: from C:\x\SDK\bin\Debug the loop
                        // visits bin, then SDK, so the root becomes C:\x\SDK. With no SDK
                        // ancestor, GetParent returns null above the drive root and the next line
                        // throws into the catch.
                        d = Directory.GetParent(actual_dir);
                        actual_dir = d.ToString();
                        Console.WriteLine("-------------------- 0 " + actual_dir);
                    } while (d.Name.Equals("SDK") == false);

                    sPath = actual_dir;
                    Console.WriteLine("-------------------- 0a " + actual_dir);
                } 


                // after changed the current location tests again if the path is valid
                if (Directory.Exists(sPath)) {
                    Console.WriteLine("-------------------- 1");
                    // Example: "<application folder>\lib\DrataraMifare\DrataraMifare.dll"; a library
                    // that does not load is reported.
                    string ls = Path.Combine(sPath, libFolder, DrataraMifare, DrataraMifare + ".dll");
                    if (Path.HasExtension(ls))
                    { if (LoadLibrary(ls) == IntPtr.Zero) InfoBuffer.error("---------Library load error\n" + ls); }
                    
                    // A failed load is reported and the next library is still tried.
                    ls = Path.Combine(sPath, libFolder, DrataraUSB, DrataraUSB + ".dll");
                    if (Path.HasExtension(ls))
                    { if (LoadLibrary(ls) == IntPtr.Zero) InfoBuffer.error("---------Library load error\n" + ls); }
                    
                    ls = Path.Combine(sPath, libFolder, SelvaNex3, SelvaNex3 + ".dll");
                    if (Path.HasExtension(ls))
                    { if (LoadLibrary(ls) == IntPtr.Zero) InfoBuffer.error("---------Library load error\n" + ls); }
                }
            }
            catch (Exception e)
            {
                // Exceptions, for example from the path calls above, reach the message buffer as well.
                InfoBuffer.error("---------Library load error\n" + e.Message);
            }

        }

    }
}
