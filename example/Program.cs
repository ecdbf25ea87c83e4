// The host's part: it creates the widget and both pages, hands the widget to the profile page as
// its main UI, shows the pages in one window beside the widget, and runs.
using System;
using System.Drawing;
using System.Windows.Forms;
using eNet;

static class Program
{
    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        eNetWidget widget = new eNetWidget();
        eNetPfManagerControl profiles = new eNetPfManagerControl();
        eNetSettingsControl settings = new eNetSettingsControl();
        profiles.setMainUI(widget, widget.Handle);
        settings.Location = new Point(0, profiles.Height);
        Form pages = new Form { Text = widget.getText("eNetWidget"), ClientSize = new Size(profiles.Width, profiles.Height + settings.Height) };
        pages.Controls.Add(profiles);
        pages.Controls.Add(settings);
        pages.StartPosition = FormStartPosition.Manual;
        pages.Location = new Point(260, 0);
        widget.StartPosition = FormStartPosition.Manual;
        widget.Location = new Point(0, 0);
        widget.Show();
        pages.FormClosed += (s, e) => widget.Close();
        Application.Run(pages);
    }
}
