namespace eNet
{
    partial class eNetPfManagerControl
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The title and its separator line in the panel, the list with New, Edit, Rename and
        /// Delete beside it, Import and Export under it; imgCheck stays hidden as the image of the
        /// active profile's row.
        /// </summary>
        private void InitializeComponent()
        {
            System.Drawing.Color foreColor = System.Drawing.Color.FromArgb(3, 62, 104);
            System.Drawing.Font font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            System.Drawing.Font boldFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(eNetPfManagerControl));
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Acer.Empowering.Windows.Forms.Panel();
            this.lblPfManager = new Acer.Empowering.Windows.Forms.Label();
            this.spLine = new System.Windows.Forms.PictureBox();
            this.imgCheck = new System.Windows.Forms.PictureBox();
            this.lstProfile = new Acer.Empowering.Windows.Forms.ListBox();
            this.btnNewProfile = new Acer.Empowering.Windows.Forms.Button();
            this.btnEditProfile = new Acer.Empowering.Windows.Forms.Button();
            this.btnRenameProfile = new Acer.Empowering.Windows.Forms.Button();
            this.btnDeleteProfile = new Acer.Empowering.Windows.Forms.Button();
            this.btnImportProfile = new Acer.Empowering.Windows.Forms.Button();
            this.btnExportProfile = new Acer.Empowering.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Controls.Add(this.lblPfManager);
            this.panel1.Controls.Add(this.spLine);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Size = new System.Drawing.Size(460, 34);
            this.lblPfManager.AutoSize = true;
            this.lblPfManager.Font = boldFont;
            this.lblPfManager.ForeColor = foreColor;
            this.lblPfManager.Location = new System.Drawing.Point(20, 10);
            this.spLine.BackColor = System.Drawing.Color.FromArgb(160, 180, 200);
            this.spLine.Location = new System.Drawing.Point(120, 18);
            this.spLine.Size = new System.Drawing.Size(300, 2);
            this.imgCheck.Image = (System.Drawing.Image)resources.GetObject("imgCheck.Image");
            this.imgCheck.Visible = false;
            this.lstProfile.Font = font;
            this.lstProfile.ForeColor = foreColor;
            this.lstProfile.Location = new System.Drawing.Point(20, 44);
            this.lstProfile.Size = new System.Drawing.Size(300, 184);
            this.lstProfile.SelectedIndexChanged += new System.EventHandler(this.lstProfile_SelectedIndexChanged);
            this.lstProfile.VisibleChanged += new System.EventHandler(this.lstProfile_VisibleChanged);
            int y = 44;
            foreach (Acer.Empowering.Windows.Forms.Button button in new[] { this.btnNewProfile, this.btnEditProfile, this.btnRenameProfile, this.btnDeleteProfile, this.btnImportProfile, this.btnExportProfile })
            {
                button.AutoResizeWithText = true;
                button.Font = boldFont;
                button.Location = new System.Drawing.Point(330, y);
                button.Size = new System.Drawing.Size(105, 26);
                y += 32;
            }
            this.btnImportProfile.Location = this.btnExportProfile.Location = new System.Drawing.Point(0, 238);
            this.btnNewProfile.Click += new System.EventHandler(this.btnNewProfile_Click);
            this.btnEditProfile.Click += new System.EventHandler(this.btnEditProfile_Click);
            this.btnRenameProfile.Click += new System.EventHandler(this.btnRenameProfile_Click);
            this.btnDeleteProfile.Click += new System.EventHandler(this.btnDeleteProfile_Click);
            this.btnImportProfile.Click += new System.EventHandler(this.btnImportProfile_Click);
            this.btnExportProfile.Click += new System.EventHandler(this.btnExportProfile_Click);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.panel1, this.imgCheck, this.lstProfile, this.btnNewProfile, this.btnEditProfile,
                this.btnRenameProfile, this.btnDeleteProfile, this.btnImportProfile, this.btnExportProfile });
            this.Name = "eNetPfManagerControl";
            this.Size = new System.Drawing.Size(460, 280);
            this.Load += new System.EventHandler(this.eNetPfManagerControl_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox spLine;
        private System.Windows.Forms.PictureBox imgCheck;
        private Acer.Empowering.Windows.Forms.Panel panel1;
        private Acer.Empowering.Windows.Forms.Label lblPfManager;
        private Acer.Empowering.Windows.Forms.ListBox lstProfile;
        private Acer.Empowering.Windows.Forms.Button btnEditProfile;
        private Acer.Empowering.Windows.Forms.Button btnRenameProfile;
        private Acer.Empowering.Windows.Forms.Button btnNewProfile;
        private Acer.Empowering.Windows.Forms.Button btnDeleteProfile;
        private Acer.Empowering.Windows.Forms.Button btnImportProfile;
        private Acer.Empowering.Windows.Forms.Button btnExportProfile;
    }
}
