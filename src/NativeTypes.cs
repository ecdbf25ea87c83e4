using System;

namespace eNet
{
    // Native types the widget keeps only as fields.
    public struct CeNMIPCmm { }
    public struct CIPCListener { }
    public struct ALRIRIO_AP_LIST { }
    public struct _ALRIRIO_SCAN_LIST { }
    public class monitorAdapter_Thread { }

    /// <summary>
    /// The A-ID group names the caller already has: count names of at most 64 chars each, every
    /// one in a zero-terminated slot of NameLength chars.
    /// </summary>
    public unsafe struct ACER_AID_GROUP
    {
        public const int MaxGroups = 32;
        public const int NameLength = 65;
        public int count;
        public fixed char names[MaxGroups * NameLength];

        public string getName(int index)
        {
            fixed (char* p = names)
                return new string(p + index * NameLength);
        }

        /// <summary>False when every slot is taken.</summary>
        public bool addName(string name)
        {
            if (count >= MaxGroups)
                return false;
            fixed (char* p = names)
            {
                char* slot = p + count * NameLength;
                int n = Math.Min(name.Length, NameLength - 1);
                for (int i = 0; i < n; i++)
                    slot[i] = name[i];
                slot[n] = '\0';
            }
            count++;
            return true;
        }
    }
}
