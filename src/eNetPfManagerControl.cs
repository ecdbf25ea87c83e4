/*
 * Profile manager page: lists the profiles kept in a native profile database, marks the active
 * one, and runs the New, Edit, Rename, Delete, Import and Export dialogs. All database reads and
 * writes go through PfMgrAPI with the path in m_ProfileDatabasePath. The page talks to the main UI
 * only by sending window messages to hwdMainUI, and the main UI answers with message 1300, which
 * WndProc turns into the active name before rebuilding the list. One native profile record,
 * profile, is shared by the wizard, edit and rename paths; each fills it, then writes it back with
 * addProfileData or modifyProfileData. Each dialog is held in a field while open so that ClosePage
 * can close it from outside.
 */
using System;
using eNet.MultiLang;
using System.Drawing;
using System.Windows.Forms;
using Acer.Empowering.Windows.Forms;
using System.Threading;
using NativeInterop;

namespace eNet
{
    public unsafe partial class eNetPfManagerControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Native profile API; each call here is given m_ProfileDatabasePath as the database to
        /// use.
        /// </summary>
        private PfMgrAPI m_pPfMgrAPI;
        /// <summary>
        /// 512-byte native buffer filled by FormatProfileDatabasePath in the constructor and freed
        /// in Dispose.
        /// </summary>
        private char* m_ProfileDatabasePath;
        private String m_pCurrProfileName;
        /// <summary>
        /// Only the pointer from message 1300 is stored; its text is read again on each
        /// activeProfileName call, so it has to stay valid on the main UI's side.
        /// </summary>
        private char* m_activeProfileName;
        eNetControlInterface MainUI;
        /// <summary>
        /// Window every message of this page goes to; null until setMainUI runs.
        /// </summary>
        private HWND__* hwdMainUI;
        private CMultiLang m_pMultiLang;
        /// <summary>
        /// This control's handle as an int, sent as the LParam of message 1301.
        /// </summary>
        int myhandle;
        uint helpPID;
        /// <summary>
        /// One native profile record, allocated in the constructor and freed in Dispose. Its start
        /// is read as the profile name by casting it to char*, and name copies into it take at most
        /// 64 chars.
        /// </summary>
        ALRIRIO_ENM_PROFILE* profile;
        bool editActiveProfile;
        Rectangle workingArea;
        /// <summary>
        /// Each dialog field is non-null only while its dialog is open, which is what ClosePage
        /// checks.
        /// </summary>
        FrmPfWizard m_pNewProfileWizard;
        FrmPfEdit m_pProfileEdit;
        FrmMessage m_pMessageForm;
        FrmImportProfile frmImportProfile;
        FrmExportProfile frmExportProfile;
        FrmRename frmRename;
        FrmRename m_pchangeProfileNameForm;
        String szLogFile;
        Mutex mtLogFile;
        bool bEnableLog;
        bool m_bIsAspire;

        public eNetPfManagerControl()
        {
            // Reading Handle creates the window here, so myhandle holds a real handle before any
            // message is sent.
            this.myhandle = (int)this.Handle;
            this.m_ProfileDatabasePath = (char*)NativeMethods.AllocBuff(512);
            if (bEnableLog)
                NativeMethods.FormatProfileDatabasePath(this.m_ProfileDatabasePath, this.szLogFile);
            else
                NativeMethods.FormatProfileDatabasePath(this.m_ProfileDatabasePath);
            this.m_pPfMgrAPI = new PfMgrAPI();
            this.m_pMultiLang = new CMultiLang();
            // initText must run before initUI, because initUI places spLine and the buttons from
            // the sizes the localized texts give the AutoSize label and the text-resizing buttons.
            this.InitializeComponent();
            this.initText();
            this.initUI();
            this.profile = (ALRIRIO_ENM_PROFILE*)NativeMethods.operator_new(ALRIRIO_ENM_PROFILE.Size);
            // setMainUI repeats this request once the main UI handle is known.
            getActiveProfileName();
            this.m_pNewProfileWizard = null;
            this.m_pProfileEdit = null;
            this.m_pMessageForm = null;
            this.frmImportProfile = null;
            this.frmExportProfile = null;
            this.frmRename = null;
            this.m_pchangeProfileNameForm = null;
        }

