// Stand-in for the host's action library (Zenrolor.Action.Base): the action interface, the
// parameters the host hands to an action, and the base classes that find controls on the form.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Zenrolor.Basic;
using Zenrolor.Controls.Base;
using Zenrolor.Controls.Compressor;

namespace Zenrolor.Action.Base
{
    public interface IAction
    {
        void Run(RuntimeParameter runtime);
    }

    public class RuntimeParameter
    {
        public object Sender { get; set; }

        public EventArgs evn { get; set; }

        public IBaseControl BaseControl { get; set; }

        public bool IsReturn { get; set; }
    }

    public class DbMCControl
    {
        public IBaseControl BaseControl { get; set; }
    }

    public class BaseAction
    {
        /// <summary>
        /// The top-level form that held the sender when the action started: the main window,
        /// since pages sit in it.
        /// </summary>
        protected Control ThisForm { get; private set; }

        public void RunIni(RuntimeParameter runtime)
        {
            ThisForm = ControlTree.Root(runtime.Sender as Control);
        }

        public Control GetControlById(string id)
        {
            Control form = ThisForm;
            if (form == null)
                return null;
            if (form.Name == id)
                return form;
            return form.Controls.Find(id, true).FirstOrDefault();
        }

        public Control GetThisFormControlById(string id)
        {
            return GetControlById(id);
        }

        public List<T> GetThisFormAllTControls<T>() where T : Control
        {
            return ControlTree.All<T>(ThisForm).ToList();
        }

        public DialogResult ShowMsg(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public class DatabaseAction : BaseAction
    {
        public string CurrEquipCode { get; set; }

        /// <summary>
        /// Every grid in this form's tree bound to that database type and table key.
        /// </summary>
        public List<DbMCControl> GetDbMCControlByKey(DataSourceFactory.MCDbType dbType, string key)
        {
            return ControlTree.All<MCDataGridView>(ThisForm)
                .Where(grid => grid.DbType == dbType && grid.TableKey == key)
                .Select(grid => new DbMCControl { BaseControl = grid })
                .ToList();
        }
    }
}
