using System;
using eNet.MultiLang;
using System.Drawing;
using System.Windows.Forms;
using Acer.Empowering.Windows.Forms;

namespace eNet
{
    public unsafe partial class eNetSettingsControl : Acer.Empowering.Windows.Forms.UserControl
    {
        protected string m_currentDir;
        protected bool m_preSSOValue;
        protected bool m_bIsAspire;
        protected uint helpPID;   
       
        protected CMultiLang m_pMultiLang;

        protected FrmVPNSettings m_pVPNSetting;
        protected FrmNetInfo m_pFrmNetInfo;


        public void ClosePage()
        {
            FrmVPNSettings pVPNSetting = this.m_pVPNSetting;
            if (pVPNSetting != null)
            {
                pVPNSetting.ClosePage();
                this.m_pVPNSetting = null;
            }
            FrmNetInfo pFrmNetInfo = this.m_pFrmNetInfo;
            if (pFrmNetInfo != null)
            {
                pFrmNetInfo.Close();
                this.m_pFrmNetInfo = null;
            }
        }

        /// <summary>
        /// Message 1267 reloads the settings from the registry and is not passed on to the base
        /// handler.
        /// </summary>
        protected override void WndProc(ref Message pMsg)
        {
            if (pMsg.Msg == 1267)
            {
                LoadRegistry();
            }
            else
            {
                base.WndProc(ref pMsg);
            }
        }

        private string getText(string tag)
        {
            return m_pMultiLang.getText(tag);
        }

        /// <summary>
        /// Each separator line starts 3 px right of its heading label and ends 25 px short of the
        /// control's right edge.
        /// </summary>
        private void initUI()
        {
            Point point = new Point();
            point = this.pictureBox1.Location;
            int num = this.lblNetInfo.Location.X + this.lblNetInfo.Width;
            point.X = num + 3;
            this.pictureBox1.Location = point;
            this.pictureBox1.Width = (base.Width - 25) - point.X;
            point = this.pictureBox2.Location;
            num = this.lblnetCards.Location.X + this.lblnetCards.Width;
            point.X = num + 3;
            this.pictureBox2.Location = point;
            this.pictureBox2.Width = (base.Width - 25) - point.X;
            point = this.pictureBox3.Location;
            num = this.lblVPN.Location.X + this.lblVPN.Width;
            point.X = num + 3;
            this.pictureBox3.Location = point;
            this.pictureBox3.Width = (base.Width - 25) - point.X;
            point = this.pictureBox4.Location;
            num = this.lblAIDGroup.Location.X + this.lblAIDGroup.Width;
            point.X = num + 3;
            this.pictureBox4.Location = point;
            this.pictureBox4.Width = (base.Width - 25) - point.X;
            point = this.pictureBox5.Location;
            num = this.lblCCXv4.Location.X + this.lblCCXv4.Width;
            point.X = num + 3;
            this.pictureBox5.Location = point;
            this.pictureBox5.Width = (base.Width - 25) - point.X;
            point = this.UseSSO.Location;
            // The offset is measured from Label4's bottom plus 7 px. UseSSO, lblNetInfo,
            // pictureBox1 and btnNetInfo are all moved down by the same num3, so they keep their
            // positions relative to each other.
            int num2 = (int)(7.0 - point.Y) + this.Label4.Size.Height;
            int num3 = this.Label4.Location.Y + num2;
            point.Y += num3;
            this.UseSSO.Location = point;
            point = this.lblNetInfo.Location;
            point.Y += num3;
            this.lblNetInfo.Location = point;
            point = this.pictureBox1.Location;
            point.Y += num3;
            this.pictureBox1.Location = point;
            point = this.btnNetInfo.Location;
            point.Y += num3;
            this.btnNetInfo.Location = point;
            this.Tab.SelectedIndex = 0;
        }

        private string getCurrentDir()
        {
            return m_currentDir;
        }

        private void UseSSO_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clicking the label toggles the checkbox, so the label works as part of the checkbox.
        /// </summary>
        private void lblAutoAssociation_Click(object sender, EventArgs e)
        {
            if (AutoAssociation.Checked)
            {
                AutoAssociation.Checked = false;
            }
            else
            {
                AutoAssociation.Checked = true;
            }
        }

        /// <summary>
        /// The field holds the dialog only while it is open, so ClosePage can close it from
        /// outside.
        /// </summary>
        private void btnVPNSetting_Click(object sender, EventArgs e)
        {
            FrmVPNSettings frm = new FrmVPNSettings(m_pMultiLang);
            m_pVPNSetting = frm;
            frm.ShowDialog(this);
            m_pVPNSetting = null;
        }
        private void btnNetInfo_Click(object sender, EventArgs e)
        {
            FrmNetInfo frm = new FrmNetInfo(m_pMultiLang);
            m_pFrmNetInfo = frm;
            frm.ShowDialog(this);
            m_pFrmNetInfo = null;
        }

        /// <summary>
        /// Each time the control becomes visible it goes back to the first tab.
        /// </summary>
        private void eNetSettingsControl_VisibleChanged(object sender, EventArgs e)
        {
            bool visible = true;
            if (base.Visible == visible)
            {
                Tab.SelectedIndex = 0;
            }
        }

        private void btnCCXv4Settings_Click(object sender, EventArgs e)
        {
        }

        private void btnAIDGroup_Click(object sender, EventArgs e)
        {
        }

    }
}
