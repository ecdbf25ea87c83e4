/*
 * Settings page with three tabs: startup and association options, network card and VPN settings,
 * and CCXv4 and AID group settings. The four checkboxes are loaded from
 * HKEY_CURRENT_USER\Software\eNet when the page is built and again when message 1267 arrives. The
 * buttons open their dialogs modally. The VPN and network information dialogs are also held in
 * fields while open, so ClosePage can close them. The AID group button reads the group list from
 * the registry and writes it back with the new name added.
 */
using System;
using eNet.MultiLang;
using System.Drawing;
using System.Windows.Forms;
using Acer.Empowering.Windows.Forms;
using Microsoft.Win32;

namespace eNet
{
    public unsafe partial class eNetSettingsControl : Acer.Empowering.Windows.Forms.UserControl
    {
        protected string m_currentDir;
        /// <summary>
        /// UseSSO as last loaded from the registry.
        /// </summary>
        protected bool m_preSSOValue;
        protected bool m_bIsAspire;
        protected uint helpPID;   
       
        protected CMultiLang m_pMultiLang;

        /// <summary>
        /// Set only while each dialog is shown, so ClosePage finds them.
        /// </summary>
        protected FrmVPNSettings m_pVPNSetting;
        protected FrmNetInfo m_pFrmNetInfo;


        public eNetSettingsControl()
        {
            // CMultiLang must exist before initText, and initText must run before initUI, which
            // measures the localized label widths; the registry is read last.
            m_pMultiLang = new CMultiLang();
            InitializeComponent();
            initText();
            initUI();
            LoadRegistry();
        }

        private void initText()
        {
            this.basic.Text = getText("eNetSettingsControl.basic");
            this.network.Text = getText("eNetSettingsControl.network");
            this.tabCCXv4.Text = getText("eNetSettingsControl.tabCCXv4");
            this.AutoRun.Text = getText("eNetSettingsControl.AutoRun");
            this.AutoSwitch.Text = getText("eNetSettingsControl.AutoSwitch");
            this.lblAutoAssociation.Text = getText("eNetSettingsControl.lblAutoAssociation");
            this.Label4.Text = getText("eNetSettingsControl.Label4");
            this.UseSSO.Text = getText("eNetSettingsControl.UseSSO");
            this.lblNetInfo.Text = getText("eNetSettingsControl.lblNetInfo");
            this.btnNetInfo.Text = getText("eNetSettingsControl.btnNetInfo");
            this.lblnetCards.Text = getText("eNetSettingsControl.lblnetCards");
            this.Label5.Text = getText("eNetSettingsControl.Label5");
            this.lblWiredNIC.Text = getText("eNetSettingsControl.lblWiredNIC");
            this.lblWirelessNIC.Text = getText("eNetSettingsControl.lblWirelessNIC");
            this.btnSetting.Text = getText("eNetSettingsControl.btnSetting");
            // btnSetting1 uses btnSetting's tag, so both buttons show the same text.
            this.btnSetting1.Text = getText("eNetSettingsControl.btnSetting");
            this.lblVPN.Text = getText("eNetSettingsControl.lblVPN");
            this.btnVPNSetting.Text = getText("eNetSettingsControl.btnVPNSetting");
            this.lblCCXv4.Text = getText("eNetSettingsControl.lblCCXv4");
            this.lblConfigCCXv4.Text = getText("eNetSettingsControl.lblConfigCCXv4");
            this.btnCCXv4Settings.Text = getText("eNetSettingsControl.btnCCXv4Settings");
            this.lblAIDGroup.Text = getText("eNetSettingsControl.lblAIDGroup");
            this.lblConfigAID.Text = getText("eNetSettingsControl.lblConfigAID");
            this.btnAIDGroup.Text = getText("eNetSettingsControl.btnAIDGroup");
        }

        /// <summary>
        /// AutoRun, AutoSwitch, AutoAssociation and UseSSO (0 or 1) from
        /// HKEY_CURRENT_USER\Software\eNet; a missing value leaves its box unchecked.
        /// </summary>
        private void LoadRegistry()
        {
            // CreateSubKey opens the key or creates it, so key is never null here.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\eNet"))
            {
                // Only a stored 1 checks a box; a value of another type than a 32-bit integer
                // makes the cast throw.
                this.AutoRun.Checked = (int)key.GetValue("AutoRun", 0) == 1;
                this.AutoSwitch.Checked = (int)key.GetValue("AutoSwitch", 0) == 1;
                this.AutoAssociation.Checked = (int)key.GetValue("AutoAssociation", 0) == 1;
                this.UseSSO.Checked = (int)key.GetValue("UseSSO", 0) == 1;
            }
            m_preSSOValue = this.UseSSO.Checked;
        }

        public void ClosePage()
        {
            if (this.m_pVPNSetting != null)
            {
                this.m_pVPNSetting.ClosePage();
                this.m_pVPNSetting = null;
            }
            if (this.m_pFrmNetInfo != null)
            {
                this.m_pFrmNetInfo.Close();
                this.m_pFrmNetInfo = null;
            }
        }

        protected override void WndProc(ref Message pMsg)
        {
            // 1267 reloads the checkboxes and is not passed on to base.WndProc.
            if (pMsg.Msg == 1267)
            {
                LoadRegistry();
            }
            else
            {
                base.WndProc(ref pMsg);
            }
        }

