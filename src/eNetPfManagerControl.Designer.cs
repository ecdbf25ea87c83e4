namespace eNet
{
    partial class eNetPfManagerControl
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
