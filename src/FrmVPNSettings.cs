#undef AutoGenFormLangFile
using System;
using eNet.MultiLang;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using Microsoft.Win32;

using Acer.Empowering.Windows.Forms;

namespace eNet
{
	/// <summary>
	/// Summary description for FrmVPNSettings.
	/// </summary>
	public partial class FrmVPNSettings : Dialog
	{
		/// <summary>
		/// Disposed in Dispose(bool) together with the designer-created components.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private Acer.Empowering.Windows.Forms.Panel panel1;
        private Acer.Empowering.Windows.Forms.Button btnOK;
        private Acer.Empowering.Windows.Forms.Button btnCancel;
        private Acer.Empowering.Windows.Forms.Button btnVPNRemove;
        private Acer.Empowering.Windows.Forms.Button btnVPNEdit;
        private Acer.Empowering.Windows.Forms.Button btnVPNAdd;
        private Acer.Empowering.Windows.Forms.Button btnSelectVPN;
        private Acer.Empowering.Windows.Forms.TextBox VPNProgram;
        private Acer.Empowering.Windows.Forms.RadioButton RBVPNProgram;
        private Acer.Empowering.Windows.Forms.RadioButton RBMSVPNProgram;
        private Acer.Empowering.Windows.Forms.CheckBox CBenableVPN;
        private System.Windows.Forms.PictureBox pictureBox8;
        private Acer.Empowering.Windows.Forms.Label lblVPNLocation;
        private Acer.Empowering.Windows.Forms.Label lblRASVPN;
        private Acer.Empowering.Windows.Forms.RadioListBox VPNList;
        private System.Windows.Forms.OpenFileDialog OpenDialog_Program1;

        private string caption;

        
        private CMultiLang m_pMultiLang;        
        private bool m_bIsAspire = false;
        private FrmMessage m_pMessageForm = null;

        private FrmAddRASConn m_pAddConnection = null;

        /// <summary>
        /// Disposes the form directly instead of going through Close, so OnFormClosing and its
        /// cleanup of child dialogs do not run here.
        /// </summary>
        public void ClosePage()
        {
            Dispose(true);
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// initPage runs before base.OnShown, so any Shown handlers already see the filled page.
        /// </summary>
        protected override void OnShown(EventArgs e) {
            initPage();
            base.OnShown(e);
        }

        /// <summary>
        /// Closes any open child dialog first so it does not outlive this form; the fields are
        /// copied to locals because the child handlers may set them to null.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e) {            
            FrmAddRASConn f = m_pAddConnection;
            if (f != null)
                f.Close();
            FrmMessage f2 = m_pMessageForm;
            if (f2 != null)
                f2.Close();            
            base.OnFormClosing(e);            
        }

        private void initUI()
        {
            Size sl;
            SizeF sf = new SizeF();            
            //CBenableVPN
            sl = this.CBenableVPN.Size;            
            // The width follows the measured text plus a 20 px margin; a measured width of 85.3
            // gives 86 + 20 = 106.
            sf = this.CBenableVPN.CreateGraphics().MeasureString(this.CBenableVPN.Text, this.CBenableVPN.Font);
            sl.Width = (int)Math.Ceiling(sf.Width) + 20;                                    
            this.CBenableVPN.Size = sl;
            //Line
            Point pl = this.pictureBox8.Location;
            // The separator line starts 3 px to the right of the resized check box.
            pl.X = CBenableVPN.Location.X + CBenableVPN.Size.Width + 3;
            this.pictureBox8.Location = pl;
            sl = this.pictureBox8.Size;
            // Stretches the line so its right end sits 20 px short of the panel width, counted
            // from the panel's X; with a panel 400 wide at X 10 and the line at X 150, the width
            // is 220.
            sl.Width = this.panel1.Size.Width + (-20 - pictureBox8.Location.X - panel1.Location.X);
            this.pictureBox8.Size = sl;
            //VPNProgram            
            pl = VPNProgram.Location;
            // The text box follows the label with a 2 px gap, so label width changes from
            // translated text do not overlap it.
            pl.X = lblVPNLocation.Location.X + lblVPNLocation.Size.Width + 2;
            this.VPNProgram.Location = pl;
            sl = VPNProgram.Size;
            // The right edge of the text box is aligned with the right edge of btnVPNRemove.
            sl.Width = this.btnVPNRemove.Size.Width +  (this.btnVPNRemove.Location.X - VPNProgram.Location.X);
            this.VPNProgram.Size = sl;
        }

        private string getText(string tag)
        {
            return m_pMultiLang.getText(tag);
        }
        #region Event Function Area

