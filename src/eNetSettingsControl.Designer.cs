namespace eNet
{
    partial class eNetSettingsControl
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true,否則為 false。</param>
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

        private Acer.Empowering.Windows.Forms.TabControlEx Tab;
        private System.Windows.Forms.TabPage basic;
        private System.Windows.Forms.TabPage network;
        private  System.Windows.Forms.PictureBox pictureBox3;
        private Acer.Empowering.Windows.Forms.Button btnVPNSetting;
        private Acer.Empowering.Windows.Forms.Button btnNetInfo;
        private Acer.Empowering.Windows.Forms.Label Label5;
        private Acer.Empowering.Windows.Forms.Label lblnetCards;
        private Acer.Empowering.Windows.Forms.Label lblWirelessNIC;
        private Acer.Empowering.Windows.Forms.Button btnSetting;
        private Acer.Empowering.Windows.Forms.Button btnSetting1;
        private Acer.Empowering.Windows.Forms.Label lblNetInfo;
        private Acer.Empowering.Windows.Forms.Label Label4;
        private Acer.Empowering.Windows.Forms.CheckBox UseSSO;
        private Acer.Empowering.Windows.Forms.CheckBox AutoAssociation;
        private Acer.Empowering.Windows.Forms.CheckBox AutoSwitch;
        private Acer.Empowering.Windows.Forms.CheckBox AutoRun;
        private Acer.Empowering.Windows.Forms.Label lblAutoAssociation;
        private Acer.Empowering.Windows.Forms.Label lblWiredNIC;
        private Acer.Empowering.Windows.Forms.Label lblVPN;
        private System.Windows.Forms.TabPage tabCCXv4;
        private Acer.Empowering.Windows.Forms.Button btnAIDGroup;
        private System.Windows.Forms.PictureBox pictureBox5;
        private Acer.Empowering.Windows.Forms.Label lblCCXv4;
        private Acer.Empowering.Windows.Forms.Button btnCCXv4Settings;
        private Acer.Empowering.Windows.Forms.Label lblAIDGroup;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Acer.Empowering.Windows.Forms.Label lblConfigCCXv4;
        private Acer.Empowering.Windows.Forms.Label lblConfigAID;
    }
}
