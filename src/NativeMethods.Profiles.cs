using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NativeInterop;

namespace NativeInterop
{
    /// <summary>One profile name of a ProfileVector: a zero-terminated wide string.</summary>
    public unsafe struct ProfileEntry
    {
        public char* Name;
    }

    /// <summary>
    /// A vector of profile names: a leading pointer-sized field, then the first and last pointers of
    /// its ProfileEntry array, as FrmRename.isProfileExist reads it.
    /// </summary>
    public unsafe struct ProfileVector
    {
        public void* Proxy;
        public ProfileEntry* First;
        public ProfileEntry* Last;
    }
}

namespace eNet
{
    public static unsafe partial class NativeMethods
    {
        public static char* GetProfileNameChars(ProfileEntry* entry)
        {
            return entry->Name;
        }

        /// <summary>A ProfileVector holding the names; DeleteProfileVector frees it.</summary>
        public static ProfileVector* NewProfileVector(List<string> names)
        {
            ProfileVector* vector = (ProfileVector*)AllocBuff((uint)sizeof(ProfileVector));
            if (names.Count == 0)
                return vector;
            vector->First = (ProfileEntry*)AllocBuff((uint)(names.Count * sizeof(ProfileEntry)));
            vector->Last = vector->First + names.Count;
            for (int i = 0; i < names.Count; i++)
                vector->First[i].Name = (char*)Marshal.StringToHGlobalUni(names[i]);
            return vector;
        }

        public static void DeleteProfileVector(ProfileVector* vector)
        {
            for (ProfileEntry* entry = vector->First; entry < vector->Last; entry++)
                operator_delete(entry->Name);
            if (vector->First != null)
                operator_delete(vector->First);
            operator_delete(vector);
        }
    }
}
