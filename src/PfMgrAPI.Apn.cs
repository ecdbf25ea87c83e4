using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace eNet
{
    /// <summary>
    /// The access point name (APN) of each 3G connection, kept in 3GAPN.txt beside the profile
    /// database, a line a connection: name, a tab, APN. Connection names compare without case.
    /// </summary>
    public unsafe partial class PfMgrAPI
    {
        /// <summary>The text get3GAPN gave last; this object owns it.</summary>
        private IntPtr m_APN;

        private static string apnFile(char* dbPath)
        {
            return Path.Combine(Path.GetDirectoryName(new string(dbPath)), "3GAPN.txt");
        }

        private static List<string> apnLines(char* dbPath)
        {
            string path = apnFile(dbPath);
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        private static bool isConnection(string line, string connName)
        {
            return line.StartsWith(connName + "\t", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The APN of the connection, empty when none is kept. The text stays valid until the next
        /// call or until this object is collected.
        /// </summary>
        public char* get3GAPN(char* dbPath, char* connName)
        {
            string name = new string(connName);
            string line = apnLines(dbPath).Find(l => isConnection(l, name));
            Marshal.FreeHGlobal(m_APN);
            m_APN = Marshal.StringToHGlobalUni(line == null ? "" : line.Substring(name.Length + 1));
            return (char*)m_APN;
        }

        /// <summary>Keeps apn as the APN of the connection, in place of the one it had.</summary>
        public void set3GAPN(char* dbPath, char* connName, char* apn)
        {
            string name = new string(connName);
            List<string> lines = apnLines(dbPath);
            lines.RemoveAll(l => isConnection(l, name));
            lines.Add(name + "\t" + new string(apn));
            Directory.CreateDirectory(Path.GetDirectoryName(apnFile(dbPath)));
            File.WriteAllLines(apnFile(dbPath), lines);
        }

        ~PfMgrAPI()
        {
            Marshal.FreeHGlobal(m_APN);
        }
    }
}
