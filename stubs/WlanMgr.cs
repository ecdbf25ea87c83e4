// Stand-in for the wireless card. The simulated radio is the file eNet/wlan.txt in the user's
// application-data folder, one access point a line: SSID;band;open;quality;speed (band 1=A, 2=B,
// 3=G; open 0/1; quality 0-100; speed in Mbps). No file: no card. The association is kept in
// eNet/wlan-assoc.txt, so status and a later run see it.
using System;
using System.Collections.Generic;
using System.IO;

namespace Wlan
{
    public class AccessPoint
    {
        public string SSID;
        public uint Band;
        public bool IsOpen;
        public uint Quality;
        public uint Speed;
    }

    public class WlanMgr
    {
        private static string Folder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "eNet"); }
        }

        private static string RadioFile { get { return Path.Combine(Folder, "wlan.txt"); } }

        private static string AssocFile { get { return Path.Combine(Folder, "wlan-assoc.txt"); } }

        /// <summary>True when there is a card.</summary>
        public bool Init()
        {
            return File.Exists(RadioFile);
        }

        public void Uninit()
        {
        }

        /// <summary>The access points the card sees now; none without a card.</summary>
        public List<AccessPoint> GetAPList()
        {
            List<AccessPoint> list = new List<AccessPoint>();
            if (!File.Exists(RadioFile))
                return list;
            foreach (string line in File.ReadAllLines(RadioFile))
            {
                string[] f = line.Split(';');
                if (f.Length < 5 || f[0].Length == 0)
                    continue;
                list.Add(new AccessPoint
                {
                    SSID = f[0],
                    Band = uint.Parse(f[1].Trim()),
                    IsOpen = f[2].Trim() == "1",
                    Quality = uint.Parse(f[3].Trim()),
                    Speed = uint.Parse(f[4].Trim()),
                });
            }
            return list;
        }

        /// <summary>Associates with the access point of that SSID; false when none is in range.</summary>
        public bool Connect(string ssid)
        {
            if (GetAPList().Find(ap => ap.SSID == ssid) == null)
                return false;
            File.WriteAllText(AssocFile, ssid);
            return true;
        }

        /// <summary>The access point the card is associated with, or null.</summary>
        public AccessPoint GetAssociation()
        {
            if (!File.Exists(AssocFile))
                return null;
            string ssid = File.ReadAllText(AssocFile).Trim();
            return GetAPList().Find(ap => ap.SSID == ssid);
        }
    }
}
