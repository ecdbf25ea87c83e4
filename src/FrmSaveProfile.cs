/*
 * Asks the user whether to store the caller's current profile block under the active profile name
 * or under a new one, and writes it to the profile database. Callers pass the block with
 * setCurrentProfile and the name with setActiveProfile before showing the form, because Load and
 * the OK handler read them. After the form closes, callers read isOKPressed, getSaveType and
 * isOverWrite. The database path lives in an unmanaged buffer that the constructor fills through a
 * native call and Dispose frees.
 */
using System;
using eNet.MultiLang;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using Acer.Empowering.Windows.Forms;

namespace eNet
{
	unsafe public partial class FrmSaveProfile : Acer.Empowering.Windows.Forms.Dialog
	{
		/// <summary>
		/// Set by the OK handler when the typed new name matches an existing profile name, ignoring
		/// case.
		/// </summary>
		public bool isProfilenameOverwrite;
		private Acer.Empowering.Windows.Forms.Button btnYesOK;
		private Acer.Empowering.Windows.Forms.Button btnNoCancel;
		private Acer.Empowering.Windows.Forms.RadioButton RBSave2CurrProfile;
		private Acer.Empowering.Windows.Forms.RadioButton RBSave2NewProfile;
		private Acer.Empowering.Windows.Forms.Label lblProfileName;
		private Acer.Empowering.Windows.Forms.Label Label3;
		private Acer.Empowering.Windows.Forms.TextBox Edit1;
		private System.ComponentModel.Container components = null;

		private CMultiLang m_pMultiLang = null;
		private string m_activeProfileName;
		private PfMgrAPI m_pPfMgrAPI;
		/// <summary>
		/// Unmanaged path buffer owned by this form: allocated in the constructor, used by every
		/// save, freed in Dispose.
		/// </summary>
		private char* m_ProfileDatabasePath;
		bool m_isOKPressed;
		bool isShow;
		int m_Mode;
		int m_SaveType;
		/// <summary>
		/// Points at memory the caller supplies; the OK handler writes the chosen name into its
		/// first 64 characters, so it must be set before OK is pressed.
		/// </summary>
		ALRIRIO_ENM_PROFILE* m_pCurrProfile = null;
		/// <summary>
		/// Holds the message box currently shown, if any; it is handed to FrmMessage.ShowFor by
		/// reference and closed in OnFormClosing so no message outlives the dialog.
		/// </summary>
		private FrmMessage m_pMessageForm = null;
		private string caption = null;

		public FrmSaveProfile(CMultiLang MultiLangObj)
		{
			m_pMultiLang = MultiLangObj;
		
			InitializeComponent();
			initText();

			m_pPfMgrAPI = new PfMgrAPI();

			// 512 bytes gives room for 256 UTF-16 characters of path text.
			char * szPath = (char *)Marshal.AllocHGlobal(512);
			m_ProfileDatabasePath = szPath;
			NativeMethods.FormatProfileDatabasePath(szPath);

			m_isOKPressed = false;
			isShow = false;
			isProfilenameOverwrite = false;

			initUI();
			m_pMessageForm = null;
		}

		public string getText(string tag)
		{
			return m_pMultiLang.getText(tag);
		}

		public void SetMode(int Mode)
		{
			m_Mode = Mode;
		}

		public int getSaveType()
		{
			return m_SaveType;
		}

		public bool isOverWrite()
		{
			return isProfilenameOverwrite;
		}

		public void setCurrentProfile(void *pProfile)
		{
			m_pCurrProfile = (ALRIRIO_ENM_PROFILE *)pProfile;
		}

		public void setActiveProfile(string pProfile)
		{
			m_activeProfileName = pProfile;
		}

