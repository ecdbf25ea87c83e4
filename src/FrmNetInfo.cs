/*
 * Shows a read-only report of the machine's network adapters and its wireless connection. The
 * constructor builds the controls, sets the localized texts, and lays out the divider from the
 * measured heading label. It then starts the wireless manager and fills the report once.
 * showNetInfo writes each adapter through addHeading and addLine into RichEdit1, and adds the
 * wireless section only when the manager's Init reported a card. Closing the form releases the
 * manager through Uninit.
 */
using System;
using eNet.MultiLang;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Acer.Empowering.Windows.Forms;

using System.Net.NetworkInformation;
using System.Net.Sockets;
using Wlan;

namespace eNet
{
    public class FrmNetInfo : Acer.Empowering.Windows.Forms.Dialog
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        private uint helpPID;

        private Acer.Empowering.Windows.Forms.Label lblDetailInfo;
        private Acer.Empowering.Windows.Forms.RichTextBox RichEdit1;
        private Acer.Empowering.Windows.Forms.Button btnCancel;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Source of every localized string through getText, so it must be assigned before initText
        /// runs.
        /// </summary>
        private CMultiLang m_pMultiLang = null;

        private string Default_LAN_Card = null;
        private string Default_WLAN_Card = null;
        private string Default_3G_Card = null;
        private bool m_bWLANCardAvailable;
        private bool m_bIsAspire;

        private Wlan.WlanMgr pWLAN;

