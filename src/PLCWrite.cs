/*
 * Handles a button that changes one bit of a register. It takes the register name and bit number
 * from either a PictureButton or a PLCButton. It lets PlcOperation compute the register value for
 * that bit, then writes that whole value back under the same name. Every error is logged.
 */
using Zenrolor.Action.Base;
using ICSharpCode.Core;
using Zenrolor.Controls.Compressor;
using Zenrolor.Controls.Default;
using PLCManager;
using System;

namespace Zenrolor.Action.Compressor
{
    /// <summary>
    /// 进入写某固定bit
    /// </summary>
    public class PLCWrite : IAction
    {
        /// <summary>
        /// Sets the bit selected by the button. The value 2 passed to writePLCbybit is handled by
        /// PlcOperation. Every error is logged.
        /// </summary>
        public void Run(RuntimeParameter runtime)
        {
            string keyname = "";
            int rint=0;
            int writebit = 0;
            try
            {
                // A PictureButton always uses TextName; an empty name writes nothing.
                if (runtime.Sender is PictureButton)
                {
                    PictureButton plcButton = (PictureButton)runtime.Sender;
                    if (string.IsNullOrEmpty(plcButton.TextName))
                        return;
                    keyname = plcButton.TextName;
                    writebit = plcButton.writebit;
                }
                else
                {
                    // Any other sender is cast to PLCButton, which picks TextName or WriteAdress
                    // by WriteSelf as KeyDown does; a sender of neither type throws and is logged.
                    PLCButton plcButton = (PLCButton)runtime.Sender;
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
                    writebit = plcButton.writebit;

                }

                
                PlcOperation plcop = new PlcOperation();
                // writePLCbybit returns the value the register is to hold, and the next lines
                // write it.
                rint = plcop.writePLCbybit(keyname, writebit,2,false);
                object[] param = new object[] { rint };
                
                // The computed value is written as a whole under the same key, so the register
                // ends up holding what writePLCbybit returned.
                PlcData.Instance.PlcWriteByEquipKey(keyname, param);

            }
            catch (Exception ex)
            {
                LoggingService.Error("PLCWrite:" + ex.ToString());
            }

        }
    }
}
