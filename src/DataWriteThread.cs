using ICSharpCode.Core;
using Zenrolor.Action.Base;
using PLCManager;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace Zenrolor.Action.Compressor
{
    public class DataWriteThread : DatabaseAction, IAction
    {
        private static Thread _writer;

        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);

            // Only the first Run starts the endless writer thread; a later Run leaves it as it is.
            // It is a background thread, so it ends with the process.
            if (_writer != null)
                return;
            _writer = new Thread(TogetherStart);
            _writer.IsBackground = true;
            _writer.Start(null);
        }

        public void TogetherStart(object o)
        {
            LoggingService.Debug("启动定时写入工作");
            // Writes 1 to key "A1.B1.D1" once a minute. A failure is logged, and the loop keeps
            // going.
            while (true)
            {
                try
                {
                    object[] mathparam = new object[] { 1 };
                    if (PlcData.Instance.PlcWriteByEquipKey("A1.B1.D1", 0, mathparam))
                    {
                        LoggingService.Debug("循环写入-成功");
                    }
                    else
                    {
                        LoggingService.Debug("循环写入-失败");
                    }

                }
                catch (Exception ex)
                {
                    LoggingService.Debug("定时写入错误" + ex.ToString());
                }
                Thread.Sleep(60000);//定时
            }

        }

    }
}
