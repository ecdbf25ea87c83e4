/*
 * Manages VPN settings: whether VPN is on, and whether it starts through a VPN entry in the
 * Windows remote access (RAS) phonebook or through a separate program. The constructor builds the
 * controls, loads their localized texts, and then lays them out around the measured text. Each
 * time the dialog is shown, initPage reads the saved values from a current-user registry key and
 * lists the phonebook's VPN entries through native calls. The check box and radio buttons enable
 * or disable groups of controls through their handlers. Add, Edit and Remove open a child dialog
 * or a confirmation and then rebuild the list, and OK writes the values back to the key.
 */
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

        /// <summary>
        /// Localized dialog title, set by initText and reused as the title of the remove
        /// confirmation.
        /// </summary>
        private string caption;

        
        private CMultiLang m_pMultiLang;        
        private bool m_bIsAspire = false;
        /// <summary>
        /// The open message dialog is kept here through ShowFor's ref parameter, so OnFormClosing
        /// can close it along with this form.
        /// </summary>
        private FrmMessage m_pMessageForm = null;

        /// <summary>
        /// Set only while the add or edit dialog is open, and reset to null after it is disposed;
        /// OnFormClosing closes it if it is still set.
        /// </summary>
        private FrmAddRASConn m_pAddConnection = null;

        /// <summary>
        /// Subkey under HKEY_CURRENT_USER that holds Enabled, UseProgram, ProgramPath and Entry;
        /// initPage reads it and btnOK_Click writes it, each creating it if absent.
        /// </summary>
        public const string VPNKey = @"Software\eNet\VPN";

        public FrmVPNSettings(CMultiLang MultiLangObj)
        {
            m_pMultiLang = MultiLangObj;
            InitializeComponent();
            initText();
            initUI();
        }

        /// <summary>
        /// Colors and fonts are created once and shared by the controls; texts are left for
        /// initText and some positions and widths for initUI.
        /// </summary>
        private void InitializeComponent()
        {
            System.Drawing.Color foreColor = System.Drawing.Color.FromArgb(3, 62, 104);
            System.Drawing.Color panelColor = System.Drawing.Color.FromArgb(194, 207, 218);
            System.Drawing.Font font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            System.Drawing.Font boldFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.panel1 = new Acer.Empowering.Windows.Forms.Panel();
            this.CBenableVPN = new Acer.Empowering.Windows.Forms.CheckBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.RBMSVPNProgram = new Acer.Empowering.Windows.Forms.RadioButton();
            this.lblRASVPN = new Acer.Empowering.Windows.Forms.Label();
            this.VPNList = new Acer.Empowering.Windows.Forms.RadioListBox();
            this.btnVPNAdd = new Acer.Empowering.Windows.Forms.Button();
            this.btnVPNEdit = new Acer.Empowering.Windows.Forms.Button();
            this.btnVPNRemove = new Acer.Empowering.Windows.Forms.Button();
            this.RBVPNProgram = new Acer.Empowering.Windows.Forms.RadioButton();
            this.lblVPNLocation = new Acer.Empowering.Windows.Forms.Label();
            this.VPNProgram = new Acer.Empowering.Windows.Forms.TextBox();
            this.btnSelectVPN = new Acer.Empowering.Windows.Forms.Button();
            this.btnOK = new Acer.Empowering.Windows.Forms.Button();
            this.btnCancel = new Acer.Empowering.Windows.Forms.Button();
            this.OpenDialog_Program1 = new System.Windows.Forms.OpenFileDialog();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = panelColor;
            this.panel1.Controls.Add(this.CBenableVPN);
            this.panel1.Controls.Add(this.pictureBox8);
            this.panel1.Controls.Add(this.RBMSVPNProgram);
            this.panel1.Controls.Add(this.lblRASVPN);
            this.panel1.Controls.Add(this.VPNList);
            this.panel1.Controls.Add(this.btnVPNAdd);
            this.panel1.Controls.Add(this.btnVPNEdit);
            this.panel1.Controls.Add(this.btnVPNRemove);
            this.panel1.Controls.Add(this.RBVPNProgram);
            this.panel1.Controls.Add(this.lblVPNLocation);
            this.panel1.Controls.Add(this.VPNProgram);
            this.panel1.Controls.Add(this.btnSelectVPN);
            this.panel1.Location = new System.Drawing.Point(11, 44);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(446, 326);
            this.panel1.TabIndex = 0;
            // 
            // CBenableVPN
            // 
            this.CBenableVPN.BackColor = panelColor;
            this.CBenableVPN.Font = boldFont;
            this.CBenableVPN.AutoResize = true;
            this.CBenableVPN.ForeColor = foreColor;
            this.CBenableVPN.Location = new System.Drawing.Point(16, 14);
            this.CBenableVPN.Name = "CBenableVPN";
            this.CBenableVPN.Size = new System.Drawing.Size(120, 20);
            this.CBenableVPN.TabIndex = 0;
            this.CBenableVPN.CheckedChanged += new System.EventHandler(this.CBenableVPN_CheckedChanged);
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackColor = System.Drawing.Color.White;
            this.pictureBox8.Location = new System.Drawing.Point(140, 24);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(250, 2);
            this.pictureBox8.TabStop = false;
            // 
            // RBMSVPNProgram
            // 
            this.RBMSVPNProgram.AutoResize = true;
            this.RBMSVPNProgram.BackColor = panelColor;
            this.RBMSVPNProgram.Font = font;
            this.RBMSVPNProgram.ForeColor = foreColor;
            this.RBMSVPNProgram.Location = new System.Drawing.Point(32, 46);
            this.RBMSVPNProgram.Name = "RBMSVPNProgram";
            this.RBMSVPNProgram.TabIndex = 1;
            this.RBMSVPNProgram.CheckedChanged += new System.EventHandler(this.RBMSVPNProgram_CheckedChanged);
            // 
            // lblRASVPN
            // 
            this.lblRASVPN.AutoSize = true;
            this.lblRASVPN.BackColor = panelColor;
            this.lblRASVPN.Font = font;
            this.lblRASVPN.ForeColor = foreColor;
            this.lblRASVPN.Location = new System.Drawing.Point(48, 74);
            this.lblRASVPN.Name = "lblRASVPN";
            // 
            // VPNList
            // 
            this.VPNList.Font = font;
            this.VPNList.ForeColor = foreColor;
            this.VPNList.Location = new System.Drawing.Point(48, 96);
            this.VPNList.Name = "VPNList";
            this.VPNList.Size = new System.Drawing.Size(250, 116);
            this.VPNList.TabIndex = 2;
            this.VPNList.SelectedIndexChanged += new System.EventHandler(this.VPNList_SelectedIndexChanged);
            // 
            // btnVPNAdd
            // 
            this.btnVPNAdd.AutoResizeWithText = true;
            this.btnVPNAdd.Font = boldFont;
            this.btnVPNAdd.Location = new System.Drawing.Point(312, 96);
            this.btnVPNAdd.Name = "btnVPNAdd";
            this.btnVPNAdd.Size = new System.Drawing.Size(105, 26);
            this.btnVPNAdd.TabIndex = 3;
            this.btnVPNAdd.Click += new System.EventHandler(this.btnVPNAdd_Click);
            // 
            // btnVPNEdit
            // 
            this.btnVPNEdit.AutoResizeWithText = true;
            this.btnVPNEdit.Font = boldFont;
            this.btnVPNEdit.Location = new System.Drawing.Point(312, 128);
            this.btnVPNEdit.Name = "btnVPNEdit";
            this.btnVPNEdit.Size = new System.Drawing.Size(105, 26);
            this.btnVPNEdit.TabIndex = 4;
            this.btnVPNEdit.Click += new System.EventHandler(this.btnVPNEdit_Click);
            // 
            // btnVPNRemove
            // 
            this.btnVPNRemove.AutoResizeWithText = true;
            this.btnVPNRemove.Font = boldFont;
            this.btnVPNRemove.Location = new System.Drawing.Point(312, 160);
            this.btnVPNRemove.Name = "btnVPNRemove";
            this.btnVPNRemove.Size = new System.Drawing.Size(105, 26);
            this.btnVPNRemove.TabIndex = 5;
            this.btnVPNRemove.Click += new System.EventHandler(this.btnVPNRemove_Click);
            // 
            // RBVPNProgram
            // 
            this.RBVPNProgram.AutoResize = true;
            this.RBVPNProgram.BackColor = panelColor;
            this.RBVPNProgram.Font = font;
            this.RBVPNProgram.ForeColor = foreColor;
            this.RBVPNProgram.Location = new System.Drawing.Point(32, 228);
            this.RBVPNProgram.Name = "RBVPNProgram";
            this.RBVPNProgram.TabIndex = 6;
            this.RBVPNProgram.CheckedChanged += new System.EventHandler(this.RBVPNProgram_CheckedChanged);
            // 
            // lblVPNLocation
            // 
            this.lblVPNLocation.AutoSize = true;
            this.lblVPNLocation.BackColor = panelColor;
            this.lblVPNLocation.Font = font;
            this.lblVPNLocation.ForeColor = foreColor;
            this.lblVPNLocation.Location = new System.Drawing.Point(48, 259);
            this.lblVPNLocation.Name = "lblVPNLocation";
            // 
            // VPNProgram
            // 
            this.VPNProgram.Font = font;
            this.VPNProgram.ForeColor = foreColor;
            this.VPNProgram.Location = new System.Drawing.Point(120, 256);
            this.VPNProgram.MaxLength = 259;
            this.VPNProgram.Name = "VPNProgram";
            this.VPNProgram.Size = new System.Drawing.Size(297, 21);
            this.VPNProgram.TabIndex = 7;
            // 
            // btnSelectVPN
            // 
            this.btnSelectVPN.AutoResizeWithText = true;
            this.btnSelectVPN.Font = boldFont;
            this.btnSelectVPN.Location = new System.Drawing.Point(312, 286);
            this.btnSelectVPN.Name = "btnSelectVPN";
            this.btnSelectVPN.Size = new System.Drawing.Size(105, 26);
            this.btnSelectVPN.TabIndex = 8;
            this.btnSelectVPN.Click += new System.EventHandler(this.btnSelectVPN_Click);
            // 
            // btnOK
            // 
            this.btnOK.AutoResizeWithText = true;
            this.btnOK.Font = boldFont;
            this.btnOK.Location = new System.Drawing.Point(242, 380);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(105, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoResizeWithText = true;
            this.btnCancel.Font = boldFont;
            this.btnCancel.Location = new System.Drawing.Point(352, 380);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // OpenDialog_Program1
            // 
            this.OpenDialog_Program1.CheckFileExists = true;
            // 
            // FrmVPNSettings
            // 
            this.ClientSize = new System.Drawing.Size(468, 416);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panel1);
            this.Font = font;
            this.Name = "FrmVPNSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Every key is "FrmVPNSettings." plus the control name, except the caption. This must run
        /// before initUI, which measures the text it sets.
        /// </summary>
        private void initText()
        {
            this.caption = getText("FrmVPNSettings");
            this.Text = caption;
            this.CBenableVPN.Text = getText("FrmVPNSettings.CBenableVPN");
            this.RBMSVPNProgram.Text = getText("FrmVPNSettings.RBMSVPNProgram");
            this.lblRASVPN.Text = getText("FrmVPNSettings.lblRASVPN");
            this.btnVPNAdd.Text = getText("FrmVPNSettings.btnVPNAdd");
            this.btnVPNEdit.Text = getText("FrmVPNSettings.btnVPNEdit");
            this.btnVPNRemove.Text = getText("FrmVPNSettings.btnVPNRemove");
            this.RBVPNProgram.Text = getText("FrmVPNSettings.RBVPNProgram");
            this.lblVPNLocation.Text = getText("FrmVPNSettings.lblVPNLocation");
            this.btnSelectVPN.Text = getText("FrmVPNSettings.btnSelectVPN");
            this.btnOK.Text = getText("FrmVPNSettings.btnOK");
            this.btnCancel.Text = getText("FrmVPNSettings.btnCancel");
            // The open-file filter is also localized, so the language file must hold a valid
            // filter string for this key.
            this.OpenDialog_Program1.Filter = getText("FrmVPNSettings.OpenDialog_Program1");
        }

        /// <summary>
        /// Fills the entry list and selects the chosen entry, then puts the check box and the radio
        /// buttons into the saved state through their handlers, which also set what is enabled
        /// (Edit and Remove by the selection). The enable handler runs even when the box keeps its
        /// state, so a page with VPN off starts disabled.
        /// </summary>
        private void initPage()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(VPNKey))
            {
                // ProgramPath defaults to an empty string when the value has never been saved.
                this.VPNProgram.Text = (string)key.GetValue("ProgramPath", "");
                // The list is rebuilt before the saved Entry is looked up, so the selection
                // matches the current phonebook rather than an earlier list.
                initVPNList();
                this.VPNList.SelectedIndex = this.VPNList.Items.IndexOf((string)key.GetValue("Entry", ""));
                this.CBenableVPN.Checked = (int)key.GetValue("Enabled", 0) != 0;
                CBenableVPN_CheckedChanged(this.CBenableVPN, EventArgs.Empty);
                // Only consulted when VPN is on; the check box handler has already chosen the
                // phonebook option, and this switches to the program option when UseProgram is
                // nonzero.
                if (this.CBenableVPN.Checked && (int)key.GetValue("UseProgram", 0) != 0)
                    this.RBVPNProgram.Checked = true;
            }
        }

        /// <summary>
        /// The phonebook's VPN entries by name; no entry is selected. The selection is dropped
        /// before the list is cleared so its handler turns Edit and Remove off (Mono's Clear does
        /// not raise SelectedIndexChanged).
        /// </summary>
        private void initVPNList()
        {
            this.VPNList.SelectedIndex = -1;
            this.VPNList.Clear();
            foreach (string name in NativeMethods.GetRasConnectionNames(RasEntryType.VPN))
                this.VPNList.Add(name);
        }

        /// <summary>
        /// Disposes this form and its designer components through the Dispose override below.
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

        protected override void OnShown(EventArgs e) {
            // Runs on every show, not in the constructor, so the registry values and phonebook
            // entries are read fresh each time the dialog opens.
            initPage();
            base.OnShown(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e) {            
            // Copied to a local before the null test; child dialogs are closed first so none
            // remains after this form closes.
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
            // Adjusts layout after initText, because the widths depend on the localized strings.
            Size sl;
            SizeF sf = new SizeF();            
            //CBenableVPN
            sl = this.CBenableVPN.Size;            
            using (Graphics g = this.CBenableVPN.CreateGraphics())
                sf = g.MeasureString(this.CBenableVPN.Text, this.CBenableVPN.Font);
            // Check box width is the measured text, rounded up, plus 20 px. For example, text 80.3
            // px wide gives 81 + 20 = 101.
            sl.Width = (int)Math.Ceiling(sf.Width) + 20;                                    
            this.CBenableVPN.Size = sl;
            //Line
            Point pl = this.pictureBox8.Location;
            // The separator line starts 3 px right of the check box. With the check box at X 16
            // and 101 wide, the line starts at 120.
            pl.X = CBenableVPN.Location.X + CBenableVPN.Size.Width + 3;
            this.pictureBox8.Location = pl;
            sl = this.pictureBox8.Size;
            // Width is the panel width less 20, the line's X and the panel's X. Continuing the
            // example: 446 - 20 - 120 - 11 = 295.
            sl.Width = this.panel1.Size.Width + (-20 - pictureBox8.Location.X - panel1.Location.X);
            this.pictureBox8.Size = sl;
            //VPNProgram            
            pl = VPNProgram.Location;
            // The program path box starts 2 px right of the auto-sized location label.
            pl.X = lblVPNLocation.Location.X + lblVPNLocation.Size.Width + 2;
            this.VPNProgram.Location = pl;
            sl = VPNProgram.Size;
            // Width makes the box end where the Remove button ends. A label at 48 that is 70 wide
            // puts the box at 120, so its width is 105 + 312 - 120 = 297.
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
            // Turning VPN on always resets the choice to the phonebook option, so a previously
            // chosen program option is not kept.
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

                // Edit and Remove are only turned on here when an entry is selected; this branch
                // does not turn them off.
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

        /// <summary>Saves whether VPN is on, which way it starts, the program and the chosen entry.</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Every value is written each time, including UseProgram and ProgramPath when VPN is
            // off.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(VPNKey))
            {
                key.SetValue("Enabled", this.CBenableVPN.Checked ? 1 : 0);
                key.SetValue("UseProgram", this.RBVPNProgram.Checked ? 1 : 0);
                key.SetValue("ProgramPath", this.VPNProgram.Text);
                // VPNList.IndexOf with an index yields the entry's name, and an empty string is
                // saved when nothing is selected.
                key.SetValue("Entry", this.VPNList.SelectedIndex != -1 ? VPNList.IndexOf(VPNList.SelectedIndex) : "");
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnVPNRemove_Click(object sender, EventArgs e)
        {
            if (VPNList.SelectedIndex != -1)
            {
                // The entry is deleted only after a Yes answer to the confirmation.
                DialogResult r = FrmMessage.ShowFor(this, ref m_pMessageForm, m_pMultiLang, caption, getText("FrmVPNSettings.msgRemove"), true);
                if (r == DialogResult.Yes)
                {
                    NativeMethods.DeleteRasConnection(VPNList.IndexOf(VPNList.SelectedIndex));
                    // Rebuilding clears the selection, which makes the selection handler turn Edit
                    // and Remove off.
                    initVPNList();
                }
            }
        }

        private void btnSelectVPN_Click(object sender, EventArgs e)
        {
            // CheckFileExists is set, so only an existing file can be returned here.
            if (this.OpenDialog_Program1.ShowDialog(this) == DialogResult.OK)
                this.VPNProgram.Text = this.OpenDialog_Program1.FileName;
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

        private unsafe void btnVPNEdit_Click(object sender, EventArgs e)
        {
            if (VPNList.SelectedIndex != -1)
            {
                // The field is set before the dialog opens so that OnFormClosing can reach it
                // while it is modal.
                this.m_pAddConnection = new FrmAddRASConn(this.m_pMultiLang);

                tagRASENTRYA* RasEntry = (tagRASENTRYA*)NativeMethods.HeapAlloc(NativeMethods.GetProcessHeap(), 8u, 2924u);
                tagRASCREDENTIALSA* RasCredentials = (tagRASCREDENTIALSA*)NativeMethods.HeapAlloc(NativeMethods.GetProcessHeap(), 12u, 540u);
                // ANSI copy of the selected entry's name, passed to the native lookup and freed
                // with FreeHGlobal after the dialog closes.
                sbyte* RasEntryName = (sbyte*)Marshal.StringToHGlobalAnsi(VPNList.IndexOf(VPNList.SelectedIndex)).ToPointer();

                NativeMethods.GetRasConnectionData(RasEntryName, RasEntry, RasCredentials);

                this.m_pAddConnection.setType(3);
                // The name and three strings are read straight out of the native entry and
                // credential buffers filled by GetRasConnectionData.
                this.m_pAddConnection.SetConnectionData(new string(RasEntryName), new string((sbyte*)RasEntry + 27), new string((sbyte*)RasCredentials + 8), new string((sbyte*)RasCredentials + 265));

                this.m_pAddConnection.SetMode(1);
                // The dialog is modal, so the native buffers are released only after the user has
                // closed it.
                this.m_pAddConnection.ShowDialog(this);

                // All three native buffers and the child dialog are released after use, and the
                // field is cleared last.
                NativeMethods.FreeRasEntry(RasEntry);
                NativeMethods.FreeRasCredentials(RasCredentials);
                Marshal.FreeHGlobal(new IntPtr(RasEntryName));
                this.m_pAddConnection.Dispose();
                this.m_pAddConnection = null;
            }
        }

        private void btnVPNAdd_Click(object sender, EventArgs e)
        {
            this.m_pAddConnection = new FrmAddRASConn(this.m_pMultiLang);
            m_pAddConnection.setType(3);
            this.m_pAddConnection.SetMode(0);
            this.m_pAddConnection.ShowDialog(this);
            // The list is rebuilt and reselected only when the child dialog reports OK; after a
            // cancel the list stays as it was.
            if (this.m_pAddConnection.GetisOK())
            {
                initVPNList();
                int selectIndex = -1;
                string addentryname = this.m_pAddConnection.getPhoneBookName();
                for (int i = 0; i < VPNList.Count; i ++)
                {
                    // The match is case-sensitive and exact. When no entry has the new name,
                    // selectIndex stays -1 and nothing is selected.
                    if (string.Compare(addentryname, VPNList.IndexOf(i)) == 0)
                    {
                        selectIndex = i;
                        break;
                    }
                }
                // Setting the selection runs VPNList_SelectedIndexChanged, which turns Edit and
                // Remove on or off to match.
                VPNList.SelectedIndex = selectIndex;                
            }
            this.m_pAddConnection.Dispose();
            this.m_pAddConnection = null;            
        }

        /// <summary>
        /// Does not read Checked, so it runs the same way whether this button was checked or
        /// unchecked.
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
        /// Like the phonebook handler, this ignores Checked, so whichever of the two handlers runs
        /// last sets the final enabled state.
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
