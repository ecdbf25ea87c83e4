/*
 * Modal dialog that asks for a security code in a masked text box and takes its captions from the
 * shared CMultiLang object once the controls are built. OK and Cancel each carry a DialogResult,
 * so either one closes the dialog. Callers then read the typed code with getSecurityCode.
 */
using System;
using eNet.MultiLang;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Acer.Empowering.Windows.Forms;
using Button = Acer.Empowering.Windows.Forms.Button;
using TextBox = Acer.Empowering.Windows.Forms.TextBox;
using Label = Acer.Empowering.Windows.Forms.Label;

namespace eNet
{
	public partial class FrmSecurityCode : Dialog
	{
		private CMultiLang m_pMultiLang;

        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Masked with '*', so the typed characters are not shown.
        /// </summary>
        private TextBox textBox1;
        private Label lblSecurity;
        private Label lblMessage;
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.Container components = null;
        public FrmSecurityCode(CMultiLang MultiLangObj)
        {
            m_pMultiLang = MultiLangObj;

            InitializeComponent();

            // Must follow InitializeComponent, since it writes into the controls created there.
            initText();
        }

        public string getSecurityCode()
        {
            // Returns the text as typed, with no length or digit check here; this is an empty
            // string if nothing was entered.
            return this.textBox1.Text;
        }

        public string getText(string tag)
        {
            return m_pMultiLang.getText(tag);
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmSecurityCode));
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblSecurity = new Label();
            this.lblMessage = new Label();
            this.textBox1 = new TextBox();
            this.SuspendLayout();

            // 
            // btnOK
            // 
            this.btnOK.AutoResizeWithText = true;
            this.btnOK.ButtonIcon = null;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
            this.btnOK.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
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
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.btnCancel.Location = new System.Drawing.Point(322, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblSecurity
            // 
            this.lblSecurity.AutoSize = true;
            this.lblSecurity.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(242)));
            this.lblSecurity.DrawLine = false;
            this.lblSecurity.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Pixel);
            this.lblSecurity.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
            this.lblSecurity.Image2 = null;
            this.lblSecurity.ImageCount = 0;
            this.lblSecurity.Location = new System.Drawing.Point(22, 44);
            this.lblSecurity.Name = "lblSecurity";
            this.lblSecurity.Size = new System.Drawing.Size(191, 17);
            this.lblSecurity.TabIndex = 3;
            this.lblSecurity.Text = "Bluetooth Security Code Request:";
            this.lblSecurity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(242)));
            this.lblMessage.DrawLine = false;
            this.lblMessage.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Pixel);
            this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
            this.lblMessage.Image2 = null;
            this.lblMessage.ImageCount = 0;
            this.lblMessage.Location = new System.Drawing.Point(22, 72);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(394, 28);
            this.lblMessage.TabIndex = 4;
            this.lblMessage.Text = "Please enter a security code with 4~16 digits";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Pixel);
            this.textBox1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
            this.textBox1.Location = new System.Drawing.Point(22, 112);
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '*';
            this.textBox1.Size = new System.Drawing.Size(150, 21);
            this.textBox1.TabIndex = 5;
            this.textBox1.Text = "";
            // 
            // FrmSecurityCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.CaptionIcon = ((System.Drawing.Bitmap)(resources.GetObject("$this.CaptionIcon")));
            this.ClientSize = new System.Drawing.Size(440, 216);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblSecurity);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Location = new System.Drawing.Point(414, 10);
            this.Name = "FrmSecurityCode";
            this.Text = "Bluetooth Connection";
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblSecurity, 0);
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.Controls.SetChildIndex(this.textBox1, 0);
            this.ResumeLayout(false);
        }
        #endregion

		private void initUI()
		{
		}

		private void initText()
		{
			this.Text = getText("FrmSecurityCode");
			this.lblSecurity.Text = getText("FrmSecurityCode.lblSecurity");
			this.lblMessage.Text = getText("FrmSecurityCode.lblMessage");
			this.btnOK.Text = getText("FrmSecurityCode.btnOK");
			this.btnCancel.Text = getText("FrmSecurityCode.btnCancel");
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
            // btnOK already carries DialogResult.OK, so this repeats the result the button sets.
            this.DialogResult = DialogResult.OK;
		}
	}
}
