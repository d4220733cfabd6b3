using System;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;

namespace MemoryMap
{
    /// <summary>
    /// One named shared memory map that the simulator writes, laid out as the struct type it is
    /// given. Open it (openOrCreate), take its view (initialize), then read or write the struct.
    /// </summary>
    public sealed class SharedMap
    {
        public readonly string Name;
        public readonly Type Layout;
        private readonly int size;
        private MemoryMappedFile file;
        private MemoryMappedViewAccessor view;

        public SharedMap(string name, Type layout)
        {
            Name = name;
            Layout = layout;
            size = Marshal.SizeOf(layout);
        }

        public void OpenOrCreate()
        {
            file = MemoryMappedFile.CreateOrOpen(Name, size);
        }

        public void Initialize()
        {
            view = file.CreateViewAccessor(0, size);
        }

        public object Read()
        {
            var bytes = new byte[size];
            view.ReadArray(0, bytes, 0, size);
            GCHandle pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try {
                return Marshal.PtrToStructure(pin.AddrOfPinnedObject(), Layout);
            } finally {
                pin.Free();
            }
        }

        public void Write(object value)
        {
            var bytes = new byte[size];
            GCHandle pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try {
                Marshal.StructureToPtr(value, pin.AddrOfPinnedObject(), false);
            } finally {
                pin.Free();
            }
            view.WriteArray(0, bytes, 0, size);
        }
    }
}
