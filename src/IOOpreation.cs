/*
 * Holds small button actions. HiddenForm returns to the main page and writes 0 to the page
 * register, block 10000 offset 0, which OpenNextPage fills with a page number. OpenConnect shows
 * the connection dialog modally, disposes it after it closes and logs any exception.
 */
using Zenrolor.Action.Base;
using Zenrolor.Controls.Compressor;
using Zenrolor.Controls.Default;
using ICSharpCode.Core;
using PLCManager;
using System;
using System.Windows.Forms;

namespace Zenrolor.Action.Compressor
{
    /// <summary>
    /// 回到主页面
    /// </summary>
    public class HiddenForm : IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            // The page switch comes first; the register is reset only after returnMainPage
            // returns.
            Zenrolor.Gui.Common.RunEngine.Instance.returnMainPage("");
            object[] param = new object[] { 0 };
            PlcData.Instance.PlcWriteByBlock(10000, 0, param);
        }
    }

    public class OpenConfig : IAction
    {
        public void Run(RuntimeParameter runtime)
        {
        }
    }

    /// <summary>
    /// 通讯连接打开
    /// </summary>
    public class OpenConnect : IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            try
            {
                Zenrolor.Compressor.Unity.FrmConnnectFlag frm = new Zenrolor.Compressor.Unity.FrmConnnectFlag();
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                LoggingService.Debug(ex.ToString());
            }
            
        }
    }
}
