// Stand-in for the host's control libraries (Zenrolor.Controls.Base, .Default and .Compressor):
// WinForms controls carrying the properties that the actions read.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Zenrolor.Basic;
using Zenrolor.Compressor.Data;
using Zenrolor.Compressor.Unity;
using Zenrolor.Controls.Base;

namespace Zenrolor.Controls.Base
{
    public interface IBaseControl
    {
        object BindDataSource { get; set; }

        bool MCEnabled { get; set; }

        Control MCRoot { get; }
    }

    internal static class ControlTree
    {
        /// <summary>
        /// The outermost parent of the control, or null for no control.
        /// </summary>
        public static Control Root(Control control)
        {
            while (control != null && control.Parent != null)
                control = control.Parent;
            return control;
        }

        /// <summary>
        /// Every T under the control, depth first.
        /// </summary>
        public static IEnumerable<T> All<T>(Control control) where T : Control
        {
            if (control == null)
                yield break;
            foreach (Control child in control.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T inner in All<T>(child))
                    yield return inner;
            }
        }
    }
}

namespace Zenrolor.Controls.Default
{
    public class Button : System.Windows.Forms.Button, IBaseControl
    {
        public string NextPage { get; set; }

        public int NextPageNum { get; set; }

        public string TurnPurview { get; set; }

        public object BindDataSource { get; set; }

        public bool MCEnabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        public Control MCRoot
        {
            get { return ControlTree.Root(this); }
        }
    }
}

namespace Zenrolor.Controls.Compressor
{
    public class PLCButton : Zenrolor.Controls.Default.Button
    {
        public bool WriteSelf { get; set; }

        public string TextName { get; set; }

        public string WriteAdress { get; set; }

        public int writebit { get; set; }

        public bool Clear { get; set; }
    }

    public class PictureButton : Zenrolor.Controls.Default.Button
    {
        public string TextName { get; set; }

        public int writebit { get; set; }
    }

    public class MachineButton : Zenrolor.Controls.Default.Button
    {
    }

    public class AlarmButton : Zenrolor.Controls.Default.Button
    {
    }

    public class MCPictureBox : PictureBox
    {
        public string PictureType { get; set; }

        public int PictureNum { get; set; }

        public string MachineType { get; set; }
    }

    public class McListView : ListView
    {
        public McListView()
        {
            View = View.Details;
        }

        /// <summary>
        /// Reloads the live alarms of this work name, an item a row.
        /// </summary>
        public void UpdateListView()
        {
            DataTable alarms = new DbHandler().SelectAlarmInfo(Common.Instance.WorkName);
            Items.Clear();
            Columns.Clear();
            foreach (DataColumn column in alarms.Columns)
                Columns.Add(column.ColumnName, 200);
            foreach (DataRow row in alarms.Rows)
                Items.Add(new ListViewItem(row.ItemArray.Select(value => value.ToString()).ToArray()));
        }
    }

    /// <summary>
    /// The grid bound to a table of one of the host's databases.
    /// </summary>
    public class MCDataGridView : DataGridView, IBaseControl
    {
        public MCDataGridView()
        {
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ReadOnly = true;
            AllowUserToAddRows = false;
        }

        public DataSourceFactory.MCDbType DbType { get; set; }

        public string TableKey { get; set; }

        public object BindDataSource
        {
            get { return DataSource; }
            set { DataSource = value; }
        }

        public bool MCEnabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        public Control MCRoot
        {
            get { return ControlTree.Root(this); }
        }
    }
}
