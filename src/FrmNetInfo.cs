using System;
using eNet.MultiLang;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Acer.Empowering.Windows.Forms;

using Wlan;

namespace eNet
{
    /// <summary>
    /// Shows network connection details and owns a WlanMgr that is shut down when the form closes.
    /// </summary>
    public class FrmNetInfo : Acer.Empowering.Windows.Forms.Dialog
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        private uint helpPID;

        private Acer.Empowering.Windows.Forms.Label lblDetailInfo;
        private Acer.Empowering.Windows.Forms.RichTextBox RichEdit1;
        private Acer.Empowering.Windows.Forms.Button btnCancel;

        private System.ComponentModel.Container components = null;

        private CMultiLang m_pMultiLang = null;

        private string Default_LAN_Card = null;
        private string Default_WLAN_Card = null;
        private string Default_3G_Card = null;
        private bool m_bWLANCardAvailable;
        private bool m_bIsAspire;

        private Wlan.WlanMgr pWLAN;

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
        /// Uninit runs after the window closes, and only when pWLAN was created.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (pWLAN != null)
            {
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
        /// Switches the selection between bold and regular: (FontStyle)1 is Bold and 0 is Regular,
        /// keeping family and size.
        /// </summary>
        private void changeFont()
        {
            int afontStyle;
            System.Boolean fBlod = true;
            Font afnt;
            afnt = this.RichEdit1.SelectionFont;
            if (this.RichEdit1.SelectionFont.Bold != fBlod)
            {
                afontStyle = 1;
            }
            else
            {
                afontStyle = 0;
            }
            FontStyle ffontstyle = ((FontStyle)(afontStyle));

            this.RichEdit1.SelectionFont = new
                System.Drawing.Font(afnt.FontFamily, afnt.Size, ffontstyle);
        }

        /// <summary>
        /// Puts the picture 3 pixels right of the label's right edge, then sets its width from the
        /// rich text box's X and width plus 8, less the picture's new X.
        /// </summary>
        private void initUI()
        {
            int offset;
            Size size;
            Point point1 = pictureBox1.Location;
            Point point2 = this.lblDetailInfo.Location;
            Size size1 = this.lblDetailInfo.Size;

            point1.X = point2.X + size1.Width + 3;
            pictureBox1.Location = point1;

            size = pictureBox1.Size;
            Size size2 = RichEdit1.Size;
            Point point3 = RichEdit1.Location;
            Point point4 = pictureBox1.Location;

            offset = 8 - point4.X + size2.Width;
            size.Width = point3.X + offset;
            pictureBox1.Size = size;
        }
    }
}
