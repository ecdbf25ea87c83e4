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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.Tab = new Acer.Empowering.Windows.Forms.TabControlEx();
            this.btnVPNSetting = new Acer.Empowering.Windows.Forms.Button();
            this.btnNetInfo = new Acer.Empowering.Windows.Forms.Button();
            this.Label5 = new Acer.Empowering.Windows.Forms.Label();
            this.lblnetCards = new Acer.Empowering.Windows.Forms.Label();
            this.lblWirelessNIC = new Acer.Empowering.Windows.Forms.Label();
            this.btnSetting = new Acer.Empowering.Windows.Forms.Button();
            this.btnSetting1 = new Acer.Empowering.Windows.Forms.Button();
            this.lblNetInfo = new Acer.Empowering.Windows.Forms.Label();
            this.Label4 = new Acer.Empowering.Windows.Forms.Label();
            this.UseSSO = new Acer.Empowering.Windows.Forms.CheckBox();
            this.AutoAssociation = new Acer.Empowering.Windows.Forms.CheckBox();
            this.AutoSwitch = new Acer.Empowering.Windows.Forms.CheckBox();
            this.AutoRun = new Acer.Empowering.Windows.Forms.CheckBox();
            this.lblAutoAssociation = new Acer.Empowering.Windows.Forms.Label();
            this.lblWiredNIC = new Acer.Empowering.Windows.Forms.Label();
            this.lblVPN = new Acer.Empowering.Windows.Forms.Label();
            this.btnAIDGroup = new Acer.Empowering.Windows.Forms.Button();
            this.lblCCXv4 = new Acer.Empowering.Windows.Forms.Label();
            this.btnCCXv4Settings = new Acer.Empowering.Windows.Forms.Button();
            this.lblAIDGroup = new Acer.Empowering.Windows.Forms.Label();
            this.lblConfigCCXv4 = new Acer.Empowering.Windows.Forms.Label();
            this.lblConfigAID = new Acer.Empowering.Windows.Forms.Label();
            this.basic = new System.Windows.Forms.TabPage();
            this.network = new System.Windows.Forms.TabPage();
            this.tabCCXv4 = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.Tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // AutoRun
            // 
            this.AutoRun.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.AutoRun.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.AutoRun.Location = new System.Drawing.Point(20, 16);
            this.AutoRun.Name = "AutoRun";
            this.AutoRun.Size = new System.Drawing.Size(400, 20);
            // 
            // AutoSwitch
            // 
            this.AutoSwitch.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.AutoSwitch.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.AutoSwitch.Location = new System.Drawing.Point(20, 42);
            this.AutoSwitch.Name = "AutoSwitch";
            this.AutoSwitch.Size = new System.Drawing.Size(400, 20);
            // 
            // AutoAssociation
            // 
            this.AutoAssociation.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.AutoAssociation.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.AutoAssociation.Location = new System.Drawing.Point(20, 68);
            this.AutoAssociation.Name = "AutoAssociation";
            this.AutoAssociation.Size = new System.Drawing.Size(16, 20);
            // 
            // lblAutoAssociation
            // 
            this.lblAutoAssociation.AutoSize = true;
            this.lblAutoAssociation.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblAutoAssociation.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblAutoAssociation.Location = new System.Drawing.Point(38, 70);
            this.lblAutoAssociation.Name = "lblAutoAssociation";
            this.lblAutoAssociation.Click += new System.EventHandler(this.lblAutoAssociation_Click);
            // 
            // Label4
            // 
            this.Label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Label4.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.Label4.Location = new System.Drawing.Point(38, 90);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(380, 34);
            // 
            // UseSSO
            // 
            this.UseSSO.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.UseSSO.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.UseSSO.Location = new System.Drawing.Point(20, 130);
            this.UseSSO.Name = "UseSSO";
            this.UseSSO.Size = new System.Drawing.Size(400, 20);
            this.UseSSO.CheckedChanged += new System.EventHandler(this.UseSSO_CheckedChanged);
            // 
            // lblNetInfo
            // 
            this.lblNetInfo.AutoSize = true;
            this.lblNetInfo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblNetInfo.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblNetInfo.Location = new System.Drawing.Point(20, 170);
            this.lblNetInfo.Name = "lblNetInfo";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(160, 180, 200);
            this.pictureBox1.Location = new System.Drawing.Point(120, 178);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(300, 2);
            // 
            // btnNetInfo
            // 
            this.btnNetInfo.AutoResizeWithText = true;
            this.btnNetInfo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnNetInfo.Location = new System.Drawing.Point(20, 194);
            this.btnNetInfo.Name = "btnNetInfo";
            this.btnNetInfo.Size = new System.Drawing.Size(105, 26);
            this.btnNetInfo.Click += new System.EventHandler(this.btnNetInfo_Click);
            // 
            // lblnetCards
            // 
            this.lblnetCards.AutoSize = true;
            this.lblnetCards.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblnetCards.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblnetCards.Location = new System.Drawing.Point(20, 16);
            this.lblnetCards.Name = "lblnetCards";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(160, 180, 200);
            this.pictureBox2.Location = new System.Drawing.Point(120, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(300, 2);
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Label5.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.Label5.Location = new System.Drawing.Point(20, 40);
            this.Label5.Name = "Label5";
            // 
            // lblWiredNIC
            // 
            this.lblWiredNIC.AutoSize = true;
            this.lblWiredNIC.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblWiredNIC.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblWiredNIC.Location = new System.Drawing.Point(20, 72);
            this.lblWiredNIC.Name = "lblWiredNIC";
            // 
            // btnSetting
            // 
            this.btnSetting.AutoResizeWithText = true;
            this.btnSetting.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSetting.Location = new System.Drawing.Point(300, 66);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(105, 26);
            // 
            // lblWirelessNIC
            // 
            this.lblWirelessNIC.AutoSize = true;
            this.lblWirelessNIC.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblWirelessNIC.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblWirelessNIC.Location = new System.Drawing.Point(20, 106);
            this.lblWirelessNIC.Name = "lblWirelessNIC";
            // 
            // btnSetting1
            // 
            this.btnSetting1.AutoResizeWithText = true;
            this.btnSetting1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSetting1.Location = new System.Drawing.Point(300, 100);
            this.btnSetting1.Name = "btnSetting1";
            this.btnSetting1.Size = new System.Drawing.Size(105, 26);
            // 
            // lblVPN
            // 
            this.lblVPN.AutoSize = true;
            this.lblVPN.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblVPN.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblVPN.Location = new System.Drawing.Point(20, 150);
            this.lblVPN.Name = "lblVPN";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(160, 180, 200);
            this.pictureBox3.Location = new System.Drawing.Point(120, 158);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(300, 2);
            // 
            // btnVPNSetting
            // 
            this.btnVPNSetting.AutoResizeWithText = true;
            this.btnVPNSetting.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnVPNSetting.Location = new System.Drawing.Point(20, 174);
            this.btnVPNSetting.Name = "btnVPNSetting";
            this.btnVPNSetting.Size = new System.Drawing.Size(105, 26);
            this.btnVPNSetting.Click += new System.EventHandler(this.btnVPNSetting_Click);
            // 
            // lblCCXv4
            // 
            this.lblCCXv4.AutoSize = true;
            this.lblCCXv4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCCXv4.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblCCXv4.Location = new System.Drawing.Point(20, 16);
            this.lblCCXv4.Name = "lblCCXv4";
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.FromArgb(160, 180, 200);
            this.pictureBox5.Location = new System.Drawing.Point(120, 24);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(300, 2);
            // 
            // lblConfigCCXv4
            // 
            this.lblConfigCCXv4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblConfigCCXv4.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblConfigCCXv4.Location = new System.Drawing.Point(20, 40);
            this.lblConfigCCXv4.Name = "lblConfigCCXv4";
            this.lblConfigCCXv4.Size = new System.Drawing.Size(380, 34);
            // 
            // btnCCXv4Settings
            // 
            this.btnCCXv4Settings.AutoResizeWithText = true;
            this.btnCCXv4Settings.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnCCXv4Settings.Location = new System.Drawing.Point(20, 78);
            this.btnCCXv4Settings.Name = "btnCCXv4Settings";
            this.btnCCXv4Settings.Size = new System.Drawing.Size(105, 26);
            this.btnCCXv4Settings.Click += new System.EventHandler(this.btnCCXv4Settings_Click);
            // 
            // lblAIDGroup
            // 
            this.lblAIDGroup.AutoSize = true;
            this.lblAIDGroup.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblAIDGroup.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblAIDGroup.Location = new System.Drawing.Point(20, 126);
            this.lblAIDGroup.Name = "lblAIDGroup";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.FromArgb(160, 180, 200);
            this.pictureBox4.Location = new System.Drawing.Point(120, 134);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(300, 2);
            // 
            // lblConfigAID
            // 
            this.lblConfigAID.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblConfigAID.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lblConfigAID.Location = new System.Drawing.Point(20, 150);
            this.lblConfigAID.Name = "lblConfigAID";
            this.lblConfigAID.Size = new System.Drawing.Size(380, 34);
            // 
            // btnAIDGroup
            // 
            this.btnAIDGroup.AutoResizeWithText = true;
            this.btnAIDGroup.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnAIDGroup.Location = new System.Drawing.Point(20, 188);
            this.btnAIDGroup.Name = "btnAIDGroup";
            this.btnAIDGroup.Size = new System.Drawing.Size(105, 26);
            this.btnAIDGroup.Click += new System.EventHandler(this.btnAIDGroup_Click);
            // 
            // basic
            // 
            this.basic.Controls.Add(this.AutoRun);
            this.basic.Controls.Add(this.AutoSwitch);
            this.basic.Controls.Add(this.AutoAssociation);
            this.basic.Controls.Add(this.lblAutoAssociation);
            this.basic.Controls.Add(this.Label4);
            this.basic.Controls.Add(this.UseSSO);
            this.basic.Controls.Add(this.lblNetInfo);
            this.basic.Controls.Add(this.pictureBox1);
            this.basic.Controls.Add(this.btnNetInfo);
            this.basic.BackColor = System.Drawing.Color.FromArgb(232, 237, 242);
            this.basic.Name = "basic";
            // 
            // network
            // 
            this.network.Controls.Add(this.lblnetCards);
            this.network.Controls.Add(this.pictureBox2);
            this.network.Controls.Add(this.Label5);
            this.network.Controls.Add(this.lblWiredNIC);
            this.network.Controls.Add(this.btnSetting);
            this.network.Controls.Add(this.lblWirelessNIC);
            this.network.Controls.Add(this.btnSetting1);
            this.network.Controls.Add(this.lblVPN);
            this.network.Controls.Add(this.pictureBox3);
            this.network.Controls.Add(this.btnVPNSetting);
            this.network.BackColor = System.Drawing.Color.FromArgb(232, 237, 242);
            this.network.Name = "network";
            // 
            // tabCCXv4
            // 
            this.tabCCXv4.Controls.Add(this.lblCCXv4);
            this.tabCCXv4.Controls.Add(this.pictureBox5);
            this.tabCCXv4.Controls.Add(this.lblConfigCCXv4);
            this.tabCCXv4.Controls.Add(this.btnCCXv4Settings);
            this.tabCCXv4.Controls.Add(this.lblAIDGroup);
            this.tabCCXv4.Controls.Add(this.pictureBox4);
            this.tabCCXv4.Controls.Add(this.lblConfigAID);
            this.tabCCXv4.Controls.Add(this.btnAIDGroup);
            this.tabCCXv4.BackColor = System.Drawing.Color.FromArgb(232, 237, 242);
            this.tabCCXv4.Name = "tabCCXv4";
            // 
            // Tab
            // 
            this.Tab.Controls.Add(this.basic);
            this.Tab.Controls.Add(this.network);
            this.Tab.Controls.Add(this.tabCCXv4);
            this.Tab.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Tab.Location = new System.Drawing.Point(0, 0);
            this.Tab.Name = "Tab";
            this.Tab.Size = new System.Drawing.Size(460, 280);
            // 
            // eNetSettingsControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(232, 237, 242);
            this.Controls.Add(this.Tab);
            this.Name = "eNetSettingsControl";
            this.Size = new System.Drawing.Size(460, 280);
            this.VisibleChanged += new System.EventHandler(this.eNetSettingsControl_VisibleChanged);
            this.Tab.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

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
