// Stand-in for the host's GUI libraries (Zenrolor.Gui.Workbench and .Common): the main window
// with its page panel, the page engine that shows one page at a time in a panel, and plain
// sign-in dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Zenrolor.Gui.Workbench
{
    public static class WorkbenchSingleton
    {
        public static DefaultWorkbench Workbench { get; set; }
    }

    /// <summary>
    /// The host's main window: pages sit in its panel "Panelmain"; ShutDown is raised when it
    /// closes.
    /// </summary>
    public class DefaultWorkbench : Form
    {
        public event EventHandler ShutDown;

        public DefaultWorkbench()
        {
            Text = "Compressor";
            ClientSize = new System.Drawing.Size(1000, 700);
            Controls.Add(new Panel { Name = "Panelmain", Dock = DockStyle.Fill });
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (ShutDown != null)
                ShutDown(this, EventArgs.Empty);
        }
    }
}

namespace Zenrolor.Gui.Common
{
    public class RunEngine
    {
        public const string MainPage = "Main";

        private static readonly RunEngine _instance = new RunEngine();

        public static RunEngine Instance
        {
            get { return _instance; }
        }

        private RunEngine()
        {
            Builders = new Dictionary<string, Func<Form>>();
        }

        /// <summary>
        /// The builder that the host registered for each page name.
        /// </summary>
        public Dictionary<string, Func<Form>> Builders { get; private set; }

        /// <summary>
        /// Closes the page that the panel shows, then builds the named page and shows it filling
        /// the panel.
        /// </summary>
        public void Run(string pageName, Panel panel)
        {
            foreach (Form old in panel.Controls.OfType<Form>().ToList())
                old.Close();
            Form page = Builders[pageName]();
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            page.Size = panel.ClientSize;
            panel.Controls.Add(page);
            page.Show();
        }

        public void returnMainPage(string pageName)
        {
            Form workbench = Zenrolor.Gui.Workbench.WorkbenchSingleton.Workbench;
            Run(MainPage, (Panel)workbench.Controls.Find("Panelmain", true)[0]);
        }
    }

    /// <summary>
    /// A plain sign-in dialog that answers OK or Cancel.
    /// </summary>
    public class LoginDialog : Form
    {
        public LoginDialog(string caption)
        {
            Text = caption;
            ClientSize = new System.Drawing.Size(260, 130);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new TextBox { Name = "txtUser", Left = 20, Top = 15, Width = 220 });
            Controls.Add(new TextBox { Name = "txtPassword", Left = 20, Top = 45, Width = 220, UseSystemPasswordChar = true });
            Button ok = new Button { Name = "btnOk", Text = "OK", Left = 40, Top = 85, DialogResult = DialogResult.OK };
            Button cancel = new Button { Name = "btnCancel", Text = "Cancel", Left = 140, Top = 85, DialogResult = DialogResult.Cancel };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }

    public class TecLogin : LoginDialog
    {
        public TecLogin() : base("工艺参数登录") { }
    }

    public class EquipLogin : LoginDialog
    {
        public EquipLogin() : base("设备参数登录") { }
    }
}
