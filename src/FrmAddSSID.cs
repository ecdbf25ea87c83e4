/*
 * Modal dialog where the user types a wireless network name and picks an operation mode from a
 * drop-down. The constructor builds the controls and replaces every caption with text from the
 * shared CMultiLang object. It then shifts the combo box and name field to sit just right of the
 * wider label. OK closes the dialog only when the name is non-empty; otherwise a message window
 * opens and is kept in m_pfrmMessage, so closing the dialog also closes it. Callers read the name
 * with getNetworkName once the dialog returns.
 */
using System;
using eNet.MultiLang;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Acer.Empowering.Windows.Forms;
using Button = Acer.Empowering.Windows.Forms.Button;
using TextBox = Acer.Empowering.Windows.Forms.TextBox;
using ComboBox = Acer.Empowering.Windows.Forms.ComboBox;
using Label = Acer.Empowering.Windows.Forms.Label;


namespace eNet
{
    public partial class FrmAddSSID : Dialog
    {
        private CMultiLang m_pMultiLang;
        private bool m_bIsAspire;
        /// <summary>
        /// Message window opened by btnOK_Click; OnFormClosing closes it if one is held.
        /// </summary>
        private FrmMessage m_pfrmMessage;

        private Button btnOK;
        private Button btnCancel;
        private TextBox NetworkNameEdit;
        private ComboBox ComboBOpMode;
        private Label lblDescription;
        private Label lblOpMode;
        private Label lblNetworkName;
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the controls with English placeholder captions, which initText overwrites.
        /// NetworkNameEdit takes at most 32 typed characters and has TabIndex 0, so it is first in
        /// tab order.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmAddSSID));
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.ComboBOpMode= new ComboBox();

            this.NetworkNameEdit = new TextBox();

            this.lblDescription= new Label();
            this.lblOpMode = new Label();
            this.lblNetworkName = new Label();

            this.SuspendLayout();            

