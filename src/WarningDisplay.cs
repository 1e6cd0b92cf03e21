/*
 * Refreshes the first alarm list on the current form when run, and holds bit helpers for alarm
 * words. Warninglist reads the alarm register AS133 through GetWaringValue and turns each set bit
 * into a position in an alarm list. writePLCbybit computes a register value with one bit toggled,
 * starting from the last value GetLastValue reads. It only returns that value and writes nothing.
 */
using Zenrolor.Action.Base;
using Zenrolor.Compressor.Data;
using Zenrolor.Compressor.Unity;
using ICSharpCode.Core;
using Zenrolor.Controls.Compressor;
using PLCManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Zenrolor.Action.Compressor
{
    public class WarningDisplay : BaseAction, IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);

            try
            {
                List<McListView> listView = GetThisFormAllTControls<McListView>();

                // Only the first McListView found on the form is refreshed.
                McListView mclst = listView.FirstOrDefault();
                if (mclst != null)
                {
                    mclst.UpdateListView();
                }
            }
            catch (Exception ex)
            {
                LoggingService.Debug("报警刷新出错：" + ex.ToString());
            }
        }

        /// <summary>
        /// Searches depth first, as in OpenNextPage; a direct McListView child stops the loop at
        /// once.
        /// </summary>
        private McListView findListView(Control control)
        {
            McListView lv = null;

            Control.ControlCollection controls = control.Controls;
            foreach (Control ctrl in controls)
            {
                if (ctrl is McListView)
                {
                    lv = ctrl as McListView;
                    break;
                }
                if (ctrl.Controls.Count > 0)
                {
                    lv = findListView(ctrl);
                }
            }
            return lv;
        }

        private List<string> Warninglist()
        {
            //16个报警值
            int warningarea = GetWaringValue();
            List<string> alarmlist = new List<string>();//存储报警值名/  获取报警点效果
            List<string> errorlist = new List<string>();

            // Convert.ToString drops leading zeros, so the string is padded to 16 characters.
            string b = Convert.ToString(warningarea, 2).PadLeft(16, '0'); //十进制变二进制
            // Index 0 is the most significant of the 16 bits: 5 gives "0000000000000101", so
            // positions 13 and 15 are set. A value above 0xFFFF gives a longer string, and only
            // its first 16 characters are read.
            for (int i = 0; i < 16; i++)
            {
                string bit_value1 = b.Substring(i, 1);
                if (Convert.ToUInt32(bit_value1) != 0)
                {
                    errorlist.Add(alarmlist[i]);
                }
            }
            return errorlist;
        }
        private int GetWaringValue()
        {
            int[] value = new int[1];
            try
            {
                // If PlcRead throws, the error is logged and value[0] is returned as it stands, 0
                // unless the call filled the array first.
                PlcData.Instance.PlcRead(ConreRegName.AS133, ref value);
            }
            catch (Exception ex)
            {
                LoggingService.Debug("GetWaringValue,读取PLC错误" + ex.ToString());
            }
            return value[0];
        }

        public int writePLCbybit(string equipkey, int bitlen)
        {
            //[1] 拿到原来值
            int oldvalue = GetLastValue(equipkey);
            //[2] 写入位   //异或运算
            //oldvalue = int old 值 ， bitlen 要更改的值
            int newvalue = GetNewValue(oldvalue, bitlen);

            // The new value is only returned; writing it is left to the caller.
            return newvalue;
        }
        /// <summary>
        /// 获取当前值
        /// </summary>
        /// <param name="equipkey"></param>
        /// <returns></returns>
        public int GetLastValue(string equipkey)
        {
            PlcData.DataKeyValue data = new PlcData.DataKeyValue(equipkey);
            PlcData.DataKeyValue.Value value = data.LastValuebeforeMath;
            return value.ToInt();
        }

        /// <summary>
        /// 获取写入值
        /// </summary>
        /// <param name="oldvalue"></param>
        /// <param name="bitlen"></param>
        /// <returns></returns>
        public int GetNewValue(int oldvalue, int bitlen)
        {
            // XOR toggles the bit: oldvalue 5 (binary 101) with bitlen 1 gives 7, and with bitlen
            // 0 gives 4. C# uses only the low five bits of the shift count, so bitlen 32 acts like
            // 0.
            return oldvalue ^ (1 << bitlen);
        }
    }
}
