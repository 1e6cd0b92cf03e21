/*
 * Test action that runs setup, shows a message box, then writes 9 to PLC "A4" at its "B2" group
 * address.
 */
using System;
using System.Windows.Forms;
using Zenrolor.Action.Base;
using Zenrolor.Equips;

namespace Zenrolor.Action.Compressor.Test
{
    class TestAction : DatabaseAction, IAction
    {
        private BaseEquip _equip;

        public void FindPLC(string plcname) {
            // Takes the first name match; with none, _equip keeps its earlier value.
            foreach (BaseEquip equip in Factory.Instance.AllEquips.Values)
            {
                if (equip.Name == plcname)
                {
                    _equip = equip;
                    break;
                }
            }
        }

        public void Run(RuntimeParameter runtime)
        {
            RunIni(runtime);
            ShowMsg("Action事件测试", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            FindPLC("A4");
            object[] data = new object[1];
            data[0] = 9;
            // Block text is parsed as an integer block number; Start is the offset for the
            // one-value array.
            _equip.Write(int.Parse(_equip.Group["B2"].Block), _equip.Group["B2"].Start, data);
        }
    }
}
