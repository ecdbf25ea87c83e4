using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace eNet
{
    /// <summary>
    /// Export files: the password (wchar[64], all zero when there is none), then the chosen profile
    /// blocks one after another, as in the database.
    /// </summary>
    public unsafe partial class PfMgrAPI
    {
        private const int PasswordBytes = 128;

        private static bool isChosen(byte[] block, List<string> profileNames)
        {
            return profileNames.Exists(name => string.Compare(name, nameOf(block), true) == 0);
        }

        /// <summary>Writes the named profiles of the database and the password into fileName.</summary>
        public void exportProfileData(char* dbPath, string fileName, List<string> profileNames, string password)
        {
            List<byte[]> blocks = readBlocks(dbPath).FindAll(block => isChosen(block, profileNames));
            byte[] header = new byte[PasswordBytes];
            Encoding.Unicode.GetBytes(password, 0, Math.Min(password.Length, 63), header, 0);
            blocks.Insert(0, header);
            fixed (char* path = Path.GetFullPath(fileName))
                writeBlocks(path, blocks);
        }

        private static List<byte[]> readExport(string fileName, out string password)
        {
            byte[] data = File.ReadAllBytes(fileName);
            password = data.Length < PasswordBytes ? "" : Encoding.Unicode.GetString(data, 0, PasswordBytes).Split('\0')[0];
            return splitBlocks(data, PasswordBytes);
        }

        /// <summary>The names of the profiles in an export file, and its password ("" when none).</summary>
        public List<string> getExportProfileNames(string fileName, out string password)
        {
            return readExport(fileName, out password).ConvertAll(nameOf);
        }

        /// <summary>
        /// Copies the named profiles of an export file into the database; each replaces the profile
        /// of its name in its place, or is added at the end.
        /// </summary>
        public void importProfileData(char* dbPath, string fileName, List<string> profileNames)
        {
            string password;
            List<byte[]> blocks = readBlocks(dbPath);
            foreach (byte[] block in readExport(fileName, out password).FindAll(b => isChosen(b, profileNames)))
            {
                int index = indexOf(blocks, nameOf(block));
                if (index < 0)
                    blocks.Add(block);
                else
                    blocks[index] = block;
            }
            writeBlocks(dbPath, blocks);
        }
    }
}
