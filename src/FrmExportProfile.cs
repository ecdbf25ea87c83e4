using System;
using eNet.MultiLang;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace eNet
{
	public class FrmExportProfile : Acer.Empowering.Windows.Forms.Dialog
	{
		private CMultiLang m_pMultiLang;
		
		private PfMgrAPI m_pPfMgrAPI;

		private IntPtr m_ProfileDatabasePath;
		
		private string fileName;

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

		private string getText (string tag)
		{
			return m_pMultiLang.getText(tag);
		}

		public void ClosePage()
		{
			this.Dispose(true);
		}	

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				// Frees the database path only on an explicit dispose while components exist.
				NativeMethods.bkj(m_ProfileDatabasePath);
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Closes any open message form before this one closes.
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

		private void txtFileName_TextChanged(object sender, System.EventArgs e)
		{
			// Export needs both a file name and at least one checked entry; the item-check and
			// selection handlers apply the same rule.
			if( this.txtFileName.Text.Length != 0 && this.lstProfile.CheckedIndices.Count != 0)
				this.btnExport.Enabled = true;
			else
				this.btnExport.Enabled = false;
		}

		private void cbPassword_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both password boxes follow the checkbox together; when it is cleared, their text
			// stays but they are disabled.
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

		private void initUI()
		{
			Point pw;

			pw = this.pictureBox1.Location;
			pw.X = this.lblTitle.Location.X + this.lblTitle.Size.Width + 3;
			this.pictureBox1.Location = pw;

			Size sz;
			sz = this.pictureBox1.Size;
			// Stretches the picture from its new left edge to 8 px past the list's right edge.
			sz.Width = this.lstProfile.Location.X + this.lstProfile.Size.Width + 8 - pictureBox1.Location.X;
			this.pictureBox1.Size = sz;

			pw = this.txtFileName.Location;
			pw.X = this.lblSaveTo.Location.X + this.lblSaveTo.Size.Width + 2;
			this.txtFileName.Location = pw;

			// Runs after the file box is moved, so the button stays 7 px to its right.
			pw = this.btnSelect.Location;
			pw.X = this.txtFileName.Location.X + this.txtFileName.Size.Width + 7;
			this.btnSelect.Location = pw;

			// The password boxes align after whichever is wider, the checkbox or the confirm
			// label, plus a 7 px gap, so neither overlaps them.
			if(this.cbPassword.Size.Width + this.cbPassword.Location.X > this.lblConfirmPassword.Location.X + this.lblConfirmPassword.Size.Width)
			{
				pw = this.txtPassword.Location;
				pw.X = this.cbPassword.Location.X + this.cbPassword.Size.Width + 7;
				this.txtPassword.Location = pw;

				pw = this.txtConfirmPassword.Location;
				// The confirm box always shares the password box's X so the two stay in one
				// column.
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
			if( this.txtFileName.Text.Length != 0 && this.lstProfile.CheckedIndices.Count > 0)
				this.btnExport.Enabled = true;
			else
				this.btnExport.Enabled = false;
		}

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
