using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace eNet
{
    /// <summary>
    /// One profile block of the database: the profile name (wchar[64]) at offset 0, then the
    /// wireless network name (SSID, wchar[33]); the rest stays zero.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32268, CharSet = CharSet.Unicode)]
    public unsafe struct ALRIRIO_ENM_PROFILE
    {
        public const int Size = 32268;
        public fixed char ProfileName[64];
        public fixed char SSID[33];
    }

    /// <summary>
    /// The profile store: a database file of profile blocks, one after another. Names compare
    /// without case.
    /// </summary>
    public unsafe partial class PfMgrAPI
    {
        private static List<byte[]> readBlocks(char* dbPath)
        {
            string path = new string(dbPath);
            return File.Exists(path) ? splitBlocks(File.ReadAllBytes(path), 0) : new List<byte[]>();
        }

        /// <summary>The profile blocks of data from offset on.</summary>
        private static List<byte[]> splitBlocks(byte[] data, int offset)
        {
            List<byte[]> blocks = new List<byte[]>();
            for (; offset + ALRIRIO_ENM_PROFILE.Size <= data.Length; offset += ALRIRIO_ENM_PROFILE.Size)
            {
                byte[] block = new byte[ALRIRIO_ENM_PROFILE.Size];
                Buffer.BlockCopy(data, offset, block, 0, block.Length);
                blocks.Add(block);
            }
            return blocks;
        }

        private static void writeBlocks(char* dbPath, List<byte[]> blocks)
        {
            string path = new string(dbPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream file = File.Create(path))
            {
                foreach (byte[] block in blocks)
                    file.Write(block, 0, block.Length);
            }
        }

        private static string nameOf(byte[] block)
        {
            fixed (byte* p = block)
                return new string((char*)p, 0, 64).Split('\0')[0];
        }

        private static byte[] toBlock(ALRIRIO_ENM_PROFILE* profile)
        {
            byte[] block = new byte[ALRIRIO_ENM_PROFILE.Size];
            Marshal.Copy((IntPtr)profile, block, 0, block.Length);
            return block;
        }

        private static int indexOf(List<byte[]> blocks, string name)
        {
            return blocks.FindIndex(b => string.Compare(nameOf(b), name, true) == 0);
        }

        /// <summary>Adds the profile at the end of the database.</summary>
        public void addProfileData(char* dbPath, ALRIRIO_ENM_PROFILE* profile)
        {
            List<byte[]> blocks = readBlocks(dbPath);
            blocks.Add(toBlock(profile));
            writeBlocks(dbPath, blocks);
        }

        /// <summary>Replaces the profile of that name in its place; false when there is none.</summary>
        public bool modifyProfileData(char* dbPath, char* profileName, ALRIRIO_ENM_PROFILE* profile)
        {
            List<byte[]> blocks = readBlocks(dbPath);
            int index = indexOf(blocks, new string(profileName));
            if (index < 0)
                return false;
            blocks[index] = toBlock(profile);
            writeBlocks(dbPath, blocks);
            return true;
        }

        /// <summary>Removes the profile of that name; false when there is none.</summary>
        public bool deleteProfileData(char* dbPath, char* profileName)
        {
            List<byte[]> blocks = readBlocks(dbPath);
            int index = indexOf(blocks, new string(profileName));
            if (index < 0)
                return false;
            blocks.RemoveAt(index);
            writeBlocks(dbPath, blocks);
            return true;
        }

        /// <summary>The names of the database's profiles, in their order.</summary>
        public List<string> getProfileNames(char* dbPath)
        {
            return readBlocks(dbPath).ConvertAll(nameOf);
        }

        /// <summary>Copies the profile of that name into profile; false when there is none.</summary>
        public bool getProfileData(char* dbPath, string profileName, ALRIRIO_ENM_PROFILE* profile)
        {
            List<byte[]> blocks = readBlocks(dbPath);
            int index = indexOf(blocks, profileName);
            if (index < 0)
                return false;
            Marshal.Copy(blocks[index], 0, (IntPtr)profile, ALRIRIO_ENM_PROFILE.Size);
            return true;
        }
    }
}
