/*
 * A dialog that has the user type a network key twice, with a checkbox that shows or masks both
 * fields, and checks the pair when OK is clicked. Each edit of either field re-scans that field's
 * text and records whether it is all hexadecimal digits. The OK click reads that flag to decide
 * which key lengths it accepts. setWEPKey can prefill both fields and lock the checkbox until the
 * user enters a field, which clears the prefilled key. The Other button closes the dialog with
 * Yes, and Cancel closes it with Cancel.
 */
using System;
using eNet.MultiLang;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eNet
{
	public partial class FrmWEP : Acer.Empowering.Windows.Forms.Dialog
	{
		private CMultiLang m_pMultiLang;
		private Acer.Empowering.Windows.Forms.Button btnOK;
		private Acer.Empowering.Windows.Forms.Button btnCancel;
		private Acer.Empowering.Windows.Forms.Button btnOther;
		private Acer.Empowering.Windows.Forms.Label lblDescription;
		private Acer.Empowering.Windows.Forms.Label lblNetworkKey;
		private Acer.Empowering.Windows.Forms.Label lblConfirm;
		private Acer.Empowering.Windows.Forms.TextBox EditConfirm;
		private Acer.Empowering.Windows.Forms.TextBox EditNetworkKey;
		private Acer.Empowering.Windows.Forms.CheckBox ckBoxShowChars;
		/// <summary>
		/// Set by entering either key field, so a caller can tell whether a key given to setWEPKey
		/// was replaced.
		/// </summary>
		private bool m_bKeyChanged;
        /// <summary>
        /// Describes only the field whose text changed last; empty text counts as hex.
        /// </summary>
        private bool m_bKeyIsHex;
		/// <summary>
		/// 0 after construction, 1 once setWEPKey has prefilled a key.
		/// </summary>
		private int Mode;
		private FrmMessage m_pfrmMessage;

		private System.ComponentModel.Container components = null;

		public FrmWEP()
		{
			m_pMultiLang = new CMultiLang();
			InitializeComponent();
			this.initText();
			// InitializeComponent leaves TopMost true, so this ends with the form not topmost
			// until FrmWEP_Load sets it again.
			TopMost = true;
			TopMost = false;
			m_bKeyChanged = false;
			m_bKeyIsHex = true;
			Mode = 0;
			initPos();
			m_pfrmMessage = null;
		}

		public FrmWEP(CMultiLang MultiLangObj)
		{
			m_pMultiLang = MultiLangObj;
			InitializeComponent();
			this.initText();
			TopMost = true;
			TopMost = false;
			m_bKeyChanged = false;
			m_bKeyIsHex = true;
			Mode = 0;
			initPos();
			m_pfrmMessage = null;
		}

		public string getText(string tag)
		{
			return m_pMultiLang.getText(tag);
		}

		public void setWEPKey(string key)
		{
			if(string.Compare(key, string.Empty) != 0)
			{
				btnOK.TabIndex = 0;
			}
			this.EditNetworkKey.Text = key;
			this.EditConfirm.Text = key;
			// A disabled checkbox marks a prefilled key; the Enter handler uses it to clear both
			// fields at once.
			this.ckBoxShowChars.Enabled = false;
			Mode = 1;
		}

		public bool isKeyChanged()
		{
			return m_bKeyChanged;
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
			if(m_pfrmMessage != null)
			{
				m_pfrmMessage.Close();
			}

			base.OnFormClosing(e);
		}

		private void initPos()
		{
			Point pt;
			int x2, sub;

			// Each edit field ends at the label's left edge plus the wider label's width. For
			// example, with label X 23, widest width 100 and field X 109, the offset is 100 - 109
			// + 23 = 14, and the field moves to 123.
			Size nameSize = lblNetworkKey.Size;
			Size pwdSize = lblConfirm.Size;		
			int max = Math.Max(nameSize.Width, pwdSize.Width);	

			pt = EditNetworkKey.Location;
			Point ptName = lblNetworkKey.Location;
			sub = max - pt.X;
			x2 = ptName.X + sub;

			pt = EditNetworkKey.Location;
			pt.X += x2;
			EditNetworkKey.Location = pt;			
			pt = EditConfirm.Location;
			pt.X += x2;
			EditConfirm.Location = pt;
			pt = ckBoxShowChars.Location;
			pt.X += x2;
			ckBoxShowChars.Location = pt;
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmWEP));
			this.btnOK = new Acer.Empowering.Windows.Forms.Button();
			this.btnCancel = new Acer.Empowering.Windows.Forms.Button();
			this.btnOther = new Acer.Empowering.Windows.Forms.Button();
			this.lblDescription = new Acer.Empowering.Windows.Forms.Label();
			this.lblNetworkKey = new Acer.Empowering.Windows.Forms.Label();
			this.lblConfirm = new Acer.Empowering.Windows.Forms.Label();
			this.EditNetworkKey = new Acer.Empowering.Windows.Forms.TextBox();
			this.EditConfirm = new Acer.Empowering.Windows.Forms.TextBox();
			this.ckBoxShowChars = new Acer.Empowering.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.AutoResizeWithText = true;
			this.btnOK.ButtonIcon = null;
			this.btnOK.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
			this.btnOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.btnOK.Location = new System.Drawing.Point(212, 178);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(105, 26);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "btnOK";
			this.btnOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AutoResizeWithText = true;
			this.btnCancel.ButtonIcon = null;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
			this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.btnCancel.Location = new System.Drawing.Point(322, 178);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(105, 26);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			// 
			// btnOther
			// 
			this.btnOther.AutoResizeWithText = true;
			this.btnOther.ButtonIcon = null;
			this.btnOther.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
			this.btnOther.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.btnOther.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.btnOther.Location = new System.Drawing.Point(24, 178);
			this.btnOther.Name = "btnOther";
			this.btnOther.Size = new System.Drawing.Size(105, 26);
			this.btnOther.TabIndex = 6;
			this.btnOther.Text = "btnOther";
			this.btnOther.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnOther.Click += new System.EventHandler(this.btnOther_Click);
			// 
			// lblDescription
			// 
			this.lblDescription.BackColor = this.BackColor;
			this.lblDescription.DrawLine = false;
			this.lblDescription.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblDescription.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
			this.lblDescription.Image2 = null;
			this.lblDescription.ImageCount = 0;
			this.lblDescription.Location = new System.Drawing.Point(23, 45);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(401, 43);
			this.lblDescription.TabIndex = 9;
			this.lblDescription.Text = "lblDescription";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNetworkKey
			// 
			this.lblNetworkKey.BackColor = this.BackColor;
			this.lblNetworkKey.DrawLine = false;
			this.lblNetworkKey.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblNetworkKey.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
			this.lblNetworkKey.Image2 = null;
			this.lblNetworkKey.ImageCount = 0;
			this.lblNetworkKey.Location = new System.Drawing.Point(23, 99);
			this.lblNetworkKey.Name = "lblNetworkKey";
			this.lblNetworkKey.TabIndex = 10;
			this.lblNetworkKey.Text = "lblNetworkKey";
			this.lblNetworkKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblConfirm
			// 
			this.lblConfirm.BackColor = this.BackColor;
			this.lblConfirm.DrawLine = false;
			this.lblConfirm.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblConfirm.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
			this.lblConfirm.Image2 = null;
			this.lblConfirm.ImageCount = 0;
			this.lblConfirm.Location = new System.Drawing.Point(23, 127);
			this.lblConfirm.Name = "lblConfirm";
			this.lblConfirm.TabIndex = 11;
			this.lblConfirm.Text = "lblConfirm";
			this.lblConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// EditNetworkKey
			// 
			this.EditNetworkKey.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.EditNetworkKey.ForeColor = this.lblDescription.ForeColor;
			this.EditNetworkKey.Location = new System.Drawing.Point(109, 97);
			this.EditNetworkKey.MaxLength = 26;
			this.EditNetworkKey.Name = "EditNetworkKey";
			this.EditNetworkKey.PasswordChar = '*';
			this.EditNetworkKey.Size = new System.Drawing.Size(150, 21);
			this.EditNetworkKey.TabIndex = 1;
			this.EditNetworkKey.Text = "";
			this.EditNetworkKey.TextChanged += new System.EventHandler(this.EditNetworkKey_TextChanged);
			this.EditNetworkKey.Enter += new System.EventHandler(this.EditNetworkKey_Entered);
			// 
			// EditConfirm
			// 
			this.EditConfirm.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.EditConfirm.ForeColor = this.lblDescription.ForeColor;
			this.EditConfirm.Location = new System.Drawing.Point(109, 125);
			this.EditConfirm.MaxLength = 26;
			this.EditConfirm.Name = "EditConfirm";
			this.EditConfirm.PasswordChar = '*';
			this.EditConfirm.Size = new System.Drawing.Size(150, 21);
			this.EditConfirm.TabIndex = 2;
			this.EditConfirm.Text = "";
			this.EditConfirm.TextChanged += new System.EventHandler(this.EditNetworkKey_TextChanged);
			this.EditConfirm.Enter += new System.EventHandler(this.EditNetworkKey_Entered);
			// 
			// ckBoxShowChars
			// 
			this.ckBoxShowChars.AutoResize = true;
			this.ckBoxShowChars.BackColor = this.BackColor;
			this.ckBoxShowChars.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.ckBoxShowChars.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
			this.ckBoxShowChars.Location = new System.Drawing.Point(109, 153);
			this.ckBoxShowChars.Name = "ckBoxShowChars";
			this.ckBoxShowChars.Size = new System.Drawing.Size(118, 18);
			this.ckBoxShowChars.TabIndex = 3;
			this.ckBoxShowChars.Text = "Show characters";
			this.ckBoxShowChars.CheckedChanged += new System.EventHandler(this.ckBoxShowChars_CheckedChanged);
			// 
			// FrmWEP
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.CaptionIcon = ((System.Drawing.Bitmap)(resources.GetObject("$this.CaptionIcon")));
			this.ClientSize = new System.Drawing.Size(440, 216);
			this.Controls.Add(this.ckBoxShowChars);
			this.Controls.Add(this.EditConfirm);
			this.Controls.Add(this.lblConfirm);
			this.Controls.Add(this.EditNetworkKey);
			this.Controls.Add(this.lblNetworkKey);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.btnOther);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Location = new System.Drawing.Point(414, 10);
			this.Name = "FrmWEP";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FrmWEP";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FrmWEP_Load);
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnOther, 0);
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.Controls.SetChildIndex(this.lblNetworkKey, 0);
			this.Controls.SetChildIndex(this.EditNetworkKey, 0);
			this.ResumeLayout(false);
		}

		private void ckBoxShowChars_CheckedChanged(object sender, System.EventArgs e)
		{
			if(ckBoxShowChars.Checked)
			{
				// The '\0' character turns masking off, so the typed characters show.
				this.EditNetworkKey.PasswordChar = '\0';
				this.EditConfirm.PasswordChar = '\0';
			}
			else
			{
				this.EditNetworkKey.PasswordChar = '*';
				this.EditConfirm.PasswordChar = '*';
			}
		}

		private void btnOther_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Yes;
		}

		private void EditNetworkKey_Entered(object sender, System.EventArgs e)
		{
			// An enabled checkbox means no prefilled key is pending, so only the entered field is
			// cleared.
			if(ckBoxShowChars.Enabled)
			{
				TextBox pWin = (TextBox) sender;
				pWin.Text = string.Empty;
			}
			else
			{
				EditNetworkKey.Text = string.Empty;
				EditConfirm.Text = string.Empty;
				ckBoxShowChars.Enabled = true;
			}
			m_bKeyChanged = true;
		}

		private void EditNetworkKey_TextChanged(object sender, System.EventArgs e)
		{
			// Both fields share this handler, and it checks every character of the field changed,
			// so a pasted or set key counts as well as a typed one.
			string key = ( (TextBox) sender).Text;
			char newChar;
			char newCharUpperCase;
			int keyLength = key.Length;
			if(keyLength > 0)
			{
				m_bKeyIsHex = true;
				for(int i = 0; i < keyLength; i++)
				{
					newChar = key[i];
					newCharUpperCase = System.Char.ToUpper(newChar);
					// A character counts as hex if it is a digit or its uppercase form lies in A
					// to F; for example 'g' becomes 'G', which is above 'F'.
					if(!System.Char.IsDigit(newChar) && (newCharUpperCase > 'F' || newCharUpperCase < 'A')) 
					{ 
						m_bKeyIsHex = false; 
					}
				}
			}
			else 
            { 
				m_bKeyIsHex = true; 
            }
		}

		private void initText()
		{
			this.Text = getText("FrmWEP");
			this.lblDescription.Text = getText("FrmWEP.lblDescription");
			this.lblNetworkKey.Text = getText("FrmWEP.lblNetworkKey");
			this.lblConfirm.Text = getText("FrmWEP.lblConfirm");
			this.ckBoxShowChars.Text = getText("FrmWEP.ckBoxShowChars");
			this.btnOK.Text = getText("FrmWEP.btnOK");
			this.btnCancel.Text = getText("FrmWEP.btnCancel");
			this.btnOther.Text = getText("FrmWEP.btnOther");
		}

		/// <summary>
		/// The key and its confirmation must be equal, and the key is 5 or 13 characters, or 10 or
		/// 26 hexadecimal digits; otherwise a message says why and the dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string key = this.EditNetworkKey.Text;
			string error = null;
			// A mismatch is reported before length, so only one message is shown.
			if (key != this.EditConfirm.Text)
				error = "FrmWEP.msgKeyMismatch";
			else if (key.Length != 5 && key.Length != 13 && !(m_bKeyIsHex && (key.Length == 10 || key.Length == 26)))
				error = "FrmWEP.msgKeyLength";
			if (error != null)
			{
				// m_pfrmMessage is passed by ref, so the call can keep the message form that
				// OnFormClosing closes.
				FrmMessage.ShowFor(this, ref m_pfrmMessage, m_pMultiLang, getText("FrmWEP"), getText(error), false);
				return;
			}
			// For example, "0123456789" passes as 10 hex digits, while "abcdefghij" is rejected
			// because 'g' is not hex.
			DialogResult = DialogResult.OK;
		}

		private void FrmWEP_Load(object sender, System.EventArgs e)
		{
			// Restores the topmost state that the constructor cleared.
			this.TopMost = true;
		}
	}
}