		public bool isOKPressed()
		{
			return m_isOKPressed;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				Marshal.FreeHGlobal((IntPtr)m_ProfileDatabasePath);
				m_ProfileDatabasePath = null;
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnFormClosing (FormClosingEventArgs e)
		{
			// check if message form still active
			if (m_pMessageForm != null)
			{
				m_pMessageForm.Close ();
			}

			base.OnFormClosing (e);
		}
		
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmSaveProfile));
			this.btnYesOK = new Acer.Empowering.Windows.Forms.Button();
			this.btnNoCancel = new Acer.Empowering.Windows.Forms.Button();
			this.RBSave2CurrProfile = new Acer.Empowering.Windows.Forms.RadioButton();
			this.RBSave2NewProfile = new Acer.Empowering.Windows.Forms.RadioButton();
			this.lblProfileName = new Acer.Empowering.Windows.Forms.Label();
			this.Label3 = new Acer.Empowering.Windows.Forms.Label();
			this.Edit1 = new Acer.Empowering.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnYesOK
			// 
			this.btnYesOK.AutoResizeWithText = true;
			this.btnYesOK.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(237)))), ((int)(((byte)(242)))));
			this.btnYesOK.DisableTextColor = Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
			this.btnYesOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.btnYesOK.ForeColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.btnYesOK.Location = new System.Drawing.Point(212, 178);
			this.btnYesOK.Name = "btnYesOK";
			this.btnYesOK.Size = new System.Drawing.Size(105, 26);
			this.btnYesOK.TabIndex = 8;
			this.btnYesOK.Text = "button1";
			this.btnYesOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnYesOK.Click += new System.EventHandler(this.btnYesOK_Click);
			// 
			// btnNoCancel
			// 
			this.btnNoCancel.AutoResizeWithText = true;
			this.btnNoCancel.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(237)))), ((int)(((byte)(242)))));
			this.btnNoCancel.DisableTextColor = Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
			this.btnNoCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.btnNoCancel.ForeColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.btnNoCancel.Location = new System.Drawing.Point(322, 178);
			this.btnNoCancel.Name = "btnNoCancel";
			this.btnNoCancel.Size = new System.Drawing.Size(105, 26);
			this.btnNoCancel.TabIndex = 9;
			this.btnNoCancel.Text = "button2";
			this.btnNoCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnNoCancel.Click += new System.EventHandler(this.btnNoCancel_Click);
			// 
			// RBSave2CurrProfile
			// 
			this.RBSave2CurrProfile.AutoResize = true;
			this.RBSave2CurrProfile.BackColor = System.Drawing.Color.Transparent;
			this.RBSave2CurrProfile.Checked = true;
			this.RBSave2CurrProfile.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.RBSave2CurrProfile.ForeColor = Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
			this.RBSave2CurrProfile.Location = new System.Drawing.Point(24, 36);
			this.RBSave2CurrProfile.Name = "RBSave2CurrProfile";
			this.RBSave2CurrProfile.Size = new System.Drawing.Size(294, 18);
			this.RBSave2CurrProfile.TabIndex = 3;
			this.RBSave2CurrProfile.TabStop = true;
			this.RBSave2CurrProfile.Text = "radioButton1";
			this.RBSave2CurrProfile.CheckedChanged += new System.EventHandler(this.RBSave2CurrProfile_CheckedChanged);
			// 
			// RBSave2NewProfile
			// 
			this.RBSave2NewProfile.AutoResize = true;
			this.RBSave2NewProfile.BackColor = System.Drawing.Color.Transparent;
			this.RBSave2NewProfile.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.RBSave2NewProfile.ForeColor = Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
			this.RBSave2NewProfile.Location = new System.Drawing.Point(24, 61);
			this.RBSave2NewProfile.Name = "RBSave2NewProfile";
			this.RBSave2NewProfile.Size = new System.Drawing.Size(294, 18);
			this.RBSave2NewProfile.TabIndex = 4;
			this.RBSave2NewProfile.TabStop = true;
			this.RBSave2NewProfile.Text = "radioButton2";
			this.RBSave2NewProfile.CheckedChanged += new System.EventHandler(this.RBSave2NewProfile_CheckedChanged);
			// 
			// lblProfileName
			// 
			this.lblProfileName.AutoSize = true;
			this.lblProfileName.BackColor = System.Drawing.Color.Transparent;
			this.lblProfileName.DrawLine = false;
			this.lblProfileName.Enabled = false;
			this.lblProfileName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblProfileName.ForeColor = Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
			this.lblProfileName.Image2 = null;
			this.lblProfileName.ImageCount = 0;
			this.lblProfileName.Location = new System.Drawing.Point(42, 92);
			this.lblProfileName.Name = "lblProfileName";
			this.lblProfileName.Size = new System.Drawing.Size(37, 17);
			this.lblProfileName.TabIndex = 5;
			this.lblProfileName.Text = "label1";
			this.lblProfileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Label3
			// 
			this.Label3.BackColor = System.Drawing.Color.Transparent;
			this.Label3.DrawLine = false;
			this.Label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.Label3.ForeColor = Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
			this.Label3.Image2 = null;
			this.Label3.ImageCount = 0;
			this.Label3.Location = new System.Drawing.Point(22, 124);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(400, 49);
			this.Label3.TabIndex = 7;
			this.Label3.Text = "label2";
			this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Edit1
			// 
			this.Edit1.Enabled = false;
			this.Edit1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.Edit1.ForeColor = this.lblProfileName.ForeColor;
			this.Edit1.Location = new System.Drawing.Point(160, 91);
			this.Edit1.MaxLength = 63;
			this.Edit1.Name = "Edit1";
			this.Edit1.Size = new System.Drawing.Size(144, 21);
			this.Edit1.TabIndex = 6;
			this.Edit1.Text = "";
			// 
			// FrmSaveProfile
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.CaptionIcon = ((System.Drawing.Bitmap)(resources.GetObject("$this.CaptionIcon")));
			this.ClientSize = new System.Drawing.Size(440, 216);
			this.Controls.Add(this.Edit1);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.lblProfileName);
			this.Controls.Add(this.RBSave2NewProfile);
			this.Controls.Add(this.RBSave2CurrProfile);
			this.Controls.Add(this.btnNoCancel);
			this.Controls.Add(this.btnYesOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmSaveProfile";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FrmSaveProfile";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FrmSaveProfile_Load);
			this.Controls.SetChildIndex(this.btnYesOK, 0);
			this.Controls.SetChildIndex(this.btnNoCancel, 0);
			this.Controls.SetChildIndex(this.RBSave2CurrProfile, 0);
			this.Controls.SetChildIndex(this.RBSave2NewProfile, 0);
			this.Controls.SetChildIndex(this.lblProfileName, 0);
			this.Controls.SetChildIndex(this.Label3, 0);
			this.Controls.SetChildIndex(this.Edit1, 0);
			this.ResumeLayout(false);
		}
		#endregion

		private void initText()
		{
			this.Text = getText("FrmSaveProfile");
			this.RBSave2NewProfile.Text = getText("FrmSaveProfile.RBSave2NewProfile");
			this.lblProfileName.Text = getText("FrmSaveProfile.lblProfileName");
			this.Label3.Text = getText("FrmSaveProfile.Label3");
			this.btnYesOK.Text = getText("FrmSaveProfile.btnYesOK");
			this.btnNoCancel.Text = getText("FrmSaveProfile.btnNoCancel");
		}

		private void FrmSaveProfile_Load(object sender, System.EventArgs e)
		{
			isShow = true;
			// The active name is formatted in here rather than in initText because
			// setActiveProfile can only be called after construction.
			this.RBSave2CurrProfile.Text = string.Format(getText("FrmSaveProfile.RBSave2CurrProfile"), m_activeProfileName);
		}

		/// <summary>
		/// Writes the current settings block under the active name, or under a new name that must
		/// not be empty; a name that exists is replaced only when the user agrees.
		/// </summary>
		private void btnYesOK_Click(object sender, System.EventArgs e)
		{
			string name = m_activeProfileName;
			// Reported to the caller: 0 saves over the active profile, 1 saves under a new name.
			m_SaveType = 0;
			if (this.RBSave2NewProfile.Checked)
			{
				name = this.Edit1.Text;
				m_SaveType = 1;
				// An empty name shows a message and returns, leaving the dialog open with nothing
				// saved.
				if (name.Length == 0)
				{
					FrmMessage.ShowFor(this, ref m_pMessageForm, m_pMultiLang, this.Text, getText("FrmSaveProfile.msgEmptyName"), false);
					return;
				}
				// The comparison ignores case, so typing "home" counts as overwriting a stored
				// "Home".
				isProfilenameOverwrite = m_pPfMgrAPI.getProfileNames(m_ProfileDatabasePath).Exists(n => string.Compare(n, name, true) == 0);
				// Declining the prompt keeps the dialog open for another name; answering Yes falls
				// through to the save.
				if (isProfilenameOverwrite && FrmMessage.ShowFor(this, ref m_pMessageForm, m_pMultiLang, this.Text, getText("FrmSaveProfile.msgOverwrite"), true) != DialogResult.Yes)
					return;
			}
			fixed (char* szName = name)
			{
				// The name is copied into the first 64 characters of the block; Edit1's MaxLength
				// of 63 leaves room for the terminator.
				NativeMethods.wcscpy_s((char*)m_pCurrProfile, 64, szName);
				// A profile with that name is updated in place; when modifyProfileData returns
				// false, the block is added as a new entry.
				if (!m_pPfMgrAPI.modifyProfileData(m_ProfileDatabasePath, szName, m_pCurrProfile))
					m_pPfMgrAPI.addProfileData(m_ProfileDatabasePath, m_pCurrProfile);
			}
			isShow = false;
			m_isOKPressed = true;
			Close();
		}

		private void RBSave2CurrProfile_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both option handlers mirror each other, so the name field is enabled exactly when
			// the new-name option is checked.
			if (this.RBSave2CurrProfile.Checked)
			{
				this.lblProfileName.Enabled = false;
				this.Edit1.Enabled = false;
			}
			else
			{
				this.lblProfileName.Enabled = true;
				this.Edit1.Enabled = true;
			}
		}

		private void RBSave2NewProfile_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.RBSave2NewProfile.Checked)
			{
				this.lblProfileName.Enabled = true;
				this.Edit1.Enabled = true;
			}
			else
			{
				this.lblProfileName.Enabled = false;
				this.Edit1.Enabled = false;
			}
		}

		private void btnNoCancel_Click(object sender, System.EventArgs e)
		{
			isShow = false;
			m_isOKPressed = false;
			Close();
		}

		private void initUI()
		{
			Point point1 = Edit1.Location;
			Point point2 = lblProfileName.Location;
			Size size = lblProfileName.Size;

			// Places the name box 2 pixels after the label's AutoSize width; with the designer
			// values of X 42 and width 37 it lands at X 81, which is why initText has to run
			// first.
			point1.X = point2.X + size.Width + 2;
			Edit1.Location = point1;
		}
	}
}
