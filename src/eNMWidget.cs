using System;
using System.Drawing;
using System.Windows.Forms;

namespace enm_pvl_alririo
{
    public enum WidgetState
    {
        NORMAL,
        APPLY
    }

    /// <summary>One row of the access-point list: the name with its key and band images.</summary>
    public class APItem
    {
        public string Name;
        public Image KeyImage;
        public Image BandImage;
        public Color TextColor;
        public Color BackColor;

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The access-point list: each row is drawn with its own colours (an empty back colour leaves
    /// the list's own), then its key and band images and its name.
    /// </summary>
    public class APList : ListBox
    {
        public APList()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 18;
        }

        public void Add(string name, Image keyImage, Image bandImage, Color textColor, Color backColor)
        {
            Items.Add(new APItem { Name = name, KeyImage = keyImage, BandImage = bandImage, TextColor = textColor, BackColor = backColor });
        }

        public void Clear()
        {
            Items.Clear();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count)
                return;
            APItem item = (APItem)Items[e.Index];
            Rectangle r = e.Bounds;
            using (Brush back = new SolidBrush(item.BackColor.IsEmpty ? BackColor : item.BackColor))
                e.Graphics.FillRectangle(back, r);
            if (item.KeyImage != null)
                e.Graphics.DrawImage(item.KeyImage, r.X + 2, r.Y + 2, 11, 14);
            if (item.BandImage != null)
                e.Graphics.DrawImage(item.BandImage, r.X + 16, r.Y + 2, 11, 14);
            TextRenderer.DrawText(e.Graphics, item.Name, Font, new Point(r.X + 32, r.Y + 2), item.TextColor);
        }
    }

    /// <summary>
    /// The status widget's window: wired and wireless status lines, and a button that shows or
    /// hides the list of access points around. The main-UI methods are the derived widget's.
    /// </summary>
    public abstract unsafe class eNMWidget : Form
    {
        protected Button imageBtnAP;
        protected Label labelLAN;
        protected Label labelWLAN;
        protected APList AP;

        public WidgetState eNetStatus { get; set; }

        private int signalLevel;

        /// <summary>The wireless signal level, 0 (none) to 5, drawn as bars beside the wireless line.</summary>
        public int SignalLevel
        {
            get { return signalLevel; }
            set { signalLevel = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < 5; i++)
            {
                using (Brush bar = new SolidBrush(i < signalLevel ? Color.LightGreen : Color.DimGray))
                    e.Graphics.FillRectangle(bar, 206 + i * 5, 42 - i * 3, 4, 4 + i * 3);
            }
        }

        protected eNMWidget()
        {
            BackColor = Color.FromArgb(40, 48, 60);
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(240, 80);
            labelLAN = new Label { Location = new Point(8, 8), Size = new Size(224, 18) };
            labelWLAN = new Label { Location = new Point(8, 28), Size = new Size(194, 18) };
            imageBtnAP = new Button { Location = new Point(8, 50), Size = new Size(224, 24), FlatStyle = FlatStyle.Flat };
            AP = new APList { Location = new Point(8, 80), Size = new Size(224, 144), BackColor = BackColor, Visible = false };
            imageBtnAP.Click += (s, e) => showAPList(!AP.Visible);
            Controls.AddRange(new Control[] { labelLAN, labelWLAN, imageBtnAP, AP });
        }

        /// <summary>Shows the access-point list below the button, or hides it.</summary>
        private void showAPList(bool show)
        {
            AP.Visible = show;
            ClientSize = new Size(ClientSize.Width, show ? 232 : 80);
        }

        public abstract void RepairConn();

        public abstract void toSetDHCPMode();

        public abstract void getScanAPList(HWND__* hwdPfMgr);

        public abstract void updateAssocInfo();

        public abstract string getText(string tag);

        public abstract string get_ActiveProfileName();
    }
}
