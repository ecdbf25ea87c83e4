/*
 * A dialog that collects a phone-book entry's name, memo, user name and password, and writes them
 * through NativeMethods. Callers set the mode, type and connection data before the form loads. The
 * Load handler copies those values into the boxes and enables or disables controls by mode and
 * type. Each text change re-checks whether OK may be pressed. OK saves the entry, sets isOK and
 * closes, and the caller then reads GetisOK and getPhoneBookName.
 */
using System;
using eNet.MultiLang;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Acer.Empowering.Windows.Forms;

namespace eNet
{
	public partial class FrmAddRASConn : Dialog
	{
		private Acer.Empowering.Windows.Forms.Button btnAdvanced;
		private Acer.Empowering.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblName;
		private Acer.Empowering.Windows.Forms.Button btnCancel;
		private Acer.Empowering.Windows.Forms.TextBox EditName ;
		private Acer.Empowering.Windows.Forms.TextBox EditMemo;
		private System.Windows.Forms.Label lblMemo;
		private Acer.Empowering.Windows.Forms.TextBox EditUsername;
		private System.Windows.Forms.Label lblUsername;
		private Acer.Empowering.Windows.Forms.TextBox MaskEditPassword;
		private System.Windows.Forms.Label lblPassword;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private int m_Mode; //0 = add, 1 = modify
		private int m_Type; //1 = vpn, 2 == dial-up, 3 == advanced
		private CMultiLang m_pMultiLang;
		/// <summary>
		/// Stays false unless btnOK_Click saves; Cancel or closing the window leaves it false, so
		/// callers use GetisOK to tell a save from a dismissal.
		/// </summary>
		private bool isOK;
		private bool m_bIsAspire = false;

		/// <summary>
		/// These four are read only in the Load handler, so SetConnectionData must be called before
		/// the form is first shown.
		/// </summary>
		private string m_ConnectionName;
		private string m_Memo;
		private string m_UserName;
		private string m_Password;
		
		/// <summary>
		/// Passed by ref to FrmMessage.ShowFor, which keeps the open message window here so
		/// OnFormClosing can close it with this dialog.
		/// </summary>
		private FrmMessage m_pMessageForm = null;

		public FrmAddRASConn(CMultiLang MultiLangObj)
		{
			m_pMultiLang = MultiLangObj;
			InitializeComponent();
		}

		public	String	getText(String tag)
		{
			return m_pMultiLang.getText(tag);
		}

		/// <summary>
		/// Load runs this before initUI, because the labels auto-size and initUI measures their
		/// translated widths.
		/// </summary>
		private void initText()
		{
			this.Text = getText("FrmAddRASConn");
			this.lblName.Text = getText("FrmAddRASConn.lblName");
			this.lblMemo.Text = getText("FrmAddRASConn.lblMemo");
			this.lblUsername.Text = getText("FrmAddRASConn.lblUsername");
			this.lblPassword.Text = getText("FrmAddRASConn.lblPassword");
			this.btnAdvanced.Text = getText("FrmAddRASConn.btnAdvanced");
			this.btnOK.Text = getText("FrmAddRASConn.btnOK");
			this.btnCancel.Text = getText("FrmAddRASConn.btnCancel");
		}

		/// <summary>0 adds an entry, 1 modifies the entry whose data SetConnectionData gave.</summary>
		public void SetMode(int Mode)
		{
			m_Mode = Mode;
		}

		/// <summary>What the Load handler puts into the boxes: name, host or number, user, password.</summary>
		public void SetConnectionData(string ConnectionName, string Memo, string UserName, string Password)
		{
			m_ConnectionName = ConnectionName;
			m_Memo = Memo;
			m_UserName = UserName;
			m_Password = Password;
		}

		private void clearTextBox()
		{
			EditName.Text = "";
			EditMemo.Text = "";
			EditUsername.Text = "";
			MaskEditPassword.Text = "";
		}

