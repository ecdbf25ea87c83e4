/*
 * Drives the network dialogs, the language table and the link parser through their public methods
 * and named controls. Most tests show a dialog, fill fields found by name through Get, click OK
 * and read DialogResult. Where a message box is expected, Answer wraps the click and the test
 * compares the message texts it returns. The CCXv4 tests write values under the current user's
 * registry before building the dialog and read them back after OK, so that key is also shared with
 * SettingsTests.
 */
using System.Windows.Forms;
using eNet.MultiLang;
using Microsoft.Win32;
using Xunit;
using static eNet.Tests.Ui;

namespace eNet.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Each AppendText raises TextChanged, so the key field changes once per character as it
        /// would under typing, while the confirmation arrives in a single change.
        /// </summary>
        private static FrmWEP TypeWepKey(string key, string confirm)
        {
            var dlg = new FrmWEP(new CMultiLang());
            dlg.Show();
            foreach (char c in key)
                Get<TextBox>(dlg, "EditNetworkKey").AppendText(c.ToString());
            Get<TextBox>(dlg, "EditConfirm").AppendText(confirm);
            return dlg;
        }

        [Fact]
        public void WepKeyOfFiveCharactersIsAccepted()
        {
            // Five characters are accepted whatever they are, here including a semicolon.
            using (var dlg = TypeWepKey("ab;de", "ab;de"))
            {
                Get<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("Network Key", dlg.Text);
            }
        }

        [Fact]
        public void WepKeyNeedsEqualConfirmationAndHexForTenDigits()
        {
            // The fields differ only in the last character, which is enough for the mismatch
            // message and for DialogResult to stay None.
            using (var dlg = TypeWepKey("abcde", "abcdf"))
            {
                string[] shown = Answer(DialogResult.OK, () => Get<Button>(dlg, "btnOK").PerformClick());
                Assert.Equal(new[] { "The network key and its confirmation do not match." }, shown);
                Assert.Equal(DialogResult.None, dlg.DialogResult);
            }
            // Ten characters pass only as hexadecimal digits; replacing the last one with g gives
            // exactly one message and no result.
            using (var dlg = TypeWepKey("0123456789", "0123456789"))
            {
                Get<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            using (var dlg = TypeWepKey("012345678g", "012345678g"))
            {
                string[] shown = Answer(DialogResult.OK, () => Get<Button>(dlg, "btnOK").PerformClick());
                Assert.Single(shown);
                Assert.Equal(DialogResult.None, dlg.DialogResult);
            }
        }

        [Fact]
        public void PasswordStartsEmptyAndGivesWhatWasTyped()
        {
            using (var dlg = new FrmPassword(new CMultiLang()))
            {
                dlg.Show();
                // A fresh dialog gives an empty string, and getPassword reflects the field's
                // current text without OK being pressed.
                Assert.Equal("", dlg.getPassword());
                Assert.Equal("Password:", Get<Label>(dlg, "lblPassword").Text);
                Get<TextBox>(dlg, "PasswordEdit").Text = "secret";
                Assert.Equal("secret", dlg.getPassword());
            }
        }

        [Fact]
        public void SecurityCodeShowsItsTextsAndGivesTheCode()
        {
            using (var dlg = new FrmSecurityCode(new CMultiLang()))
            {
                dlg.Show();
                Assert.Equal("Bluetooth Security Code Request:", Get<Label>(dlg, "lblSecurity").Text);
                Get<TextBox>(dlg, "textBox1").Text = "1234";
                Get<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("1234", dlg.getSecurityCode());
            }
        }

        [Fact]
        public void AddSsidOffersBothModesAndNeedsAName()
        {
            using (var dlg = new FrmAddSSID(new CMultiLang()))
            {
                dlg.Show();
                var modes = Get<ComboBox>(dlg, "ComboBOpMode");
                // Items is copied into an ArrayList so it can be compared as an array;
                // Infrastructure comes first and is preselected.
                Assert.Equal(new object[] { "Infrastructure", "Ad hoc" }, new System.Collections.ArrayList(modes.Items).ToArray());
                Assert.Equal(0, modes.SelectedIndex);
                // With the name empty, OK shows a message and leaves DialogResult at None; once a
                // name is entered, OK closes the dialog and getNetworkName returns that name.
                string[] shown = Answer(DialogResult.OK, () => Get<Button>(dlg, "btnOK").PerformClick());
                Assert.Equal(new[] { "Please enter the name of the wireless network." }, shown);
                Assert.Equal(DialogResult.None, dlg.DialogResult);
                Get<TextBox>(dlg, "NetworkNameEdit").Text = "Office";
                Get<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("Office", dlg.getNetworkName());
            }
        }

        [Fact]
        public unsafe void AidGroupRefusesEmptyAndKnownNames()
        {
            // The struct is a local, so its address stays valid for the dialog's whole using
            // block; the dialog checks new names against the names added here.
            ACER_AID_GROUP groups = new ACER_AID_GROUP();
            groups.addName("Campus");
            using (var dlg = new FrmAddAIDGroup(&groups))
            {
                dlg.Show();
                string[] shown = Answer(DialogResult.OK, () => Get<Button>(dlg, "btnOK").PerformClick());
                Assert.Equal(new[] { "Please enter a group name." }, shown);
                // CAMPUS differs from the stored Campus only in case and is still refused.
                dlg.setGroupName("CAMPUS");
                shown = Answer(DialogResult.OK, () => Get<Button>(dlg, "btnOK").PerformClick());
                Assert.Equal(new[] { "A group of this name exists already." }, shown);
                Assert.Equal(DialogResult.None, dlg.DialogResult);
                dlg.setGroupName("Home");
                Get<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
        }

        [Fact]
        public void CcxV4SettingsAreReadAndWrittenBack()
        {
            // The values are written before the dialog is built, because it is expected to show
            // them as soon as it appears; CreateSubKey opens the key when it already exists.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(FrmCCXv4Settings.CCXv4Key))
            {
                key.SetValue("EnableCCXv4", 1);
                key.SetValue("TurnOffSwitchAID", 1);
                key.SetValue("TurnOffUnauthProv", 0);
                key.SetValue("TurnOffWarningUnauthProv", 0);
            }
            using (var dlg = new FrmCCXv4Settings())
            {
                dlg.Show();
                Assert.True(Get<CheckBox>(dlg, "cbTurnOffSwitchAID").Checked);
                // With EnableCCXv4 at 1 the dependent options are enabled. Switching
                // TurnOffUnauthProv on from 0 should store 1, and the untouched TurnOffSwitchAID
                // should keep its 1.
                Assert.True(Get<CheckBox>(dlg, "cbTurnOffUnauthProv").Enabled);
                Get<CheckBox>(dlg, "cbTurnOffUnauthProv").Checked = true;
                Get<Button>(dlg, "btnOK").PerformClick();
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(FrmCCXv4Settings.CCXv4Key))
            {
                Assert.Equal(1, key.GetValue("TurnOffUnauthProv"));
                Assert.Equal(1, key.GetValue("TurnOffSwitchAID"));
            }
        }

        [Fact]
        public void TurningCcxV4OffClearsAndLocksItsOptions()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(FrmCCXv4Settings.CCXv4Key))
            {
                key.SetValue("EnableCCXv4", 1);
                key.SetValue("TurnOffSwitchAID", 1);
            }
            using (var dlg = new FrmCCXv4Settings())
            {
                dlg.Show();
                // Unchecking the master option disables its dependent at once, and after OK both
                // values are expected as 0 even though TurnOffSwitchAID was stored as 1.
                Get<CheckBox>(dlg, "cbEnableCCXv4").Checked = false;
                Assert.False(Get<CheckBox>(dlg, "cbTurnOffSwitchAID").Enabled);
                Get<Button>(dlg, "btnOK").PerformClick();
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(FrmCCXv4Settings.CCXv4Key))
            {
                Assert.Equal(0, key.GetValue("EnableCCXv4"));
                Assert.Equal(0, key.GetValue("TurnOffSwitchAID"));
            }
            // A new dialog built from the stored 0 locks the option without being shown.
            using (var dlg = new FrmCCXv4Settings())
                Assert.False(Get<CheckBox>(dlg, "cbTurnOffSwitchAID").Enabled);
        }

        [Fact]
        public void MissingLanguageTagGivesTheTag()
        {
            var lang = new CMultiLang();
            // A known tag gives its text; an unknown tag comes back unchanged as the text.
            Assert.Equal("OK", lang.getText("FrmMessage.btnOK"));
            Assert.Equal("Nowhere.nothing", lang.getText("Nowhere.nothing"));
        }

        [Fact]
        public void SentenceSplitsTextAndLinks()
        {
            Assert.False(new Sentence("no link here").bHaveHyperlink);
            // The anchor tags are dropped, and each segment of szaParsedSentence has its flag at
            // the same index in baParsedIsHyperlink.
            var one = new Sentence("Read <a>Help</a> first");
            Assert.Equal(new[] { "Read ", "Help", " first" }, one.szaParsedSentence);
            Assert.Equal(new[] { false, true, false }, one.baParsedIsHyperlink);
            var two = new Sentence("See <a>A</a> or <a>B</a>");
            Assert.Equal(new[] { "See ", "A", " or ", "B" }, two.szaParsedSentence);
            Assert.Equal(new[] { false, true, false, true }, two.baParsedIsHyperlink);
            // A link at either end yields no empty segment there, so two links give four segments
            // and a trailing " now" gives five.
            var first = new Sentence("<a>Help</a> first");
            Assert.Equal(new[] { "Help", " first" }, first.szaParsedSentence);
            Assert.Equal(new[] { true, false }, first.baParsedIsHyperlink);
            var five = new Sentence("See <a>A</a> or <a>B</a> now");
            Assert.Equal(new[] { "See ", "A", " or ", "B", " now" }, five.szaParsedSentence);
            Assert.Equal(new[] { false, true, false, true, false }, five.baParsedIsHyperlink);
        }
    }
}
