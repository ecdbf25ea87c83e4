// Stand-in for the skinned control library the forms are drawn with. Each control derives from
// the Windows Forms control of that name and adds only the properties the module's files set.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Acer.Empowering.Windows.Forms
{
    /// <summary>A dialog window with a caption icon and the caption's close, help and minimize buttons.</summary>
    public class Dialog : Form
    {
        protected System.Windows.Forms.Button m_btnClose = new System.Windows.Forms.Button();
        protected System.Windows.Forms.Button m_btnHelp = new System.Windows.Forms.Button();
        protected System.Windows.Forms.Button m_btnMin = new System.Windows.Forms.Button();
        private Bitmap captionIcon;

        public Dialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            BackColor = Color.FromArgb(232, 237, 242);
            m_btnClose.Visible = m_btnHelp.Visible = m_btnMin.Visible = false;
            m_btnClose.Click += (s, e) => Close();
            Controls.Add(m_btnClose);
            Controls.Add(m_btnHelp);
            Controls.Add(m_btnMin);
        }

        public Bitmap CaptionIcon
        {
            get { return captionIcon; }
            set { captionIcon = value; if (value != null) Icon = Icon.FromHandle(value.GetHicon()); }
        }
    }

    /// <summary>A skinned button: its face has its own colour; BackColor is the colour around it.</summary>
    public class Button : System.Windows.Forms.Button
    {
        public bool AutoResizeWithText { get; set; }
        public Image ButtonIcon { get { return Image; } set { Image = value; } }
        public Color DisableTextColor { get; set; }
        public TextRenderingHint TextRendering { get; set; }

        public Button()
        {
            ForeColor = Color.White;
            DisableTextColor = Color.FromArgb(168, 168, 168);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Parent != null ? Parent.BackColor : BackColor);
            Rectangle face = new Rectangle(0, 0, Width - 1, Height - 1);
            using (Brush brush = new SolidBrush(Enabled ? Color.FromArgb(33, 105, 160) : Color.FromArgb(110, 130, 150)))
                e.Graphics.FillRectangle(brush, face);
            e.Graphics.DrawRectangle(Focused ? Pens.White : Pens.Black, face);
            e.Graphics.TextRenderingHint = TextRendering;
            TextRenderer.DrawText(e.Graphics, Text, Font, face, Enabled ? ForeColor : DisableTextColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (AutoResizeWithText)
            {
                int width = TextRenderer.MeasureText(Text, Font).Width + 16;
                if (width > Width) Width = width;
            }
        }
    }

    public class Label : System.Windows.Forms.Label
    {
        public bool DrawLine { get; set; }
        public Image Image2 { get; set; }
        public int ImageCount { get; set; }
    }

    public class TextBox : System.Windows.Forms.TextBox { }

    public class CheckBox : System.Windows.Forms.CheckBox
    {
        public bool AutoResize { get { return AutoSize; } set { AutoSize = value; } }
    }

    public class RadioButton : System.Windows.Forms.RadioButton
    {
        public bool AutoResize { get { return AutoSize; } set { AutoSize = value; } }
    }

    /// <summary>A drop-down list that raises Load once, when its window is first made.</summary>
    public class ComboBox : System.Windows.Forms.ComboBox
    {
        public int ImageCount { get; set; }
        public bool MouseEntered { get; set; }
        public Color SelectedBackColor { get; set; }
        public event EventHandler Load;

        public ComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            EventHandler load = Load;
            Load = null;
            load?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Panel : System.Windows.Forms.Panel { }

    public class UserControl : System.Windows.Forms.UserControl { }

    public class RichTextBox : System.Windows.Forms.RichTextBox { }

    public class CheckedListBox : System.Windows.Forms.CheckedListBox { }

    public class TabControlEx : TabControl { }

    /// <summary>One row of a ListBox: its text and the image drawn before it.</summary>
    public class ListBoxItem
    {
        public string Text;
        public Image Image;

        public ListBoxItem(string text, Image image)
        {
            Text = text;
            Image = image;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>A list whose ListBoxItem rows are drawn with their image.</summary>
    public class ListBox : System.Windows.Forms.ListBox
    {
        public ListBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 18;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object item = Items[e.Index];
                Image image = (item as ListBoxItem)?.Image;
                int x = e.Bounds.X + 2;
                if (image != null)
                {
                    e.Graphics.DrawImage(image, x, e.Bounds.Y + (e.Bounds.Height - image.Height) / 2, image.Width, image.Height);
                }
                x += 18;
                TextRenderer.DrawText(e.Graphics, item.ToString(), Font, new Point(x, e.Bounds.Y + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }

    /// <summary>A list of names of which one is chosen with a radio mark.</summary>
    public class RadioListBox : System.Windows.Forms.ListBox
    {
        public int Count { get { return Items.Count; } }

        /// <summary>Gives the name at the index.</summary>
        public string IndexOf(int index)
        {
            return Items[index].ToString();
        }

        public void Add(string name)
        {
            Items.Add(name);
        }

        public void Clear()
        {
            Items.Clear();
        }
    }
}
