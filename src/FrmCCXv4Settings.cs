/*
 * Edits four CCX v4 integer flags kept under a key in the current user's registry. The constructor
 * raises m_bisLoading, builds the language lookup, lays out and translates the controls, then
 * calls initUI. initUI reads each flag into a pair of fields and sets the boxes. The flag is
 * lowered only after that, so the CheckedChanged handlers ignore those loads. Afterwards, each
 * handler copies its box into a pending field, and the enable box also turns the three dependent
 * boxes on or off. OK writes the pending fields back; Cancel writes nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices  ;
using Microsoft.Win32;

namespace eNet
{
    /// <summary>
    /// Summary description for FrmCCXv4Settings.
    /// </summary>
    public partial class FrmCCXv4Settings : Acer.Empowering.Windows.Forms.Dialog
    {
        #region parameter  for  UI

        private Acer.Empowering.Windows.Forms.Button btnOK;
        private Acer.Empowering.Windows.Forms.Button btnCancel;
        private Acer.Empowering.Windows.Forms.Label label1; 
        private Acer.Empowering.Windows.Forms.CheckBox cbEnableCCXv4;
        private Acer.Empowering.Windows.Forms.CheckBox cbTurnOffWarningUnauthProv;
        private Acer.Empowering.Windows.Forms.CheckBox cbTurnOffSwitchAID;
        private Acer.Empowering.Windows.Forms.CheckBox cbTurnOffUnauthProv;
        private System.ComponentModel.Container components = null;

        #endregion

        #region parameter for backup value
        private bool m_bisLoading;//UI is loading, used to interdict UI from responsing, when data changed dynamiclly

        /// <summary>
        /// Values as read from the registry, used only in initUI to set the boxes.
        /// </summary>
        int m_bisTurnOffSwitchAID;
        int m_bisTurnOffUnauthProv;
        int m_bisTurnOffWarningUnauthProv;
        int m_bisEnableCCXv4;
        /// <summary>
        /// Pending values, seeded from the registry and changed by the handlers; these are what OK
        /// writes.
        /// </summary>
        int m_bisToTurnOffSwitchAID;
        int m_bisToTurnOffUnauthProv;
        int m_bisToTurnOffWarningUnauthProv;
        int m_bisToEnableCCXv4;
        #endregion

        /// <summary>
        /// Path under HKEY_CURRENT_USER. initUI and btnOK_Click both open it with CreateSubKey,
        /// which creates the key if it does not exist yet.
        /// </summary>
        public const string CCXv4Key = @"Software\eNet\CCXv4";

        #region parameter for Multi-Language
        private eNet.MultiLang.CMultiLang  m_pMultiLang;
        #endregion

        public FrmCCXv4Settings()
        {
            m_bisLoading = true;
            m_pMultiLang = new eNet.MultiLang.CMultiLang();

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // 初始化 label 文字调用
            initText();
          
            // Setting Checked inside initUI fires the CheckedChanged handlers. They skip their
            // work because m_bisLoading is still true at this point.
            initUI();            
            m_bisLoading   =   false;
        }

        /// <summary>
        /// Releases the form and its language lookup through Dispose(true).
        /// </summary>
        public void ClosePage()
        {
            Dispose(true);
        }

        public String  getText(String tag)
        {
             return m_pMultiLang.getText(tag);       
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                m_pMultiLang.Dispose();
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCCXv4Settings));
            this.btnOK = new Acer.Empowering.Windows.Forms.Button();
            this.btnCancel = new Acer.Empowering.Windows.Forms.Button();
            this.label1 = new Acer.Empowering.Windows.Forms.Label();
            this.cbEnableCCXv4 = new Acer.Empowering.Windows.Forms.CheckBox();
            this.cbTurnOffWarningUnauthProv = new Acer.Empowering.Windows.Forms.CheckBox();
            this.cbTurnOffSwitchAID = new Acer.Empowering.Windows.Forms.CheckBox();
            this.cbTurnOffUnauthProv = new Acer.Empowering.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(414, 10);
            this.m_btnClose.Name = "m_btnClose";
            // 
            // m_btnHelp
            // 
            this.m_btnHelp.Name = "m_btnHelp";
            // 
            // m_btnMin
            // 
            this.m_btnMin.Name = "m_btnMin";
            // 
            // btnOK
            // 
            this.btnOK.AutoResizeWithText = true;
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(242)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
            this.btnOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.btnOK.Location = new System.Drawing.Point(212, 352);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(105, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoResizeWithText = true;
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(242)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.btnCancel.Location = new System.Drawing.Point(322, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(242)));
            this.label1.DrawLine = false;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
            this.label1.Image2 = null;
            this.label1.ImageCount = 0;
            this.label1.Location = new System.Drawing.Point(25, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(391, 56);
            this.label1.TabIndex = 3;
            this.label1.Text = "Cisco Compatible Extensions, version 4, includes new enhancements to EAP-FAST. Am" +
                "ong these are options for user prompts and warnings.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbEnableCCXv4
            // 
            this.cbEnableCCXv4.AutoResize = true;
            this.cbEnableCCXv4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(242)));
            this.cbEnableCCXv4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbEnableCCXv4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
            this.cbEnableCCXv4.Location = new System.Drawing.Point(16, 104);
            this.cbEnableCCXv4.Name = "cbEnableCCXv4";
            this.cbEnableCCXv4.Size = new System.Drawing.Size(108, 18);
            this.cbEnableCCXv4.TabIndex = 4;
            this.cbEnableCCXv4.Text = "Enable CCX v4";
            this.cbEnableCCXv4.CheckedChanged += new System.EventHandler(this.cbEnableCCXv4_CheckedChanged);
            // 
            // cbTurnOffWarningUnauthProv
            // 
            this.cbTurnOffWarningUnauthProv.AutoResize = false;
            this.cbTurnOffWarningUnauthProv.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(242)));
            this.cbTurnOffWarningUnauthProv.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbTurnOffWarningUnauthProv.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
            this.cbTurnOffWarningUnauthProv.Location = new System.Drawing.Point(48, 136);
            this.cbTurnOffWarningUnauthProv.Name = "cbTurnOffWarningUnauthProv";
            this.cbTurnOffWarningUnauthProv.Size = new System.Drawing.Size(370, 28);
            this.cbTurnOffWarningUnauthProv.TabIndex = 5;
            this.cbTurnOffWarningUnauthProv.Text = "Turn off prompts and warnings for unauthenticated provisioning";
            this.cbTurnOffWarningUnauthProv.CheckedChanged += new System.EventHandler(this.cbTurnOffWarningUnauthProv_CheckedChanged);
            // 
            // cbTurnOffSwitchAID
            // 
            this.cbTurnOffSwitchAID.AutoResize = false;
            this.cbTurnOffSwitchAID.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(242)));
            this.cbTurnOffSwitchAID.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbTurnOffSwitchAID.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
            this.cbTurnOffSwitchAID.Location = new System.Drawing.Point(48, 176);
            this.cbTurnOffSwitchAID.Name = "cbTurnOffSwitchAID";
            this.cbTurnOffSwitchAID.Size = new System.Drawing.Size(316, 28);
            this.cbTurnOffSwitchAID.TabIndex = 6;
            this.cbTurnOffSwitchAID.Text = "Turn off prompts when switching default server (A-ID)";
            this.cbTurnOffSwitchAID.CheckedChanged += new System.EventHandler(this.cbTurnOffSwitchAID_CheckedChanged);
            // 
            // cbTurnOffUnauthProv
            // 
            this.cbTurnOffUnauthProv.AutoResize = false;
            this.cbTurnOffUnauthProv.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(242)));
            this.cbTurnOffUnauthProv.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbTurnOffUnauthProv.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
            this.cbTurnOffUnauthProv.Location = new System.Drawing.Point(48, 216);
            this.cbTurnOffUnauthProv.Name = "cbTurnOffUnauthProv";
            this.cbTurnOffUnauthProv.Size = new System.Drawing.Size(363, 28);
            this.cbTurnOffUnauthProv.TabIndex = 7;
            this.cbTurnOffUnauthProv.Text = "Turn off unauthenticated provisioning after PAC is provisioned";
            this.cbTurnOffUnauthProv.CheckedChanged += new System.EventHandler(this.cbTurnOffUnauthProv_CheckedChanged);
            // 
            // FrmCCXv4Settings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(194)), ((System.Byte)(207)), ((System.Byte)(218)));
            this.CaptionIcon = ((System.Drawing.Bitmap)(resources.GetObject("$this.CaptionIcon")));
            this.ClientSize = new System.Drawing.Size(440, 390);
            this.Controls.Add(this.cbTurnOffUnauthProv);
            this.Controls.Add(this.cbTurnOffSwitchAID);
            this.Controls.Add(this.cbTurnOffWarningUnauthProv);
            this.Controls.Add(this.cbEnableCCXv4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Location = new System.Drawing.Point(414, 10);
            this.Name = "FrmCCXv4Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmCCXv4Settings";
            this.Controls.SetChildIndex(this.m_btnClose, 0);
            this.Controls.SetChildIndex(this.m_btnMin, 0);
            this.Controls.SetChildIndex(this.m_btnHelp, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.cbEnableCCXv4, 0);
            this.Controls.SetChildIndex(this.cbTurnOffWarningUnauthProv, 0);
            this.Controls.SetChildIndex(this.cbTurnOffSwitchAID, 0);
            this.Controls.SetChildIndex(this.cbTurnOffUnauthProv, 0);
            this.ResumeLayout(false);
        }
        #endregion
        private void initText()
        {
            this.Text = getText("FrmCCXv4Settings");
            this.label1.Text = getText("FrmCCXv4Settings.label1");
            this.cbEnableCCXv4.Text = getText("FrmCCXv4Settings.cbEnableCCXv4");
            this.cbTurnOffWarningUnauthProv.Text = getText("FrmCCXv4Settings.cbTurnOffWarningUnauthProv");
            this.cbTurnOffSwitchAID.Text = getText("FrmCCXv4Settings.cbTurnOffSwitchAID");
            this.cbTurnOffUnauthProv.Text = getText("FrmCCXv4Settings.cbTurnOffUnauthProv");
            this.btnOK.Text = getText("FrmCCXv4Settings.btnOK");
            this.btnCancel.Text = getText("FrmCCXv4Settings.btnCancel");
        }

        /// <summary>
        /// Reads the four options from HKEY_CURRENT_USER\Software\eNet\CCXv4 (missing: 0); the
        /// dependent boxes are enabled only while CCX v4 is on.
        /// </summary>
        private void initUI()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CCXv4Key))
            {
                // Each stored value must be a DWORD for the int cast to succeed. The read and
                // pending copies start equal.
                m_bisToEnableCCXv4 = m_bisEnableCCXv4 = (int)key.GetValue("EnableCCXv4", 0);
                m_bisToTurnOffWarningUnauthProv = m_bisTurnOffWarningUnauthProv = (int)key.GetValue("TurnOffWarningUnauthProv", 0);
                m_bisToTurnOffSwitchAID = m_bisTurnOffSwitchAID = (int)key.GetValue("TurnOffSwitchAID", 0);
                m_bisToTurnOffUnauthProv = m_bisTurnOffUnauthProv = (int)key.GetValue("TurnOffUnauthProv", 0);
            }
            // Only exactly 1 checks a box. A stored 2 leaves it unchecked while its pending value
            // stays 2, and OK writes 2 back unless the box is toggled.
            this.cbEnableCCXv4.Checked = m_bisEnableCCXv4 == 1;
            this.cbTurnOffWarningUnauthProv.Checked = m_bisTurnOffWarningUnauthProv == 1;
            this.cbTurnOffSwitchAID.Checked = m_bisTurnOffSwitchAID == 1;
            this.cbTurnOffUnauthProv.Checked = m_bisTurnOffUnauthProv == 1;
            this.cbTurnOffWarningUnauthProv.Enabled = this.cbEnableCCXv4.Checked;
            this.cbTurnOffSwitchAID.Enabled = this.cbEnableCCXv4.Checked;
            this.cbTurnOffUnauthProv.Enabled = this.cbEnableCCXv4.Checked;
        }

        /// <summary>
        /// Writes the values the user picked back to the registry.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The designer gives btnOK DialogResult OK, so this click also closes the dialog; the
            // writes happen inside this handler.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CCXv4Key))
            {
                // All four pending values are written on every OK, unchanged ones too, and stored
                // as DWORDs because they are ints.
                key.SetValue("EnableCCXv4", m_bisToEnableCCXv4);
                key.SetValue("TurnOffWarningUnauthProv", m_bisToTurnOffWarningUnauthProv);
                key.SetValue("TurnOffSwitchAID", m_bisToTurnOffSwitchAID);
                key.SetValue("TurnOffUnauthProv", m_bisToTurnOffUnauthProv);
            }
        }

        private void cbEnableCCXv4_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!m_bisLoading)   
            {
                if (this.cbEnableCCXv4.Checked)
                {
                    this.m_bisToEnableCCXv4 = 1;   
                    this.cbTurnOffWarningUnauthProv.Enabled =  true;
                    this.cbTurnOffSwitchAID.Enabled = true;
                    this.cbTurnOffUnauthProv.Enabled = true;
                }
                else
                {
                    // Setting each dependent's Checked to false fires its handler, which sets that
                    // pending value to 0 because loading is over. For example, pending 1,1,1,1
                    // becomes 0,0,0,0. Checking the enable box again only re-enables the
                    // dependents; they stay unchecked.
                    this.m_bisToEnableCCXv4 = 0;   
                    this.cbTurnOffWarningUnauthProv.Enabled =  false;
                    this.cbTurnOffWarningUnauthProv.Checked = false;    
                    this.cbTurnOffSwitchAID.Enabled = false;
                    this.cbTurnOffSwitchAID.Checked = false;
                    this.cbTurnOffUnauthProv.Enabled = false;
                    this.cbTurnOffUnauthProv.Checked = false;
                }
            }
        }

        /// <summary>
        /// Mirrors this box into its pending field and touches no registry. The other two dependent
        /// handlers follow the same pattern.
        /// </summary>
        private void cbTurnOffWarningUnauthProv_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!m_bisLoading)   
            {
                if (this.cbTurnOffWarningUnauthProv.Checked)
                {
                    this.m_bisToTurnOffWarningUnauthProv = 1;   
                }
                else
                {
                    this.m_bisToTurnOffWarningUnauthProv = 0;   
                }
            }
        }

        private void cbTurnOffSwitchAID_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!m_bisLoading)   
            {
                if (this.cbTurnOffSwitchAID.Checked)
                {
                    this.m_bisToTurnOffSwitchAID = 1;   
                }
                else
                {
                    this.m_bisToTurnOffSwitchAID = 0;   
                }
            }
        }

        private void cbTurnOffUnauthProv_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!m_bisLoading)   
            {
                if (this.cbTurnOffUnauthProv.Checked)
                {
                    this.m_bisToTurnOffUnauthProv = 1;   
                }
                else
                {
                    this.m_bisToTurnOffUnauthProv = 0;   
                }
            }
        }
    }
}
