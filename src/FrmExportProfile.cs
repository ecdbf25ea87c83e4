/*
 * Lets the user pick stored profiles and write them to a file, optionally protected by a password.
 * The constructor builds the controls, fills in the localized text and then places the controls
 * whose positions depend on label widths. It then reads the profile names from the profile
 * database through a native path buffer, which stays allocated until Dispose. The Export button is
 * enabled only while a file name is entered and at least one profile is checked, and three
 * handlers recompute that condition. Export checks the password pair, passes the checked names to
 * the profile API and closes the form.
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
	public class FrmExportProfile : Acer.Empowering.Windows.Forms.Dialog
	{
		private CMultiLang m_pMultiLang;
		
		private PfMgrAPI m_pPfMgrAPI;

		/// <summary>
		/// Unmanaged 512-byte buffer, room for 256 UTF-16 characters since a C# char is two bytes,
		/// holding the profile database path; it is passed as char* to both the name query and the
		/// export call and freed in Dispose.
		/// </summary>
		private IntPtr m_ProfileDatabasePath;
		
		private string fileName;

		/// <summary>
		/// Message box passed by reference to FrmMessage.ShowFor, so OnFormClosing can close
		/// whatever box is still open.
		/// </summary>
		private FrmMessage m_pMessageForm;

		private Wlan.WlanMgr pWLAN;
		private bool m_bWLANCardAvailable;
		private bool m_bIsAspire;

		private System.ComponentModel.Container components = null;
		private Acer.Empowering.Windows.Forms.CheckedListBox lstProfile;
		private Acer.Empowering.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Acer.Empowering.Windows.Forms.TextBox txtConfirmPassword;
		private Acer.Empowering.Windows.Forms.TextBox txtPassword;
		private Acer.Empowering.Windows.Forms.CheckBox cbPassword;
		private Acer.Empowering.Windows.Forms.TextBox txtFileName;
		private Acer.Empowering.Windows.Forms.Label lblConfirmPassword;
		private Acer.Empowering.Windows.Forms.Label lblSaveTo;
		private Acer.Empowering.Windows.Forms.Button btnCancel;
		private Acer.Empowering.Windows.Forms.Button btnExport;
		private Acer.Empowering.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.SaveFileDialog SaveDialog_Export;

		public FrmExportProfile(CMultiLang MultiLangObj)
		{
			m_pMultiLang = MultiLangObj;
			InitializeComponent();
			initText();
			initUI();
			// The WLAN manager is started here and stopped in OnClosed; its Init result is kept in
			// m_bWLANCardAvailable.
			pWLAN = new Wlan.WlanMgr();
			m_bWLANCardAvailable = pWLAN.Init();
			m_pPfMgrAPI = new PfMgrAPI();
			// Order matters: FormatProfileDatabasePath must fill the buffer before getProfileNames
			// reads it, and lstProfile must already exist from InitializeComponent.
			m_ProfileDatabasePath = Marshal.AllocHGlobal(512);
			unsafe
			{
				NativeMethods.FormatProfileDatabasePath((char*)m_ProfileDatabasePath);
				foreach (string name in m_pPfMgrAPI.getProfileNames((char*)m_ProfileDatabasePath))
					this.lstProfile.Items.Add(name);
			}
		}

		private void InitializeComponent()
		{
			Color foreColor = Color.FromArgb(3, 62, 104);
			Font font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			Font boldFont = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmExportProfile));
			this.components = new System.ComponentModel.Container();
			this.lblTitle = new Acer.Empowering.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lstProfile = new Acer.Empowering.Windows.Forms.CheckedListBox();
			this.lblSaveTo = new Acer.Empowering.Windows.Forms.Label();
			this.txtFileName = new Acer.Empowering.Windows.Forms.TextBox();
			this.btnSelect = new Acer.Empowering.Windows.Forms.Button();
			this.cbPassword = new Acer.Empowering.Windows.Forms.CheckBox();
			this.txtPassword = new Acer.Empowering.Windows.Forms.TextBox();
			this.lblConfirmPassword = new Acer.Empowering.Windows.Forms.Label();
			this.txtConfirmPassword = new Acer.Empowering.Windows.Forms.TextBox();
			this.btnExport = new Acer.Empowering.Windows.Forms.Button();
			this.btnCancel = new Acer.Empowering.Windows.Forms.Button();
			this.SaveDialog_Export = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = boldFont;
			this.lblTitle.ForeColor = foreColor;
			this.lblTitle.Location = new Point(20, 16);
			this.pictureBox1.BackColor = Color.FromArgb(160, 180, 200);
			this.pictureBox1.Location = new Point(120, 24);
			this.pictureBox1.Size = new Size(300, 2);
			this.lstProfile.CheckOnClick = true;
			this.lstProfile.Font = font;
			this.lstProfile.ForeColor = foreColor;
			this.lstProfile.Location = new Point(20, 40);
			this.lstProfile.Size = new Size(400, 120);
			this.lstProfile.ItemCheck += new ItemCheckEventHandler(this.lstProfile_ItemCheck);
			this.lstProfile.SelectedIndexChanged += new EventHandler(this.lstProfile_SelectedIndexChanged);
			this.lblSaveTo.AutoSize = true;
			this.lblSaveTo.Font = font;
			this.lblSaveTo.ForeColor = foreColor;
			this.lblSaveTo.Location = new Point(20, 176);
			this.txtFileName.Font = font;
			this.txtFileName.Location = new Point(100, 174);
			this.txtFileName.Size = new Size(226, 21);
			this.txtFileName.TextChanged += new EventHandler(this.txtFileName_TextChanged);
			this.btnSelect.AutoResizeWithText = true;
			this.btnSelect.Font = boldFont;
			this.btnSelect.Location = new Point(333, 172);
			this.btnSelect.Size = new Size(87, 26);
			this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
			this.cbPassword.AutoResize = true;
			this.cbPassword.Font = font;
			this.cbPassword.ForeColor = foreColor;
			this.cbPassword.Location = new Point(20, 210);
			this.cbPassword.CheckedChanged += new EventHandler(this.cbPassword_CheckedChanged);
			this.txtPassword.Enabled = false;
			this.txtPassword.Font = font;
			this.txtPassword.Location = new Point(180, 208);
			this.txtPassword.MaxLength = 63;
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new Size(160, 21);
			this.lblConfirmPassword.AutoSize = true;
			this.lblConfirmPassword.Font = font;
			this.lblConfirmPassword.ForeColor = foreColor;
			this.lblConfirmPassword.Location = new Point(38, 238);
			this.txtConfirmPassword.Enabled = false;
			this.txtConfirmPassword.Font = font;
			this.txtConfirmPassword.Location = new Point(180, 236);
			this.txtConfirmPassword.MaxLength = 63;
			this.txtConfirmPassword.PasswordChar = '*';
			this.txtConfirmPassword.Size = new Size(160, 21);
			this.btnExport.AutoResizeWithText = true;
			this.btnExport.Enabled = false;
			this.btnExport.Font = boldFont;
			this.btnExport.Location = new Point(204, 276);
			this.btnExport.Size = new Size(105, 26);
			this.btnExport.Click += new EventHandler(this.btnExport_Click);
			this.btnCancel.AutoResizeWithText = true;
			this.btnCancel.Font = boldFont;
			this.btnCancel.Location = new Point(315, 276);
			this.btnCancel.Size = new Size(105, 26);
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.SaveDialog_Export.DefaultExt = "pf";
			this.CaptionIcon = (Bitmap)resources.GetObject("$this.CaptionIcon");
			this.ClientSize = new Size(440, 316);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.pictureBox1, this.lstProfile, this.lblSaveTo, this.txtFileName, this.btnSelect,
				this.cbPassword, this.txtPassword, this.lblConfirmPassword, this.txtConfirmPassword, this.btnExport, this.btnCancel });
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "FrmExportProfile";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Sets each caption from the language object by its tag; this must run before initUI,
		/// because the AutoSize labels and check box take their widths from this text and initUI
		/// places the other controls from those widths.
		/// </summary>
		private void initText()
		{
			this.Text = getText("FrmExportProfile");
			this.lblTitle.Text = getText("FrmExportProfile.lblTitle");
			this.lblSaveTo.Text = getText("FrmExportProfile.lblSaveTo");
			this.btnSelect.Text = getText("FrmExportProfile.btnSelect");
			this.cbPassword.Text = getText("FrmExportProfile.cbPassword");
			this.lblConfirmPassword.Text = getText("FrmExportProfile.lblConfirmPassword");
			this.btnExport.Text = getText("FrmExportProfile.btnExport");
			this.btnCancel.Text = getText("FrmExportProfile.btnCancel");
			this.SaveDialog_Export.Filter = getText("FrmExportProfile.SaveDialog_Export");
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// Only OK copies the chosen path; assigning Text raises txtFileName_TextChanged, which
			// re-checks the Export button.
			if (this.SaveDialog_Export.ShowDialog(this) == DialogResult.OK)
				this.txtFileName.Text = this.SaveDialog_Export.FileName;
		}

		/// <summary>
		/// With a password, it and its confirmation must be equal and not empty; the checked
		/// profiles are then written to the file.
		/// </summary>
		private unsafe void btnExport_Click(object sender, System.EventArgs e)
		{
			// Without the check box the password is an empty string, and the export call receives
			// it unchanged.
			string password = this.cbPassword.Checked ? this.txtPassword.Text : "";
			// With the box checked, "abc" against "abd" fails, and so does an empty pair, because
			// a zero length is rejected before the comparison.
			if (this.cbPassword.Checked && (password.Length == 0 || password != this.txtConfirmPassword.Text))
			{
				FrmMessage.ShowFor(this, ref m_pMessageForm, m_pMultiLang, this.Text, getText("FrmExportProfile.msgPassword"), false);
				return;
			}
			// The names are the displayed strings of the checked items, in list order.
			List<string> names = new List<string>();
			foreach (object item in this.lstProfile.CheckedItems)
				names.Add(item.ToString());
			fileName = this.txtFileName.Text;
			// The path is passed as typed; the save dialog's default "pf" extension applies only
			// to names picked through btnSelect.
			m_pPfMgrAPI.exportProfileData((char*)m_ProfileDatabasePath, fileName, names, password);
			Close();
		}

		private string getText (string tag)
		{
			return m_pMultiLang.getText(tag);
		}

		/// <summary>
		/// Disposes the form directly, which also frees the native path buffer.
		/// </summary>
		public void ClosePage()
		{
			this.Dispose(true);
		}	

		/// <summary>
		/// components is always created in InitializeComponent, so a disposing call frees the path
		/// buffer here; a finalizer call, where disposing is false, leaves it alone.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				Marshal.FreeHGlobal(m_ProfileDatabasePath);
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Closes an open message box first so it does not outlive this form.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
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
		/// Export needs both a non-empty file name and one or more checked profiles, the same rule
		/// the two list handlers apply.
		/// </summary>
		private void txtFileName_TextChanged(object sender, System.EventArgs e)
		{
			if( this.txtFileName.Text.Length != 0 && this.lstProfile.CheckedIndices.Count != 0)
				this.btnExport.Enabled = true;
			else
				this.btnExport.Enabled = false;
		}

		private void cbPassword_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.cbPassword.Checked == true)
			{
				this.txtPassword.Enabled = true;
				this.txtConfirmPassword.Enabled = true;
			}
			else
			{
				this.txtPassword.Enabled = false;
				this.txtConfirmPassword.Enabled = false;
			}
		}

		/// <summary>
		/// Runs after initText so widths reflect the localized text; e.g. a 80 px title at X 20
		/// puts the rule at X 103 with width 20 + 400 + 8 - 103 = 325, ending 8 px past the list.
		/// </summary>
		private void initUI()
		{
			Point pw;

			pw = this.pictureBox1.Location;
			pw.X = this.lblTitle.Location.X + this.lblTitle.Size.Width + 3;
			this.pictureBox1.Location = pw;

			Size sz;
			sz = this.pictureBox1.Size;
			sz.Width = this.lstProfile.Location.X + this.lstProfile.Size.Width + 8 - pictureBox1.Location.X;
			this.pictureBox1.Size = sz;

			pw = this.txtFileName.Location;
			pw.X = this.lblSaveTo.Location.X + this.lblSaveTo.Size.Width + 2;
			this.txtFileName.Location = pw;

			pw = this.btnSelect.Location;
			pw.X = this.txtFileName.Location.X + this.txtFileName.Size.Width + 7;
			this.btnSelect.Location = pw;

			// Both password boxes sit 7 px right of whichever is wider, the check box or the
			// confirm label, and share one X so they stay aligned.
			if(this.cbPassword.Size.Width + this.cbPassword.Location.X > this.lblConfirmPassword.Location.X + this.lblConfirmPassword.Size.Width)
			{
				pw = this.txtPassword.Location;
				pw.X = this.cbPassword.Location.X + this.cbPassword.Size.Width + 7;
				this.txtPassword.Location = pw;

				pw = this.txtConfirmPassword.Location;
				pw.X = this.txtPassword.Location.X;
				this.txtConfirmPassword.Location = pw;
			}
			else
			{		
				pw = this.txtPassword.Location;
				pw.X = this.lblConfirmPassword.Location.X + this.lblConfirmPassword.Size.Width + 7;
				this.txtPassword.Location = pw;

				pw = this.txtConfirmPassword.Location;
				pw.X = this.txtPassword.Location.X;
				this.txtConfirmPassword.Location = pw;
			}			
		}

		private void lstProfile_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// ItemCheck comes before the item's state changes, so the count takes its new state.
			int checkedCount = this.lstProfile.CheckedIndices.Count + (e.NewValue == CheckState.Checked ? 1 : 0) - (e.CurrentValue == CheckState.Checked ? 1 : 0);
			if( this.txtFileName.Text.Length != 0 && checkedCount > 0)
				this.btnExport.Enabled = true;
			else
				this.btnExport.Enabled = false;
		}

		/// <summary>
		/// Recomputes the Export rule from the current checked count whenever the selection moves.
		/// </summary>
		private void lstProfile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( this.txtFileName.Text.Length != 0 && this.lstProfile.CheckedIndices.Count > 0)
				this.btnExport.Enabled = true;
			else
				this.btnExport.Enabled = false;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}

}
