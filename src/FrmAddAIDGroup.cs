/*
 * Dialog that asks for a group name and accepts it only if it is non-empty and differs, ignoring
 * case, from every name in the native group list given to the constructor. The constructor stores
 * that pointer, builds the language lookup, lays out the controls and then replaces their texts
 * with translated strings. The OK handler checks the typed text against the list. It either shows
 * a translated message or sets DialogResult to OK. Cancel closes through the DialogResult the
 * designer gives it, and getGroupName returns the text box contents.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices ;
using System.ComponentModel;
using System.Windows.Forms;


namespace eNet
{
    /// <summary>
    /// Summary description for AddAIDGroup.
    /// </summary>
    public partial class FrmAddAIDGroup : Acer.Empowering.Windows.Forms.Dialog
    {
        #region Varbiable  for UI

        private Acer.Empowering.Windows.Forms.Button btnOK;
        private Acer.Empowering.Windows.Forms.Button btnCancel;
        private Acer.Empowering.Windows.Forms.Label lblInfo;
        private Acer.Empowering.Windows.Forms.TextBox tbGroupName;

        #endregion

        #region Variable  for backend
        /// <summary>
        /// Native group list owned by the caller. It must stay valid while the dialog is open,
        /// because every OK click reads count and getName through it.
        /// </summary>
        private unsafe ACER_AID_GROUP *  m_pAIDGroups;
        #endregion

        #region Variable for popup message box
        /// <summary>
        /// Starts null and is handed by ref to FrmMessage.ShowFor each time a name is rejected.
        /// </summary>
        private eNet.FrmMessage  m_pMessageBox;
        #endregion

        #region p_hMultiLang  and MultiLang Lauguage fucntion
        /// <summary>
        /// Source of every translated text on this form and of its messages; it is released in
        /// Dispose.
        /// </summary>
        private eNet.MultiLang.CMultiLang  m_pMultiLang;
        #endregion
        private System.ComponentModel.Container components = null;

        #region public function
        /// <summary>
        /// Looks up a translated string by tag, for example "FrmAddAIDGroup.btnOK".
        /// </summary>
        public  String   getText(String tag)
        {
             return m_pMultiLang.getText(tag);              
        }

        public String   getGroupName()
        {
            return this.tbGroupName.Text;
        }
        /// <summary>
        /// Prefills the box. The designer's MaxLength of 64 limits only what the user types, not
        /// text set here.
        /// </summary>
        public void     setGroupName(String   name)
        {
            this.tbGroupName.Text = name;
        }

        public void setCaption(String  text)
        {
            this.Text = text;
        }

        /// <summary>
        /// Overrides the prompt that initText sets during construction, so call it after the dialog
        /// is created.
        /// </summary>
        public void  setTitle(String   text)
        {
            this.lblInfo.Text = text;
        }

     
        #endregion
        public unsafe   FrmAddAIDGroup(ACER_AID_GROUP * ptr)
        {
            m_pAIDGroups = ptr;
            // Created before InitializeComponent and initText because initText reads all its
            // strings from it.
            m_pMultiLang = new eNet.MultiLang.CMultiLang();
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // 初始化 label 文字调用
            initText();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddAIDGroup));
            this.btnOK = new Acer.Empowering.Windows.Forms.Button();
            this.btnCancel = new Acer.Empowering.Windows.Forms.Button();
            this.lblInfo = new Acer.Empowering.Windows.Forms.Label();
            this.tbGroupName = new Acer.Empowering.Windows.Forms.TextBox();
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
            this.btnOK.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
            this.btnOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.btnOK.Location = new System.Drawing.Point(212, 178);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(105, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoResizeWithText = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.btnCancel.Location = new System.Drawing.Point(322, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(242)));
            this.lblInfo.DrawLine = false;
            this.lblInfo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
            this.lblInfo.Image2 = null;
            this.lblInfo.ImageCount = 0;
            this.lblInfo.Location = new System.Drawing.Point(22, 44);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(120, 17);
            this.lblInfo.TabIndex = 13;
            this.lblInfo.Text = "Lord is my shepherd!";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbGroupName
            // 
            this.tbGroupName.AutoSize = false;
            this.tbGroupName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbGroupName.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
            this.tbGroupName.Location = new System.Drawing.Point(24, 69);
            this.tbGroupName.MaxLength = 64;
            this.tbGroupName.Name = "tbGroupName";
            this.tbGroupName.Size = new System.Drawing.Size(204, 20);
            this.tbGroupName.TabIndex = 1;
            this.tbGroupName.Text = "";
            // 
            // FrmAddAIDGroup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.CaptionIcon = ((System.Drawing.Bitmap)(resources.GetObject("$this.CaptionIcon")));
            this.ClientSize = new System.Drawing.Size(440, 216);
            this.Controls.Add(this.tbGroupName);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Location = new System.Drawing.Point(414, 10);
            this.Name = "FrmAddAIDGroup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmAddAIDGroup";
            this.Controls.SetChildIndex(this.m_btnClose, 0);
            this.Controls.SetChildIndex(this.m_btnMin, 0);
            this.Controls.SetChildIndex(this.m_btnHelp, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblInfo, 0);
            this.Controls.SetChildIndex(this.tbGroupName, 0);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Must run after InitializeComponent: it overwrites the designer texts with strings keyed
        /// by form and control name.
        /// </summary>
        private void initText()
        {
            this.Text = getText("FrmAddAIDGroup");
            this.lblInfo.Text = getText("FrmAddAIDGroup.lblInfo");
            this.btnOK.Text = getText("FrmAddAIDGroup.btnOK");
            this.btnCancel.Text = getText("FrmAddAIDGroup.btnCancel");
        }

        /// <summary>
        /// An empty name, or one the caller's groups already hold (without case), gives a message
        /// and the dialog stays open.
        /// </summary>
        private unsafe void btnOK_Click(object sender, EventArgs e)
        {
            string name = this.tbGroupName.Text;
            // Holds the language tag of the message to show, or null while the name is acceptable.
            string error = null;
            if (name.Length == 0)
                error = "FrmAddAIDGroup.msgEmptyName";
            else
            {
                // Scans all count entries and does not stop at a match. For example, with entries
                // Home and Office, typing office matches entry 1 and selects the exists message.
                for (int i = 0; i < m_pAIDGroups->count; i++)
                {
                    if (string.Compare(name, m_pAIDGroups->getName(i), true) == 0)
                        error = "FrmAddAIDGroup.msgNameExists";
                }
            }
            if (error != null)
            {
                // The form's translated caption becomes the message title, and the message text is
                // looked up from the chosen tag.
                FrmMessage.ShowFor(this, ref m_pMessageBox, m_pMultiLang, this.Text, getText(error), false);
                return;
            }
            // btnOK has no DialogResult from the designer, so this assignment is the only way the
            // dialog ends with OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