		/// <summary>
		/// Adding a name the phonebook has already gives a message and the dialog stays. Otherwise
		/// the entry is written, or in modify mode rewritten: dial-up (type 2) or VPN (types 1 and
		/// 3), with the host or number, user and password of the boxes.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Only add mode checks for a duplicate name; modify mode disables the name box, so the
			// name stays that of the existing entry.
			if (0 == m_Mode && NativeMethods.IsRasConnectionExist(EditName.Text))
			{
				FrmMessage.ShowFor(this, ref m_pMessageForm, m_pMultiLang, getText("FrmAddRASConn"), getText("FrmAddRASConn.msgNameExists"), false);
				return;
			}
			// Any type other than 2 is written as VPN, including an unset m_Type of 0.
			NativeMethods.SetRasConnectionData(EditName.Text, m_Type == 2 ? RasEntryType.DialUp : RasEntryType.VPN, EditMemo.Text, "", EditUsername.Text, MaskEditPassword.Text);
			isOK = true;
			this.Close();
		}

		public bool GetisOK()
		{
			return isOK;
		}

		/// <summary>
		/// Returns the name box as typed, which after OK is the name just written.
		/// </summary>
		public String getPhoneBookName()
		{
			return EditName.Text;
		}

		public void setType(int Type)
		{
			m_Type = Type;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Closes any message window still open so it does not outlive this dialog.
			if(m_pMessageForm != null)
				m_pMessageForm.Close();
			base.OnFormClosing(e);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmAddRASConn));
			this.btnAdvanced = new Acer.Empowering.Windows.Forms.Button();
			this.btnOK = new Acer.Empowering.Windows.Forms.Button();
			this.lblName = new System.Windows.Forms.Label();
			this.btnCancel = new Acer.Empowering.Windows.Forms.Button();
			this.EditName = new Acer.Empowering.Windows.Forms.TextBox();
			this.EditMemo = new Acer.Empowering.Windows.Forms.TextBox();
			this.lblMemo = new System.Windows.Forms.Label();
			this.EditUsername = new Acer.Empowering.Windows.Forms.TextBox();
			this.lblUsername = new System.Windows.Forms.Label();
			this.MaskEditPassword = new Acer.Empowering.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnAdvanced
			// 
			this.btnAdvanced.AutoResizeWithText = true;
			this.btnAdvanced.BackColor = System.Drawing.Color.Transparent;
			this.btnAdvanced.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
			this.btnAdvanced.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.btnAdvanced.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.btnAdvanced.Location = new System.Drawing.Point(24, 178);
			this.btnAdvanced.Name = "btnAdvanced";
			this.btnAdvanced.Size = new System.Drawing.Size(105, 26);
			this.btnAdvanced.TabIndex = 5;
			this.btnAdvanced.Text = "button1";
			this.btnAdvanced.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
			// 
			// btnOK
			// 
			this.btnOK.AutoResizeWithText = true;
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
			this.btnOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.btnOK.Location = new System.Drawing.Point(212, 178);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(105, 26);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "button2";
			this.btnOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.BackColor = this.BackColor;
			this.lblName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			if(m_bIsAspire)
				this.lblName.ForeColor = System.Drawing.Color.Black;
			else
				this.lblName.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
			this.lblName.Location = new System.Drawing.Point(22, 45);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(40, 17);
			this.lblName.TabIndex = 8;
			this.lblName.Text = "label1";
			// 
			// btnCancel
			// 
			this.btnCancel.AutoResizeWithText = true;
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
			this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.btnCancel.Location = new System.Drawing.Point(322, 178);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(105, 26);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "button3";
			this.btnCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// EditName
			// 
			this.EditName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			if(m_bIsAspire)
				this.EditName.ForeColor = System.Drawing.Color.Black;
			else
				this.EditName.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
			this.EditName.Location = new System.Drawing.Point(192, 40);
			this.EditName.MaxLength = 63;
			this.EditName.Name = "EditName";
			this.EditName.Size = new System.Drawing.Size(128, 21);
			this.EditName.TabIndex = 1;
			this.EditName.Text = "EditName";
			this.EditName.TextChanged += new System.EventHandler(this.EditName_TextChanged);
			// 
			// EditMemo
			// 
			this.EditMemo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.EditMemo.ForeColor = this.EditName.ForeColor;
			this.EditMemo.Location = new System.Drawing.Point(192, 71);
			this.EditMemo.MaxLength = 63;
			this.EditMemo.Name = "EditMemo";
			this.EditMemo.Size = new System.Drawing.Size(128, 21);
			this.EditMemo.TabIndex = 2;
			this.EditMemo.Text = "EditMemo";
			this.EditMemo.TextChanged += new System.EventHandler(this.EditName_TextChanged);
			// 
			// lblMemo
			// 
			this.lblMemo.AutoSize = true;
			this.lblMemo.BackColor = this.BackColor;
			this.lblMemo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			this.lblMemo.ForeColor = this.lblName.ForeColor;
			this.lblMemo.Location = new System.Drawing.Point(22, 73);
			this.lblMemo.Name = "lblMemo";
			this.lblMemo.Size = new System.Drawing.Size(40, 17);
			this.lblMemo.TabIndex = 9;
			this.lblMemo.Text = "label2";
			// 
			// EditUsername
			// 
			this.EditUsername.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.EditUsername.ForeColor = this.EditName.ForeColor;
			this.EditUsername.Location = new System.Drawing.Point(192, 100);
			this.EditUsername.MaxLength = 63;
			this.EditUsername.Name = "EditUsername";
			this.EditUsername.Size = new System.Drawing.Size(128, 21);
			this.EditUsername.TabIndex = 3;
			this.EditUsername.Text = "EditUsername";
			this.EditUsername.TextChanged += new System.EventHandler(this.EditName_TextChanged);
			// 
			// lblUsername
			// 
			this.lblUsername.AutoSize = true;
			this.lblUsername.BackColor = this.BackColor;
			this.lblUsername.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			this.lblUsername.ForeColor = this.lblName.ForeColor;
			this.lblUsername.Location = new System.Drawing.Point(22, 101);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(40, 17);
			this.lblUsername.TabIndex = 10;
			this.lblUsername.Text = "label3";
			// 
			// MaskEditPassword
			// 
			this.MaskEditPassword.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.MaskEditPassword.ForeColor = this.EditName.ForeColor;
			this.MaskEditPassword.Location = new System.Drawing.Point(192, 129);
			this.MaskEditPassword.MaxLength = 63;
			this.MaskEditPassword.Name = "MaskEditPassword";
			this.MaskEditPassword.PasswordChar = '*';
			this.MaskEditPassword.Size = new System.Drawing.Size(128, 21);
			this.MaskEditPassword.TabIndex = 4;
			this.MaskEditPassword.Text = "textBox4";
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.BackColor = this.BackColor;
			this.lblPassword.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			this.lblPassword.ForeColor = this.lblName.ForeColor;
			this.lblPassword.Location = new System.Drawing.Point(22, 129);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(40, 17);
			this.lblPassword.TabIndex = 11;
			this.lblPassword.Text = "label4";
			// 
			// FrmAddRASConn
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CaptionIcon = ((System.Drawing.Bitmap)(resources.GetObject("$this.CaptionIcon")));
			this.ClientSize = new System.Drawing.Size(440, 216);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUsername);
			this.Controls.Add(this.lblMemo);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.MaskEditPassword);
			this.Controls.Add(this.EditUsername);
			this.Controls.Add(this.EditMemo);
			this.Controls.Add(this.EditName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAdvanced);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmAddRASConn";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FrmAddRASConn";
			this.Load += new System.EventHandler(this.FrmAddRASConn_Load);
			this.Controls.SetChildIndex(this.btnAdvanced, 0);
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.EditName, 0);
			this.Controls.SetChildIndex(this.EditMemo, 0);
			this.Controls.SetChildIndex(this.EditUsername, 0);
			this.Controls.SetChildIndex(this.MaskEditPassword, 0);
			this.Controls.SetChildIndex(this.lblName, 0);
			this.Controls.SetChildIndex(this.lblMemo, 0);
			this.Controls.SetChildIndex(this.lblUsername, 0);
			this.Controls.SetChildIndex(this.lblPassword, 0);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Finds the rightmost label edge plus a 6 px gap, and if that passes the edit column,
		/// moves all four boxes to one shared X three pixels further. For example, lblName at X 22
		/// translated to width 180 gives 208 &gt; 192, so every box moves to X 211.
		/// </summary>
		private void initUI()
		{
			int max = 0, temp = 0;
			temp = lblName.Location.X + lblName.Size.Width + 6;
			max = lblMemo.Location.X + lblMemo.Size.Width + 6;
			if (max < temp)
				max = temp;
			temp = lblUsername.Location.X + lblUsername.Size.Width + 6;
			if (max < temp)
				max = temp;
			temp = lblPassword.Location.X + lblPassword.Size.Width + 6;
			if (max < temp)
				max = temp;
			if (max > EditName.Location.X) // re-align
			{
				Point location = EditName.Location;
				location.X = max + 3;
				EditName.Location = location;
				location.Y = EditMemo.Location.Y;
				EditMemo.Location = location;
				location.Y = EditUsername.Location.Y;
				EditUsername.Location = location;
				location.Y = MaskEditPassword.Location.Y;
				MaskEditPassword.Location = location;
			}
		}
		/// <summary>
		/// Wired to the name, memo and user boxes but not the password box. Type 3 needs name, memo
		/// and user; type 2 needs only a name; type 1 and any other value always enable OK.
		/// </summary>
		private void EditName_TextChanged(object sender, System.EventArgs e)
		{
			if(m_Type == 3 && ((EditName.Text.Length == 0) || (EditMemo.Text.Length == 0) || (EditUsername.Text.Length == 0)))// 1 = vpn; 2 == dial-up; 3==advanced
			{
				btnOK.Enabled = false;
			}
			else if(m_Type == 2 && EditName.Text.Length == 0)
			{
				btnOK.Enabled = false;
			}
			else
			{
				btnOK.Enabled = true;
			}
		}

		private void FrmAddRASConn_Load(object sender, System.EventArgs e)
		{
			initText();
			initUI();
			// Clearing first changes the designer's placeholder text, so TextChanged fires and the
			// OK state is computed even when the supplied data leaves a box empty.
			clearTextBox();
			EditName.Text	= m_ConnectionName;
			EditMemo.Text	= m_Memo;
			EditUsername.Text= m_UserName;			
			MaskEditPassword.Text = m_Password;

			// Add mode keeps Advanced off and, for dial-up, the memo box; modify mode locks name
			// and memo so OK rewrites the same entry.
			if( 0 == m_Mode )
			{
				btnAdvanced.Enabled = false;
				EditName.Enabled = true;
				if(m_Type == 2) //dial-up
				{
					EditMemo.Enabled = false;
				}
				else
				{
					EditMemo.Enabled = true;
				}
			}
			else
			{
				btnAdvanced.Enabled = true;
				EditName.Enabled = false;
				EditMemo.Enabled = false;
			}

		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Takes the dialog's window handle and an ANSI entry name; btnAdvanced_Click ignores the
		/// returned bool.
		/// </summary>
		[DllImport("eNet.dll", CharSet = CharSet.Ansi)]
		private static unsafe extern bool ShowEditRasConnection(IntPtr hWnd, sbyte* strPhoneBookEntryName);

		unsafe private void btnAdvanced_Click(object sender, EventArgs e)
		{
			// The name is copied into an unmanaged ANSI buffer that the managed side has to free
			// itself; the line after the call releases it.
			sbyte* strPhoneBookEntryName = (sbyte*)Marshal.StringToHGlobalAnsi(this.EditName.Text);
			
			ShowEditRasConnection(this.Handle, strPhoneBookEntryName);
			Marshal.FreeHGlobal((IntPtr)strPhoneBookEntryName);
		}			
	}
}
