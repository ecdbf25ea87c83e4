/*
 * Tests of eNetWidget that drive it from outside, through private members reached by reflection,
 * window messages 1301 and 1303, and the profile page and dialogs it works with. Each test begins
 * with Radio, which rebuilds the module's settings folder with a list of access points in wlan.txt
 * and a profile database holding Work for SSID Lab. The assertions then read labels, AP rows, the
 * page's controls and the card's association. The widget reads this shared folder, which is why
 * the tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using enm_pvl_alririo;
using Wlan;
using Xunit;
using static eNet.Tests.Ui;

namespace eNet.Tests
{
    /// <summary>
    /// Marked unsafe because profile structs and message buffers are handled through raw char
    /// pointers.
    /// </summary>
    public unsafe class WidgetTests
    {
        /// <summary>A window of a page that keeps the name the widget answers with 1300.</summary>
        private class Asker : Form
        {
            /// <summary>
            /// Stays null until a 1300 message arrives, so an empty string shows the widget did
            /// answer, only with no name.
            /// </summary>
            public string Answer;
            protected override void WndProc(ref Message m)
            {
                // LParam is read as a zero-terminated UTF-16 string in this process, and the
                // message is not passed on to the base form.
                if (m.Msg == 1300)
                    Answer = new string((char*)m.LParam);
                else
                    base.WndProc(ref m);
            }
        }

        /// <summary>A clean radio with these access points, and the profile Work for SSID Lab.</summary>
        private static string Radio(params string[] aps)
        {
            string dir = CleanAppData();
            // Each access point becomes one line; with no arguments the file is written empty.
            File.WriteAllLines(Path.Combine(dir, "wlan.txt"), aps);
            // Both native buffers are freed here once the profile is stored, so addProfileData
            // must have finished with them by then.
            var profile = (ALRIRIO_ENM_PROFILE*)NativeMethods.AllocBuff(ALRIRIO_ENM_PROFILE.Size);
            char* path = (char*)NativeMethods.AllocBuff(512);
            Copy(profile->ProfileName, "Work");
            Copy(profile->SSID, "Lab");
            // Writes the profile database path into the 512-byte buffer, which holds up to 256
            // UTF-16 chars.
            NativeMethods.FormatProfileDatabasePath(path);
            new PfMgrAPI().addProfileData(path, profile);
            NativeMethods.operator_delete(profile);
            NativeMethods.operator_delete(path);
            return dir;
        }

        private static void Copy(char* dst, string s)
        {
            // Writes only the s.Length chars and nothing after them.
            for (int i = 0; i < s.Length; i++)
                dst[i] = s[i];
        }

        private static eNetWidget Widget()
        {
            // Shown first so the widget has a window handle for messages and for the page to join.
            var w = new eNetWidget();
            w.Show();
            return w;
        }

        /// <summary>The page's message 1303: the name goes in a buffer the widget frees.</summary>
        private static void Apply(eNetWidget w, IntPtr page, string name)
        {
            // 128 bytes hold 64 UTF-16 chars, enough for the short names used here.
            char* buff = (char*)NativeMethods.AllocBuff(128);
            Copy(buff, name);
            // SendMessageW waits for the widget to handle 1303, so the profile is applied before
            // Apply returns.
            User32.SendMessageW(w.Handle, 1303, page, (IntPtr)buff);
        }

        private static void Set(eNetWidget w, string field, object value)
        {
            // Sets only fields declared on eNetWidget itself, not on its base types.
            typeof(eNetWidget).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(w, value);
        }

        [Fact]
        public void StatusTextsFollowTheAdaptersOnEachTick()
        {
            // The fourth and fifth fields are used below: quality 85 gives signal level 5, and 54
            // shows up as the Mbps in the WLAN text.
            string dir = Radio("Lab;3;0;85;54");
            new WlanMgr().Connect("Lab");
            using (var w = Widget())
            {
                // Calls the timer handler directly, so the test does not wait for a real tick.
                Call(w, "m_monitorAdapterTimer_Tick", null, EventArgs.Empty);
                Assert.Equal("Connected (54 Mbps)", Get<Label>(w, "labelWLAN").Text);
                // The LAN label depends on the test machine's wired adapter, so either form is
                // accepted.
                Assert.Matches(@"^(Connected \(\d+ Mbps\)|Disconnected)$", Get<Label>(w, "labelLAN").Text);
                Assert.Equal(5, w.SignalLevel);
                // Without this file the card has no association, and the next tick is expected to
                // report Disconnected and clear the active AP name.
                File.Delete(Path.Combine(dir, "wlan-assoc.txt"));
                Call(w, "m_monitorAdapterTimer_Tick", null, EventArgs.Empty);
                Assert.Equal("Disconnected", Get<Label>(w, "labelWLAN").Text);
                Assert.Null(Get<string>(w, "m_activeAPname"));
            }
        }

        [Fact]
        public void APRowsShowBandKeyAndTheActiveProfilesNetwork()
        {
            Radio("Lab;1;0;60;54", "Cafe;2;1;40;11", "Home;3;0;20;54", "Odd;7;1;5;1");
            using (var page = new Form())
            using (var w = Widget())
            {
                Apply(w, page.Handle, "Work");
                var rows = Get<APList>(w, "AP").Items.Cast<APItem>().ToArray();
                Assert.Equal(new[] { "Lab", "Cafe", "Home", "Odd" }, rows.Select(r => r.Name));
                Image key = Get<PictureBox>(w, "imgKey").Image;
                // Going by these rows, a third field of 0 shows the key image and 1 shows none.
                Assert.Equal(new[] { key, null, key, null }, rows.Select(r => r.KeyImage));
                // Band 1, 2 and 3 map to the A, B and G images, and an unknown band such as 7 gets
                // no image.
                Assert.Equal(new[] { Get<PictureBox>(w, "imgBandA").Image, Get<PictureBox>(w, "imgBandB").Image,
                    Get<PictureBox>(w, "imgBandG").Image, null }, rows.Select(r => r.BandImage));
                // Lab is the SSID of the applied profile Work, so its row alone gets this text
                // color.
                Assert.Equal(Color.FromArgb(247, 217, 48), rows[0].TextColor);
                Assert.Equal(Color.Empty, rows[0].BackColor);
                Assert.Equal(Color.White, rows[1].BackColor);
            }
        }

        [Fact]
        public void ProfileAppliedFromThePageBecomesActiveConnectsAndEnablesThePage()
        {
            Radio("Lab;3;0;85;54", "Cafe;2;1;40;11");
            using (var host = new Form())
            using (var w = Widget())
            {
                var page = PageOf(host, w);
                // The page starts disabled, so the enabled New button below shows that applying a
                // profile turned it back on.
                page.DisablePfMgr();
                Apply(w, page.Handle, "Work");
                Assert.True(Get<Button>(page, "btnNewProfile").Enabled);
                var row = (Acer.Empowering.Windows.Forms.ListBoxItem)Get<ListBox>(page, "lstProfile").Items[0];
                Assert.Same(Get<PictureBox>(page, "imgCheck").Image, row.Image);
                Assert.Equal("Work", w.get_ActiveProfileName());
                Assert.Equal("Lab", new WlanMgr().GetAssociation().SSID);
                Assert.Equal("Lab", Get<string>(w, "m_activeAPname"));
                Assert.Equal(WidgetState.APPLY, w.eNetStatus);
                Assert.True(Get<Button>(w, "imageBtnAP").Enabled);
                // A profile the database lacks changes neither the active profile nor the card.
                Apply(w, IntPtr.Zero, "Gone");
                Assert.Equal("Work", w.get_ActiveProfileName());
                Assert.Equal("Lab", new WlanMgr().GetAssociation().SSID);
            }
        }

        [Fact]
        public void PageAndImportDialogGetTheActiveProfileNameWith1300()
        {
            Radio("Lab;3;0;85;54");
            using (var page = new Asker())
            using (var w = Widget())
            {
                // 1301 carries the asker's handle in lParam; the widget replies by sending it 1300
                // with the name.
                NativeMethods.SendMessageW(w.Handle, 1301, 0, (int)page.Handle);
                Assert.Equal("", page.Answer);
                Apply(w, page.Handle, "Work");
                NativeMethods.SendMessageW(w.Handle, 1301, 0, (int)page.Handle);
                Assert.Equal("Work", page.Answer);
                // The import dialog asks the widget through the handle it is given and keeps the
                // reply as a native string pointer.
                using (var import = new FrmImportProfile(new eNet.MultiLang.CMultiLang(), (HWND__*)w.Handle))
                    Assert.Equal("Work", System.Runtime.InteropServices.Marshal.PtrToStringUni(Get<IntPtr>(import, "m_activeProfileName")));
            }
        }

        [Fact]
        public void DialogOfAPageLocksTheWidgetAndTheButtonTogglesTheList()
        {
            Radio();
            using (var host = new Form())
            using (var w = Widget())
            {
                var page = PageOf(host, w);
                Button button = Get<Button>(w, "imageBtnAP");
                APList list = Get<APList>(w, "AP");
                button.PerformClick();
                Assert.True(list.Visible);
                bool lockedWhileOpen = false;
                // The export button opens a modal dialog; the handler checks the lock while it is
                // open, then closes it.
                Modal(() => Get<Button>(page, "btnExportProfile").PerformClick(), f =>
                {
                    lockedWhileOpen = !button.Enabled;
                    f.Close();
                });
                Assert.True(lockedWhileOpen);
                // Lets pending messages run so the widget can handle the dialog closing before the
                // button is checked again.
                Application.DoEvents();
                Assert.True(button.Enabled);
                button.PerformClick();
                Assert.False(list.Visible);
            }
        }

        [Fact]
        public void SignalLevelsStatusTextsAndHideModes()
        {
            Radio();
            using (var w = Widget())
            {
                uint[] quality = { 0, 19, 20, 39, 40, 59, 60, 79, 80, 100 };
                // The boundaries show bands of 20: 0–19 gives 1, 20–39 gives 2, and so on up to
                // 80–100, which gives 5.
                Assert.Equal(new[] { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5 }, quality.Select(w.getSignalLevel));
                Label lan = Get<Label>(w, "labelLAN"), wlan = Get<Label>(w, "labelWLAN");
                // The LAN text reads Connected only when both media state and diagnosis are true.
                foreach (var (media, diagnosis, text) in new[] { (true, true, "Connected (100 Mbps)"), (true, false, "Disconnected"), (false, true, "Disconnected") })
                {
                    Set(w, "m_LANMediaState", media);
                    Set(w, "m_LANdiagnosisResult", diagnosis);
                    w.setLANStatusStr("100 Mbps");
                    Assert.Equal(text, lan.Text);
                }
                Set(w, "m_WLANMediaState", true);
                Set(w, "m_WLANdiagnosisResult", true);
                // A null rate gives plain Connected, with no parentheses.
                w.setWLANStatusStr(null);
                Assert.Equal("Connected", wlan.Text);
                // A label counts as left when it still reads x: mode 0 changes both, modes 1 and 3
                // change only LAN, 2 changes only WLAN, and 4 changes neither.
                foreach (var (mode, lanLeft, wlanLeft) in new[] { (0, false, false), (1, false, true), (2, true, false), (3, false, true), (4, true, true) })
                {
                    lan.Text = wlan.Text = "x";
                    w.hideStatusInfo(mode);
                    Assert.Equal(lanLeft, lan.Text == "x");
                    Assert.Equal(wlanLeft, wlan.Text == "x");
                }
            }
        }
    }
}