        private void CBenableVPN_CheckedChanged(object sender, EventArgs e)
        {
            // Turning VPN on always resets to built-in VPN mode, with the external program
            // controls off.
            if (this.CBenableVPN.Checked == true)
            {
                this.RBVPNProgram.Enabled = true;
                this.RBMSVPNProgram.Enabled = true;

                this.RBVPNProgram.Checked = false;
                this.RBMSVPNProgram.Checked = true;

                this.lblVPNLocation.Enabled = false;
                this.VPNProgram.Enabled = false;
                this.btnSelectVPN.Enabled = false;


                this.VPNList.Enabled = true;
                this.btnVPNAdd.Enabled = true;

                // Edit and Remove stay disabled until a list entry is selected.
                if (this.VPNList.SelectedIndex != -1)
                {
                    this.btnVPNEdit.Enabled = true;
                    this.btnVPNRemove.Enabled = true;
                }               
            }
            else
            {
                this.RBVPNProgram.Enabled = false;
                this.RBMSVPNProgram.Enabled = false;

                this.lblVPNLocation.Enabled = false;
                this.VPNProgram.Enabled = false;
                this.btnSelectVPN.Enabled = false;

                this.VPNList.Enabled = false;
                this.btnVPNAdd.Enabled = false;
                this.btnVPNEdit.Enabled = false;
                this.btnVPNRemove.Enabled = false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void VPNList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (VPNList.SelectedIndex != -1)
            {
                this.btnVPNRemove.Enabled = true;
                this.btnVPNEdit.Enabled = true;
            }
            else
            {
                this.btnVPNRemove.Enabled = false;
                this.btnVPNEdit.Enabled = false;
            }
        }

        /// <summary>
        /// The native buffers and the ANSI name below are freed only after the modal dialog
        /// returns, because the dialog is given strings read from them.
        /// </summary>
        private unsafe void btnVPNEdit_Click(object sender, EventArgs e)
        {
            if (VPNList.SelectedIndex != -1)
            {
                this.m_pAddConnection = new FrmAddRASConn(this.m_pMultiLang);

                // The sizes and flags passed to HeapAlloc must match what GetRasConnectionData
                // writes; the fixed byte offsets read below depend on the same layout.
                tagRASENTRYA* RasEntry = (tagRASENTRYA*)NativeMethods.HeapAlloc(NativeMethods.GetProcessHeap(), 8u, 2924u);
                tagRASCREDENTIALSA* RasCredentails = (tagRASCREDENTIALSA*)NativeMethods.HeapAlloc(NativeMethods.GetProcessHeap(), 12u, 540u);
                // The selected entry name is copied to unmanaged ANSI memory and released with
                // FreeHGlobal below.
                sbyte* RasEntryName = (sbyte*)Marshal.StringToHGlobalAnsi(VPNList.IndexOf(VPNList.SelectedIndex)).ToPointer();

                NativeMethods.GetRasConnectionData(RasEntryName, RasEntry, RasCredentails);

                this.m_pAddConnection.setType(3);
                // Each string is read from a fixed byte offset in the native buffers, so these
                // offsets must move with any change to those structures.
                this.m_pAddConnection.SetConnectionData(new string(RasEntryName), new string((sbyte*)RasEntry + 27), new string((sbyte*)RasCredentails + 8), new string((sbyte*)RasCredentails + 265));

                this.m_pAddConnection.SetMode(1);
                // ShowDialog blocks, so the buffers stay allocated for the whole edit.
                this.m_pAddConnection.ShowDialog(this);

                NativeMethods.FreeRasEntry(RasEntry);
                NativeMethods.FreeRasCredentails(RasCredentails);
                Marshal.FreeHGlobal(new IntPtr(RasEntryName));
                // Cleared so OnFormClosing does not try to close a dialog that has already
                // finished.
                this.m_pAddConnection = null;
            }
        }

        private void btnVPNAdd_Click(object sender, EventArgs e)
        {
            this.m_pAddConnection = new FrmAddRASConn(this.m_pMultiLang);
            m_pAddConnection.setType(3);
            this.m_pAddConnection.SetMode(0);
            this.m_pAddConnection.ShowDialog(this);
            // On success the list is reloaded so the new entry appears, then it is selected by an
            // exact, case-sensitive name match; if no match is found, index -1 clears the
            // selection.
            if (this.m_pAddConnection.GetisOK())
            {
                initVPNList();
                int selectIndex = -1;
                string addentryname = this.m_pAddConnection.getPhoneBookName();
                for (int i = 0; i < VPNList.Count; i ++)
                {
                    if (string.Compare(addentryname, VPNList.IndexOf(i)) == 0)
                    {
                        selectIndex = i;
                        break;
                    }
                }
                VPNList.SelectedIndex = selectIndex;                
            }
            this.m_pAddConnection = null;            
        }

        /// <summary>
        /// Built-in mode disables the program path controls; Edit and Remove come back only when
        /// there is a selection.
        /// </summary>
        private void RBMSVPNProgram_CheckedChanged(object sender, EventArgs e)
        {
            this.lblVPNLocation.Enabled = false;
            this.VPNProgram.Enabled = false;
            this.btnSelectVPN.Enabled = false;
            this.VPNList.Enabled = true;
            this.btnVPNAdd.Enabled = true;

            if (VPNList.SelectedIndex != -1)
            {
                this.btnVPNEdit.Enabled = true;
                this.btnVPNRemove.Enabled = true;
            }            
        }

        /// <summary>
        /// External program mode disables the whole built-in entry list and its buttons.
        /// </summary>
        private void RBVPNProgram_CheckedChanged(object sender, EventArgs e)
        {
            lblVPNLocation.Enabled = true;
            VPNProgram.Enabled = true;
            btnSelectVPN.Enabled = true;
            VPNList.Enabled = false;
            btnVPNAdd.Enabled = false;
            btnVPNEdit.Enabled = false;
            btnVPNRemove.Enabled = false; 
            
        }
        #endregion        
    }
}
