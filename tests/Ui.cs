using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using eNet;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eNet.Tests
{
    /// <summary>
    /// Test helpers: the module's settings folder, private fields, and answers to message dialogs.
    /// The README's test command runs the tests with a temporary HOME and XDG_CONFIG_HOME.
    /// </summary>
    public static class Ui
    {
        /// <summary>The application-data folder of the module, emptied.</summary>
        public static string CleanAppData()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "eNet");
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>The profile page in the shown host window, the widget its main UI (as the host joins them).</summary>
        public static eNetPfManagerControl PageOf(Form host, eNetWidget widget)
        {
            var page = new eNetPfManagerControl();
            host.Controls.Add(page);
            host.Show();
            page.setMainUI(widget, widget.Handle);
            return page;
        }

        public static T Get<T>(object owner, string field)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>
        /// Runs action; each modal dialog that opens meanwhile (the top one) is handed to handle, which closes it.
        /// </summary>
        public static void Modal(Action action, Action<Form> handle)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form top = null;
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal && f.Visible)
                        top = f;
                }
                if (top != null)
                    handle(top);
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
        }

        /// <summary>
        /// Answers each message dialog that opens while action runs with the given result, and
        /// returns the texts they showed.
        /// </summary>
        public static string[] Answer(DialogResult answer, Action action)
        {
            var seen = new System.Collections.Generic.List<string>();
            Modal(action, f =>
            {
                seen.Add(Get<Label>(f, "lblMessage").Text);
                f.DialogResult = answer;
            });
            return seen.ToArray();
        }
    }
}
