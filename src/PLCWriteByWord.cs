/*
 * Writes one number from a button into a whole register rather than a single bit. The register
 * name comes from TextName or WriteAdress according to the button's WriteSelf flag.
 */
using Zenrolor.Action.Base;
using ICSharpCode.Core;
using Zenrolor.Controls.Compressor;
using Zenrolor.Controls.Default;
using PLCManager;
using System;
using System.Windows.Forms;

namespace Zenrolor.Action.Compressor
{
    /// <summary>
    /// 进程想要区域整体写value
    /// </summary>
    public class PLCWritebyWord : IAction
    {
        /// <summary>
        /// Writes the button's NextPageNum as a whole word to its register. Errors are logged.
        /// </summary>
        public void Run(RuntimeParameter runtime)
        {
            string keyname;
            try
            {
                // A sender that is not a PLCButton throws on this cast and is logged as an error.
                PLCButton plcButton = (PLCButton)runtime.Sender;
                // An empty name for the chosen source returns without writing.
                if (plcButton.WriteSelf)
                {
                    if (string.IsNullOrEmpty(plcButton.TextName))
                        return;
                    keyname = plcButton.TextName;
                }
                else
                {
                    if (string.IsNullOrEmpty(plcButton.WriteAdress))
                        return;
                    keyname = plcButton.WriteAdress;
                }
                // Example: a button with NextPageNum 3 writes 3 to its register.
                object[] param = new object[] { plcButton.NextPageNum };
                PlcData.Instance.PlcWriteByEquipKey(keyname, param);
            }
            catch (Exception ex)
            {
                LoggingService.Error("PLCWritebyWord:" + ex.ToString());
            }
        }
    }
}
