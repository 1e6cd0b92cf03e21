/*
 * Shows the station details dialog for a clicked MachineButton, modally, and disposes it once it
 * closes; any other sender is ignored. Errors are logged at debug level.
 */
using Zenrolor.Action.Base;
using Zenrolor.Compressor.Unity;
using Zenrolor.Controls.Compressor;
using ICSharpCode.Core;
using System;
using System.Windows.Forms;

namespace Zenrolor.Action.Compressor
{
    /// <summary>
    /// 工位信息显示
    /// </summary>
    public class DisplayStation : BaseAction, IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            try
            {
                MachineButton machineButton = runtime.Sender as MachineButton;

                if (machineButton == null)
                    return;

                //工位信息
                FrmStationData frmSta = new FrmStationData(machineButton);
                // The form is given the clicked button itself; ShowDialog blocks until it closes,
                // then Dispose frees it.
                frmSta.ShowDialog();
                frmSta.Dispose();
            }
            catch (Exception ex)
            {
                LoggingService.Debug("工位信息显示出错：" + ex.ToString());
            }
        }
    }

    /// <summary>
    /// sop浏览
    /// </summary>
    public class ExcelDisplay : IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            //sop浏览
            try
            {
            }
            catch (Exception ex)
            {
                LoggingService.Debug("sop显示错误：" + ex.ToString());
            }

        }
        /// <summary>
        /// Returns ct typed as T when it is a T, and null otherwise, including for a null ct.
        /// </summary>
        private T ChangeClass<T>(object ct) where T : class,new()
        {
            if (ct is T)
            {
                return ct as T;
            }
            else
            {
                return null;
            }
        }
    }
}
