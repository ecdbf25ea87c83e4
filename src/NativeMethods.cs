using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace eNet
{
    /// <summary>
    /// The module's native globals: memory and wide strings, window messages and the language
    /// tables.
    /// </summary>
    public static unsafe partial class NativeMethods
    {
        private static readonly Dictionary<int, Dictionary<string, string>> languages = new Dictionary<int, Dictionary<string, string>>();
        private static int lastLanguageHandle;

        /// <summary>Zeroed unmanaged memory; operator_delete frees it.</summary>
        public static void* AllocBuff(uint size)
        {
            void* p = Marshal.AllocHGlobal((int)size).ToPointer();
            for (uint i = 0; i < size; i++)
                ((byte*)p)[i] = 0;
            return p;
        }

        public static void* operator_new(uint size)
        {
            return AllocBuff(size);
        }

        public static void operator_delete(void* p)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }

        /// <summary>Copies src with its terminating zero; at most size - 1 chars are kept.</summary>
        public static void wcscpy_s(char* dst, uint size, char* src)
        {
            uint i = 0;
            for (; i + 1 < size && src[i] != '\0'; i++)
                dst[i] = src[i];
            dst[i] = '\0';
        }

        public static int SendMessageW(HWND__* hWnd, uint msg, uint wParam, int lParam)
        {
            return (int)User32.SendMessageW((IntPtr)hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);
        }

        public static int SendMessageW(IntPtr hWnd, uint msg, uint wParam, int lParam)
        {
            return (int)User32.SendMessageW(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);
        }

        public static bool PostMessageW(HWND__* hWnd, uint msg, uint wParam, int lParam)
        {
            return User32.PostMessageW((IntPtr)hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);
        }

        public static bool PostMessageW(HWND__* hWnd, uint msg, uint wParam, void* lParam)
        {
            return User32.PostMessageW((IntPtr)hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);
        }

        public static bool PostMessageW(HWND__* hWnd, uint msg, void* wParam, void* lParam)
        {
            return User32.PostMessageW((IntPtr)hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);
        }

        public static void _controlfp(uint newControl, uint mask)
        {
            CRuntime._controlfp(newControl, mask);
        }

        public static void _invalid_parameter_noinfo()
        {
            CRuntime._invalid_parameter_noinfo();
        }

        /// <summary>
        /// Writes the profile database's path, application data/eNet/Profile.db, as a wide string
        /// into path (at least 512 bytes).
        /// </summary>
        public static void FormatProfileDatabasePath(char* path)
        {
            string db = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "eNet", "Profile.db");
            fixed (char* src = db)
                wcscpy_s(path, 256, src);
        }

        /// <summary>The same path; the log file is not used for it.</summary>
        public static void FormatProfileDatabasePath(char* path, string logFile)
        {
            FormatProfileDatabasePath(path);
        }

        /// <summary>The folder of the running assembly.</summary>
        public static string GetInstallPath()
        {
            return Path.GetDirectoryName(typeof(NativeMethods).Assembly.Location);
        }

        /// <summary>
        /// Loads the tag=text lines of a UTF-8 language file into a table and returns its handle; a
        /// missing file gives an empty table.
        /// </summary>
        public static int NewMultiLangHandle(string path)
        {
            Dictionary<string, string> table = new Dictionary<string, string>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && !line.StartsWith("#"))
                        table[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
                }
            }
            lock (languages)
            {
                languages[++lastLanguageHandle] = table;
                return lastLanguageHandle;
            }
        }

        /// <summary>The text of the tag, or the tag itself when the table lacks it.</summary>
        public static string GetMultiLangText(int handle, string tag)
        {
            lock (languages)
            {
                Dictionary<string, string> table;
                string text;
                if (languages.TryGetValue(handle, out table) && table.TryGetValue(tag, out text))
                    return text;
                return tag;
            }
        }

        public static void FreeMultiLangHandle(int handle)
        {
            lock (languages)
                languages.Remove(handle);
        }
    }
}
