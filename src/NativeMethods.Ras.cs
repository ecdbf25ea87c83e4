using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace eNet
{
    /// <summary>
    /// The module's phonebook and modem globals (over the RasPhonebook stand-in) and the heap
    /// the RAS buffers come from.
    /// </summary>
    public static unsafe partial class NativeMethods
    {
        private const uint HEAP_ZERO_MEMORY = 8;

        /// <summary>
        /// Unmanaged memory here has one heap, the one Marshal.AllocHGlobal takes from; this block
        /// stands for it, its address is the heap's handle.
        /// </summary>
        private static readonly IntPtr processHeap = Marshal.AllocHGlobal(1);

        public static void* GetProcessHeap()
        {
            return processHeap.ToPointer();
        }

        /// <summary>
        /// size bytes of the process heap, zeroed when flags has HEAP_ZERO_MEMORY (8); null for any
        /// other heap. The RAS buffers are released with FreeRasEntry and FreeRasCredentials.
        /// </summary>
        public static void* HeapAlloc(void* heap, uint flags, uint size)
        {
            if (heap != processHeap.ToPointer())
                return null;
            if ((flags & HEAP_ZERO_MEMORY) != 0)
                return AllocBuff(size);
            return Marshal.AllocHGlobal((int)size).ToPointer();
        }

        public static void FreeRasEntry(tagRASENTRYA* entry)
        {
            Marshal.FreeHGlobal((IntPtr)entry);
        }

        public static void FreeRasCredentials(tagRASCREDENTIALSA* credentials)
        {
            Marshal.FreeHGlobal((IntPtr)credentials);
        }

        /// <summary>
        /// Fills the entry (phone number or host at byte 27, device name at 989) and its
        /// credentials (user at byte 8, password at 265) of the phonebook entry of that ANSI name;
        /// false, and the buffers as they were, when there is none.
        /// </summary>
        public static bool GetRasConnectionData(sbyte* entryName, tagRASENTRYA* entry, tagRASCREDENTIALSA* credentials)
        {
            return RasPhonebook.GetEntry(new string(entryName), entry, credentials);
        }

        /// <summary>Writes the phonebook entry with its credentials; an entry of that name is replaced.</summary>
        public static void SetRasConnectionData(string entryName, RasEntryType type, string phoneNumber, string deviceName, string userName, string password)
        {
            RasPhonebook.SetEntry(entryName, type, phoneNumber, deviceName, userName, password);
        }

        public static bool IsRasConnectionExist(string entryName)
        {
            return RasPhonebook.Exists(entryName);
        }

        public static bool DeleteRasConnection(string entryName)
        {
            return RasPhonebook.DeleteEntry(entryName);
        }

        public static List<string> GetRasConnectionNames(RasEntryType type)
        {
            return RasPhonebook.GetEntryNames(type);
        }

        public static int GetModemCount()
        {
            return RasPhonebook.GetModems().Count;
        }

        /// <summary>
        /// Writes the modem names into modemList, each zero-terminated in its own 1024-byte slot, one
        /// slot a modem that GetModemCount counts; 0 on success.
        /// </summary>
        public static int EnumModemDev(sbyte* modemList)
        {
            List<string> modems = RasPhonebook.GetModems();
            for (int i = 0; i < modems.Count; i++)
                RasPhonebook.Put((byte*)modemList + i * 1024, 1024, modems[i]);
            return 0;
        }
    }
}
