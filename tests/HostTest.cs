using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zenrolor.Basic;
using Zenrolor.Codd.Session;
using Zenrolor.Compressor.Example;
using Zenrolor.Compressor.Unity;
using Zenrolor.Equips;
using Zenrolor.Gui.Workbench;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zenrolor.Action.Compressor.Tests
{
    /// <summary>
    /// Each test starts the example host on a fresh database file and fresh registers, and shows
    /// its main window with the Main page.
    /// </summary>
    public abstract class HostTest : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), "compressor-" + Guid.NewGuid().ToString("N") + ".db");

        protected readonly DefaultWorkbench Workbench;

        protected HostTest()
        {
            foreach (DataSourceFactory.MCDbType type in Enum.GetValues(typeof(DataSourceFactory.MCDbType)))
                DataSourceFactory.Instance.ConnectionStrings[type] = "Data Source=" + _file;
            Common.Instance.WorkName = "Line1";
            Common.Instance.CurrentMachineType = "C1";
            Workbench = Host.Start(null);
            Workbench.Show();
            Application.DoEvents();
        }

        public virtual void Dispose()
        {
            Workbench.Close();
            Workbench.Dispose();
            File.Delete(_file);
        }

        protected T Find<T>(string name) where T : Control
        {
            return (T)Workbench.Controls.Find(name, true).FirstOrDefault();
        }

        protected void Click(string name)
        {
            Find<Button>(name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Raises a protected On... event method of the control, as a user's mouse does.
        /// </summary>
        protected static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        protected static object Word(string equip, int block, int start)
        {
            object[] words;
            Factory.Instance.AllEquips[equip].Read(block.ToString(), start, 1, out words);
            return words[0];
        }

        /// <summary>
        /// The SQL on the database file, its values passed as the parameters @p0, @p1, ...
        /// </summary>
        protected static DbHelper Db(string sql, params object[] values)
        {
            DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.Compressor);
            helper.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
                helper.AddParameter("@p" + i, values[i]);
            return helper;
        }

        protected static void Execute(string sql, params object[] values)
        {
            Db(sql, values).ExecuteNonQuery();
        }

        protected static object Scalar(string sql, params object[] values)
        {
            return Db(sql, values).ToScalar();
        }

        /// <summary>
        /// Runs the step, answering each modal dialog that it opens with the next answer (a dialog
        /// past the answers, or that the answer does not fit, is cancelled), and returns the text
        /// that each dialog showed.
        /// </summary>
        protected static List<string> WithDialogs(System.Action step, params Action<Form>[] answers)
        {
            List<string> seen = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible && !answered.Contains(form));
                if (dialog == null)
                    return;
                answered.Add(dialog);
                FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                seen.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                try
                {
                    answers[seen.Count - 1](dialog);
                }
                catch (Exception)
                {
                    dialog.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try
            {
                step();
            }
            finally
            {
                timer.Dispose();
            }
            return seen;
        }

        /// <summary>
        /// Runs the step and returns what was logged meanwhile (the logging writes to standard
        /// output).
        /// </summary>
        protected static string Logged(System.Action step)
        {
            TextWriter output = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(log));
            try
            {
                step();
            }
            finally
            {
                Console.SetOut(output);
            }
            return log.ToString();
        }

        /// <summary>
        /// Presses the dialog's button of that text or name.
        /// </summary>
        protected static Action<Form> Press(string text)
        {
            return dialog => AllButtons(dialog).First(button => button.Text == text || button.Name == text).PerformClick();
        }

        private static IEnumerable<Button> AllButtons(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is Button)
                    yield return (Button)child;
                foreach (Button inner in AllButtons(child))
                    yield return inner;
            }
        }
    }
}