        private string getText(string tag)
        {
            return m_pMultiLang.getText(tag);
        }

        private void initUI()
        {
            // Each separator starts 3 px right of its heading and ends 25 px before the control's
            // right edge.
            Point point = this.pictureBox1.Location;
            point.X = this.lblNetInfo.Location.X + this.lblNetInfo.Width + 3;
            this.pictureBox1.Location = point;
            this.pictureBox1.Width = (base.Width - 25) - point.X;
            point = this.pictureBox2.Location;
            point.X = this.lblnetCards.Location.X + this.lblnetCards.Width + 3;
            this.pictureBox2.Location = point;
            this.pictureBox2.Width = (base.Width - 25) - point.X;
            point = this.pictureBox3.Location;
            point.X = this.lblVPN.Location.X + this.lblVPN.Width + 3;
            this.pictureBox3.Location = point;
            this.pictureBox3.Width = (base.Width - 25) - point.X;
            point = this.pictureBox4.Location;
            point.X = this.lblAIDGroup.Location.X + this.lblAIDGroup.Width + 3;
            this.pictureBox4.Location = point;
            this.pictureBox4.Width = (base.Width - 25) - point.X;
            point = this.pictureBox5.Location;
            point.X = this.lblCCXv4.Location.X + this.lblCCXv4.Width + 3;
            this.pictureBox5.Location = point;
            this.pictureBox5.Width = (base.Width - 25) - point.X;
            point = this.UseSSO.Location;
            // The offset is measured from Label4's bottom plus 7 px. UseSSO, lblNetInfo,
            // pictureBox1 and btnNetInfo are all moved down by the same offset, so they keep their
            // positions relative to each other.
            int offset = this.Label4.Location.Y + (7 - point.Y) + this.Label4.Size.Height;
            // With Label4 at Y 90 and 34 high and UseSSO at Y 130, offset is 90 + 7 - 130 + 34 =
            // 1, so UseSSO moves to Y 131.
            point.Y += offset;
            this.UseSSO.Location = point;
            point = this.lblNetInfo.Location;
            point.Y += offset;
            this.lblNetInfo.Location = point;
            point = this.pictureBox1.Location;
            point.Y += offset;
            this.pictureBox1.Location = point;
            point = this.btnNetInfo.Location;
            point.Y += offset;
            this.btnNetInfo.Location = point;
            // The page opens on the first tab, as it does each time it becomes visible.
            this.Tab.SelectedIndex = 0;
        }

        private string getCurrentDir()
        {
            return m_currentDir;
        }

        private void UseSSO_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void lblAutoAssociation_Click(object sender, EventArgs e)
        {
            // Clicking the label toggles the checkbox it stands beside.
            if (AutoAssociation.Checked)
            {
                AutoAssociation.Checked = false;
            }
            else
            {
                AutoAssociation.Checked = true;
            }
        }

        private void btnVPNSetting_Click(object sender, EventArgs e)
        {
            FrmVPNSettings frm = new FrmVPNSettings(m_pMultiLang);
            m_pVPNSetting = frm;
            // ShowDialog with this as owner blocks until the dialog closes; the field is cleared
            // right after Dispose.
            frm.ShowDialog(this);
            frm.Dispose();
            m_pVPNSetting = null;
        }
        private void btnNetInfo_Click(object sender, EventArgs e)
        {
            FrmNetInfo frm = new FrmNetInfo(m_pMultiLang);
            m_pFrmNetInfo = frm;
            frm.ShowDialog(this);
            frm.Dispose();
            m_pFrmNetInfo = null;
        }

        private void eNetSettingsControl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                Tab.SelectedIndex = 0;
            }
        }

        private void btnCCXv4Settings_Click(object sender, EventArgs e)
        {
            FrmCCXv4Settings frm = new FrmCCXv4Settings();
            frm.ShowDialog(this);
            frm.Dispose();
        }

        /// <summary>
        /// The groups kept as the multi-string AIDGroups under ...\eNet\CCXv4 go to the dialog;
        /// on OK its new name is added and saved.
        /// </summary>
        private void btnAIDGroup_Click(object sender, EventArgs e)
        {
            ACER_AID_GROUP groups = new ACER_AID_GROUP();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(FrmCCXv4Settings.CCXv4Key))
            {
                // With no stored value an empty array is used; the cast expects a multi-string
                // value.
                string[] names = (string[])key.GetValue("AIDGroups", new string[0]);
                foreach (string name in names)
                    groups.addName(name);
                // groups is a local struct, so &groups is valid only inside this method; the
                // dialog is disposed before the method returns.
                FrmAddAIDGroup frm = new FrmAddAIDGroup(&groups);
                frm.setCaption(getText("eNetSettingsControl.AIDGroupCaption"));
                frm.setTitle(getText("eNetSettingsControl.AIDGroupTitle"));
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The new name goes at the end of a copy one item longer: ["A","B"] plus "C"
                    // is saved as ["A","B","C"].
                    string[] added = new string[names.Length + 1];
                    names.CopyTo(added, 0);
                    added[names.Length] = frm.getGroupName();
                    key.SetValue("AIDGroups", added, RegistryValueKind.MultiString);
                }
                frm.Dispose();
            }
        }

    }
}
