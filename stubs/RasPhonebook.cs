// Stand-in for the Windows RAS phonebook (the dial-up, VPN and 3G entries with their credentials)
// and for the modems TAPI lists. The phonebook is the file eNet/rasphone.pbk in the user's
// application-data folder, a section an entry: a line [name], then Type= (VPN, DialUp or Cellular),
// PhoneNumber= (phone number or host), Device=, User= and Password=. Names compare without case,
// as RAS does. Reading an entry fills the tagRASENTRYA and tagRASCREDENTIALSA buffers at the byte
// offsets of their fields. The modems are the lines of eNet/modems.txt there; no file, no modem.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public enum RasEntryType { VPN, DialUp, Cellular }

public static unsafe class RasPhonebook
{
    private static readonly string[] Keys = { "Type", "PhoneNumber", "Device", "User", "Password" };

    private static string Folder
    {
        get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "eNet"); }
    }

    private static string PhonebookFile { get { return Path.Combine(Folder, "rasphone.pbk"); } }

    private static string ModemFile { get { return Path.Combine(Folder, "modems.txt"); } }

    /// <summary>Each entry: its name, then the values in the order of Keys.</summary>
    private static List<string[]> Load()
    {
        List<string[]> entries = new List<string[]>();
        if (!File.Exists(PhonebookFile))
            return entries;
        string[] entry = null;
        foreach (string line in File.ReadAllLines(PhonebookFile, Encoding.UTF8))
        {
            int eq = line.IndexOf('=');
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                entry = new string[] { line.Substring(1, line.Length - 2), "", "", "", "", "" };
                entries.Add(entry);
            }
            else if (entry != null && eq > 0 && Array.IndexOf(Keys, line.Substring(0, eq)) >= 0)
                entry[Array.IndexOf(Keys, line.Substring(0, eq)) + 1] = line.Substring(eq + 1);
        }
        return entries;
    }

    private static void Save(List<string[]> entries)
    {
        StringBuilder text = new StringBuilder();
        foreach (string[] entry in entries)
        {
            text.Append('[').Append(entry[0]).Append("]\n");
            for (int i = 0; i < Keys.Length; i++)
                text.Append(Keys[i]).Append('=').Append(entry[i + 1]).Append('\n');
        }
        Directory.CreateDirectory(Folder);
        File.WriteAllText(PhonebookFile, text.ToString(), Encoding.UTF8);
    }

    private static int IndexOf(List<string[]> entries, string name)
    {
        return entries.FindIndex(e => string.Compare(e[0], name, true) == 0);
    }

    public static bool Exists(string name)
    {
        return IndexOf(Load(), name) >= 0;
    }

    /// <summary>The names of the entries of that type, in the phonebook's order.</summary>
    public static List<string> GetEntryNames(RasEntryType type)
    {
        return Load().FindAll(e => e[1] == type.ToString()).ConvertAll(e => e[0]);
    }

    /// <summary>Writes the entry, replacing the one of that name in its place or adding it at the end.</summary>
    public static void SetEntry(string name, RasEntryType type, string phoneNumber, string deviceName, string user, string password)
    {
        List<string[]> entries = Load();
        string[] entry = { name, type.ToString(), phoneNumber, deviceName, user, password };
        int index = IndexOf(entries, name);
        if (index < 0)
            entries.Add(entry);
        else
            entries[index] = entry;
        Save(entries);
    }

    public static bool DeleteEntry(string name)
    {
        List<string[]> entries = Load();
        int index = IndexOf(entries, name);
        if (index < 0)
            return false;
        entries.RemoveAt(index);
        Save(entries);
        return true;
    }

    /// <summary>
    /// Fills the entry's phone number or host (byte 27, 129 bytes) and device name (byte 989, 129
    /// bytes), and the credentials' user (byte 8, 257 bytes) and password (byte 265, 257 bytes), as
    /// zero-terminated strings of the system code page; false when there is no such entry.
    /// </summary>
    public static bool GetEntry(string name, tagRASENTRYA* entry, tagRASCREDENTIALSA* credentials)
    {
        List<string[]> entries = Load();
        int index = IndexOf(entries, name);
        if (index < 0)
            return false;
        string[] e = entries[index];
        Put((byte*)entry + 27, 129, e[2]);
        Put((byte*)entry + 989, 129, e[3]);
        Put((byte*)credentials + 8, 257, e[4]);
        Put((byte*)credentials + 265, 257, e[5]);
        return true;
    }

    /// <summary>Writes text zero-terminated into a field of size bytes, cut to fit.</summary>
    public static void Put(byte* field, int size, string text)
    {
        byte[] bytes = Encoding.Default.GetBytes(text);
        int n = Math.Min(bytes.Length, size - 1);
        for (int i = 0; i < n; i++)
            field[i] = bytes[i];
        field[n] = 0;
    }

    /// <summary>The names of the modems, one a line of the modem file.</summary>
    public static List<string> GetModems()
    {
        List<string> modems = new List<string>();
        if (File.Exists(ModemFile))
            foreach (string line in File.ReadAllLines(ModemFile))
                if (line.Trim().Length > 0)
                    modems.Add(line.Trim());
        return modems;
    }
}
