/*
 * Shows a modal message with a caption and text, and one OK button or Yes and No buttons whose
 * texts come from the language table. The constructor builds the layout first, then sets the texts
 * and each button's DialogResult. ShowFor creates, shows, disposes and clears the dialog through a
 * ref holder, so the caller's field points to it only while it is open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eNet.MultiLang;

namespace eNet
{
	/// <summary>
	/// The module's message dialog: a text and either OK or Yes/No. Its DialogResult is OK, Yes or
	/// No (Cancel when closed from the caption).
	/// </summary>
	public class FrmMessage : Acer.Empowering.Windows.Forms.Dialog
	{
		private CMultiLang m_pMultiLang;
		private Acer.Empowering.Windows.Forms.Label lblMessage;
		private Acer.Empowering.Windows.Forms.Button btnYesOK;
		private Acer.Empowering.Windows.Forms.Button btnNo;

		public FrmMessage(CMultiLang MultiLangObj, string caption, string message, bool isYesNo)
		{
			// Must be set before getText runs below, since getText reads it.
			m_pMultiLang = MultiLangObj;
			InitializeComponent();
			this.Text = caption;
			this.lblMessage.Text = message;
			if (isYesNo)
			{
				this.btnYesOK.Text = getText("FrmMessage.btnYes");
				// A button's DialogResult makes its click end the modal dialog with that value;
				// btnNo gets No in InitializeComponent.
				this.btnYesOK.DialogResult = DialogResult.Yes;
				this.btnNo.Text = getText("FrmMessage.btnNo");
			}
			else
			{
				this.btnYesOK.Text = getText("FrmMessage.btnOK");
				this.btnYesOK.DialogResult = DialogResult.OK;
				// With a single button, OK takes No's place at the right and No is hidden.
				this.btnYesOK.Location = this.btnNo.Location;
				this.btnNo.Visible = false;
			}
		}

		/// <summary>
		/// Shows a message modally over owner and gives its answer; holder keeps the dialog while it
		/// is open, so the owner's OnFormClosing can close it.
		/// </summary>
		public static DialogResult ShowFor(IWin32Window owner, ref FrmMessage holder, CMultiLang MultiLangObj, string caption, string message, bool isYesNo)
		{
			holder = new FrmMessage(MultiLangObj, caption, message, isYesNo);
			DialogResult result = holder.ShowDialog(owner);
			// ShowDialog does not dispose a form, so it is disposed here, and clearing holder
			// tells the owner no message is open.
			holder.Dispose();
			holder = null;
			return result;
		}

		private string getText(string tag)
		{
			return m_pMultiLang.getText(tag);
		}

		private void InitializeComponent()
		{
			this.lblMessage = new Acer.Empowering.Windows.Forms.Label();
			this.btnYesOK = new Acer.Empowering.Windows.Forms.Button();
			this.btnNo = new Acer.Empowering.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = this.BackColor;
			this.lblMessage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
			this.lblMessage.Location = new System.Drawing.Point(22, 44);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(396, 120);
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnYesOK
			// 
			this.btnYesOK.AutoResizeWithText = true;
			this.btnYesOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.btnYesOK.Location = new System.Drawing.Point(212, 178);
			this.btnYesOK.Name = "btnYesOK";
			this.btnYesOK.Size = new System.Drawing.Size(105, 26);
			this.btnYesOK.TabIndex = 0;
			// 
			// btnNo
			// 
			this.btnNo.AutoResizeWithText = true;
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.btnNo.Location = new System.Drawing.Point(322, 178);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(105, 26);
			this.btnNo.TabIndex = 1;
			// 
			// FrmMessage
			// 
			this.ClientSize = new System.Drawing.Size(440, 216);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYesOK);
			this.Controls.Add(this.lblMessage);
			this.Name = "FrmMessage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
