// Stand-in for the host's compressor libraries (Zenrolor.Compressor.Unity and .Data): the line's
// settings, the connection and station dialogs, and the live alarms, kept in a table of this
// stand-in's own (AlarmTableSql).
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Zenrolor.Basic;
using Zenrolor.Codd.Session;
using Zenrolor.Controls.Compressor;
using Zenrolor.Equips;

namespace Zenrolor.Compressor.Unity
{
    public class Common
    {
        private static readonly Common _instance = new Common();

        public static Common Instance
        {
            get { return _instance; }
        }

        private Common()
        {
            WorkName = ConfigurationManager.AppSettings["WorkName"];
            CurrentMachineType = ConfigurationManager.AppSettings["CurrentMachineType"];
        }

        public string WorkName { get; set; }

        public string CurrentMachineType { get; set; }
    }

    /// <summary>
    /// A plain dialog: its text over a list, and an OK button.
    /// </summary>
    public class ListDialog : Form
    {
        public ListDialog(string caption, string[] lines)
        {
            Text = caption;
            ClientSize = new System.Drawing.Size(320, 240);
            StartPosition = FormStartPosition.CenterParent;
            ListBox list = new ListBox { Name = "listLines", Dock = DockStyle.Fill };
            list.Items.AddRange(lines);
            Button ok = new Button { Name = "btnOk", Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(list);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    /// <summary>
    /// Lists each equipment and its groups.
    /// </summary>
    public class FrmConnnectFlag : ListDialog
    {
        public FrmConnnectFlag()
            : base("通讯连接", Factory.Instance.AllEquips.Values
                .Select(equip => equip.Name + ": " + string.Join(", ", equip.Group.Keys)).ToArray())
        {
        }
    }

    /// <summary>
    /// Names the station of the machine button.
    /// </summary>
    public class FrmStationData : ListDialog
    {
        public FrmStationData(MachineButton button)
            : base("工位信息", new[] { button.Name, button.Text })
        {
        }
    }
}

namespace Zenrolor.Compressor.Data
{
    public class DbHandler
    {
        public const string AlarmTableSql =
            "CREATE TABLE T_AlarmInfo (ID INTEGER PRIMARY KEY AUTOINCREMENT, WorkName TEXT, AlarmTime DATETIME, AlarmText TEXT)";

        /// <summary>
        /// The work name's alarms, newest first.
        /// </summary>
        public DataTable SelectAlarmInfo(string workName)
        {
            DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.Compressor);
            helper.CommandText = "select AlarmTime, AlarmText from T_AlarmInfo where WorkName = @WorkName order by AlarmTime desc";
            helper.AddParameter("@WorkName", workName);
            return helper.ToDataTable();
        }
    }
}
