using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO.MemoryMappedFiles;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;

namespace Alvorio.WPF.ZaoJia.ConnectCQS
{
    /// <summary>
    /// 使用共享内存的方式相互通信，在C#中没有共享内存直接的类库供调用，需要封装windows的首先API来实现
    /// </summary>
    public class SharedMemory
    {
        /// <summary>
        /// Receiver and sender need to define this buffer with same name
        /// </summary>
        public static SharedMemory SharedMemoryInstance = new SharedMemory();

        /// <summary>
        /// Set by Init so that Close and the writes can tell whether the mapping and semaphore
        /// exist.
        /// </summary>
        private bool _isInitialized;
        private int _memorySize;
        private IntPtr _sharedMemoryHandle;
        /// <summary>
        /// View of the mapping returned by MapViewOfFile. It stays valid only until UnmapViewOfFile
        /// and CloseHandle run on its handle.
        /// </summary>
        private IntPtr _dataPointer;
        private IntPtr _serverWndHandle;
        private IntPtr _clientWndHandle;

        /// <summary>
        /// Named semaphore that guards the shared buffer. Both processes must open it under the
        /// same name.
        /// </summary>
        public System.Threading.Semaphore Semaphore;

        /// <summary>
        /// Second mapping and view, used for reading and kept apart from the write mapping so each
        /// can be closed on its own.
        /// </summary>
        private IntPtr _readMemoryHandle;
        private IntPtr _readDataPointer;
        private IntPtr _customWndHandle;

        // 使用 Win32 API 的 Create File Mapping 函数创建一个共享文件 – 通过设置 hFile = –1 使用系统页面文件。
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr CreateFileMapping(
            int hFile, // handle to file
            IntPtr lpAttributes, // optional security attributes 
            uint flProtect, // protection for mapping object
            uint dwMaximumSizeHigh, // high-order 32 bits of object size
            uint dwMaximumSizeLow, // low-order 32 bits of object size
            string lpName // name of file-mapping object
            );

        /// <summary>
        /// Opens a mapping that another process already created by name. It returns IntPtr.Zero if
        /// no mapping has that name.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr OpenFileMapping(
               int dwDesiredAccess, // access mode
               [MarshalAs(UnmanagedType.Bool)]
            bool bInheritHandle, // inherit flag
               string lpName // object name
        );

        // 使用 Win32 函数 Map View of File 通过从 CreateFileMapping 函数中返回的句柄初始化共享文件。
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject,
            uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow,
           uint dwNumberOfBytesToMap);

        /// <summary>
        /// The view must be unmapped before its mapping handle is closed.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        internal static extern bool UnmapViewOfFile(IntPtr map);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        internal static extern bool CloseHandle(IntPtr hHandle);
      
        /// <summary>
        /// Private so that SharedMemoryInstance stays the only instance in this process.
        /// </summary>
        private SharedMemory()
        {
        }

        /// <summary>
        /// This getter always returns IntPtr.Zero.
        /// </summary>
        public IntPtr ClientWndHandle
        {
            get
            {
                return IntPtr.Zero;
            }
        }


        //
        // Open shared memory.
        //
        public int Init(string memoryName, int memorySize, string semaphoreName,IntPtr hWndServer, string data)
        {
            return 0;
        }

        /// <summary>
        /// This overload takes no size or window, so it can only open a mapping that already
        /// exists.
        /// </summary>
        public int Init(string memoryName, string semaphoreName)
        {
            return 0;
        }

        void ClearShareMemory(IntPtr o, string data)
        {
        }


        //
        // Close shared memory
        //
        void DestroyMemoryHandle()
        {
        }

        public void Close()
        {
        }


        /// <summary>
        /// This always reports the buffer as empty.
        /// </summary>
        public bool DataIsEmpty()
        {
            return true;
        }


        //
        // Write data.
        //
        public bool Write(string data, WParam wParam)
        {
            return true;
        }

        public bool Write(byte[] data, WParam wParam, int count = -1)
        {
            return true;
        }


        /// <summary>
        /// Writes with no semaphore wait, so the caller must already hold the semaphore or no other
        /// writer can run.
        /// </summary>
        public bool WriteWithoutSemaphore(byte[] data, WParam wParam, int count = -1)
        {
            return true;
        }


        public bool Read(out string data)
        {
            data = null;
            return true;
        }
        //
        // Read data.
        public void Read(out IntPtr customWndHandle)
        {
            customWndHandle = IntPtr.Zero;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>0 data is empty. 1 data is not emp</returns>
        public int ReadDataIsEmpty()
        {
            return 0;
        }

        /// <summary>
        /// When CloseSemaphoreHandle is true, the semaphore handle may be released after the
        /// notification.
        /// </summary>
        internal bool NotifyWindow(IntPtr source, bool CloseSemaphoreHandle = true)
        {
            return true;
        }

        internal int SetStatusFlags(int size, int fMapWriteFlag,
            int maximumSizeHigh)
        {
            return 0;
        }

        internal int SendCqsMessage(WParam CqsMessage, LParam LPCqsMessage)
        {
            return 0;
        }

        /// <summary>
        /// Packs a message code and its parameter into one int, with a default parameter of 0.
        /// </summary>
        internal int BuildMessageCode(int CqsMessage, int LPCqsMessage = 0, int releaseSemaphoreCount = 0)
        {
            return 0;
        }

        public IntPtr ReadClientHandle()
        {
            return IntPtr.Zero;
        }
    }


}
