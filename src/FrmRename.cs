#define NewMvpmMgr
#undef ActiveProfileOverWrite
#define PromptOverWrite
#undef AutoGenFormLangFile
using System;
using eNet.MultiLang;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Acer.Empowering.Windows.Forms;
using NativeInterop;
namespace eNet
{
    /// <summary>
    /// Summary description for FrmRename.
    /// </summary>
    public partial class FrmRename : Dialog
    {
        private CMultiLang m_pMultiLang;
        public Acer.Empowering.Windows.Forms.Label lblTitle;
        public Acer.Empowering.Windows.Forms.TextBox txtNewProfileName;
        private Acer.Empowering.Windows.Forms.Button btnOK;
        private Acer.Empowering.Windows.Forms.Button btnCancel;
        private Acer.Empowering.Windows.Forms.Label lblProfileName;
        private System.ComponentModel.Container components = null;

        private bool m_isOverWriteActiveProfile = false;
        private bool m_isOverWriteProfile = false;

        private FrmMessage m_pMessageForm = null;
        private unsafe ProfileVector* allprofileNames;
        private string m_activeProfileName;

        private string getText(string tag)
        {
            return m_pMultiLang.getText(tag);
        }

        public unsafe FrmRename(CMultiLang MultiLangObj)
        {
            //
            // Required for Windows Form Designer support
            //

            this.m_pMultiLang = MultiLangObj;
            InitializeComponent();
            initText();
            initUI();
            // Set after InitializeComponent; while this stays null, isProfileExist always returns
            // false.
            allprofileNames = null;
            m_pMessageForm = null;
        }

        /// <summary>
        /// Only the pointer is stored, so the vector must remain valid for as long as this dialog
        /// can call isProfileExist.
        /// </summary>
        public unsafe void setProfileNames(ProfileVector* profileNames)
        {
            allprofileNames = profileNames;
        }

        public void setActiveProfileName(string str)
        {
            this.m_activeProfileName = str;
        }

        /// <summary>
        /// Returns the raw text box contents, limited to 63 characters by MaxLength.
        /// </summary>
        public string getprofileName()
        {
            return txtNewProfileName.Text;
        }
        public bool isOverwriteActiveProfile()
        {
            return m_isOverWriteActiveProfile;
        }

