/*
 * Implements momentary PLC buttons: KeyDown sets the button's bit to 1 and KeyUp sets it back to
 * 0, both through PlcOperation.writePLCbybit with the button's Clear flag. Both take the register
 * name from TextName when WriteSelf is set and from WriteAdress otherwise, and write nothing when
 * that name is empty. A sender that is not a PLCButton makes the cast throw, and the error is
 * logged. Delay waits while still letting the UI handle its messages.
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
    /// 按下按键
    /// </summary>
    public class KeyDown : BaseAction, IAction
    {
        public static bool writeDown = false;
        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);
            string regName = "";
            int writebit = 0;
            try
            {

                // Any sender other than a PLCButton throws here and ends in the debug log.
                PLCButton plcButton = (PLCButton)runtime.Sender;

                if (plcButton.WriteSelf)
                {
                    if (string.IsNullOrEmpty(plcButton.TextName))
                        return;
                    regName = plcButton.TextName;
                }
                else
                {
                    if (string.IsNullOrEmpty(plcButton.WriteAdress))
                        return;
                    regName = plcButton.WriteAdress;
                }
                // writebit selects which bit of the named register is changed.
                writebit = plcButton.writebit;

                PlcOperation plcop = new PlcOperation();
                plcop.writePLCbybit(regName, writebit, 1, plcButton.Clear);
            }
            catch (Exception ex)
            {
                LoggingService.Debug("KeyDown:" + ex.ToString());
            }
        }

        //小型延时函数 
        public static void Delay(int DelayTime = 100)
        {
            // tickcount是从系统启动开始的，每毫秒计数(int64)， 使用int32会有不到25天的回绕
            int start=Environment.TickCount;  
               
            // Each pass handles pending window messages and then sleeps 10 ms, so DelayTime 100
            // takes about ten passes. Other event handlers may run during the wait.
            while ( Environment.TickCount - start < DelayTime )
            {
                // 当把线程切换到其他进程的时候，他会把你的程序的
                // 状态复制出来，当在从其他线程切换
                // 过来的时候，他会把你程序之前执行到的状态在恢复出来
                Application.DoEvents();
                // 暂时让cpu停止响应,但是并不是完全停止(sleep()会释放cpu资源)
                System.Threading.Thread.Sleep(10);
            }
        }

    }
    /// <summary>
    /// 放开按键
    /// </summary>
    public class KeyUp : BaseAction, IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);
            string regName = "";
            int writebit = 0;
            try
            {
                PLCButton plcButton = (PLCButton)runtime.Sender;
                if (plcButton.WriteSelf)
                {
                    if (string.IsNullOrEmpty(plcButton.TextName))
                        return;
                    regName = plcButton.TextName;
                }
                else 
                {
                    if (string.IsNullOrEmpty(plcButton.WriteAdress))
                        return;
                    regName = plcButton.WriteAdress;
                }
                writebit = plcButton.writebit;
                // Writing 0 releases the bit that KeyDown set to 1 on the same register and bit.
                int value = 0;
                PlcOperation plcop = new PlcOperation();
                plcop.writePLCbybit(regName, writebit, value, plcButton.Clear);
            }
            catch (Exception ex)
            {
                LoggingService.Debug("KeyUp:" + ex.ToString());
            }
            
        }
    }
}
