/*
 * Reads the profile names stored in an export file and imports the checked ones into the profile
 * database. On construction it allocates and fills the database path buffer. It then asks the main
 * window for the active profile's name with a window message carrying this form's handle; the
 * answer arrives as message 1300 in WndProc and is kept as a pointer. Choosing a file lists its
 * profiles, after a password prompt when the file has one. Import passes the checked names and the
 * stored file path to the profile API, and isActiveProfileModified tells the caller whether the
 * active profile was among them.
 */
using System;
using eNet.MultiLang;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eNet
{
	public class FrmImportProfile : Acer.Empowering.Windows.Forms.Dialog
	{
		private CMultiLang m_pMultiLang;
		
		private PfMgrAPI m_pPfMgrAPI;

		private IntPtr m_ProfileDatabasePath;
		/// <summary>
		/// Main window handle, the target of the request sent in getActiveProfileName.
		/// </summary>
		private IntPtr hwdMainUI;
		/// <summary>
		/// Pointer taken from the LParam of message 1300 and read as a UTF-16 string at import
		/// time; it stays zero until that message arrives.
		/// </summary>
		private IntPtr m_activeProfileName;

		/// <summary>
		/// This form's window handle as an int, sent to the main window as the LParam of the
		/// request.
		/// </summary>
		private int myhandle;
		/// <summary>
		/// Unmanaged UTF-16 copy of the accepted file path, replaced for each accepted file and
		/// freed in Dispose.
		/// </summary>
		private IntPtr c_FileName;

		private FrmMessage m_pMessageForm;
		private FrmPassword m_pPasswordForm;

		private bool isModifyActiveProfile = false;		
		private bool m_bWLANCardAvailable;
		private bool m_bIsAspire;
		private Wlan.WlanMgr pWLAN;
		
		private System.ComponentModel.Container components = null;
		private Acer.Empowering.Windows.Forms.CheckedListBox CLB_Profile;
		private Acer.Empowering.Windows.Forms.TextBox FileName;
		private Acer.Empowering.Windows.Forms.Button btnCancel;
		private Acer.Empowering.Windows.Forms.Button btnImport;
		private Acer.Empowering.Windows.Forms.Button btnSelect;
		private Acer.Empowering.Windows.Forms.Label lblSelectProfile;
		private Acer.Empowering.Windows.Forms.Label lblSelectFile;
		private Acer.Empowering.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.OpenFileDialog OpenDialog_Import;

		public unsafe FrmImportProfile(CMultiLang MultiLangObj, HWND__* hwdMainUI)
		{
			m_pMultiLang = MultiLangObj;
			this.hwdMainUI = (IntPtr)hwdMainUI;
			InitializeComponent();
			initText();
			initUI();
			pWLAN = new Wlan.WlanMgr();
			m_bWLANCardAvailable = pWLAN.Init();
			m_pPfMgrAPI = new PfMgrAPI();
			m_ProfileDatabasePath = Marshal.AllocHGlobal(512);
			NativeMethods.FormatProfileDatabasePath((char*)m_ProfileDatabasePath);
			// Reading Handle creates the window if it does not exist yet, so the handle sent to
			// the main window is valid.
			myhandle = (int)this.Handle;
			getActiveProfileName();
		}

		private void InitializeComponent()
		{
			Color foreColor = Color.FromArgb(3, 62, 104);
			Font font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			Font boldFont = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmImportProfile));
			this.components = new System.ComponentModel.Container();
			this.lblTitle = new Acer.Empowering.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblSelectFile = new Acer.Empowering.Windows.Forms.Label();
			this.FileName = new Acer.Empowering.Windows.Forms.TextBox();
			this.btnSelect = new Acer.Empowering.Windows.Forms.Button();
			this.lblSelectProfile = new Acer.Empowering.Windows.Forms.Label();
			this.CLB_Profile = new Acer.Empowering.Windows.Forms.CheckedListBox();
			this.btnImport = new Acer.Empowering.Windows.Forms.Button();
			this.btnCancel = new Acer.Empowering.Windows.Forms.Button();
			this.OpenDialog_Import = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = boldFont;
			this.lblTitle.ForeColor = foreColor;
			this.lblTitle.Location = new Point(20, 16);
			this.pictureBox1.BackColor = Color.FromArgb(160, 180, 200);
			this.pictureBox1.Location = new Point(120, 24);
			this.pictureBox1.Size = new Size(300, 2);
			this.lblSelectFile.AutoSize = true;
			this.lblSelectFile.Font = font;
			this.lblSelectFile.ForeColor = foreColor;
			this.lblSelectFile.Location = new Point(20, 46);
			this.FileName.Font = font;
			this.FileName.Location = new Point(100, 44);
			this.FileName.ReadOnly = true;
			this.FileName.Size = new Size(226, 21);
			this.btnSelect.AutoResizeWithText = true;
			this.btnSelect.Font = boldFont;
			this.btnSelect.Location = new Point(333, 42);
			this.btnSelect.Size = new Size(87, 26);
			this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
			this.lblSelectProfile.AutoSize = true;
			this.lblSelectProfile.Font = font;
			this.lblSelectProfile.ForeColor = foreColor;
			this.lblSelectProfile.Location = new Point(20, 80);
			this.CLB_Profile.CheckOnClick = true;
			this.CLB_Profile.Font = font;
			this.CLB_Profile.ForeColor = foreColor;
			this.CLB_Profile.Location = new Point(20, 100);
			this.CLB_Profile.Size = new Size(400, 140);
			this.CLB_Profile.SelectedIndexChanged += new EventHandler(this.CLB_Profile_SelectedIndexChanged);
			this.btnImport.AutoResizeWithText = true;
			this.btnImport.Enabled = false;
			this.btnImport.Font = boldFont;
			this.btnImport.Location = new Point(204, 256);
			this.btnImport.Size = new Size(105, 26);
			this.btnImport.Click += new EventHandler(this.btnImport_Click);
			this.btnCancel.AutoResizeWithText = true;
			this.btnCancel.Font = boldFont;
			this.btnCancel.Location = new Point(315, 256);
			this.btnCancel.Size = new Size(105, 26);
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.OpenDialog_Import.CheckFileExists = true;
			this.CaptionIcon = (Bitmap)resources.GetObject("$this.CaptionIcon");
			this.ClientSize = new Size(440, 296);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.pictureBox1, this.lblSelectFile, this.FileName, this.btnSelect,
				this.lblSelectProfile, this.CLB_Profile, this.btnImport, this.btnCancel });
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "FrmImportProfile";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void initText()
		{
			this.Text = getText("FrmImportProfile");
			this.lblTitle.Text = getText("FrmImportProfile.lblTitle");
			this.lblSelectFile.Text = getText("FrmImportProfile.lblSelectFile");
			this.btnSelect.Text = getText("FrmImportProfile.btnSelect");
			this.lblSelectProfile.Text = getText("FrmImportProfile.lblSelectProfile");
			this.btnImport.Text = getText("FrmImportProfile.btnImport");
			this.btnCancel.Text = getText("FrmImportProfile.btnCancel");
			// Uses the export dialog's filter tag, so both dialogs offer the same file types.
			this.OpenDialog_Import.Filter = getText("FrmExportProfile.SaveDialog_Export");
		}

		/// <summary>
		/// The profiles of the chosen file fill the list; a protected file first asks its password,
		/// and a wrong one leaves the list empty.
		/// </summary>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			if (this.OpenDialog_Import.ShowDialog(this) != DialogResult.OK)
				return;
			this.FileName.Text = this.OpenDialog_Import.FileName;
			// The list is cleared and Import disabled before the file is read, so a cancelled or
			// wrong password leaves nothing to import.
			this.CLB_Profile.Items.Clear();
			this.btnImport.Enabled = false;
			string password;
			List<string> names = m_pPfMgrAPI.getExportProfileNames(this.FileName.Text, out password);
			if (password.Length != 0)
			{
				// The password form is disposed and the field nulled before any early return, so
				// OnFormClosing never closes a disposed form.
				m_pPasswordForm = new FrmPassword(m_pMultiLang);
				bool isOK = m_pPasswordForm.ShowDialog(this) == DialogResult.OK;
				string typed = m_pPasswordForm.getPassword();
				m_pPasswordForm.Dispose();
				m_pPasswordForm = null;
				if (!isOK)
					return;
				// Exact, case-sensitive comparison with the password stored in the file.
				if (typed != password)
				{
					FrmMessage.ShowFor(this, ref m_pMessageForm, m_pMultiLang, this.Text, getText("FrmImportProfile.msgWrongPassword"), false);
					return;
				}
			}
			// Frees the previous file's copy before storing the new one.
			if (c_FileName != IntPtr.Zero)
				Marshal.FreeHGlobal(c_FileName);
			c_FileName = Marshal.StringToHGlobalUni(this.FileName.Text);
			foreach (string name in names)
				this.CLB_Profile.Items.Add(name);
		}

		/// <summary>
		/// The checked profiles go into the database, each replacing the one of its name; replacing
		/// the active profile is remembered for the caller.
		/// </summary>
		private unsafe void btnImport_Click(object sender, System.EventArgs e)
		{
			List<string> names = new List<string>();
			foreach (object item in this.CLB_Profile.CheckedItems)
				names.Add(item.ToString());
			string activeName = m_activeProfileName == IntPtr.Zero ? null : Marshal.PtrToStringUni(m_activeProfileName);
			// The match ignores case; if no active name was received, activeName is null and no
			// name matches.
			isModifyActiveProfile = names.Exists(name => string.Compare(name, activeName, true) == 0);
			m_pPfMgrAPI.importProfileData((char*)m_ProfileDatabasePath, Marshal.PtrToStringUni(c_FileName), names);
			// Setting DialogResult closes the modal dialog and reports OK to the caller.
			this.DialogResult = DialogResult.OK;
		}

		public string getText (string tag)
		{
			return m_pMultiLang.getText(tag);
		}

		public void ClosePage()
		{
			this.Dispose(true);
		}

		public bool isActiveProfileModified()
		{
			return isModifyActiveProfile;
		}

		/// <summary>
		/// Sends message 1301 with this form's handle as LParam; the reply is handled as message
		/// 1300 in WndProc.
		/// </summary>
		public void getActiveProfileName()
		{
            NativeMethods.SendMessageW(hwdMainUI, 1301, 0, myhandle);
		}

		/// <summary>
		/// components is always set in InitializeComponent, so a disposing call frees both native
		/// buffers here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				Marshal.FreeHGlobal(m_ProfileDatabasePath);
				if (c_FileName != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(c_FileName);
				}
				components.Dispose();
			}
            base.Dispose(disposing);
		}


		protected override void OnFormClosing(FormClosingEventArgs e)
		{

			if( m_pPasswordForm != null)
			{
				m_pPasswordForm.Close();
			}

			if( m_pMessageForm != null)
			{
				m_pMessageForm.Close();
			}
			
			base.OnFormClosing(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			if (pWLAN != null)
			{
				pWLAN.Uninit();
			}

			base.OnClosed (e);
		}

		/// <summary>
		/// Message 1300 is handled here and never reaches the base handler; every other message
		/// goes through.
		/// </summary>
		protected override void WndProc(ref Message pMsg)
		{
			System.IntPtr profileName = pMsg.LParam;

			if(pMsg.Msg == 1300)
			{
				m_activeProfileName = profileName;
				return;
			}
			else
			{
				base.WndProc(ref pMsg);
			}
		}


		/// <summary>
		/// Example: with the file box at X 130, a 87 px button and a form width of 446, 130 + 226 +
		/// 87 + 17 = 460 &gt; 446, so the box shrinks to 446 - 87 - 130 - 27 = 202 and the button
		/// moves to X 339.
		/// </summary>
		private void initUI()
		{
			Point pw;

			pw = this.pictureBox1.Location;
			pw.X = this.lblTitle.Location.X + this.lblTitle.Size.Width + 3;
			this.pictureBox1.Location = pw;

			Size sz;
			sz = this.pictureBox1.Size;
			sz.Width = this.CLB_Profile.Location.X + this.CLB_Profile.Size.Width + 8 - pictureBox1.Location.X;
			this.pictureBox1.Size = sz;

			pw = this.FileName.Location;
			pw.X = this.lblSelectFile.Location.X + this.lblSelectFile.Size.Width + 2;
			this.FileName.Location = pw;

			if (this.FileName.Location.X + this.FileName.Size.Width + this.btnSelect.Size.Width + 17 > this.Size.Width)
			{
				sz = this.FileName.Size;
				sz.Width = this.Size.Width + sz.Width + (-10 - (this.FileName.Size.Width + this.btnSelect.Size.Width + this.FileName.Location.X + 17) );
				this.FileName.Size = sz;
			}

			pw = this.btnSelect.Location;
			pw.X = this.FileName.Location.X + this.FileName.Size.Width + 7;
			this.btnSelect.Location = pw;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Import is enabled while at least one item is checked, checked at each selection change.
		/// </summary>
		private void CLB_Profile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.CLB_Profile.CheckedItems.Count > 0)
				this.btnImport.Enabled = true;
			else
				this.btnImport.Enabled = false;
		}
	}
}
