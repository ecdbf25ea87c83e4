/*
 * Shows a dialog that either adds a new cellular dial-up entry or edits an existing one. It fills
 * its fields through native calls, and it writes the entry and its APN back when OK is pressed.
 * The edit constructor calls initContent, which reads the existing entry into native heap buffers,
 * fills the text boxes, and selects the modem whose name matches the entry. The add constructor
 * calls initModem, which only lists the modems and picks the first. Both constructors share the
 * profile database path buffer: it is allocated before any control is filled, used for the APN
 * read and write, and freed in Dispose.
 */
using System;
using eNet.MultiLang;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eNet
{
    public partial class FrmAdd3GConn : Acer.Empowering.Windows.Forms.Dialog
    {
        private CMultiLang m_pMultiLang;
        private PfMgrAPI m_pPfMgrAPI;
        /// <summary>
        /// Passed to both get3GAPN and set3GAPN as the database location, so it must stay allocated
        /// for as long as the form can read or save an APN.
        /// </summary>
        private unsafe char* m_ProfileDatabasePath;
        /// <summary>
        /// Set only by initContent, so these stay null on a dialog that adds a new entry.
        /// GetRasConnectionData fills them, and the edit fields are read from them.
        /// </summary>
        private unsafe global::tagRASENTRYA* lpRasEntry;
        private unsafe global::tagRASCREDENTIALSA* lpCred;
        /// <summary>
        /// 0 when adding and 1 when editing. btnOK_Click checks for a duplicate phonebook name only
        /// when this is 0.
        /// </summary>
        private int mode;
        private FrmMessage m_pMessageForm;
        private Acer.Empowering.Windows.Forms.Panel panel1;
        private Acer.Empowering.Windows.Forms.Button btnOK;
        private Acer.Empowering.Windows.Forms.Button btnCancel;
        private Acer.Empowering.Windows.Forms.Button btnDiscover;
        private Acer.Empowering.Windows.Forms.Label lblConnName;
        private System.Windows.Forms.PictureBox imgSPLine1;
        private Acer.Empowering.Windows.Forms.TextBox tboxConnName;
        private System.Windows.Forms.PictureBox imgSPLine2;
        private Acer.Empowering.Windows.Forms.Label lblModemSelection;
        private Acer.Empowering.Windows.Forms.Label lblAccountInfo;
        private Acer.Empowering.Windows.Forms.Label lblSelectModem;
        private Acer.Empowering.Windows.Forms.Label lblAddModem;
        private Acer.Empowering.Windows.Forms.Label lblUsername;
        private Acer.Empowering.Windows.Forms.Label lblAPN;
        private Acer.Empowering.Windows.Forms.TextBox tboxUsername;
        private Acer.Empowering.Windows.Forms.TextBox tboxAPN;
        private Acer.Empowering.Windows.Forms.ComboBox cboxModemName;
        private Acer.Empowering.Windows.Forms.Label lblConnType;
        private Acer.Empowering.Windows.Forms.RadioButton rdbtn3G;
        private Acer.Empowering.Windows.Forms.RadioButton rdbtnGPRS;
        private Acer.Empowering.Windows.Forms.TextBox tboxPhoneNumber;
        private Acer.Empowering.Windows.Forms.Label lblPhoneNumber;
        private Acer.Empowering.Windows.Forms.TextBox tboxPassword;
        private Acer.Empowering.Windows.Forms.Label lblPassword;
        private Acer.Empowering.Windows.Forms.CheckBox ckBoxShowChars;

        private global::System.ComponentModel.Container components;

        /// <summary>
        /// Opens an existing entry. The name box is filled and disabled, so saving writes back
        /// under the same name. InitializeComponent must run before initText, initUI and
        /// initContent, because all three write to its controls.
        /// </summary>
        public unsafe FrmAdd3GConn(CMultiLang MultiLangObj, string szConnName)
        {
            m_pMultiLang = MultiLangObj;
            m_pPfMgrAPI = new PfMgrAPI();
            // This 512-byte path buffer lives for the whole form. It is freed in Dispose when
            // disposing.
            m_ProfileDatabasePath = (char*)NativeMethods.AllocBuff(512);
            NativeMethods.FormatProfileDatabasePath(m_ProfileDatabasePath);
            this.InitializeComponent();
            this.initText();
            this.initUI();

            this.initContent(szConnName);
            mode = 1;
            m_pMessageForm = null;
        }

        /// <summary>
        /// Opens an empty dialog for a new entry, with only the modem list filled.
        /// </summary>
        public unsafe FrmAdd3GConn(CMultiLang MultiLangObj)
        {
            m_pMultiLang = MultiLangObj;
            m_pPfMgrAPI = new PfMgrAPI();
            m_ProfileDatabasePath = (char*)NativeMethods.AllocBuff(512);
            NativeMethods.FormatProfileDatabasePath(m_ProfileDatabasePath);
            this.InitializeComponent();
            this.initText();
            this.initUI();
            this.initModem();
            mode = 0;
            m_pMessageForm = null;
        }

        public unsafe void initContent(string szConnName) 
        {
            // Both buffers come from the process heap and are filled by GetRasConnectionData. The
            // text fields below are read from them at fixed byte offsets.
            this.lpRasEntry = ((global::tagRASENTRYA*)NativeMethods.HeapAlloc(NativeMethods.GetProcessHeap(), 8u, 2924u));
            this.lpCred = ((global::tagRASCREDENTIALSA*)NativeMethods.HeapAlloc(NativeMethods.GetProcessHeap(), 12u, 540u));
            // GetRasConnectionData takes an ANSI string. The copy is freed right after the call.
            IntPtr pSzStr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szConnName);
            NativeMethods.GetRasConnectionData((sbyte*)pSzStr, this.lpRasEntry, this.lpCred);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(pSzStr);

            this.tboxConnName.Text = szConnName;
            this.tboxConnName.Enabled = false;

            // 获取当前设备数量
            int nCount = NativeMethods.GetModemCount();
            // Each modem name sits in its own 1024-byte slot, so 3 modems need 3072 bytes, with
            // the names starting at 0, 1024 and 2048.
            sbyte* pModemList = (sbyte*)NativeMethods.AllocBuff((uint)(nCount * 1024));

            int ret = NativeMethods.EnumModemDev(pModemList);
            // 获取Modem成功
            if (ret == 0)
            {
                sbyte* pCurModem = pModemList;
                int iModemSel = -1;

                for (int i = 0; i < nCount; i++)
                {
                    string sModemName = new string(pCurModem);
                    this.cboxModemName.Items.Add(sModemName);
                    // string.Compare here is case-sensitive. If several names match the string at
                    // offset 989 of the entry, the last one wins because iModemSel is overwritten.
                    if (string.Compare(sModemName, new string((sbyte*)this.lpRasEntry + 989)) == 0)
                    {
                        iModemSel = i;
                    }
                    pCurModem += 1024;
                }
                // With no match, nothing is selected, and btnOK_Click then refuses to save until a
                // modem is picked.
                if (iModemSel != -1)
                {
                    this.cboxModemName.SelectedIndex = iModemSel;
                }
            }

            NativeMethods.operator_delete(pModemList);

            // Each new string(sbyte*) reads a null-terminated ANSI string that starts at the given
            // offset in the native buffer.
            this.tboxUsername.Text = new string((sbyte*)this.lpCred + 8);
            this.tboxPhoneNumber.Text = new string((sbyte*)this.lpRasEntry + 27);
            this.tboxPassword.Text = new string((sbyte*)this.lpCred + 265);

            // get3GAPN takes a UTF-16 pointer, so the name is copied again, this time as Unicode,
            // and freed straight after the call.
            IntPtr pSzConnName = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(szConnName);
            this.tboxAPN.Text = new string(this.m_pPfMgrAPI.get3GAPN(this.m_ProfileDatabasePath, (char*)pSzConnName));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(pSzConnName);
        }

        public unsafe void initModem()
        {
            // 获取当前设备数量
            int nCount = NativeMethods.GetModemCount();
            sbyte* pModemList = (sbyte*)NativeMethods.AllocBuff(
                (uint)(nCount * 1024));

            int ret = NativeMethods.EnumModemDev(pModemList);
            // 获取Modem成功
            if (ret == 0)
            {
                sbyte* pCurModem = pModemList;
                // Counts down from nCount, so the loop runs nCount times and walks the slots in
                // order from the first.
                for (uint i = (uint)nCount; i > 0; i--)
                {
                    this.cboxModemName.Items.Add(new string(pCurModem));
                    pCurModem += 1024;
                }
                // Index 0 exists only when at least one modem was added, so the count guards the
                // selection.
                if (nCount > 0)
                {
                    this.cboxModemName.SelectedIndex = 0;
                }
            }

            NativeMethods.operator_delete(pModemList);
        }

        /// <summary>
        /// Returns the localized string for a tag from the shared language object.
        /// </summary>
        public String getText(String tag)
        {
            return this.m_pMultiLang.getText(tag);
        }

        /// <summary>
        /// In edit mode this is the fixed name passed to the constructor; when adding, it is
        /// whatever the user typed.
        /// </summary>
        public String getPhoneBookName()
        {
            return this.tboxConnName.Text;
        }

        /// <summary>
        /// The path buffer is freed only on the disposing path. It is then nulled so that a later
        /// call cannot free it twice.
        /// </summary>
        protected override unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                NativeMethods.operator_delete(this.m_ProfileDatabasePath);
                this.m_ProfileDatabasePath = null;
                if (this.components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Closes any message form this dialog opened, so that it does not stay on screen after the
        /// dialog goes away.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (m_pMessageForm != null)
            {
                m_pMessageForm.Close();
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmAdd3GConn));
            this.panel1 = new Acer.Empowering.Windows.Forms.Panel();
            this.imgSPLine2 = new System.Windows.Forms.PictureBox();
            this.tboxAPN = new Acer.Empowering.Windows.Forms.TextBox();
            this.tboxPhoneNumber = new Acer.Empowering.Windows.Forms.TextBox();
            this.tboxPassword = new Acer.Empowering.Windows.Forms.TextBox();
            this.tboxUsername = new Acer.Empowering.Windows.Forms.TextBox();
            this.lblAPN = new Acer.Empowering.Windows.Forms.Label();
            this.lblPhoneNumber = new Acer.Empowering.Windows.Forms.Label();
            this.lblPassword = new Acer.Empowering.Windows.Forms.Label();
            this.imgSPLine1 = new System.Windows.Forms.PictureBox();
            this.lblUsername = new Acer.Empowering.Windows.Forms.Label();
            this.lblAccountInfo = new Acer.Empowering.Windows.Forms.Label();
            this.lblAddModem = new Acer.Empowering.Windows.Forms.Label();
            this.lblSelectModem = new Acer.Empowering.Windows.Forms.Label();
            this.cboxModemName = new Acer.Empowering.Windows.Forms.ComboBox();
            this.tboxConnName = new Acer.Empowering.Windows.Forms.TextBox();
            this.lblModemSelection = new Acer.Empowering.Windows.Forms.Label();
            this.lblConnName = new Acer.Empowering.Windows.Forms.Label();
            this.btnDiscover = new Acer.Empowering.Windows.Forms.Button();
            this.btnOK = new Acer.Empowering.Windows.Forms.Button();
            this.btnCancel = new Acer.Empowering.Windows.Forms.Button();
            this.lblConnType = new Acer.Empowering.Windows.Forms.Label();
            this.rdbtn3G = new Acer.Empowering.Windows.Forms.RadioButton();
            this.rdbtnGPRS = new Acer.Empowering.Windows.Forms.RadioButton();
            this.ckBoxShowChars = new Acer.Empowering.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.panel1.Controls.Add(this.ckBoxShowChars);
            this.panel1.Controls.Add(this.rdbtnGPRS);
            this.panel1.Controls.Add(this.rdbtn3G);
            this.panel1.Controls.Add(this.lblConnType);
            this.panel1.Controls.Add(this.imgSPLine2);
            this.panel1.Controls.Add(this.tboxAPN);
            this.panel1.Controls.Add(this.tboxPhoneNumber);
            this.panel1.Controls.Add(this.tboxPassword);
            this.panel1.Controls.Add(this.tboxUsername);
            this.panel1.Controls.Add(this.lblAPN);
            this.panel1.Controls.Add(this.lblPhoneNumber);
            this.panel1.Controls.Add(this.lblPassword);
            this.panel1.Controls.Add(this.imgSPLine1);
            this.panel1.Controls.Add(this.lblUsername);
            this.panel1.Controls.Add(this.lblAccountInfo);
            this.panel1.Controls.Add(this.lblAddModem);
            this.panel1.Controls.Add(this.lblSelectModem);
            this.panel1.Controls.Add(this.cboxModemName);
            this.panel1.Controls.Add(this.tboxConnName);
            this.panel1.Controls.Add(this.lblModemSelection);
            this.panel1.Controls.Add(this.lblConnName);
            this.panel1.Controls.Add(this.btnDiscover);
            this.panel1.Location = new System.Drawing.Point(11, 58);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(446, 398);
            this.panel1.TabIndex = 1;
            // 
            // imgSPLine2
            // 
            this.imgSPLine2.Image = ((global::System.Drawing.Image)(resources.GetObject("imgSPLine2.Image")));
            this.imgSPLine2.Location = new System.Drawing.Point(160, 224);
            this.imgSPLine2.Name = "imgSPLine2";
            this.imgSPLine2.Size = new System.Drawing.Size(250, 2);
            this.imgSPLine2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgSPLine2.TabIndex = 17;
            this.imgSPLine2.TabStop = false;
            // 
            // tboxAPN
            // 
            this.tboxAPN.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tboxAPN.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.tboxAPN.Location = new System.Drawing.Point(160, 350);
            this.tboxAPN.Name = "tboxAPN";
            this.tboxAPN.Size = new System.Drawing.Size(135, 21);
            this.tboxAPN.TabIndex = 17;
            this.tboxAPN.Text = "";
            // 
            // tboxPhoneNumber
            // 
            this.tboxPhoneNumber.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tboxPhoneNumber.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.tboxPhoneNumber.Location = new System.Drawing.Point(160, 318);
            this.tboxPhoneNumber.Name = "tboxPhoneNumber";
            this.tboxPhoneNumber.Size = new System.Drawing.Size(135, 21);
            this.tboxPhoneNumber.TabIndex = 16;
            this.tboxPhoneNumber.Text = "";
            this.tboxPhoneNumber.MaxLength = 8;
            this.tboxPhoneNumber.TextChanged += new System.EventHandler(this.tboxPhoneNumber_TextChanged);
            // 
            // tboxPassword
            // 
            this.tboxPassword.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tboxPassword.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.tboxPassword.Location = new System.Drawing.Point(160, 272);
            this.tboxPassword.Name = "tboxPassword";
            this.tboxPassword.Size = new System.Drawing.Size(135, 21);
            this.tboxPassword.TabIndex = 14;
            this.tboxPassword.Text = "";
            this.tboxPassword.PasswordChar = '*';
            // 
            // tboxUsername
            // 
            this.tboxUsername.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tboxUsername.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.tboxUsername.Location = new System.Drawing.Point(160, 240);
            this.tboxUsername.Name = "tboxUsername";
            this.tboxUsername.Size = new System.Drawing.Size(135, 21);
            this.tboxUsername.TabIndex = 13;
            this.tboxUsername.Text = "";
            // 
            // lblAPN
            // 
            this.lblAPN.AutoSize = true;
            this.lblAPN.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.lblAPN.DrawLine = false;
            this.lblAPN.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblAPN.Image2 = null;
            this.lblAPN.ImageCount = 0;
            this.lblAPN.Location = new System.Drawing.Point(24, 352);
            this.lblAPN.Name = "lblAPN";
            this.lblAPN.Size = new System.Drawing.Size(116, 17);
            this.lblAPN.TabIndex = 12;
            this.lblAPN.Text = "Access Point Name:";
            this.lblAPN.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAPN.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.AutoSize = true;
            this.lblPhoneNumber.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.lblPhoneNumber.DrawLine = false;
            this.lblPhoneNumber.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblPhoneNumber.Image2 = null;
            this.lblPhoneNumber.ImageCount = 0;
            this.lblPhoneNumber.Location = new System.Drawing.Point(24, 320);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(94, 17);
            this.lblPhoneNumber.TabIndex = 11;
            this.lblPhoneNumber.Text = "Dial-up Number:";
            this.lblPhoneNumber.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPhoneNumber.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.lblPassword.DrawLine = false;
            this.lblPassword.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblPassword.Image2 = null;
            this.lblPassword.ImageCount = 0;
            this.lblPassword.Location = new System.Drawing.Point(24, 274);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(66, 17);
            this.lblPassword.TabIndex = 10;
            this.lblPassword.Text = "Password: ";
            this.lblPassword.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPassword.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // imgSPLine1
            // 
            this.imgSPLine1.Image = ((global::System.Drawing.Image)(resources.GetObject("imgSPLine1.Image")));
            this.imgSPLine1.Location = new System.Drawing.Point(144, 104);
            this.imgSPLine1.Name = "imgSPLine1";
            this.imgSPLine1.Size = new System.Drawing.Size(250, 2);
            this.imgSPLine1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgSPLine1.TabIndex = 9;
            this.imgSPLine1.TabStop = false;
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.lblUsername.DrawLine = false;
            this.lblUsername.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblUsername.Image2 = null;
            this.lblUsername.ImageCount = 0;
            this.lblUsername.Location = new System.Drawing.Point(24, 242);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(65, 17);
            this.lblUsername.TabIndex = 8;
            this.lblUsername.Text = "Username:";
            this.lblUsername.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUsername.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblAccountInfo
            // 
            this.lblAccountInfo.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.lblAccountInfo.DrawLine = false;
            this.lblAccountInfo.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblAccountInfo.Image2 = null;
            this.lblAccountInfo.ImageCount = 0;
            this.lblAccountInfo.Location = new System.Drawing.Point(24, 208);
            this.lblAccountInfo.Name = "lblAccountInfo";
            this.lblAccountInfo.Size = new System.Drawing.Size(125, 17);
            this.lblAccountInfo.TabIndex = 7;
            this.lblAccountInfo.Text = "Account Information";
            this.lblAccountInfo.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAccountInfo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblAddModem
            // 
            this.lblAddModem.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.lblAddModem.DrawLine = false;
            this.lblAddModem.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblAddModem.Image2 = null;
            this.lblAddModem.ImageCount = 0;
            this.lblAddModem.Location = new System.Drawing.Point(24, 152);
            this.lblAddModem.Name = "lblAddModem";
            this.lblAddModem.Size = new System.Drawing.Size(264, 28);
            this.lblAddModem.TabIndex = 6;
            this.lblAddModem.Text = "Add a new modem via bluetooth connection";
            this.lblAddModem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblSelectModem
            // 
            this.lblSelectModem.AutoSize = true;
            this.lblSelectModem.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.lblSelectModem.DrawLine = false;
            this.lblSelectModem.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblSelectModem.Image2 = null;
            this.lblSelectModem.ImageCount = 0;
            this.lblSelectModem.Location = new System.Drawing.Point(24, 120);
            this.lblSelectModem.Name = "lblSelectModem";
            this.lblSelectModem.Size = new System.Drawing.Size(97, 17);
            this.lblSelectModem.TabIndex = 5;
            this.lblSelectModem.Text = "Select a modem:";
            this.lblSelectModem.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSelectModem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // cboxModemName
            // 
            this.cboxModemName.DroppedDown = false;
            this.cboxModemName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cboxModemName.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.cboxModemName.ImageCount = 0;
            this.cboxModemName.Location = new System.Drawing.Point(128, 120);
            this.cboxModemName.MaxDropDownItems = 8;
            this.cboxModemName.MouseEntered = false;
            this.cboxModemName.Name = "cboxModemName";
            this.cboxModemName.SelectedBackColor = global::System.Drawing.Color.FromArgb(78, 193, 251);
            this.cboxModemName.SelectedIndex = -1;
            this.cboxModemName.Size = new System.Drawing.Size(190, 25);
            this.cboxModemName.TabIndex = 4;
            // 
            // tboxConnName
            // 
            this.tboxConnName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tboxConnName.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.tboxConnName.Location = new System.Drawing.Point(144, 56);
            this.tboxConnName.MaxLength = 64;
            this.tboxConnName.Name = "tboxConnName";
            this.tboxConnName.Size = new System.Drawing.Size(135, 21);
            this.tboxConnName.TabIndex = 3;
            this.tboxConnName.Text = "";
            // 
            // lblModemSelection
            // 
            this.lblModemSelection.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.lblModemSelection.DrawLine = false;
            this.lblModemSelection.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblModemSelection.Image2 = null;
            this.lblModemSelection.ImageCount = 0;
            this.lblModemSelection.Location = new System.Drawing.Point(24, 88);
            this.lblModemSelection.Name = "lblModemSelection";
            this.lblModemSelection.Size = new System.Drawing.Size(106, 17);
            this.lblModemSelection.TabIndex = 2;
            this.lblModemSelection.Text = "Modem Selection";
            this.lblModemSelection.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblModemSelection.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblConnName
            // 
            this.lblConnName.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.lblConnName.DrawLine = false;
            this.lblConnName.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblConnName.Image2 = null;
            this.lblConnName.ImageCount = 0;
            this.lblConnName.Location = new System.Drawing.Point(24, 56);
            this.lblConnName.Name = "lblConnName";
            this.lblConnName.Size = new System.Drawing.Size(150, 17);
            this.lblConnName.TabIndex = 1;
            this.lblConnName.Text = "Connection Name";
            this.lblConnName.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConnName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            // 
            // btnDiscover
            // 
            this.btnDiscover.AutoResizeWithText = true;
            this.btnDiscover.ButtonIcon = null;
            this.btnDiscover.DisableTextColor = global::System.Drawing.Color.FromArgb(168, 168, 168);
            this.btnDiscover.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnDiscover.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDiscover.Location = new System.Drawing.Point(328, 152);
            this.btnDiscover.Name = "btnDiscover";
            this.btnDiscover.Size = new System.Drawing.Size(105, 26);
            this.btnDiscover.TabIndex = 0;
            this.btnDiscover.Text = "Discover";
            this.btnDiscover.TextRendering = global::System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnDiscover.Click += new System.EventHandler(this.btnDiscover_Click);
            // 
            // btnOK
            // 
            this.btnOK.AutoResizeWithText = true;
            this.btnOK.ButtonIcon = null;
            this.btnOK.DisableTextColor = global::System.Drawing.Color.FromArgb(168, 168, 168);
            this.btnOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnOK.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOK.Location = new System.Drawing.Point(242, 464);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(105, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.TextRendering = global::System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoResizeWithText = true;
            this.btnCancel.ButtonIcon = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisableTextColor = global::System.Drawing.Color.FromArgb(168, 168, 168);
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.Location = new System.Drawing.Point(352, 464);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextRendering = global::System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblConnType
            // 
            this.lblConnType.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.lblConnType.DrawLine = false;
            this.lblConnType.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblConnType.Image2 = null;
            this.lblConnType.ImageCount = 0;
            this.lblConnType.Location = new System.Drawing.Point(24, 24);
            this.lblConnType.Name = "lblConnType";
            this.lblConnType.Size = new System.Drawing.Size(112, 17);
            this.lblConnType.TabIndex = 18;
            this.lblConnType.Text = "Connection Type: ";
            this.lblConnType.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConnType.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            // 
            // rdbtn3G
            // 
            this.rdbtn3G.AutoResize = true;
            this.rdbtn3G.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.rdbtn3G.Checked = true;
            this.rdbtn3G.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rdbtn3G.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.rdbtn3G.Location = new System.Drawing.Point(144, 24);
            this.rdbtn3G.Name = "rdbtn3G";
            this.rdbtn3G.Size = new System.Drawing.Size(40, 18);
            this.rdbtn3G.TabIndex = 33;
            this.rdbtn3G.TabStop = true;
            this.rdbtn3G.Text = "3G";
            // 
            // rdbtnGPRS
            // 
            this.rdbtnGPRS.AutoResize = true;
            this.rdbtnGPRS.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.rdbtnGPRS.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rdbtnGPRS.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.rdbtnGPRS.Location = new System.Drawing.Point(208, 24);
            this.rdbtnGPRS.Name = "rdbtnGPRS";
            this.rdbtnGPRS.Size = new System.Drawing.Size(59, 18);
            this.rdbtnGPRS.TabIndex = 34;
            this.rdbtnGPRS.Text = "GPRS";
            // 
            // ckBoxShowChars
            // 
            this.ckBoxShowChars.AutoResize = true;
            this.ckBoxShowChars.BackColor = global::System.Drawing.Color.FromArgb(194, 207, 218);
            this.ckBoxShowChars.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckBoxShowChars.ForeColor = global::System.Drawing.Color.FromArgb(3, 62, 104);
            this.ckBoxShowChars.Location = new System.Drawing.Point(160, 296);
            this.ckBoxShowChars.Name = "ckBoxShowChars";
            this.ckBoxShowChars.Size = new System.Drawing.Size(118, 18);
            this.ckBoxShowChars.TabIndex = 15;
            this.ckBoxShowChars.Text = "Show Characters";
            this.ckBoxShowChars.CheckedChanged += new System.EventHandler(this.ckBoxShowChars_CheckedChanged);
            // 
            // FrmAdd3GConn
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.CaptionIcon = ((System.Drawing.Bitmap)(resources.GetObject("$this.CaptionIcon")));
            this.ClientSize = new System.Drawing.Size(466, 497);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(440, 10);
            this.Name = "FrmAdd3GConn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add a network connection";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Hides the discover button and its label, so btnDiscover_Click can never be reached from
        /// the screen.
        /// </summary>
        private void initUI()
        {
            this.btnDiscover.Visible = false;
            this.lblAddModem.Visible = false;
        }

        /// <summary>
        /// Replaces every designer caption with localized text. The keys are the form name, or the
        /// form name, a dot and the control name.
        /// </summary>
        private void initText()
        {
            this.Text = getText("FrmAdd3GConn");
            this.lblConnType.Text = getText("FrmAdd3GConn.lblConnType");
            this.rdbtn3G.Text = getText("FrmAdd3GConn.rdbtn3G");
            this.rdbtnGPRS.Text = getText("FrmAdd3GConn.rdbtnGPRS");
            this.lblConnName.Text = getText("FrmAdd3GConn.lblConnName");
            this.lblModemSelection.Text = getText("FrmAdd3GConn.lblModemSelection");
            this.lblSelectModem.Text = getText("FrmAdd3GConn.lblSelectModem");
            this.lblAddModem.Text = getText("FrmAdd3GConn.lblAddModem");
            this.btnDiscover.Text = getText("FrmAdd3GConn.btnDiscover");
            this.lblAccountInfo.Text = getText("FrmAdd3GConn.lblAccountInfo");
            this.lblUsername.Text = getText("FrmAdd3GConn.lblUsername");
            this.lblPassword.Text = getText("FrmAdd3GConn.lblPassword");
            this.ckBoxShowChars.Text = getText("FrmAdd3GConn.ckBoxShowChars");
            this.lblPhoneNumber.Text = getText("FrmAdd3GConn.lblPhoneNumber");
            this.lblAPN.Text = getText("FrmAdd3GConn.lblAPN");
            this.btnOK.Text = getText("FrmAdd3GConn.btnOK");
            this.btnCancel.Text = getText("FrmAdd3GConn.btnCancel");
        }

        /// <summary>
        /// Runs on every edit, so OK is enabled only while the number passes isValid.
        /// </summary>
        private void tboxPhoneNumber_TextChanged(object sender, EventArgs e)
        {
            this.btnOK.Enabled = isValid(this.tboxPhoneNumber.Text);
        }

        /// <summary>
        /// An empty name, no modem chosen or, when adding, a name the phonebook has already gives
        /// a message and the dialog stays. Otherwise the 3G entry is written (the modem as its
        /// device) and the APN is kept under the connection name.
        /// </summary>
        private unsafe void btnOK_Click(object sender, EventArgs e)
        {
            string error = null;
            if (this.tboxConnName.Text.Length == 0)
                error = "FrmAdd3GConn.msgEmptyName";
            else if (this.cboxModemName.SelectedIndex == -1)
                error = "FrmAdd3GConn.msgNoModem";
            else if (mode == 0 && NativeMethods.IsRasConnectionExist(this.tboxConnName.Text))
                error = "FrmAdd3GConn.msgNameExists";
            if (error != null)
            {
                // ShowFor gets the field by ref, which is how OnFormClosing can later reach and
                // close the message form.
                FrmMessage.ShowFor(this, ref m_pMessageForm, m_pMultiLang, getText("FrmAdd3GConn"), getText(error), false);
                return;
            }
            NativeMethods.SetRasConnectionData(this.tboxConnName.Text, RasEntryType.Cellular, this.tboxPhoneNumber.Text, this.cboxModemName.SelectedItem.ToString(), this.tboxUsername.Text, this.tboxPassword.Text);
            // fixed pins both strings, so their character pointers stay valid while set3GAPN reads
            // them.
            fixed (char* szwConnName = this.tboxConnName.Text, szwAPN = this.tboxAPN.Text)
                this.m_pPfMgrAPI.set3GAPN(this.m_ProfileDatabasePath, szwConnName, szwAPN);
            // Setting DialogResult ends a modal dialog. The error paths return before this line,
            // so the dialog stays open on any of them.
            this.DialogResult = DialogResult.OK;
        }

        private void btnDiscover_Click(object sender, EventArgs e)
        {
        }

        private void ckBoxShowChars_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ckBoxShowChars.Checked)
            {
                // A PasswordChar of '\0' turns masking off and shows the password as plain text.
                tboxPassword.PasswordChar = '\0';
            }
            else
            {
                tboxPassword.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Accepts only digits, '#' and '*'. For example, "*99#" passes, while "12a" fails at 'a'.
        /// An empty string returns true because the loop never runs.
        /// </summary>
        private bool isValid(String str) {
            bool bIsValid = true;

            TextElementEnumerator elements = StringInfo.GetTextElementEnumerator(str);
            if (elements.MoveNext())
            {
                while (true)
                {
                    // Only the first char of each text element is checked, so a digit followed by
                    // a combining mark passes. char.IsDigit also accepts non-ASCII decimal digits.
                    char firstChar = elements.GetTextElement()[0];

                    if (!char.IsDigit(firstChar) && !firstChar.Equals('#') && !firstChar.Equals('*')) {
                        bIsValid = false;
                        break;
                    }

                    if (!elements.MoveNext())
                        break;
                }
            }

            return bIsValid;
        }
    }
}
