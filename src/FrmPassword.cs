/*
 * Modal prompt for the password of a protected export file; the caller shows it with ShowDialog,
 * reads getPassword and disposes it.
 */
using System;
using eNet.MultiLang;
using System.Drawing;

namespace eNet
{
	public class FrmPassword : Acer.Empowering.Windows.Forms.Dialog
	{
		private System.ComponentModel.Container components = null;
		private Acer.Empowering.Windows.Forms.Button btnCancel;
		private Acer.Empowering.Windows.Forms.Button btnOK;
		private Acer.Empowering.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblInfo;
		private Acer.Empowering.Windows.Forms.TextBox PasswordEdit;

		private CMultiLang m_pMultiLang;

		/// <summary>
		/// Captions are set before initUI, so the AutoSize label has its final width when the edit
		/// box is placed 2 px to its right.
		/// </summary>
		public FrmPassword(CMultiLang MultiLangObj)
		{
			m_pMultiLang = MultiLangObj;
			InitializeComponent();
			initText();
			initUI();
		}

		private void initText()
		{
			this.Text = getText("FrmPassword");
			this.lblInfo.Text = getText("FrmPassword.lblInfo");
			this.lblPassword.Text = getText("FrmPassword.lblPassword");
			this.btnOK.Text = getText("FrmPassword.btnOK");
			this.btnCancel.Text = getText("FrmPassword.btnCancel");
		}

		private string getText (string tag)
		{
			return m_pMultiLang.getText(tag);
		}

		/// <summary>
		/// Returns the text as typed, at most 9 characters because of MaxLength; OK and Cancel
		/// carry DialogResult values, so either button closes the dialog with its result.
		/// </summary>
		public string getPassword()
		{	
			return this.PasswordEdit.Text;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmPassword));
			this.btnCancel = new Acer.Empowering.Windows.Forms.Button();
			this.btnOK = new Acer.Empowering.Windows.Forms.Button();
			this.lblPassword = new Acer.Empowering.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.PasswordEdit = new Acer.Empowering.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.AutoResizeWithText = true;
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(242)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
			this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.btnCancel.Location = new System.Drawing.Point(322, 178);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(105, 26);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			// 
			// btnOK
			// 
			this.btnOK.AutoResizeWithText = true;
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(242)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
			this.btnOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.btnOK.Location = new System.Drawing.Point(212, 178);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(105, 26);
			this.btnOK.TabIndex = 14;
			this.btnOK.Text = "OK";
			this.btnOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.BackColor = this.BackColor;
			this.lblPassword.DrawLine = false;
			this.lblPassword.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
			this.lblPassword.Image2 = null;
			this.lblPassword.ImageCount = 0;
			this.lblPassword.Location = new System.Drawing.Point(22, 77);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(62, 17);
			this.lblPassword.TabIndex = 13;
			this.lblPassword.Text = "Password:";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblInfo
			// 
			this.lblInfo.BackColor = this.BackColor;
			this.lblInfo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblInfo.ForeColor = this.lblPassword.ForeColor;
			this.lblInfo.Location = new System.Drawing.Point(22, 44);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(410, 24);
			this.lblInfo.TabIndex = 12;
			this.lblInfo.Text = "Lord is my shepherd!";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PasswordEdit
			// 
			this.PasswordEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.PasswordEdit.ForeColor = this.lblPassword.ForeColor;
			this.PasswordEdit.Location = new System.Drawing.Point(85, 75);
			this.PasswordEdit.MaxLength = 9;
			this.PasswordEdit.Name = "PasswordEdit";
			this.PasswordEdit.PasswordChar = '*';
			this.PasswordEdit.Size = new System.Drawing.Size(123, 21);
			this.PasswordEdit.TabIndex = 0;
			this.PasswordEdit.Text = "";
			// 
			// FrmPassword
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CaptionIcon = ((System.Drawing.Bitmap)(resources.GetObject("$this.CaptionIcon")));
			this.ClientSize = new System.Drawing.Size(440, 216);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.PasswordEdit);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(322, 178);
			this.Name = "FrmPassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Password";
			this.Controls.SetChildIndex(this.PasswordEdit, 0);
			this.Controls.SetChildIndex(this.lblInfo, 0);
			this.Controls.SetChildIndex(this.lblPassword, 0);
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.ResumeLayout(false);

		}

		private void initUI()
		{
			Point pw = this.PasswordEdit.Location;
			pw.X = this.lblPassword.Location.X + this.lblPassword.Size.Width + 2;
			this.PasswordEdit.Location = pw;
		}
	}
}