        public bool isOverwriteProfile()
        {
            return m_isOverWriteProfile;
        }
        /// <summary>
        /// Compares names case-insensitively, so "Home" matches "home".
        /// </summary>
        public bool isProfileExist(string profileName)
        {
            unsafe
            {
                if (allprofileNames == null)
                    return false;
                // The number of entries between the vector's start and end; a zero start gives 0.
                ProfileEntry* first = allprofileNames->First;
                long count = (first == null) ? 0 : allprofileNames->Last - first;
                for (uint index = 0; index < (uint)count; index++)
                {
                    ProfileEntry* start = allprofileNames->First;
                    // The bounds are re-checked on every pass against the current vector contents
                    // before the element is read.
                    if (start == null || index >= (uint)(allprofileNames->Last - start))
                    {
                        NativeMethods._invalid_parameter_noinfo();
                    }
                    ProfileEntry* entry = start + index;
                    if (string.Compare(profileName, new string(NativeMethods.GetProfileNameChars(entry)), true) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmRename));
            this.lblTitle = new Acer.Empowering.Windows.Forms.Label();
            this.txtNewProfileName = new Acer.Empowering.Windows.Forms.TextBox();
            this.btnOK = new Acer.Empowering.Windows.Forms.Button();
            this.btnCancel = new Acer.Empowering.Windows.Forms.Button();
            this.lblProfileName = new Acer.Empowering.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = this.BackColor;
            this.lblTitle.DrawLine = false;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblTitle.Image2 = null;
            this.lblTitle.ImageCount = 0;
            this.lblTitle.Location = new System.Drawing.Point(21, 44);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(108, 17);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "Rename profile as:";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNewProfileName
            // 
            this.txtNewProfileName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtNewProfileName.ForeColor = this.lblTitle.ForeColor;
            this.txtNewProfileName.Location = new System.Drawing.Point(104, 77);
            this.txtNewProfileName.MaxLength = 63;
            this.txtNewProfileName.Name = "txtNewProfileName";
            this.txtNewProfileName.Size = new System.Drawing.Size(208, 21);
            this.txtNewProfileName.TabIndex = 0;
            this.txtNewProfileName.Text = "";
            // 
            // btnOK
            // 
            this.btnOK.AutoResizeWithText = true;
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(232, 237, 242);
            this.btnOK.DisableTextColor = System.Drawing.Color.FromArgb(168, 168, 168);
            this.btnOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOK.Location = new System.Drawing.Point(212, 178);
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
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(232, 237, 242);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisableTextColor = System.Drawing.Color.FromArgb(168, 168, 168);
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.Location = new System.Drawing.Point(322, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblProfileName
            // 
            this.lblProfileName.AutoSize = true;
            this.lblProfileName.BackColor = this.BackColor;
            this.lblProfileName.DrawLine = false;
            this.lblProfileName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblProfileName.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblProfileName.Image2 = null;
            this.lblProfileName.ImageCount = 0;
            this.lblProfileName.Location = new System.Drawing.Point(21, 79);
            this.lblProfileName.Name = "lblProfileName";
            this.lblProfileName.Size = new System.Drawing.Size(84, 17);
            this.lblProfileName.TabIndex = 5;
            this.lblProfileName.Text = "Profile Name:";
            this.lblProfileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmRename
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.CancelButton = this.btnCancel;
            this.CaptionIcon = ((System.Drawing.Bitmap)(resources.GetObject("$this.CaptionIcon")));
            this.ClientSize = new System.Drawing.Size(440, 216);
            this.Controls.Add(this.lblProfileName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtNewProfileName);
            this.Controls.Add(this.lblTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRename";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rename profile";
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.txtNewProfileName, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblProfileName, 0);
            this.ResumeLayout(false);

        }
        private void initText()
        {
            this.Text = getText("FrmRename");
            this.lblTitle.Text = getText("FrmRename.lblTitle");
            this.lblProfileName.Text = getText("FrmRename.lblProfileName");
            this.btnOK.Text = getText("FrmRename.btnOK");
            this.btnCancel.Text = getText("FrmRename.btnCancel");
        }

        /// <summary>
        /// An empty name is refused; the name of another profile asks to overwrite it, and the
        /// active profile is not overwritten.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtNewProfileName.Text;
            string error = null;
            m_isOverWriteProfile = false;
            m_isOverWriteActiveProfile = false;
            if (name.Length == 0)
                error = "FrmRename.msgEmptyName";
            else if (isProfileExist(name))
            {
#if PromptOverWrite
                if (FrmMessage.ShowFor(this, ref m_pMessageForm, m_pMultiLang, this.Text, getText("FrmRename.msgOverwrite"), true) != DialogResult.Yes)
                    return;
                m_isOverWriteProfile = true;
#endif
                m_isOverWriteActiveProfile = string.Compare(name, m_activeProfileName, true) == 0;
#if !ActiveProfileOverWrite
                if (m_isOverWriteActiveProfile)
                    error = "FrmRename.msgActiveProfile";
#endif
            }
            if (error != null)
            {
                FrmMessage.ShowFor(this, ref m_pMessageForm, m_pMultiLang, this.Text, getText(error), false);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void initUI()
        {
            Point pl = this.txtNewProfileName.Location;
            // Places the text box 2 px right of the label, whose width depends on the text set by
            // initText.
            pl.X = this.lblProfileName.Location.X + this.lblProfileName.Size.Width + 2;
            this.txtNewProfileName.Location = pl;
        }
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Any open message dialog is closed before this form closes, so it does not remain on
            // screen.
            FrmMessage f = m_pMessageForm;
            if (f != null)
                f.Close();
            base.OnFormClosing(e);
        }
    }
}
