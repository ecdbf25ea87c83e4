/*
 * Exercises the profile manager page and its dialogs against a real profile database under the
 * application data folder, plus a wlan.txt file listing the networks the radio sees. Most tests
 * first rebuild both with Store, and Names and Ssid read the database back through PfMgrAPI. Page
 * puts the page into a host form, with a widget whose private active profile name is set by
 * reflection. The tests click buttons by name and answer message boxes and modal dialogs through
 * Answer and Modal. Before an association is checked, they run Application.DoEvents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using eNet.MultiLang;
using Xunit;
using static eNet.Tests.Ui;

namespace eNet.Tests
{
    public unsafe class ProfileTests
    {
        private static string DbPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "eNet", "Profile.db"); }
        }

        /// <summary>An empty store with the given profiles (name, SSID) and a radio that sees the SSIDs Home, Office and Cafe.</summary>
        private static void Store(params string[] nameAndSsid)
        {
            // CleanAppData gives the folder for the list file. Each line starts with an SSID, and
            // the order of the lines is the order the wizard's SSID box is expected to show.
            string dir = CleanAppData();
            File.WriteAllText(Path.Combine(dir, "wlan.txt"), "Home;3;0;90;54\nOffice;1;0;70;54\nCafe;2;1;40;11\n");
            var api = new PfMgrAPI();
            // Arguments come as name and SSID pairs, so an odd count makes nameAndSsid[i + 1]
            // throw IndexOutOfRangeException. With no arguments the store is left empty, which the
            // export test uses to clear it.
            for (int i = 0; i < nameAndSsid.Length; i += 2)
            {
                ALRIRIO_ENM_PROFILE p = new ALRIRIO_ENM_PROFILE();
                // fixed pins the three strings so their pointers stay valid during the copies and
                // the add. The sizes tell wcscpy_s to write at most 64 and 33 characters,
                // including the terminating null.
                fixed (char* name = nameAndSsid[i], ssid = nameAndSsid[i + 1], db = DbPath)
                {
                    NativeMethods.wcscpy_s(p.ProfileName, 64, name);
                    NativeMethods.wcscpy_s(p.SSID, 33, ssid);
                    api.addProfileData(db, &p);
                }
            }
        }

        private static List<string> Names()
        {
            // Names come back in the order they were added, and the tests compare them as ordered
            // lists.
            fixed (char* db = DbPath)
                return new PfMgrAPI().getProfileNames(db);
        }

        private static string Ssid(string name)
        {
            ALRIRIO_ENM_PROFILE p = new ALRIRIO_ENM_PROFILE();
            fixed (char* db = DbPath)
                Assert.True(new PfMgrAPI().getProfileData(db, name, &p));
            // new string(char*) copies up to the first null. Asserting on getProfileData makes a
            // missing profile fail here, rather than yielding an empty SSID.
            return new string(p.SSID);
        }

        /// <summary>The page in a shown host window, its main UI a widget whose active profile is active.</summary>
        private static eNetPfManagerControl Page(Form host, string active)
        {
            var widget = new eNetWidget();
            // Setting the field directly makes the page mark a profile as active without any
            // profile being applied.
            typeof(eNetWidget).GetField("m_activeProfileName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(widget, active);
            // Disposing the host also disposes the widget, so the using block over the host cleans
            // up both.
            host.Disposed += (s, e) => widget.Dispose();
            return PageOf(host, widget);
        }

        private static void Select(eNetPfManagerControl page, string name)
        {
            var list = Get<ListBox>(page, "lstProfile");
            // FindStringExact ignores case and returns -1 when nothing matches, which clears the
            // selection instead of throwing.
            list.SelectedIndex = list.FindStringExact(name);
        }

        private static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
        }

        [Fact]
        public void PageListsProfilesMarksTheActiveOneAndEnablesButtonsOnSelection()
        {
            Store("Home", "Home", "Work", "Office");
            using (var host = new Form())
            {
                // The active name is given in lower case, yet Work gets the check image, so the
                // match ignores case; Home has no image at all.
                var page = Page(host, "work");
                var items = Get<ListBox>(page, "lstProfile").Items;
                Assert.Equal(new[] { "Home", "Work" }, new[] { items[0].ToString(), items[1].ToString() });
                Assert.Null(((Acer.Empowering.Windows.Forms.ListBoxItem)items[0]).Image);
                Assert.Same(Get<PictureBox>(page, "imgCheck").Image, ((Acer.Empowering.Windows.Forms.ListBoxItem)items[1]).Image);
                Assert.False(Get<Button>(page, "btnEditProfile").Enabled);
                Select(page, "Home");
                Assert.True(Get<Button>(page, "btnEditProfile").Enabled && Get<Button>(page, "btnRenameProfile").Enabled && Get<Button>(page, "btnDeleteProfile").Enabled);
            }
        }

        [Fact]
        public void WizardCreatesAProfileAndAppliesItWhenAsked()
        {
            Store("Home", "Home");
            using (var host = new Form())
            {
                var page = Page(host, "Home");
                Click(page, "btnNewProfile");
                var wizard = Get<FrmPfWizard>(page, "m_pNewProfileWizard");
                Assert.Equal(new object[] { "Home", "Office", "Cafe" }, new System.Collections.ArrayList(Get<ComboBox>(wizard, "cboSSID").Items).ToArray());
                string[] shown = Answer(DialogResult.OK, () => Click(wizard, "btnOK"));
                Assert.Equal(new[] { "Please enter a profile name." }, shown);
                Get<TextBox>(wizard, "txtProfileName").Text = "HOME";
                // HOME matches the active Home regardless of case, so OK asks whether to overwrite
                // it. Answering No keeps the wizard open for another name.
                shown = Answer(DialogResult.No, () => Click(wizard, "btnOK"));
                Assert.Equal(new[] { "This is the name of the active profile. Overwrite it and apply the new settings?" }, shown);
                Assert.True(wizard.Visible);
                Get<TextBox>(wizard, "txtProfileName").Text = "Work";
                Get<ComboBox>(wizard, "cboSSID").SelectedItem = "Office";
                Get<CheckBox>(wizard, "cbApply").Checked = true;
                // With cbApply checked, OK stores Work with Office and hides the wizard. The New
                // button stays disabled until DoEvents has processed the pending apply, after
                // which the association is Office.
                Click(wizard, "btnOK");
                Assert.False(wizard.Visible);
                Assert.Equal(new[] { "Home", "Work" }, Names());
                Assert.Equal("Office", Ssid("Work"));
                Assert.False(Get<Button>(page, "btnNewProfile").Enabled);
                Application.DoEvents();
                Assert.Equal("Office", new Wlan.WlanMgr().GetAssociation().SSID);
                // Closing the page disposes the wizard it holds and leaves the saved profiles in
                // place.
                page.ClosePage();
                Assert.True(wizard.IsDisposed);
                Assert.Equal(new[] { "Home", "Work" }, Names());
            }
        }

        [Fact]
        public void EditChangesTheNetworkAppliesTheActiveProfileAgainAndGivesTheWindowsBack()
        {
            Store("Home", "Home", "Work", "Office");
            using (var host = new Form())
            {
                var page = Page(host, "Work");
                var widget = Get<eNetWidget>(page, "MainUI");
                widget.Show();
                Select(page, "Work");
                var edits = new List<Form>();
                // The name box is locked while editing, and the profile's SSID is preselected.
                Modal(() => Click(page, "btnEditProfile"), f =>
                {
                    edits.Add(f);
                    Assert.False(Get<TextBox>(f, "txtProfileName").Enabled);
                    Assert.Equal("Office", Get<ComboBox>(f, "cboSSID").SelectedItem);
                    Get<ComboBox>(f, "cboSSID").SelectedItem = "Cafe";
                    Click(f, "btnOK");
                });
                // Work is the active profile, so after DoEvents both the stored and the associated
                // SSID are expected to be Cafe.
                Application.DoEvents();
                Assert.Equal("Cafe", Ssid("Work"));
                Assert.Equal("Cafe", new Wlan.WlanMgr().GetAssociation().SSID);
                // Cancel changes nothing; after OK and after Cancel the dialog is gone and the windows behind it work again.
                Select(page, "Work");
                Modal(() => Click(page, "btnEditProfile"), f =>
                {
                    edits.Add(f);
                    Get<ComboBox>(f, "cboSSID").SelectedItem = "Home";
                    Click(f, "btnCancel");
                });
                Application.DoEvents();
                Assert.Equal("Cafe", Ssid("Work"));
                // Both dialogs are kept so the test can check that neither stays visible, and that
                // the host, the widget and their buttons accept input again.
                Assert.Equal(2, edits.Count);
                Assert.DoesNotContain(edits, f => f.Visible);
                Assert.True(host.Enabled && widget.Enabled && Get<Button>(page, "btnNewProfile").Enabled && Get<Button>(widget, "imageBtnAP").Enabled);
            }
        }

        [Fact]
        public void RenameAndDeleteWorkOnTheSelectedProfile()
        {
            Store("Home", "Home", "Work", "Office");
            using (var host = new Form())
            {
                var page = Page(host, "Home");
                Select(page, "Work");
                // Renaming keeps the data, so Lab still has Office; deleting asks first, and
                // answering No leaves both profiles.
                Modal(() => Click(page, "btnRenameProfile"), f =>
                {
                    Get<TextBox>(f, "txtNewProfileName").Text = "Lab";
                    Click(f, "btnOK");
                });
                Assert.Equal(new[] { "Home", "Lab" }, Names());
                Assert.Equal("Office", Ssid("Lab"));
                Select(page, "Lab");
                Assert.Equal(new[] { "Delete the selected profile?" }, Answer(DialogResult.No, () => Click(page, "btnDeleteProfile")));
                Assert.Equal(2, Names().Count);
                Answer(DialogResult.Yes, () => Click(page, "btnDeleteProfile"));
                Assert.Equal(new[] { "Home" }, Names());
            }
        }

        [Fact]
        public void RenameRefusesEmptyNamesAndTheActiveProfileAndAsksBeforeOverwriting()
        {
            // The vector is native memory; it is freed only after the using block has disposed the
            // dialog it was handed to.
            var names = NativeMethods.NewProfileVector(new List<string> { "Home", "Work", "Lab" });
            using (var dlg = new FrmRename(new CMultiLang()))
            {
                dlg.setProfileNames(names);
                dlg.setActiveProfileName("Home");
                dlg.Show();
                // isProfileExist ignores case, so LAB matches Lab.
                Assert.True(dlg.isProfileExist("LAB"));
                Assert.False(dlg.isProfileExist("Cafe"));
                Assert.Equal(new[] { "Please enter a profile name." }, Answer(DialogResult.OK, () => Click(dlg, "btnOK")));
                dlg.txtNewProfileName.Text = "home";
                // home matches the active Home, so the overwrite question is followed by a refusal
                // even when answered Yes, and the dialog stays open.
                Assert.Equal(new[] { "A profile with this name exists. Overwrite it?", "The active profile cannot be overwritten." },
                    Answer(DialogResult.Yes, () => Click(dlg, "btnOK")));
                Assert.Equal(DialogResult.None, dlg.DialogResult);
                dlg.txtNewProfileName.Text = "work";
                // work matches a profile that is not active, so Yes closes the dialog with OK and
                // isOverwriteProfile reports the overwrite.
                Answer(DialogResult.Yes, () => Click(dlg, "btnOK"));
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.True(dlg.isOverwriteProfile());
            }
            NativeMethods.DeleteProfileVector(names);
        }

        /// <summary>Exports every profile through the page's Export button, with a password when one is given.</summary>
        private static string[] Export(eNetPfManagerControl page, string file, string password, string confirm)
        {
            var shown = new List<string>();
            // Every listed profile is checked, and cbPassword is on only when a password is given.
            // Messages raised by the Export click are collected and returned.
            Modal(() => Click(page, "btnExportProfile"), f =>
            {
                var list = Get<CheckedListBox>(f, "lstProfile");
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, true);
                Get<TextBox>(f, "txtFileName").Text = file;
                Get<CheckBox>(f, "cbPassword").Checked = password != null;
                Get<TextBox>(f, "txtPassword").Text = password;
                Get<TextBox>(f, "txtConfirmPassword").Text = confirm;
                confirm = password;
                shown.AddRange(Answer(DialogResult.OK, () => Click(f, "btnExport")));
            });
            return shown.ToArray();
        }

        /// <summary>Imports every profile of the file through the page's Import button; the password dialog gets password.</summary>
        private static string[] Import(eNetPfManagerControl page, string file, string password)
        {
            var shown = new List<string>();
            Modal(() => Click(page, "btnImportProfile"), f =>
            {
                // btnSelect opens several dialogs in turn. The callback tells them apart by type:
                // it fills in the password, records and closes each message, and otherwise enters
                // the file name into the file dialog.
                Modal(() => Click(f, "btnSelect"), d =>
                {
                    if (d is FrmPassword)
                    {
                        Get<TextBox>(d, "PasswordEdit").Text = password;
                        Click(d, "btnOK");
                    }
                    else if (d is FrmMessage)
                    {
                        shown.Add(Get<Label>(d, "lblMessage").Text);
                        d.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        var fileDialog = Get<OpenFileDialog>(f, "OpenDialog_Import");
                        Get<ComboBox>(fileDialog, "fileNameComboBox").Text = file;
                        Get<Button>(fileDialog, "openSaveButton").PerformClick();
                    }
                });
                // All profiles read from the file are checked and the last one is selected. If
                // Import is disabled, the dialog is closed without importing.
                var list = Get<CheckedListBox>(f, "CLB_Profile");
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, true);
                list.SelectedIndex = list.Items.Count - 1;
                if (Get<Button>(f, "btnImport").Enabled)
                    Click(f, "btnImport");
                else
                    f.Close();
            });
            return shown.ToArray();
        }

        [Fact]
        public void ExportAndImportRoundTripWithAndWithoutPassword()
        {
            Store("Home", "Home", "Work", "Office");
            // Two levels above the database is the application data folder, which receives the
            // export files.
            string dir = Path.GetDirectoryName(Path.GetDirectoryName(DbPath));
            using (var host = new Form())
            {
                var page = Page(host, "Work");
                using (var dlg = new FrmExportProfile(new CMultiLang()))
                {
                    // Checking the first profile enables Export, and unchecking it disables Export
                    // again.
                    Get<TextBox>(dlg, "txtFileName").Text = "a.pf";
                    var list = Get<CheckedListBox>(dlg, "lstProfile");
                    list.SetItemChecked(0, true);
                    Assert.True(Get<Button>(dlg, "btnExport").Enabled);
                    list.SetItemChecked(0, false);
                    Assert.False(Get<Button>(dlg, "btnExport").Enabled);
                }
                Assert.Empty(Export(page, Path.Combine(dir, "open.pf"), null, null));
                Assert.Equal(new[] { "Enter a password, and the same password again to confirm it." }, Export(page, Path.Combine(dir, "locked.pf"), "secret", "other"));
                // The store is replaced before the import, so Work now has Cafe and Lab is new.
                // Importing open.pf, which holds Home with Home and Work with Office, overwrites
                // Work in place and appends Home, giving Work, Lab, Home.
                Store("Work", "Cafe", "Lab", "Cafe");
                Assert.Empty(Import(page, Path.Combine(dir, "open.pf"), null));
                Assert.Equal(new[] { "Work", "Lab", "Home" }, Names());
                Assert.Equal("Office", Ssid("Work"));
                // Work is the page's active profile, so importing it reapplies it. The New button
                // is disabled until DoEvents lets that apply run, and the association is then
                // Office.
                Assert.False(Get<Button>(page, "btnNewProfile").Enabled);
                Application.DoEvents();
                Assert.Equal("Office", new Wlan.WlanMgr().GetAssociation().SSID);
                Assert.True(Get<Button>(page, "btnNewProfile").Enabled);
                // An empty store makes it visible that a wrong password imports nothing and the
                // right one restores Home and Work.
                Store();
                Assert.Equal(new[] { "The password is wrong." }, Import(page, Path.Combine(dir, "locked.pf"), "wrong"));
                Assert.Empty(Names());
                Import(page, Path.Combine(dir, "locked.pf"), "secret");
                Assert.Equal(new[] { "Home", "Work" }, Names());
            }
        }

        [Fact]
        public void SaveProfileWritesTheCurrentSettingsUnderTheActiveOrANewName()
        {
            Store("Home", "Home", "Work", "Office");
            // The current settings carry only the SSID Cafe. Both dialogs get this local's
            // address, which stays valid while they exist.
            ALRIRIO_ENM_PROFILE current = new ALRIRIO_ENM_PROFILE();
            fixed (char* ssid = "Cafe")
                NativeMethods.wcscpy_s(current.SSID, 33, ssid);
            using (var dlg = new FrmSaveProfile(new CMultiLang()))
            {
                dlg.setCurrentProfile(&current);
                dlg.setActiveProfile("Home");
                dlg.Show();
                // With an active profile set, the first option names that profile, and OK saves
                // Cafe over Home.
                Assert.Equal("Save to the current profile (Home)", Get<RadioButton>(dlg, "RBSave2CurrProfile").Text);
                Click(dlg, "btnYesOK");
                Assert.True(dlg.isOKPressed());
            }
            Assert.Equal("Cafe", Ssid("Home"));
            using (var dlg = new FrmSaveProfile(new CMultiLang()))
            {
                dlg.setCurrentProfile(&current);
                // Without an active profile the new-name option is used. An empty name gives a
                // message; WORK matches Work regardless of case, so OK asks to overwrite, and
                // answering No leaves isOKPressed false.
                dlg.Show();
                Get<RadioButton>(dlg, "RBSave2NewProfile").Checked = true;
                Assert.Equal(new[] { "Please enter a profile name." }, Answer(DialogResult.OK, () => Click(dlg, "btnYesOK")));
                Get<TextBox>(dlg, "Edit1").Text = "WORK";
                Assert.Equal(new[] { "A profile with this name exists. Overwrite it?" }, Answer(DialogResult.No, () => Click(dlg, "btnYesOK")));
                Assert.False(dlg.isOKPressed());
                Get<TextBox>(dlg, "Edit1").Text = "Lab";
                // Lab is new, so it is appended after Home and Work with the SSID Cafe.
                Click(dlg, "btnYesOK");
                Assert.True(dlg.isOKPressed());
            }
            Assert.Equal(new[] { "Home", "Work", "Lab" }, Names());
            Assert.Equal("Cafe", Ssid("Lab"));
        }
    }
}
