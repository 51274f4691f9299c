/*
 * Shares one pointer-sized value between processes through named shared memory. Create makes a
 * named mapping of MaxSize bytes and maps a writable view of it, while Open attaches to an
 * existing mapping by the same name with a read-only view. ReadHandle and WriteHandle read or
 * write an IntPtr at the start of the view. Close, which Dispose and the finalizer also call,
 * unmaps the view and then closes the mapping handle. Both factory methods read the static MaxSize
 * when they run, so it must be set before either is called.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace PdfEditor.Utils
{
    public class FileMaping : IDisposable
    {
        /// <summary>
        /// Passing this as the file handle to CreateFileMapping backs the mapping with the system
        /// paging file rather than a disk file.
        /// </summary>
        static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        const int FILE_MAP_WRITE = 0x0002;
        const int FILE_MAP_READ = 0x0004;

        /// <summary>
        /// Only ReadWrite is used: Create passes its value, 4, as the page protection.
        /// </summary>
        public enum FileAccess : int
        {
            ReadOnly = FILE_MAP_WRITE,
            ReadWrite = FILE_MAP_READ
        }
        [DllImport("kernel32.dll", EntryPoint = "OpenFileMapping", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr OpenFileMapping(
            int dwDesiredAccess,
            bool bInheritHandle,
            string lpName);
        [DllImport("Kernel32.dll", EntryPoint = "CreateFileMapping", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr CreateFileMapping(   // return CreateFileMapping  
            IntPtr hFile,       // handle to file  
            IntPtr lpAttributes, // security  
            uint flProtect,     // protection  
            uint dwMaximumSizeHigh,     // high-order 32 bits of object size  
            uint dwMaximumSizeLow,      // low-order 32 bits of object size  
            string lpName);              // object name 

        [DllImport("Kernel32.dll", EntryPoint = "MapViewOfFile")]
        static extern IntPtr MapViewOfFile( // return MapViewOfFile  
            IntPtr hFileMappingObject, // handle to map object  
            uint dwDesiredAccess,   // access mode  
            uint dwFileOffsetHigh,  // high-order 32 bits of offset  
            uint dwFileOffsetLow, // low-order 32 bits of offset  
            uint dwNumberOfBytesToMap);   // number of bytes to map

        [DllImport("Kernel32.dll", EntryPoint = "UnmapViewOfFile", CharSet = CharSet.Auto, SetLastError = true)]
            static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool CloseHandle(IntPtr hHandle);
        [DllImport("kernel32.dll", EntryPoint = "GetLastError", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint GetLastError();

        /// <summary>
        /// The default of 8 bytes holds one IntPtr in both 32-bit and 64-bit processes. Because the
        /// field is static, every instance shares it.
        /// </summary>
        static uint maxSize = 8;
        public IntPtr pMaping { get; set; }
        public IntPtr pMapView { get; set; }

        /// <summary>
        /// share memory size
        /// </summary>
        public static uint MaxSize { get => maxSize; set => maxSize = value; }

        /// <summary>  
        /// CreateFileMapping  
        /// </summary>  
        public static FileMaping Create(string name)
        {
            FileMaping result = new FileMaping();
            try
            {
                // The size is split into high and low 32-bit halves. The high half is 0, so
                // MaxSize alone sets the size. A failed native call returns IntPtr.Zero instead of
                // throwing, and that zero stays in the property.
                result.pMaping = CreateFileMapping(
                    INVALID_HANDLE_VALUE, // handle to file  
                    IntPtr.Zero, // security attributes  
                    (uint)(FileAccess.ReadWrite), // protection  
                    0, // dword max size high  
                    MaxSize, // dword max size low  
                    name); // name  
                result.pMapView = MapViewOfFile(
                    result.pMaping,
                    (uint)FILE_MAP_WRITE,
                    0,
                    0,
                    MaxSize);

            }
            catch (System.Exception)
            {
                result.Close();
            }
            return result;
        }
        /// <summary>  
        /// OpenFileMapping  
        /// </summary>  
        public static FileMaping Open(string name)
        {
            FileMaping result = new FileMaping();
            try
            {
                // This only finds a mapping that some process has already created under this name.
                // It requests read access, so the view is meant for ReadHandle.
                result.pMaping = OpenFileMapping(
                    FILE_MAP_READ, // read access
                    false,
                    name);
                result.pMapView = MapViewOfFile(
                    result.pMaping,
                    (uint)FILE_MAP_READ,
                    0,
                    0,
                    MaxSize);

            }
            catch (System.Exception)
            {
                result.Close();
            }
            return result;
        }
        /// <summary>  
        /// Read handle from memory. 
        /// </summary>  
        public IntPtr ReadHandle()
        {
            // Reads IntPtr.Size bytes from the start of the view, so a view must already be
            // mapped.
            return Marshal.ReadIntPtr(pMapView);

        }
        /// <summary>  
        /// write Handle to memory  
        /// </summary>  
        public void WriteHandle(IntPtr handle)
        {
            // 写内存  
            Marshal.WriteIntPtr(pMapView, handle);
            // 取消内存映射  
            UnmapViewOfFile(pMapView);
            // The new view may be mapped at a different address, so pMapView is replaced and any
            // earlier copy of it is stale.
            pMapView = MapViewOfFile(pMaping, (uint)FILE_MAP_WRITE, 0, 0, MaxSize);
        }
        /// <summary>  
        /// Dispose  
        /// </summary>  
        public void Dispose()
        {
            this.Close();
        }
        /// <summary>
        /// Being protected, the constructor leaves Create and Open as the ways to get an instance
        /// from outside the class.
        /// </summary>
        protected FileMaping()
        {
        }
        ~FileMaping()
        {
            // Releases the native handles if Dispose was never called. Because Close zeroes both
            // fields, running it twice does nothing the second time.
            this.Dispose();
        }
        /// <summary>  
        /// Close  
        /// </summary>  
        public void Close()
        {
            // The view is unmapped before the mapping handle is closed. Each finally block zeroes
            // its field even if the native call throws, so a later Close skips it.
            try
            {
                if (this.pMapView != IntPtr.Zero)
                {
                    // 取消内存映射  
                    UnmapViewOfFile(this.pMapView);
                }
            }
            finally
            {
                this.pMapView = IntPtr.Zero;

            }
            try
            {
                if (this.pMaping != IntPtr.Zero)
                {
                    // 关闭共享内存句柄  
                    CloseHandle(this.pMaping);
                }
            }
            finally
            {
                this.pMaping = IntPtr.Zero;
            }

        }

    }
}