            // 
            // btnOK
            // 
            this.btnOK.AutoResizeWithText = true;
            this.btnOK.ButtonIcon = null;
            this.btnOK.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte) (168)), ((System.Byte) (168)), ((System.Byte) (168)));
            this.btnOK.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle) ((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((System.Byte) (255)), ((System.Byte) (255)), ((System.Byte) (255)));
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
            this.btnCancel.ButtonIcon = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte) (168)), ((System.Byte) (168)), ((System.Byte) (168)));
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle) ((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte) (255)), ((System.Byte) (255)), ((System.Byte) (255)));
            this.btnCancel.Location = new System.Drawing.Point(322, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;

            // 
            // ComboBOpMode
            // 
            this.ComboBOpMode.DroppedDown = false;
            this.ComboBOpMode.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ComboBOpMode.ForeColor = System.Drawing.Color.FromArgb(((System.Byte) (3)), ((System.Byte) (62)), ((System.Byte) (104)));
            this.ComboBOpMode.ImageCount = 0;
            this.ComboBOpMode.Location = new System.Drawing.Point(160, 61);
            this.ComboBOpMode.MaxDropDownItems = 8;
            this.ComboBOpMode.MouseEntered = false;
            this.ComboBOpMode.Name = "ComboBOpMode";
            if(m_bIsAspire)
                this.ComboBOpMode.SelectedBackColor = System.Drawing.Color.FromArgb(((System.Byte) (164)), ((System.Byte) (218)), ((System.Byte) (121)));
            else
                this.ComboBOpMode.SelectedBackColor = System.Drawing.Color.FromArgb(((System.Byte) (78)), ((System.Byte) (193)), ((System.Byte) (251)));
            this.ComboBOpMode.SelectedIndex = -1;
            this.ComboBOpMode.Size = new System.Drawing.Size(200, 25);
            this.ComboBOpMode.TabIndex = 3;
            this.ComboBOpMode.Load += new System.EventHandler(this.ComboBOpMode_Load);
            // 
            // NetworkNameEdit
            // 
            this.NetworkNameEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.NetworkNameEdit.ForeColor = System.Drawing.Color.FromArgb(((System.Byte) (3)), ((System.Byte) (62)), ((System.Byte) (104)));

            this.NetworkNameEdit.Location = new System.Drawing.Point(160, 91);
            this.NetworkNameEdit.MaxLength = 32;
            this.NetworkNameEdit.Name = "NetworkNameEdit";
            this.NetworkNameEdit.Size = new System.Drawing.Size(200, 21);
            this.NetworkNameEdit.TabIndex = 0;
            this.NetworkNameEdit.Text = "";
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = this.BackColor;
            this.lblDescription.DrawLine = false;
            this.lblDescription.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDescription.ForeColor = System.Drawing.Color.FromArgb(((System.Byte) (3)), ((System.Byte) (62)), ((System.Byte) (104)));
            this.lblDescription.Image2 = null;
            this.lblDescription.ImageCount = 0;
            this.lblDescription.Location = new System.Drawing.Point(22, 39);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(384, 17);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "Add name of wireless network manually";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


            // 
            // lblOpMode
            // 
            this.lblOpMode.AutoSize = true;
            this.lblOpMode.BackColor = this.BackColor;
            this.lblOpMode.DrawLine = false;
            this.lblOpMode.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblOpMode.ForeColor = System.Drawing.Color.FromArgb(((System.Byte) (3)), ((System.Byte) (62)), ((System.Byte) (104)));
            this.lblOpMode.Image2 = null;
            this.lblOpMode.ImageCount = 0;
            this.lblOpMode.Location = new System.Drawing.Point(21, 63);
            this.lblOpMode.Name = "lblOpMode";
            this.lblOpMode.Size = new System.Drawing.Size(131, 17);
            this.lblOpMode.TabIndex = 6;
            this.lblOpMode.Text = "Operation Mode:";
            this.lblOpMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNetworkName
            // 
            this.lblNetworkName.AutoSize = true;
            this.lblNetworkName.BackColor = this.BackColor;
            this.lblNetworkName.DrawLine = false;
            this.lblNetworkName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNetworkName.ForeColor = System.Drawing.Color.FromArgb(((System.Byte) (3)), ((System.Byte) (62)), ((System.Byte) (104)));
            this.lblNetworkName.Image2 = null;
            this.lblNetworkName.ImageCount = 0;
            this.lblNetworkName.Location = new System.Drawing.Point(21, 92);
            this.lblNetworkName.Name = "lblNetworkName";
            this.lblNetworkName.Size = new System.Drawing.Size(131, 17);
            this.lblNetworkName.TabIndex = 7;
            this.lblNetworkName.Text = "Network Name : ";
            this.lblNetworkName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmAddSSID
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.CaptionIcon = ((System.Drawing.Bitmap) (resources.GetObject("$this.CaptionIcon")));
            this.ClientSize = new System.Drawing.Size(440, 216);
            this.Controls.Add(this.lblNetworkName);
            this.Controls.Add(this.lblOpMode);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.NetworkNameEdit);
            this.Controls.Add(this.ComboBOpMode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);

            this.Location = new System.Drawing.Point(414, 10);

            this.Name = "FrmAddSSID";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmAddSSID";
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.ComboBOpMode, 0);
            this.Controls.SetChildIndex(this.NetworkNameEdit, 0);
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.lblOpMode, 0);
            this.Controls.SetChildIndex(this.lblNetworkName, 0);
            this.ResumeLayout(false);
        }

        public FrmAddSSID(CMultiLang MultiLangObj)
        {
            m_pMultiLang = MultiLangObj;
            // Order matters: initText writes the translated captions before initPos reads the
            // label widths to place the input controls. MultiLangObj must be non-null, because
            // initText calls getText here.
            InitializeComponent();
            initText();
            initPos();
            m_pfrmMessage = null;
        }

        private void initText()
        {
            this.Text = getText("FrmAddSSID");
            this.lblDescription.Text = getText("FrmAddSSID.lblDescription");
            this.lblOpMode.Text = getText("FrmAddSSID.lblOpMode");
            this.lblNetworkName.Text = getText("FrmAddSSID.lblNetworkName");
            this.btnOK.Text = getText("FrmAddSSID.btnOK");
            this.btnCancel.Text = getText("FrmAddSSID.btnCancel");
        }

        /// <summary>
        /// Runs on the combo box's Load event; item 0 is the Infrastructure text and item 1 the Ad
        /// Hoc text, and item 0 is preselected.
        /// </summary>
        private void ComboBOpMode_Load(object sender, EventArgs e)
        {
            this.ComboBOpMode.Items.Add(getText("FrmAddSSID.Infrastructure"));
            this.ComboBOpMode.Items.Add(getText("FrmAddSSID.AdHoc"));
            this.ComboBOpMode.SelectedIndex = 0;
        }

        /// <summary>
        /// An empty name gives a message and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only an empty string is rejected; a name made only of spaces passes.
            if (this.NetworkNameEdit.Text.Length == 0)
            {
                // m_pfrmMessage goes by ref, so ShowFor can store the window it opens for
                // OnFormClosing to close later.
                FrmMessage.ShowFor(this, ref m_pfrmMessage, m_pMultiLang, getText("FrmAddSSID"), getText("FrmAddSSID.msgEmptyName"), false);
                return;
            }
            // btnOK carries no DialogResult of its own, so setting it here is what closes the
            // modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        public string getText(string tag)
        {
            return m_pMultiLang.getText(tag);
        }

        public string getNetworkName()
        {
            return this.NetworkNameEdit.Text;
        }

        public void initPos()
        {
            int maxWidth = System.Math.Max(lblOpMode.Size.Width, lblNetworkName.Size.Width);

            Point pt;

            pt = ComboBOpMode.Location;
            Point lblPt = lblOpMode.Location;
            // Both controls end with their left edge at lblOpMode.X + maxWidth. With the designer
            // values, maxWidth 131, combo X 160 and label X 21, space is 131 − 160 = −29 and
            // acceptX is 21 − 29 = −8, so the combo box moves to X 152.
            int space = maxWidth - pt.X;
            int acceptX = lblPt.X + space;

            pt = ComboBOpMode.Location;
            pt.X += acceptX;
            ComboBOpMode.Location = pt;


            pt = NetworkNameEdit.Location;
            // Uses the combo box's offset, so the two controls stay aligned only because both
            // start at X 160.
            pt.X += acceptX;
            NetworkNameEdit.Location = pt;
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

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Close any message window still open so it does not outlive the dialog.
            if(m_pfrmMessage != null)
                m_pfrmMessage.Close();

            base.OnFormClosing(e);
        }
    }
}