        /// <summary>
        /// Closes each dialog still open and clears its field; fields of closed dialogs are null,
        /// so a second call does nothing.
        /// </summary>
        public void ClosePage()
        {
            if (this.m_pNewProfileWizard != null)
            {
                this.m_pNewProfileWizard.ClosePage();
                this.m_pNewProfileWizard = null;
            }
            if (this.m_pProfileEdit != null)
            {
                this.m_pProfileEdit.ClosePage();
                this.m_pProfileEdit = null;
            }
            if (this.m_pMessageForm != null)
            {
                this.m_pMessageForm.Close();
                this.m_pMessageForm = null;
            }
            if (this.frmImportProfile != null)
            {
                this.frmImportProfile.ClosePage();
                this.frmImportProfile = null;
            }
            if (this.frmExportProfile != null)
            {
                this.frmExportProfile.ClosePage();
                this.frmExportProfile = null;
            }
            if (this.frmRename != null)
            {
                this.frmRename.Close();
                this.frmRename = null;
            }
            if (this.m_pchangeProfileNameForm != null)
            {
                this.m_pchangeProfileNameForm.Close();
                this.m_pchangeProfileNameForm = null;
            }
        }

        public void DisablePfMgr()
        {
            this.btnDeleteProfile.Enabled = false;
            this.btnRenameProfile.Enabled = false;
            this.btnEditProfile.Enabled = false;
            this.btnNewProfile.Enabled = false;
            this.btnImportProfile.Enabled = false;
            this.btnExportProfile.Enabled = false;
            this.lstProfile.Enabled = false;
        }

        public void EnablePfMgr()
        {
            // Edit, Rename and Delete act on the selected item, so they come back only when
            // something is selected.
            if (this.lstProfile.SelectedIndex != -1)
            {
                this.btnDeleteProfile.Enabled = true;
                this.btnRenameProfile.Enabled = true;
                this.btnEditProfile.Enabled = true;
            }
            this.btnNewProfile.Enabled = true;
            this.btnImportProfile.Enabled = true;
            this.btnExportProfile.Enabled = true;
            this.lstProfile.Enabled = true;
        }

        public void getActiveProfileName()
        {
            // SendMessageW waits for the main UI to process 1301; the name itself comes back as
            // message 1300 to WndProc.
            NativeMethods.SendMessageW(this.hwdMainUI, 1301, 0, this.myhandle);
        }

        public void setActiveProfileItem()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // The two native buffers are freed on the disposing path together with components.
                NativeMethods.operator_delete(this.m_ProfileDatabasePath);
                NativeMethods.operator_delete(this.profile);
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private string getText(string tag)
        {
            return m_pMultiLang.getText(tag);
        }

        private void deleteSelectedProfile(char* profileName)
        {
            m_pPfMgrAPI.deleteProfileData(m_ProfileDatabasePath, profileName);
        }

        /// <summary>
        /// The list is filled first; the three selection buttons then start disabled whatever the
        /// selection is.
        /// </summary>
        private void eNetPfManagerControl_Load(object sender, EventArgs e)
        {
            refreshProfileList();
            btnEditProfile.Enabled = false;
            btnRenameProfile.Enabled = false;
            btnDeleteProfile.Enabled = false;
        }

