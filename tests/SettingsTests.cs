/*
 * Checks the settings page against four options under HKCU\Software\eNet, and checks the dialogs
 * that its buttons open. Store writes the options before a page is built. Shown reads the matching
 * check boxes in the same order, so the two can be compared position by position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using eNet.MultiLang;
using Microsoft.Win32;
using Xunit;
using static eNet.Tests.Ui;

namespace eNet.Tests
{
    public class SettingsTests
    {
        private static void Store(int autoRun, int autoSwitch, int autoAssociation, int useSSO)
        {
            // Each option is written as a DWORD, and CreateSubKey opens the key when it already
            // exists.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\eNet"))
            {
                key.SetValue("AutoRun", autoRun);
                key.SetValue("AutoSwitch", autoSwitch);
                key.SetValue("AutoAssociation", autoAssociation);
                key.SetValue("UseSSO", useSSO);
            }
        }

        private static bool[] Shown(eNetSettingsControl page)
        {
            return new[] { Get<CheckBox>(page, "AutoRun").Checked, Get<CheckBox>(page, "AutoSwitch").Checked,
                Get<CheckBox>(page, "AutoAssociation").Checked, Get<CheckBox>(page, "UseSSO").Checked };
        }

        /// <summary>Clicks a button of the page after bringing up its tab, as a user does.</summary>
        private static void Click(eNetSettingsControl page, string button)
        {
            Button b = Get<Button>(page, button);
            // The cast expects the button to sit directly on a tab page and throws
            // InvalidCastException otherwise.
            Get<TabControl>(page, "Tab").SelectedTab = (TabPage)b.Parent;
            b.PerformClick();
        }

        [Fact]
        public void PageShowsStoredSettingsAndReloadsThemOn1267()
        {
            Store(1, 0, 1, 0);
            using (var page = new eNetSettingsControl())
            {
                // The page reads the options when it is constructed. After the registry changes,
                // message 1267 sent to its handle makes it read them again, and m_preSSOValue then
                // follows the new UseSSO value.
                Assert.Equal(new[] { true, false, true, false }, Shown(page));
                Store(0, 1, 0, 1);
                NativeMethods.SendMessageW(page.Handle, 1267, 0, 0);
                Assert.Equal(new[] { false, true, false, true }, Shown(page));
                Assert.True(Get<bool>(page, "m_preSSOValue"));
            }
        }

        [Fact]
        public void MissingSettingsAreUncheckedAndTheLabelTogglesAutoAssociation()
        {
            // Passing false keeps DeleteSubKeyTree from throwing when the key is already absent;
            // with no key, every option shows unchecked.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\eNet", false);
            using (var page = new eNetSettingsControl())
            {
                Assert.Equal(new[] { false, false, false, false }, Shown(page));
                // Each click on the label flips the check box, so the second click restores it.
                Call(page, "lblAutoAssociation_Click", null, EventArgs.Empty);
                Assert.True(Get<CheckBox>(page, "AutoAssociation").Checked);
                Call(page, "lblAutoAssociation_Click", null, EventArgs.Empty);
                Assert.False(Get<CheckBox>(page, "AutoAssociation").Checked);
            }
        }

        [Fact]
        public void EachButtonOpensItsDialog()
        {
            using (var host = new Form())
            using (var page = new eNetSettingsControl())
            {
                // The page sits in a shown host while its buttons are clicked in order. Each
                // dialog is closed as soon as it opens, and its type is recorded.
                host.Controls.Add(page);
                host.Show();
                var opened = new List<Type>();
                foreach (string button in new[] { "btnVPNSetting", "btnNetInfo", "btnCCXv4Settings", "btnAIDGroup" })
                    Modal(() => Click(page, button), f => { opened.Add(f.GetType()); f.Close(); });
                Assert.Equal(new[] { typeof(FrmVPNSettings), typeof(FrmNetInfo), typeof(FrmCCXv4Settings), typeof(FrmAddAIDGroup) }, opened);
            }
        }

        [Fact]
        public void AidGroupAddedThroughThePageIsStored()
        {
            // AIDGroups is stored as a multi-string holding Campus, and the name added through the
            // page is expected after it.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(FrmCCXv4Settings.CCXv4Key))
                key.SetValue("AIDGroups", new[] { "Campus" }, RegistryValueKind.MultiString);
            using (var host = new Form())
            using (var page = new eNetSettingsControl())
            {
                host.Controls.Add(page);
                host.Show();
                string caption = null;
                Modal(() => Click(page, "btnAIDGroup"), f =>
                {
                    caption = f.Text;
                    Get<TextBox>(f, "tbGroupName").Text = "Lab";
                    Get<Button>(f, "btnOK").PerformClick();
                });
                Assert.Equal("Add A-ID Group", caption);
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(FrmCCXv4Settings.CCXv4Key))
                Assert.Equal(new[] { "Campus", "Lab" }, (string[])key.GetValue("AIDGroups"));
        }

        [Fact]
        public void NetworkDetailsListThisMachinesLoopbackAdapter()
        {
            // The application data folder is cleared first. The details are then expected to list
            // the loopback address and mask, with no wireless card section.
            CleanAppData();
            using (var dlg = new FrmNetInfo(new CMultiLang()))
            {
                string text = Get<RichTextBox>(dlg, "RichEdit1").Text;
                Assert.Contains("IP address / mask: 127.0.0.1 / 255.0.0.0", text);
                Assert.DoesNotContain("Wireless network card", text);
            }
        }
    }
}
