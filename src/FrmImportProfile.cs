using System;
using eNet.MultiLang;
using System.Drawing;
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
		private IntPtr hwdMainUI;
		private IntPtr m_activeProfileName;

		private int myhandle;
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

		public void getActiveProfileName()
		{
            // Sends the window handle held in myhandle, so the reply message reaches WndProc.
            NativeMethods.SendMessageW(hwdMainUI, 1301, 0, myhandle);
		}

		protected override void Dispose( bool disposing )
		{
			// Releases the database path and the file-name buffer only on an explicit dispose
			// while components exist; the finalizer path frees neither.
			if( disposing && components != null )
			{
				NativeMethods.bkj(m_ProfileDatabasePath);
				if (c_FileName != IntPtr.Zero)
				{
					// The buffer comes from the unmanaged heap and is freed here once; a zero
					// handle means nothing was allocated.
					Marshal.FreeHGlobal(c_FileName);
				}
				components.Dispose();
			}
            base.Dispose(disposing);
		}


		/// <summary>
		/// Closes child dialogs first so none stays open after this form goes away.
		/// </summary>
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
			// Uninit runs after the form has closed, and only if the WLAN manager was created.
			if (pWLAN != null)
			{
				pWLAN.Uninit();
			}

			base.OnClosed (e);
		}

		/// <summary>
		/// Message 1300 carries a profile name pointer in LParam; it is stored and not passed on to
		/// the base handler.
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


		private void initUI()
		{
			Point pw;

			// Moves the picture 3 px past the title text, so a longer title shifts it right.
			pw = this.pictureBox1.Location;
			pw.X = this.lblTitle.Location.X + this.lblTitle.Size.Width + 3;
			this.pictureBox1.Location = pw;

			Size sz;
			sz = this.pictureBox1.Size;
			// Stretches the picture from its new left edge to 8 px past the list's right edge;
			// this depends on the move just above.
			sz.Width = this.CLB_Profile.Location.X + this.CLB_Profile.Size.Width + 8 - pictureBox1.Location.X;
			this.pictureBox1.Size = sz;

			pw = this.FileName.Location;
			pw.X = this.lblSelectFile.Location.X + this.lblSelectFile.Size.Width + 2;
			this.FileName.Location = pw;

			// Shrinks the file box only when the box, the button and a 17 px margin would pass the
			// form's right edge; otherwise the designer width stays.
			if (this.FileName.Location.X + this.FileName.Size.Width + this.btnSelect.Size.Width + 17 > this.Size.Width)
			{
				sz = this.FileName.Size;
				// Reduces to Size.Width - X - btnSelect.Width - 27, so the button's right edge
				// ends 20 px inside the form. Example: Size.Width 460, X 100, button 80 gives
				// width 253.
				sz.Width = this.Size.Width + sz.Width + (-10 - (this.FileName.Size.Width + this.btnSelect.Size.Width + this.FileName.Location.X + 17) );
				this.FileName.Size = sz;
			}

			// Must run after the resize above so the button follows the final box width, 7 px to
			// its right.
			pw = this.btnSelect.Location;
			pw.X = this.FileName.Location.X + this.FileName.Size.Width + 7;
			this.btnSelect.Location = pw;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void CLB_Profile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Import is possible only while at least one item is checked.
			if(this.CLB_Profile.CheckedItems.Count > 0)
				this.btnImport.Enabled = true;
			else
				this.btnImport.Enabled = false;
		}
	}
}
