/*
 * Collects a profile name and an SSID, and on OK copies both into the caller's unmanaged profile
 * block. The constructor lists each SSID the WLAN manager reports once and selects the first. On
 * OK, the name is checked without case against the caller's names, and the user is asked before an
 * overwrite. The getters let the caller read the outcome after the form ends or hides, and closing
 * the form also closes any open message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using eNet.MultiLang;

namespace eNet
{
	/// <summary>
	/// New profile: its name (at most 63 characters), its wireless network (the SSIDs the card sees)
	/// and whether to apply it at once. OK writes name and SSID into the caller's block. Shown
	/// modally (the edit page) it ends as a dialog; else it hides, and the caller reads the result
	/// when it is no longer visible.
	/// </summary>
	public unsafe class FrmPfWizard : Acer.Empowering.Windows.Forms.Dialog
	{
		protected CMultiLang m_pMultiLang;
		/// <summary>
		/// Caller's block; only ProfileName and SSID are written, and it is never freed here.
		/// </summary>
		protected ALRIRIO_ENM_PROFILE* m_pProfile;
		/// <summary>
		/// FrmPfEdit passes an empty list, so its OK never asks about an overwrite.
		/// </summary>
		private List<string> m_profileNames;
		private string m_activeProfileName;
		private bool m_isOKPressed;
		private bool m_isProfilenameOverwrite;
		private bool m_isOverWriteActiveProfile;
		/// <summary>
		/// Set by FrmMessage.ShowFor while a message is open, so OnFormClosing can close it.
		/// </summary>
		private FrmMessage m_pMessageForm;
		protected Acer.Empowering.Windows.Forms.Label lblTitle;
		protected Acer.Empowering.Windows.Forms.Label lblProfileName;
		protected Acer.Empowering.Windows.Forms.TextBox txtProfileName;
		protected Acer.Empowering.Windows.Forms.Label lblSSID;
		protected Acer.Empowering.Windows.Forms.ComboBox cboSSID;
		protected Acer.Empowering.Windows.Forms.CheckBox cbApply;
		protected Acer.Empowering.Windows.Forms.Button btnOK;
		protected Acer.Empowering.Windows.Forms.Button btnCancel;

		public FrmPfWizard(CMultiLang MultiLangObj, ALRIRIO_ENM_PROFILE* profile, List<string> profileNames, string activeProfileName)
		{
			m_pMultiLang = MultiLangObj;
			m_pProfile = profile;
			m_profileNames = profileNames;
			m_activeProfileName = activeProfileName;
			// Creates the controls that initText and the SSID list fill, so it must run first.
			InitializeComponent();
			initText();
			Wlan.WlanMgr pWLAN = new Wlan.WlanMgr();
			if (pWLAN.Init())
			{
				foreach (Wlan.AccessPoint ap in pWLAN.GetAPList())
					if (!this.cboSSID.Items.Contains(ap.SSID))
						this.cboSSID.Items.Add(ap.SSID);
			}
			// Runs whether or not Init succeeded.
			pWLAN.Uninit();
			// With no networks nothing is selected, and OK then writes an empty SSID.
			if (this.cboSSID.Items.Count > 0)
				this.cboSSID.SelectedIndex = 0;
		}

		protected string getText(string tag)
		{
			return m_pMultiLang.getText(tag);
		}

		public bool isOKPressed()
		{
			return m_isOKPressed;
		}

		public bool isApplyCurrProfile()
		{
			return this.cbApply.Checked;
		}

		public bool isProfilenameOverwrite()
		{
			return m_isProfilenameOverwrite;
		}

		public bool isOverWriteActiveProfile()
		{
			return m_isOverWriteActiveProfile;
		}

		public void ClosePage()
		{
			Close();
		}

		private void InitializeComponent()
		{
			Color foreColor = Color.FromArgb(3, 62, 104);
			Font font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			Font boldFont = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lblTitle = new Acer.Empowering.Windows.Forms.Label();
			this.lblProfileName = new Acer.Empowering.Windows.Forms.Label();
			this.txtProfileName = new Acer.Empowering.Windows.Forms.TextBox();
			this.lblSSID = new Acer.Empowering.Windows.Forms.Label();
			this.cboSSID = new Acer.Empowering.Windows.Forms.ComboBox();
			this.cbApply = new Acer.Empowering.Windows.Forms.CheckBox();
			this.btnOK = new Acer.Empowering.Windows.Forms.Button();
			this.btnCancel = new Acer.Empowering.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblTitle.Font = boldFont;
			this.lblTitle.ForeColor = foreColor;
			this.lblTitle.Location = new Point(20, 16);
			this.lblTitle.Size = new Size(400, 20);
			this.lblProfileName.Font = font;
			this.lblProfileName.ForeColor = foreColor;
			this.lblProfileName.Location = new Point(20, 52);
			this.lblProfileName.Size = new Size(130, 20);
			this.txtProfileName.Font = font;
			this.txtProfileName.Location = new Point(160, 50);
			this.txtProfileName.MaxLength = 63;
			this.txtProfileName.Size = new Size(260, 21);
			this.lblSSID.Font = font;
			this.lblSSID.ForeColor = foreColor;
			this.lblSSID.Location = new Point(20, 86);
			this.lblSSID.Size = new Size(130, 20);
			this.cboSSID.Font = font;
			this.cboSSID.Location = new Point(160, 84);
			this.cboSSID.Size = new Size(260, 21);
			this.cbApply.Font = font;
			this.cbApply.ForeColor = foreColor;
			this.cbApply.Location = new Point(20, 122);
			this.cbApply.Size = new Size(400, 20);
			this.btnOK.AutoResizeWithText = true;
			this.btnOK.Font = boldFont;
			this.btnOK.Location = new Point(204, 166);
			this.btnOK.Size = new Size(105, 26);
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.AutoResizeWithText = true;
			this.btnCancel.Font = boldFont;
			this.btnCancel.Location = new Point(315, 166);
			this.btnCancel.Size = new Size(105, 26);
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.ClientSize = new Size(440, 206);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.lblProfileName, this.txtProfileName, this.lblSSID, this.cboSSID,
				this.cbApply, this.btnOK, this.btnCancel });
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		private void initText()
		{
			this.Text = getText("FrmPfWizard");
			this.lblTitle.Text = getText("FrmPfWizard.lblTitle");
			this.lblProfileName.Text = getText("FrmPfWizard.lblProfileName");
			this.lblSSID.Text = getText("FrmPfWizard.lblSSID");
			this.cbApply.Text = getText("FrmPfWizard.cbApply");
			this.btnOK.Text = getText("FrmPfWizard.btnOK");
			this.btnCancel.Text = getText("FrmPfWizard.btnCancel");
		}

		/// <summary>
		/// An empty name is refused; the name of an existing profile (without case) is replaced
		/// only when the user agrees.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			string name = this.txtProfileName.Text;
			if (name.Length == 0)
			{
				FrmMessage.ShowFor(this, ref m_pMessageForm, m_pMultiLang, this.Text, getText("FrmPfWizard.msgEmptyName"), false);
				return;
			}
			// Example: existing "Home" and entered "home" match. Both flags are set before asking
			// and keep their values if the user answers No, while m_isOKPressed stays as it was.
			m_isProfilenameOverwrite = m_profileNames.Exists(n => string.Compare(n, name, true) == 0);
			m_isOverWriteActiveProfile = m_isProfilenameOverwrite && string.Compare(name, m_activeProfileName, true) == 0;
			if (m_isProfilenameOverwrite && FrmMessage.ShowFor(this, ref m_pMessageForm, m_pMultiLang, this.Text, getText(m_isOverWriteActiveProfile ? "FrmPfWizard.msgOverwriteActive" : "FrmPfWizard.msgOverwrite"), true) != DialogResult.Yes)
				return;
			// Only a list item counts; with none selected the SSID is empty.
			string ssid = this.cboSSID.SelectedIndex == -1 ? "" : this.cboSSID.SelectedItem.ToString();
			fixed (char* szName = name, szSSID = ssid)
			{
				// The sizes match the block's arrays with the zero included: name 64, SSID 33, so
				// a longer SSID is cut to 32 chars.
				NativeMethods.wcscpy_s(m_pProfile->ProfileName, 64, szName);
				NativeMethods.wcscpy_s(m_pProfile->SSID, 33, szSSID);
			}
			m_isOKPressed = true;
			// Under ShowDialog, setting DialogResult ends the dialog; otherwise the form only
			// hides and stays alive for the caller to read.
			if (Modal)
				DialogResult = DialogResult.OK;
			else
				Hide();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			m_isOKPressed = false;
			if (Modal)
				DialogResult = DialogResult.Cancel;
			else
				Hide();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Closing the message makes its ShowDialog return, and ShowFor then clears this field.
			if (m_pMessageForm != null)
				m_pMessageForm.Close();
			base.OnFormClosing(e);
		}
	}
}
