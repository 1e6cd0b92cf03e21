using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using ICSharpCode.Core;
using Zenrolor.Action.Base;
using Zenrolor.Action.Compressor;
using Zenrolor.Basic;
using Zenrolor.Codd.Session;
using Zenrolor.Compressor.Data;
using Zenrolor.Controls.Base;
using Zenrolor.Equips;
using Zenrolor.Gui.Common;
using Zenrolor.Gui.Workbench;

namespace Zenrolor.Compressor.Example
{
    /// <summary>
    /// The host's part: the database, the equipment, the main window and its pages.
    /// </summary>
    public static class Host
    {
        private static readonly string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Creates the database when its file is new (with the rows of sampleData, when named),
        /// loads the equipment and returns the main window, which runs InitFrm on its Load and
        /// then shows the main page.
        /// </summary>
        public static DefaultWorkbench Start(string sampleData)
        {
            string connection = DataSourceFactory.Instance.ConnectionStrings[DataSourceFactory.MCDbType.MainDb];
            string file = (string)new DbConnectionStringBuilder { ConnectionString = connection }["Data Source"];
            if (!File.Exists(file))
            {
                Execute(File.ReadAllText(Path.Combine(BaseDirectory, "Data", "schema.sql")) + ";" + DbHandler.AlarmTableSql);
                if (sampleData != null)
                    Execute(File.ReadAllText(Path.Combine(BaseDirectory, sampleData)));
            }
            Factory.Instance.Load(Path.Combine(BaseDirectory, "Equipment.txt"));
            Pages.Register();

            DefaultWorkbench workbench = new DefaultWorkbench();
            WorkbenchSingleton.Workbench = workbench;
            PageActions actions = new PageActions();
            workbench.Load += (sender, e) =>
            {
                actions.Run("InitFrm", sender, e);
                RunEngine.Instance.returnMainPage("");
            };
            return workbench;
        }

        private static void Execute(string sql)
        {
            DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.MainDb);
            helper.CommandText = sql;
            helper.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// The actions of one built page: each created from its class name on the plug-in assembly,
    /// one instance per class, and run on a control's event as the host runs it.
    /// </summary>
    public class PageActions
    {
        private static readonly Dictionary<string, Type> ActionTypes = typeof(InitFrm).Assembly.GetTypes()
            .Where(type => typeof(IAction).IsAssignableFrom(type) && !type.IsAbstract)
            .ToDictionary(type => type.Name);

        private readonly Dictionary<string, IAction> _actions = new Dictionary<string, IAction>();

        public void Run(string actionName, object sender, EventArgs e)
        {
            IAction action;
            if (!_actions.TryGetValue(actionName, out action))
            {
                action = (IAction)Activator.CreateInstance(ActionTypes[actionName]);
                _actions[actionName] = action;
            }
            LoggingService.Debug("Run " + actionName);
            try
            {
                action.Run(new RuntimeParameter { Sender = sender, evn = e, BaseControl = sender as IBaseControl });
            }
            catch (Exception ex)
            {
                LoggingService.Error("Action " + actionName + " failed", ex);
            }
        }
    }
}