        private void NewProfileVisibleChanged(object sender, EventArgs e)
        {
            // The handler also runs when the wizard is shown; only its hiding carries a result.
            if (!((Control)sender).Visible)
            {
                NativeMethods.PostMessageW(hwdMainUI, 1279, 1, 0);
                // 1327 releases the lock that btnNewProfile_Click posted as 1326.
                NativeMethods.PostMessageW(hwdMainUI, 1327, 0, 0);
                // Read before the OK check so the apply choice is known for both the add and
                // overwrite paths.
                bool isApply = m_pNewProfileWizard.isApplyCurrProfile();
                if (m_pNewProfileWizard.isOKPressed())
                {
                    if (m_pNewProfileWizard.isProfilenameOverwrite())
                    {
                        // Overwrite path: the record is modified under the name held at the start
                        // of profile itself.
                        m_pPfMgrAPI.modifyProfileData(m_ProfileDatabasePath, (char*)profile, profile);
                    }
                    else
                    {
                        m_pPfMgrAPI.addProfileData(m_ProfileDatabasePath, profile);
                        // The item is appended at once; refreshProfileList below rebuilds the
                        // whole list afterwards.
                        lstProfile.Items.Add(new ListBoxItem(new string((char*)profile), null));
                        NativeMethods.PostMessageW(hwdMainUI, 1319, 0, 0);
                    }
                    // 128 bytes hold 64 wide chars, the size given to wcscpy_s; the buffer is
                    // handed to the main UI with the posted message and not freed here.
                    char* profileName = (char*)NativeMethods.AllocBuff(128);
                    NativeMethods.wcscpy_s(profileName, 64, (char*)profile);
                    // A new profile that is neither applied nor overwriting the active one goes
                    // out with 1299; otherwise it is applied with 1303 and this page disables
                    // itself.
                    if (!isApply && !m_pNewProfileWizard.isOverWriteActiveProfile())
                    {
                        NativeMethods.PostMessageW(hwdMainUI, 1299, 0, profileName);
                    }
                    else
                    {
                        NativeMethods.PostMessageW(hwdMainUI, 1303, this.Handle.ToPointer(), profileName);
                        DisablePfMgr();
                    }
                    refreshProfileList();
                }
            }
        }

        private void btnImportProfile_Click(object sender, EventArgs e)
        {
            // Same lock and unlock pair as showModal, but the dialog is kept in frmImportProfile
            // so ClosePage can reach it.
            NativeMethods.PostMessageW(hwdMainUI, 1326, 0, 0);
            FrmImportProfile dlg = new FrmImportProfile(m_pMultiLang, hwdMainUI);
            frmImportProfile = dlg;
            DialogResult status = dlg.ShowDialog();
            NativeMethods.PostMessageW(hwdMainUI, 1327, 0, 0);
            
            if (status == DialogResult.OK)
            {
                // If the import replaced the active profile, the active name is copied into a
                // 512-byte buffer (256 chars) and applied again with 1303.
                if (frmImportProfile.isActiveProfileModified())
                {
                    char* activeName = (char*)NativeMethods.AllocBuff(512);
                    NativeMethods.wcscpy_s(activeName, 256, m_activeProfileName);
                    NativeMethods.PostMessageW(hwdMainUI, 1303, this.Handle.ToPointer(), activeName);
                    DisablePfMgr();
                }
                // 1319 is posted after every successful import, whether or not the active profile
                // changed.
                NativeMethods.PostMessageW(hwdMainUI, 1319, 0, 0);
                this.refreshProfileList();
            }
            dlg.Dispose();
            frmImportProfile = null;
         }

        private void btnExportProfile_Click(object sender, EventArgs e)
        {
            // Export leaves the database unchanged, so the list is not refreshed.
            NativeMethods.PostMessageW(hwdMainUI, 1326, 0, 0);
            FrmExportProfile dlg = new FrmExportProfile(m_pMultiLang);
            frmExportProfile = dlg;
            dlg.ShowDialog();
            dlg.Dispose();
            frmExportProfile = null;
            NativeMethods.PostMessageW(hwdMainUI, 1327, 0, 0);
        }

        private void lstProfile_VisibleChanged(object sender, EventArgs e)
        {
            // A list that becomes visible starts without a usable selection, so the selection
            // buttons are turned off.
            if (lstProfile.Visible)
            {
                btnDeleteProfile.Enabled = false;
                btnEditProfile.Enabled = false;
                btnRenameProfile.Enabled = false;
            }
        }
        
        private void initText()
        {
            // Each text comes from CMultiLang under a tag of the form
            // eNetPfManagerControl.<control name>.
            this.lblPfManager.Text = getText("eNetPfManagerControl.lblPfManager");
            this.btnNewProfile.Text = getText("eNetPfManagerControl.btnNewProfile");
            this.btnEditProfile.Text = getText("eNetPfManagerControl.btnEditProfile");
            this.btnRenameProfile.Text = getText("eNetPfManagerControl.btnRenameProfile");
            this.btnDeleteProfile.Text = getText("eNetPfManagerControl.btnDeleteProfile");
            this.btnImportProfile.Text = getText("eNetPfManagerControl.btnImportProfile");
            this.btnExportProfile.Text = getText("eNetPfManagerControl.btnExportProfile");
        }

