/*
 * Fills the first grid on the current form with the live alarm records for the current work name
 * and enlarges its font. A form without any grid only logs a debug line and is left unchanged.
 */
using Zenrolor.Action.Base;
using Zenrolor.Compressor.Data;
using Zenrolor.Compressor.Unity;
using ICSharpCode.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Zenrolor.Action.Compressor
{
    /// <summary>
    /// 操作DataGridView和报警信息数据
    /// </summary>
    public class DataOperation : BaseAction, IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);

            try
            {
                Form sender = (Form)runtime.Sender;
                List<DataGridView> listDgv = GetThisFormAllTControls<DataGridView>();
                // Only the first DataGridView found on the form is filled; any others are left
                // alone.
                DataGridView dgv = listDgv.FirstOrDefault();
                if (dgv == null)
                {
                    LoggingService.Debug("未找到DataGriew控件");
                    return;
                }
                DbHandler handle = new DbHandler();
                // The query is keyed by the shared Common.Instance.WorkName, so the grid shows the
                // alarms of whatever work name is current at the time of the call.
                DataTable dtAlarmInfo = handle.SelectAlarmInfo(Common.Instance.WorkName);//实时报警记录数据刷新
                dgv.DataSource = dtAlarmInfo;//把实时报警记录数据告知表格控件
                dgv.AutoGenerateColumns = true; //自动生成列名

                // The font keeps its family and style; only its size becomes 15.
                dgv.Font = new Font(dgv.Font.FontFamily, 15,
                dgv.Font.Style);
            }
            catch (Exception ex)
            {
                LoggingService.Debug("DataGriew数据展示错误：" + ex.ToString());
            }
        }
    }
}
