/*
 * Drives the VPN, dial-up and 3G connection dialogs end to end and checks the phonebook file and
 * the VPN registry key they leave behind. Tests that touch stored data start from CleanAppData and
 * seed entries with Vpn or a modems.txt; the VPN settings tests also write all three registry
 * values first, so no test sees state left by another. Controls are found by name with Get,
 * message boxes are answered with Answer, and a dialog that a click opens modally is answered with
 * Fill. Stored entries are read back with Entry after the dialogs are disposed, so the checks are
 * on what was saved, not on what the dialogs show.
 */
using System;
using System.IO;
using System.Windows.Forms;
using eNet.MultiLang;
using Microsoft.Win32;
using Xunit;
using static eNet.Tests.Ui;

namespace eNet.Tests
{
    public class ConnectionTests
    {
        /// <summary>Runs answer once on the first visible dialog of type T that opens while action runs.</summary>
        private static void Fill<T>(Action<T> answer, Action action) where T : Form
        {
            // done makes the answer run at most once, though the timer keeps ticking until action
            // returns. It also lets the final assertion fail the test when no matching dialog was
            // ever shown.
            bool done = false;
            // A Windows Forms timer ticks on this thread only while a message loop runs. The
            // answer is therefore given from inside the modal loop that action enters, polled
            // every 50 ms.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Only a shown form of type T counts; the calling dialog is of another type
                    // and is passed over.
                    if (f is T dialog && f.Visible && !done)
                    {
                        done = true;
                        answer(dialog);
                        // The answers click OK, which can close the dialog and change
                        // Application.OpenForms. Breaking out stops the enumeration before it goes
                        // on over the changed collection.
                        break;
                    }
                }
            };
            timer.Start();
            // Disposing in finally stops the timer even when action throws, so it cannot fire into
            // a later test's forms.
            try { action(); }
            finally { timer.Dispose(); }
            Assert.True(done);
        }

        /// <summary>Phone number or host, device, user and password of the entry, as the dialogs read them.</summary>
        private static unsafe string[] Entry(string name)
        {
            // The buffers are sized like tagRASENTRYA and tagRASCREDENTIALSA, 2924 and 540 bytes,
            // so the fixed offsets read below stay inside them.
            var entry = (tagRASENTRYA*)NativeMethods.HeapAlloc(NativeMethods.GetProcessHeap(), 8u, 2924u);
            var cred = (tagRASCREDENTIALSA*)NativeMethods.HeapAlloc(NativeMethods.GetProcessHeap(), 12u, 540u);
            // The name is passed as zero-terminated bytes of the system code page, the encoding
            // the phonebook fields are written in. The entry must exist, or the test fails here.
            fixed (byte* n = System.Text.Encoding.Default.GetBytes(name + "\0"))
                Assert.True(NativeMethods.GetRasConnectionData((sbyte*)n, entry, cred));
            // new string(sbyte*) reads each field up to its terminating zero, so the values are
            // copied out before the buffers are freed.
            string[] values = { new string((sbyte*)entry + 27), new string((sbyte*)entry + 989), new string((sbyte*)cred + 8), new string((sbyte*)cred + 265) };
            NativeMethods.FreeRasEntry(entry);
            NativeMethods.FreeRasCredentials(cred);
            return values;
        }

        private static FrmVPNSettings ShowVpnSettings(int enabled, string entry)
        {
            // All three values are written before the dialog is built, overwriting whatever an
            // earlier test left there. The dialog then starts from exactly the given enable flag
            // and selected entry, with UseProgram off.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(FrmVPNSettings.VPNKey))
            {
                key.SetValue("Enabled", enabled);
                key.SetValue("UseProgram", 0);
                key.SetValue("Entry", entry);
            }
            var dlg = new FrmVPNSettings(new CMultiLang());
            // Show rather than ShowDialog keeps the test running, so it can click the dialog's
            // buttons; the caller disposes the dialog.
            dlg.Show();
            return dlg;
        }

        private static void Vpn(string name, string user)
        {
            // Seeds a VPN entry: host name.example.com, no device, password pw. The edit and
            // removal tests expect exactly these values.
            NativeMethods.SetRasConnectionData(name, RasEntryType.VPN, name + ".example.com", "", user, "pw");
        }

        [Fact]
        public void VpnEntryIsAddedThroughVpnSettings()
        {
            CleanAppData();
            using (var dlg = ShowVpnSettings(1, ""))
            {
                Fill<FrmAddRASConn>(add =>
                {
                    // Opened from the settings dialog, the add dialog starts blank with Advanced
                    // off, unlike the mode-1 dialog in AdvancedEditorRunsAndLeavesTheEntry.
                    Assert.Equal("", Get<TextBox>(add, "EditName").Text);
                    Assert.False(Get<Button>(add, "btnAdvanced").Enabled);
                    Get<TextBox>(add, "EditName").Text = "Office";
                    Get<TextBox>(add, "EditMemo").Text = "vpn.example.com";
                    Get<TextBox>(add, "EditUsername").Text = "alice";
                    Get<TextBox>(add, "MaskEditPassword").Text = "secret";
                    Get<Button>(add, "btnOK").PerformClick();
                }, () => Get<Button>(dlg, "btnVPNAdd").PerformClick());
                // After OK, the settings list is expected to hold and select the new entry, which
                // turns Edit on.
                var list = Get<ListBox>(dlg, "VPNList");
                Assert.Equal("Office", list.SelectedItem);
                Assert.True(Get<Button>(dlg, "btnVPNEdit").Enabled);
            }
            Assert.Equal(new[] { "vpn.example.com", "", "alice", "secret" }, Entry("Office"));
        }

        [Fact]
        public void VpnEntryIsEditedThroughVpnSettings()
        {
            CleanAppData();
            Vpn("Home", "bob");
            Vpn("Office", "alice");
            // With Entry set to Office in the key, Office is the selected item, so Edit opens it
            // rather than Home.
            using (var dlg = ShowVpnSettings(1, "Office"))
            {
                Fill<FrmAddRASConn>(edit =>
                {
                    // In edit mode the name is locked and every stored field, the password
                    // included, is filled in.
                    Assert.False(Get<TextBox>(edit, "EditName").Enabled);
                    Assert.Equal("Office", Get<TextBox>(edit, "EditName").Text);
                    Assert.Equal("Office.example.com", Get<TextBox>(edit, "EditMemo").Text);
                    Assert.Equal("pw", Get<TextBox>(edit, "MaskEditPassword").Text);
                    Get<TextBox>(edit, "EditUsername").Text = "carol";
                    Get<Button>(edit, "btnOK").PerformClick();
                }, () => Get<Button>(dlg, "btnVPNEdit").PerformClick());
            }
            Assert.Equal(new[] { "Office.example.com", "", "carol", "pw" }, Entry("Office"));
            // The order is still Home, Office, so the edit replaced Office in its place rather
            // than removing it and adding it at the end.
            Assert.Equal(new[] { "Home", "Office" }, NativeMethods.GetRasConnectionNames(RasEntryType.VPN));
        }

        [Fact]
        public void VpnEntryIsRemovedOnlyAfterYes()
        {
            CleanAppData();
            Vpn("Home", "bob");
            Vpn("Office", "alice");
            using (var dlg = ShowVpnSettings(1, "Office"))
            {
                var list = Get<ListBox>(dlg, "VPNList");
                // The message-box texts shown during the click come back from Answer. Answering No
                // leaves both entries in place.
                string[] shown = Answer(DialogResult.No, () => Get<Button>(dlg, "btnVPNRemove").PerformClick());
                Assert.Equal(new[] { "Remove the selected VPN connection?" }, shown);
                Assert.Equal(2, list.Items.Count);
                Answer(DialogResult.Yes, () => Get<Button>(dlg, "btnVPNRemove").PerformClick());
                Assert.Equal(new object[] { "Home" }, new System.Collections.ArrayList(list.Items).ToArray());
                // After the Yes removal, Remove turns off and the phonebook keeps only Home.
                Assert.False(Get<Button>(dlg, "btnVPNRemove").Enabled);
            }
            Assert.Equal(new[] { "Home" }, NativeMethods.GetRasConnectionNames(RasEntryType.VPN));
        }

        [Fact]
        public void VpnSettingsAreSavedAndReadAgain()
        {
            CleanAppData();
            Vpn("Home", "bob");
            Vpn("Office", "alice");
            using (var dlg = ShowVpnSettings(0, ""))
            {
                // With Enabled 0 the VPN controls start disabled. Checking CBenableVPN turns them
                // on and selects RBMSVPNProgram by default.
                Assert.False(Get<RadioButton>(dlg, "RBMSVPNProgram").Enabled);
                Assert.False(Get<Button>(dlg, "btnVPNAdd").Enabled);
                Get<CheckBox>(dlg, "CBenableVPN").Checked = true;
                Assert.True(Get<RadioButton>(dlg, "RBMSVPNProgram").Checked);
                // Index 1 is Office, because the list follows the phonebook order Home, Office.
                Get<ListBox>(dlg, "VPNList").SelectedIndex = 1;
                Get<RadioButton>(dlg, "RBVPNProgram").Checked = true;
                Get<TextBox>(dlg, "VPNProgram").Text = "/usr/sbin/openvpn";
                Get<Button>(dlg, "btnOK").PerformClick();
            }
            // OK saves to the key ShowVpnSettings wrote: Enabled and UseProgram become 1, and
            // Entry names the selected entry.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(FrmVPNSettings.VPNKey))
            {
                Assert.Equal(1, key.GetValue("Enabled"));
                Assert.Equal(1, key.GetValue("UseProgram"));
                Assert.Equal("Office", key.GetValue("Entry"));
            }
            // A fresh dialog reads the saved state back. With the program option chosen, the
            // program path is editable while the list and Edit stay disabled, yet the list still
            // keeps Office at index 1.
            using (var dlg = new FrmVPNSettings(new CMultiLang()))
            {
                dlg.Show();
                Assert.True(Get<CheckBox>(dlg, "CBenableVPN").Checked);
                Assert.True(Get<RadioButton>(dlg, "RBVPNProgram").Checked);
                Assert.True(Get<TextBox>(dlg, "VPNProgram").Enabled);
                Assert.Equal("/usr/sbin/openvpn", Get<TextBox>(dlg, "VPNProgram").Text);
                Assert.False(Get<ListBox>(dlg, "VPNList").Enabled);
                Assert.False(Get<Button>(dlg, "btnVPNEdit").Enabled);
                Assert.Equal(1, Get<ListBox>(dlg, "VPNList").SelectedIndex);
            }
        }

        [Fact]
        public void AdvancedEditorRunsAndLeavesTheEntry()
        {
            string dir = CleanAppData();
            Vpn("Office", "alice");
            // The file is compared byte for byte after the dialog closes, so running the advanced
            // editor must leave it exactly as it was.
            byte[] before = File.ReadAllBytes(Path.Combine(dir, "rasphone.pbk"));
            using (var dlg = new FrmAddRASConn(new CMultiLang()))
            {
                // Type, data and mode are set before Show. With mode 1, Advanced is enabled.
                dlg.setType(3);
                dlg.SetConnectionData("Office", "Office.example.com", "alice", "pw");
                dlg.SetMode(1);
                dlg.Show();
                Assert.True(Get<Button>(dlg, "btnAdvanced").Enabled);
                Get<Button>(dlg, "btnAdvanced").PerformClick();
            }
            Assert.Equal(before, File.ReadAllBytes(Path.Combine(dir, "rasphone.pbk")));
        }

        [Fact]
        public void ThreeGConnectionIsAddedThenEditedAndReadBack()
        {
            string dir = CleanAppData();
            // With two modems, index 1 picks BT Phone, which Entry then reads back as the device.
            File.WriteAllText(Path.Combine(dir, "modems.txt"), "USB Modem\nBT Phone\n");
            using (var dlg = new FrmAdd3GConn(new CMultiLang()))
            {
                dlg.Show();
                Get<TextBox>(dlg, "tboxConnName").Text = "Mobile";
                Get<ComboBox>(dlg, "cboxModemName").SelectedIndex = 1;
                Get<TextBox>(dlg, "tboxUsername").Text = "user";
                Get<TextBox>(dlg, "tboxPassword").Text = "pass";
                Get<TextBox>(dlg, "tboxPhoneNumber").Text = "*99#";
                Get<TextBox>(dlg, "tboxAPN").Text = "internet";
                Get<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            // The APN is not among Entry's four fields, so it is checked through the reopened
            // dialog instead.
            Assert.Equal(new[] { "*99#", "BT Phone", "user", "pass" }, Entry("Mobile"));
            // Passing a name opens the dialog on the stored entry, with the name field locked.
            using (var dlg = new FrmAdd3GConn(new CMultiLang(), "Mobile"))
            {
                dlg.Show();
                Assert.False(Get<TextBox>(dlg, "tboxConnName").Enabled);
                Assert.Equal("BT Phone", Get<ComboBox>(dlg, "cboxModemName").SelectedItem);
                Assert.Equal("pass", Get<TextBox>(dlg, "tboxPassword").Text);
                Assert.Equal("internet", Get<TextBox>(dlg, "tboxAPN").Text);
                Get<TextBox>(dlg, "tboxAPN").Text = "web";
                Get<TextBox>(dlg, "tboxUsername").Text = "other";
                Get<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            // Opened as MOBILE and never shown: the lookup ignores case, and the fields hold the
            // edited values right after construction. The phone number is kept from the first
            // save.
            using (var dlg = new FrmAdd3GConn(new CMultiLang(), "MOBILE"))
            {
                Assert.Equal("web", Get<TextBox>(dlg, "tboxAPN").Text);
                Assert.Equal("other", Get<TextBox>(dlg, "tboxUsername").Text);
                Assert.Equal("*99#", Get<TextBox>(dlg, "tboxPhoneNumber").Text);
            }
        }

        [Fact]
        public void NamesThePhonebookHasAreRefusedWhenAdding()
        {
            string dir = CleanAppData();
            // A modem is present, so the missing modem cannot be why the 3G dialog refuses; only
            // the taken name can be.
            File.WriteAllText(Path.Combine(dir, "modems.txt"), "USB Modem\n");
            Vpn("Office", "alice");
            using (var dlg = new FrmAddRASConn(new CMultiLang()))
            {
                dlg.setType(3);
                // OFFICE differs from the stored Office only in case, and it still counts as
                // taken.
                dlg.SetConnectionData("OFFICE", "other.example.com", "bob", "");
                dlg.SetMode(0);
                dlg.Show();
                string[] shown = Answer(DialogResult.OK, () => Get<Button>(dlg, "btnOK").PerformClick());
                Assert.Equal(new[] { "A connection of this name exists already." }, shown);
                Assert.False(dlg.GetisOK());
                // The refusal leaves the dialog open and not OK, so the user can change the name.
                Assert.True(dlg.Visible);
            }
            using (var dlg = new FrmAdd3GConn(new CMultiLang()))
            {
                dlg.Show();
                Get<TextBox>(dlg, "tboxConnName").Text = "office";
                string[] shown = Answer(DialogResult.OK, () => Get<Button>(dlg, "btnOK").PerformClick());
                Assert.Equal(new[] { "A connection of this name exists already." }, shown);
                // DialogResult stays None, so the dialog does not close.
                Assert.Equal(DialogResult.None, dlg.DialogResult);
            }
            Assert.Equal(new[] { "Office.example.com", "", "alice", "pw" }, Entry("Office"));
        }

        [Fact]
        public void ThreeGNeedsANameAndAModem()
        {
            CleanAppData();
            using (var dlg = new FrmAdd3GConn(new CMultiLang()))
            {
                dlg.Show();
                // With nothing filled in, the name is reported first. Only once a name is given is
                // the missing modem reported, since CleanAppData leaves no modems.txt.
                string[] shown = Answer(DialogResult.OK, () => Get<Button>(dlg, "btnOK").PerformClick());
                Assert.Equal(new[] { "Please enter a connection name." }, shown);
                Get<TextBox>(dlg, "tboxConnName").Text = "Mobile";
                shown = Answer(DialogResult.OK, () => Get<Button>(dlg, "btnOK").PerformClick());
                Assert.Equal(new[] { "Please select a modem." }, shown);
                Assert.Equal(DialogResult.None, dlg.DialogResult);
            }
            // Neither click saved anything.
            Assert.Empty(NativeMethods.GetRasConnectionNames(RasEntryType.Cellular));
        }

        [Fact]
        public void OkOfConnectionDialogFollowsItsType()
        {
            // There is no CleanAppData here, since only the state of OK is checked and nothing is
            // saved.
            foreach (int type in new[] { 1, 2, 3 })
            {
                using (var dlg = new FrmAddRASConn(new CMultiLang()))
                {
                    dlg.setType(type);
                    dlg.Show();
                    var ok = Get<Button>(dlg, "btnOK");
                    // Traced per type: with 1, OK is on from the start and stays on even with the
                    // name cleared. With 2 it follows the name alone. With 3 it turns on only once
                    // the user name is filled as well (the host was filled before it), and turns
                    // off again when the name is cleared.
                    Assert.Equal(type == 1, ok.Enabled);
                    Get<TextBox>(dlg, "EditName").Text = "Office";
                    Assert.Equal(type != 3, ok.Enabled);
                    Get<TextBox>(dlg, "EditMemo").Text = "vpn.example.com";
                    Assert.Equal(type != 3, ok.Enabled);
                    Get<TextBox>(dlg, "EditUsername").Text = "alice";
                    Assert.True(ok.Enabled);
                    Get<TextBox>(dlg, "EditName").Text = "";
                    Assert.Equal(type == 1, ok.Enabled);
                }
            }
        }

        [Fact]
        public void PhoneNumberAllowsOnlyDigitsHashAndStar()
        {
            CleanAppData();
            using (var dlg = new FrmAdd3GConn(new CMultiLang()))
            {
                dlg.Show();
                var ok = Get<Button>(dlg, "btnOK");
                var number = Get<TextBox>(dlg, "tboxPhoneNumber");
                // An empty number is accepted, so OK starts on. The number is checked as the text
                // changes, while a missing name or modem is reported only on the click.
                Assert.True(ok.Enabled);
                number.Text = "*99#";
                Assert.True(ok.Enabled);
                // A hyphen is neither a digit nor # or *, so OK turns off; clearing the text turns
                // it back on.
                number.Text = "*99-1";
                Assert.False(ok.Enabled);
                number.Text = "";
                Assert.True(ok.Enabled);
            }
        }

        [Fact]
        public void ModemListIsEmptyWithoutModemsAndHasEachModem()
        {
            string dir = CleanAppData();
            using (var dlg = new FrmAdd3GConn(new CMultiLang()))
            {
                // Without a modem file, the list is empty and nothing is selected, even though the
                // dialog was never shown.
                Assert.Empty(Get<ComboBox>(dlg, "cboxModemName").Items);
                Assert.Equal(-1, Get<ComboBox>(dlg, "cboxModemName").SelectedIndex);
            }
            // The blank line is skipped, the three modems keep their order, and the first one is
            // selected.
            File.WriteAllText(Path.Combine(dir, "modems.txt"), "USB Modem\n\nBT Phone\nPC Card\n");
            using (var dlg = new FrmAdd3GConn(new CMultiLang()))
            {
                var modems = Get<ComboBox>(dlg, "cboxModemName");
                Assert.Equal(new object[] { "USB Modem", "BT Phone", "PC Card" }, new System.Collections.ArrayList(modems.Items).ToArray());
                Assert.Equal(0, modems.SelectedIndex);
            }
        }
    }
}
