/*
 * Does one-time start-up work for the first run in the process: it hooks the workbench shutdown
 * event and starts the timer service, which the shutdown handler stops again.
 */
using ICSharpCode.Core;
using Zenrolor.Action.Base;
using Zenrolor.Action.Compressor.SubStation;
using Zenrolor.Action.Compressor.Sys;
using Zenrolor.Gui.Workbench;
using System;

namespace Zenrolor.Action.Compressor
{
    public class InitFrm : BaseAction, IAction
    {
        /// <summary>
        /// Static, so the setup runs once per process however many InitFrm instances are run.
        /// </summary>
        private static bool _isFirstRun = true;

        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);

            if (_isFirstRun)
            {
                //系统关闭时，停止服务
                WorkbenchSingleton.Workbench.ShutDown += new EventHandler(this.Workbench_ShutDown);

                //定时确认定时器启动
                TimerRunService.Instance.Start();

                //只执行一次
                _isFirstRun = false;
            }
        }

        /// <summary>
        /// Runs when the workbench shuts down, only because the first Run subscribed it.
        /// </summary>
        protected void Workbench_ShutDown(object sender, EventArgs e)
        {
            TimerRunService.Instance.Stop();
        }
    }
}