        public FrmNetInfo(CMultiLang MultiLangObj)
        {
            m_pMultiLang = MultiLangObj;
            InitializeComponent();
            // initText must come before initUI because lblDetailInfo is AutoSize: its width
            // reflects the localized heading only once the text is set, and initUI measures that
            // width.
            initText();
            initUI();
            pWLAN = new Wlan.WlanMgr();
            // Init has to finish before showNetInfo, which reads its result to decide whether to
            // add the wireless section.
            m_bWLANCardAvailable = pWLAN.Init();
            showNetInfo();
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblDetailInfo = new Acer.Empowering.Windows.Forms.Label();
            this.RichEdit1 = new Acer.Empowering.Windows.Forms.RichTextBox();
            this.btnCancel = new Acer.Empowering.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDetailInfo
            // 
            this.lblDetailInfo.AutoSize = true;
            this.lblDetailInfo.BackColor = this.BackColor;
            this.lblDetailInfo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblDetailInfo.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblDetailInfo.Location = new System.Drawing.Point(22, 40);
            this.lblDetailInfo.Name = "lblDetailInfo";
            this.lblDetailInfo.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(160, 180, 200);
            this.pictureBox1.Location = new System.Drawing.Point(120, 48);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(300, 2);
            this.pictureBox1.TabStop = false;
            // 
            // RichEdit1
            // 
            this.RichEdit1.BackColor = System.Drawing.Color.White;
            this.RichEdit1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.RichEdit1.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.RichEdit1.Location = new System.Drawing.Point(22, 64);
            this.RichEdit1.Name = "RichEdit1";
            this.RichEdit1.ReadOnly = true;
            this.RichEdit1.Size = new System.Drawing.Size(396, 276);
            this.RichEdit1.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoResizeWithText = true;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.Location = new System.Drawing.Point(322, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmNetInfo
            // 
            this.ClientSize = new System.Drawing.Size(440, 390);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.RichEdit1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblDetailInfo);
            this.Name = "FrmNetInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private void initText()
        {
            this.Text = getText("FrmNetInfo");
            this.lblDetailInfo.Text = getText("FrmNetInfo.lblDetailInfo");
            this.btnCancel.Text = getText("FrmNetInfo.btnCancel");
        }

        /// <summary>
        /// Writes a heading line and turns it bold.
        /// </summary>
        private void addHeading(string text)
        {
            // Taking the length before appending lets the selection cover just the new heading
            // without its newline; with 40 characters present and heading "Ethernet", characters
            // 40 to 47 are selected.
            int start = this.RichEdit1.TextLength;
            this.RichEdit1.AppendText(text + "\n");
            this.RichEdit1.Select(start, text.Length);
            // changeFont toggles rather than sets bold, so the heading comes out bold as long as
            // the selected text was regular.
            changeFont();
        }

        private void addLine(string tag, string value)
        {
            this.RichEdit1.AppendText(getText(tag) + " " + value + "\n");
        }

        /// <summary>
        /// Lists each network adapter of this machine, then the wireless card and the network it
        /// is on.
        /// </summary>
        private void showNetInfo()
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                addHeading(adapter.Name);
                IPInterfaceProperties ip = adapter.GetIPProperties();
                // BitConverter.ToString renders the address bytes as hyphen-separated hex pairs;
                // an adapter with no hardware address yields an empty string.
                addLine("FrmNetInfo.MAC", BitConverter.ToString(adapter.GetPhysicalAddress().GetAddressBytes()));
                foreach (UnicastIPAddressInformation address in ip.UnicastAddresses)
                {
                    // Only IPv4 entries are listed, since IPv4Mask is shown beside each address;
                    // other families are skipped.
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                        addLine("FrmNetInfo.IPAddress", address.Address + " / " + address.IPv4Mask);
                }
                foreach (GatewayIPAddressInformation gateway in ip.GatewayAddresses)
                    addLine("FrmNetInfo.Gateway", gateway.Address.ToString());
                foreach (System.Net.IPAddress dns in ip.DnsAddresses)
                    addLine("FrmNetInfo.DNS", dns.ToString());
                // Speed is in bits per second and integer-divided to Mbps, so 100,000,000 shows as
                // 100 and anything under 1,000,000 shows as 0; zero or negative values are left
                // out.
                if (adapter.Speed > 0)
                    addLine("FrmNetInfo.Speed", (adapter.Speed / 1000000) + " Mbps");
                this.RichEdit1.AppendText("\n");
            }
            if (m_bWLANCardAvailable)
            {
                addHeading(getText("FrmNetInfo.WirelessCard"));
                AccessPoint ap = pWLAN.GetAssociation();
                // A null association is reported as not connected rather than omitted, so the card
                // still appears in the report.
                if (ap != null)
                {
                    addLine("FrmNetInfo.Network", ap.SSID);
                    addLine("FrmNetInfo.Speed", ap.Speed + " Mbps");
                }
                else
                    addLine("FrmNetInfo.Network", getText("FrmNetInfo.NotConnected"));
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

        protected override void OnClosed(EventArgs e)
        {
            if (pWLAN != null)
            {
                // Uninit pairs with the Init done in the constructor and runs however the form is
                // closed, including through the Cancel button.
                pWLAN.Uninit();
            }
            base.OnClosed(e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private string getText(string tag)
        {
            return m_pMultiLang.getText(tag);
        }

        /// <summary>
        /// Switches the selection between bold and regular, keeping family and size.
        /// </summary>
        private void changeFont()
        {
            FontStyle ffontstyle;
            Font afnt = this.RichEdit1.SelectionFont;
            // The test reads the current selection's font, so a second call on the same range
            // restores the original style.
            if (!afnt.Bold)
            {
                ffontstyle = FontStyle.Bold;
            }
            else
            {
                ffontstyle = FontStyle.Regular;
            }

            this.RichEdit1.SelectionFont = new
                System.Drawing.Font(afnt.FontFamily, afnt.Size, ffontstyle);
        }

        private void initUI()
        {
            Point point = pictureBox1.Location;
            // Starts the divider 3 pixels right of the label and stretches it to 8 pixels past the
            // text box's right edge: with the label at X 22 and 100 wide, X is 125 and the width
            // is 22 + 8 - 125 + 396 = 301, ending at 426.
            point.X = this.lblDetailInfo.Location.X + this.lblDetailInfo.Size.Width + 3;
            pictureBox1.Location = point;

            Size size = pictureBox1.Size;
            size.Width = RichEdit1.Location.X + 8 - pictureBox1.Location.X + RichEdit1.Size.Width;
            pictureBox1.Size = size;
        }
    }
}
