/*
 * Navigates to the page named on a clicked button. It finds the enclosing panel named "Panelmain"
 * and, for buttons tied to the process or equipment parameter pages, asks for a login first. It
 * then runs the target page into that panel and writes the page number to the controller.
 * FindControl supplies the upward search by name. An alarm button also refreshes the first alarm
 * list on the form, and any exception is shown in a message box.
 */
using Zenrolor.Action.Base;
using ICSharpCode.Core;
using Zenrolor.Controls.Compressor;
using Zenrolor.Controls.Default;
using Zenrolor.Equips;
using Zenrolor.Gui.Common;
using PLCManager;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Zenrolor.Action.Compressor
{
    /// <summary>
    /// 打开下一页
    /// </summary>
    public class OpenNextPage : DatabaseAction, IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            //根据按钮的下级面板名称获取指定的下级面板
            base.RunIni(runtime);

            try
            {
                // A sender that is not this Button type throws here and ends in the message box.
                Zenrolor.Controls.Default.Button btn = (Zenrolor.Controls.Default.Button)runtime.Sender;
                string nextpage = btn.NextPage;
                FindControl<Panel> mf = new FindControl<Panel>();
                Panel ctrlParent = mf.FindParent(btn, "Panelmain");
                // Without a Panelmain ancestor nothing is shown or written, though an alarm button
                // still refreshes the list below.
                if (ctrlParent != null)
                {
                    if (!string.IsNullOrEmpty(btn.TurnPurview))
                    {
                        LoggingService.Debug(btn.TurnPurview.Trim() + "权限名称");
                        if (btn.TurnPurview.Trim() == "工艺参数")
                        {
                            using (TecLogin frmTecLogin = new TecLogin())
                            {
                                // A cancelled or failed login returns before navigation, so
                                // neither the page nor the page register changes.
                                if(frmTecLogin.ShowDialog() != DialogResult.OK) return;
                                frmTecLogin.Close();
                            }
                        } 

                        if (btn.TurnPurview.Trim() == "设备参数")
                        {
                            using (EquipLogin frmEquipLogin = new EquipLogin())
                            {
                                // The equipment parameter page has its own login gate, handled the
                                // same way.
                                if (frmEquipLogin.ShowDialog() != DialogResult.OK) return;
                                frmEquipLogin.Close();
                            }
                        }    
                    }

                    // The page is run first; the controller is given the new page number only
                    // after that.
                    RunEngine.Instance.Run(nextpage, ctrlParent);

                    //给PLC写入页码
                    int nextnum = btn.NextPageNum;
                    object[] param = new object[] { nextnum };
                    // Block 10000, offset 0 is the same register HiddenForm resets to 0.
                    PlcData.Instance.PlcWriteByBlock(10000, 0, param);
                }

                if (runtime.Sender is AlarmButton)
                {
                    McListView mclst = GetThisFormAllTControls<McListView>().FirstOrDefault();
                    if (mclst != null)
                    {
                        mclst.UpdateListView();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        private void UpdateListview(McListView listview)
        {
            try
            {
                if (listview != null)
                {
                    listview.UpdateListView();
                }
            }
            catch (Exception ex)
            {
                LoggingService.Debug("列表获取错误：" + ex.ToString());
            }
        }
        /// <summary>
        /// Searches depth first; a direct McListView child stops the loop at once.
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
    }


    /// <summary>
    /// 查找父级控件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class FindControl<T> where T : Control
    {
        /// <summary>
        /// Starts at control.Parent, so the control itself is never matched. Example: Button inside
        /// Panel "p1" inside Panel "Panelmain" returns the outer panel. An ancestor with the name
        /// that is not a T gives null, and reaching the top without a match gives default(T), also
        /// null.
        /// </summary>
        public T FindParent(Control control, string ControlName)
        {
            if (control.Parent != null)
            {
                if (control.Parent.Name == ControlName)
                {
                    return control.Parent as T;
                }
                else
                {
                    return FindParent(control.Parent, ControlName);
                }
            }
            return default(T);
        }

    }
}
