using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;

namespace PELRAVEL.CommandCenter
{
    /// <summary>
    /// Client of a shared memory block that Command Center creates. On Windows it opens the named file mapping;
    /// elsewhere (Mono shares no named mappings between processes) it maps the file /dev/shm/&lt;name&gt;.
    /// A missing block throws FileNotFoundException.
    /// </summary>
    internal class SharedMemory : IDisposable
    {
        private MemoryMappedFile map;
        private MemoryMappedViewAccessor view;

        internal SharedMemory(string name, Win32API.FileMapAccess access)
        {
            bool write = (access & Win32API.FileMapAccess.FileMapWrite) != 0;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                map = MemoryMappedFile.OpenExisting(name, write ? MemoryMappedFileRights.ReadWrite : MemoryMappedFileRights.Read);
            else
                map = MemoryMappedFile.CreateFromFile(new FileStream(Path.Combine("/dev/shm", name), FileMode.Open,
                    write ? FileAccess.ReadWrite : FileAccess.Read, FileShare.ReadWrite), null, 0,
                    write ? MemoryMappedFileAccess.ReadWrite : MemoryMappedFileAccess.Read, HandleInheritability.None, false);
            view = map.CreateViewAccessor(0, 0, write ? MemoryMappedFileAccess.ReadWrite : MemoryMappedFileAccess.Read);
        }

        internal void ReadOCOVSharedMemory(ref MCCOC_SHARED_MEMORY block, int offset)
        {
            block = (MCCOC_SHARED_MEMORY)Marshal.PtrToStructure(Address(offset), typeof(MCCOC_SHARED_MEMORY));
        }

        internal void Write(MCCOC_SHARED_MEMORY block, int offset)
        {
            Marshal.StructureToPtr(block, Address(offset), false);
            view.Flush();
        }

        private IntPtr Address(int offset)
        {
            return view.SafeMemoryMappedViewHandle.DangerousGetHandle() + (int)view.PointerOffset + offset;
        }

        public void Dispose()
        {
            view.Dispose();
            map.Dispose();
        }
    }
}