        /// <summary>
        /// The host hands the main UI and its window handle; the active profile name is asked
        /// from it at once.
        /// </summary>
        public void setMainUI(eNetControlInterface mainUI, IntPtr hwnd)
        {
            this.MainUI = mainUI;
            // The handle is kept as a native pointer because every PostMessageW and SendMessageW
            // call here takes HWND__*.
            this.hwdMainUI = (HWND__*)hwnd.ToPointer();
            getActiveProfileName();
        }

        /// <summary>
        /// Message 1300 brings the main UI's active profile name; the pointer is kept and the list
        /// marks that profile.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 1300)
            {
                // Return skips base.WndProc, so message 1300 is handled only here.
                this.m_activeProfileName = (char*)m.LParam.ToPointer();
                // The list is rebuilt so the check image moves to the new active profile.
                refreshProfileList();
                return;
            }
            base.WndProc(ref m);
        }

        private string activeProfileName()
        {
            // Null until message 1300 has arrived. string.Compare ranks null below any string, so
            // no item compares equal and none is marked.
            return m_activeProfileName == null ? null : new string(m_activeProfileName);
        }

        /// <summary>The database's profiles; the active one carries imgCheck's image.</summary>
        private void refreshProfileList()
        {
            // The name is read once before Clear; the case-insensitive compare marks "Home" for an
            // active name of "HOME".
            string activeName = activeProfileName();
            lstProfile.Items.Clear();
            foreach (string name in m_pPfMgrAPI.getProfileNames(m_ProfileDatabasePath))
                lstProfile.Items.Add(new ListBoxItem(name, string.Compare(name, activeName, true) == 0 ? imgCheck.Image : null));
            // Clearing leaves no selection, and this direct call brings Edit, Rename and Delete
            // into line with that.
            lstProfile_SelectedIndexChanged(lstProfile, EventArgs.Empty);
        }

        private void lstProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which disables all three buttons.
            bool isSelected = lstProfile.SelectedIndex != -1;
            btnEditProfile.Enabled = isSelected;
            btnRenameProfile.Enabled = isSelected;
            btnDeleteProfile.Enabled = isSelected;
        }

        /// <summary>
        /// Shows a dialog modally; the main UI is locked (1326) while it is open and unlocked
        /// (1327) after.
        /// </summary>
        private DialogResult showModal(Form dialog)
        {
            // PostMessageW does not wait, so the lock is queued before ShowDialog blocks this
            // thread.
            NativeMethods.PostMessageW(hwdMainUI, 1326, 0, 0);
            DialogResult result = dialog.ShowDialog();
            NativeMethods.PostMessageW(hwdMainUI, 1327, 0, 0);
            return result;
        }

        /// <summary>
        /// Hands the profile to the main UI to apply (1303 with this control's handle); the
        /// manager stays disabled until the main UI enables it again.
        /// </summary>
        private void applyProfile(string name)
        {
            // 128 bytes hold the 64 wide chars given to wcscpy_s; the main UI receives the buffer
            // and it is not freed here.
            char* profileName = (char*)NativeMethods.AllocBuff(128);
            // fixed pins the managed string while the native copy reads it.
            fixed (char* src = name)
                NativeMethods.wcscpy_s(profileName, 64, src);
            NativeMethods.PostMessageW(hwdMainUI, 1303, this.Handle.ToPointer(), profileName);
            DisablePfMgr();
        }

        /// <summary>The wizard runs without blocking; NewProfileVisibleChanged takes its result.</summary>
        private void btnNewProfile_Click(object sender, EventArgs e)
        {
            NativeMethods.PostMessageW(hwdMainUI, 1326, 0, 0);
            // The wizard writes its result into the shared profile buffer; it also gets the
            // current names and the active name.
            m_pNewProfileWizard = new FrmPfWizard(m_pMultiLang, profile, m_pPfMgrAPI.getProfileNames(m_ProfileDatabasePath), activeProfileName());
            m_pNewProfileWizard.VisibleChanged += new EventHandler(NewProfileVisibleChanged);
            // Show returns at once; the lock posted above lasts until NewProfileVisibleChanged
            // posts 1327.
            m_pNewProfileWizard.Show();
        }

        private void btnEditProfile_Click(object sender, EventArgs e)
        {
            // The button is enabled only with a selection, so SelectedItem is set here.
            string name = lstProfile.SelectedItem.ToString();
            // The record is loaded into the shared buffer that the edit dialog then changes in
            // place.
            m_pPfMgrAPI.getProfileData(m_ProfileDatabasePath, name, profile);
            m_pProfileEdit = new FrmPfEdit(m_pMultiLang, profile);
            showModal(m_pProfileEdit);
            // The OK flag is read before Dispose; showModal's own result is not used.
            bool isOK = m_pProfileEdit.isOKPressed();
            m_pProfileEdit.Dispose();
            m_pProfileEdit = null;
            if (!isOK)
                return;
            // The record is written back under its old name, taken from the list item.
            fixed (char* szName = name)
                m_pPfMgrAPI.modifyProfileData(m_ProfileDatabasePath, szName, profile);
            // Editing the active profile, compared without case, applies it again at once.
            editActiveProfile = string.Compare(name, activeProfileName(), true) == 0;
            if (editActiveProfile)
                applyProfile(name);
            refreshProfileList();
        }

        /// <summary>
        /// The selected profile takes the new name; a profile of that name it overwrites goes
        /// first, and a renamed active profile is applied again under its new name.
        /// </summary>
        private void btnRenameProfile_Click(object sender, EventArgs e)
        {
            string oldName = lstProfile.SelectedItem.ToString();
            // The native vector of current names lives only for the dialog and is deleted a few
            // lines below.
            ProfileVector* names = NativeMethods.NewProfileVector(m_pPfMgrAPI.getProfileNames(m_ProfileDatabasePath));
            frmRename = new FrmRename(m_pMultiLang);
            frmRename.setProfileNames(names);
            frmRename.setActiveProfileName(activeProfileName());
            DialogResult result = showModal(frmRename);
            // Both answers are read before the dialog is disposed.
            string newName = frmRename.getprofileName();
            bool isOverwrite = frmRename.isOverwriteProfile();
            frmRename.Dispose();
            frmRename = null;
            NativeMethods.DeleteProfileVector(names);
            // On cancel the dialog and vector are already released, so the method can return.
            if (result != DialogResult.OK)
                return;
            fixed (char* szOld = oldName, szNew = newName)
            {
                // A profile already holding the new name is deleted first, except when old and new
                // differ only in case ("home" to "Home" compares equal), since that would delete
                // the profile being renamed.
                if (isOverwrite && string.Compare(oldName, newName, true) != 0)
                    m_pPfMgrAPI.deleteProfileData(m_ProfileDatabasePath, szNew);
                // Loads the old record, writes the new name into its first 64 chars, then saves it
                // keyed by the old name.
                m_pPfMgrAPI.getProfileData(m_ProfileDatabasePath, oldName, profile);
                NativeMethods.wcscpy_s((char*)profile, 64, szNew);
                m_pPfMgrAPI.modifyProfileData(m_ProfileDatabasePath, szOld, profile);
            }
            // A renamed active profile is applied under its new name.
            if (string.Compare(oldName, activeProfileName(), true) == 0)
                applyProfile(newName);
            NativeMethods.PostMessageW(hwdMainUI, 1319, 0, 0);
            refreshProfileList();
        }

        private void btnDeleteProfile_Click(object sender, EventArgs e)
        {
            // The confirmation reuses the Delete button's text as its caption; only a Yes answer
            // deletes.
            m_pMessageForm = new FrmMessage(m_pMultiLang, getText("eNetPfManagerControl.btnDeleteProfile"), getText("eNetPfManagerControl.msgDelete"), true);
            DialogResult answer = showModal(m_pMessageForm);
            m_pMessageForm.Dispose();
            m_pMessageForm = null;
            if (answer != DialogResult.Yes)
                return;
            // The list text is pinned so the native delete call can read it.
            fixed (char* name = lstProfile.SelectedItem.ToString())
                deleteSelectedProfile(name);
            // The list is rebuilt from the database after the delete, and only then is 1319
            // posted.
            refreshProfileList();
            NativeMethods.PostMessageW(hwdMainUI, 1319, 0, 0);
        }

        private void initUI()
        {
            // spLine starts 3 px right of the title and ends 25 px before the right edge: a label
            // at X 20 and 90 px wide gives X 113 and width 460 - 25 - 113 = 322.
            Point point = this.spLine.Location;
            Size size;
            point.X = (3 + this.lblPfManager.Location.X) + this.lblPfManager.Size.Width;
            this.spLine.Location = point;
            size=this.spLine.Size;
            size.Width = (this.Size.Width - 25) - point.X;
            this.spLine.Size=size;
            // The right edge of each of the four buttons plus a 6 px margin; buttonsRight ends up
            // as the largest of them.
            int renameRight = (this.btnRenameProfile.Location.X + this.btnRenameProfile.Size.Width) + 6;
            int newRight = (this.btnNewProfile.Location.X + this.btnNewProfile.Size.Width) + 6;
            int editRight = (this.btnEditProfile.Location.X + this.btnEditProfile.Size.Width) + 6;
            int deleteRight = (this.btnDeleteProfile.Location.X + this.btnDeleteProfile.Size.Width) + 6;
            int buttonsRight = renameRight;
            if (newRight > buttonsRight)
            {
                buttonsRight = newRight;
            }
            if (editRight > buttonsRight)
            {
                buttonsRight = editRight;
            }
            if (deleteRight > buttonsRight)
            {
                buttonsRight = deleteRight;
            }
            // If the buttons would overflow the control, width - buttonsRight is negative, so the
            // list shrinks and the buttons move left by that same amount.
            if (buttonsRight > this.Width)
            {
                // With buttonsRight 470 and width 460 the shift is -10: the list goes from 300 to
                // 290 px and the buttons from X 330 to 320.
                size = this.lstProfile.Size;
                size.Width += this.Width - buttonsRight;
                this.lstProfile.Size = size;
                point = this.btnRenameProfile.Location;
                point.X += this.Width - buttonsRight;
                this.btnRenameProfile.Location = point;
                // All four buttons take the rename button's new X and keep their own Y.
                point.Y = this.btnNewProfile.Location.Y;
                this.btnNewProfile.Location = point;
                point.Y = this.btnEditProfile.Location.Y;
                this.btnEditProfile.Location= point;
                point.Y = this.btnDeleteProfile.Location.Y;
                this.btnDeleteProfile.Location= point;
                // The four buttons are then given the widest one's width so they line up.
                int widestButton = this.btnRenameProfile.Size.Width;
                if (this.btnNewProfile.Size.Width > widestButton)
                {
                    widestButton = this.btnNewProfile.Size.Width;
                }
                if (this.btnEditProfile.Size.Width > widestButton)
                {
                    widestButton = this.btnEditProfile.Size.Width;
                }
                if (this.btnDeleteProfile.Size.Width > widestButton)
                {
                    widestButton = this.btnDeleteProfile.Size.Width;
                }
                size = this.btnRenameProfile.Size;
                size.Width = widestButton;
                this.btnRenameProfile.Size = size;
                this.btnNewProfile.Size = size;
                this.btnEditProfile.Size = size;
                this.btnDeleteProfile.Size = size;
            }
            
            // Export is right-aligned with the list and Import sits 6 px to its left: a list at X
            // 20 that is 300 wide, with 105 px buttons, gives Export X 215 and Import X 104; both
            // keep Y 238 from the designer.
            point = this.btnExportProfile.Location;
            point.X = this.lstProfile.Size.Width + this.lstProfile.Location.X - this.btnExportProfile.Width;
            this.btnExportProfile.Location=point;
            point.X -= 6 + this.btnImportProfile.Size.Width;
            this.btnImportProfile.Location=point;
        }

    }
}
