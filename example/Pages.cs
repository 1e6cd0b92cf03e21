/*
 * Builds each page of the host as a Form and maps the page names to these builders in
 * RunEngine.Instance.Builders, so Register must run before a page is asked for by name. Each
 * builder makes its own PageActions, which keeps one instance per action name, so buttons and Load
 * handlers on one page share action instances while other pages get their own. NewPage must come
 * first on every page, because it adds the top panel named "bar" that Add looks up by that name.
 * ActionButton ties a control's Click to an action class name, and NextPageButton fills the
 * page-turn properties before delegating to it with "OpenNextPage".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenrolor.Action.Compressor;
using Zenrolor.Basic;
using Zenrolor.Controls.Compressor;
using Zenrolor.Gui.Common;
using DefaultButton = Zenrolor.Controls.Default.Button;

namespace Zenrolor.Compressor.Example
{
    /// <summary>
    /// The host's pages, each a form that RunEngine shows filling the main window's panel. Every
    /// control has a Name, so a person or a test can find it.
    /// </summary>
    public static class Pages
    {
        public static void Register()
        {
            // Keyed by RunEngine.MainPage, the same value NewPage compares against to leave the
            // back button off the main page.
            RunEngine.Instance.Builders[RunEngine.MainPage] = Main;
            RunEngine.Instance.Builders["Plan"] = Plan;
            RunEngine.Instance.Builders["ChangeType"] = ChangeType;
            RunEngine.Instance.Builders["PictureForm"] = PictureForm;
            RunEngine.Instance.Builders["Plc"] = Plc;
            RunEngine.Instance.Builders["Alarm"] = Alarm;
        }

        private static Form Main()
        {
            // One PageActions for the whole page, so the five NextPageButtons below share a single
            // cached "OpenNextPage" instance.
            PageActions actions = new PageActions();
            Form page = NewPage(RunEngine.MainPage, actions);
            // The sixth argument goes to NextPageNum and the last to TurnPurview; the Plan,
            // picture and alarm buttons pass null for it.
            Add(page, NextPageButton(actions, new DefaultButton(), "btnPlan", "当班计划", "Plan", 1, null));
            Add(page, NextPageButton(actions, new DefaultButton(), "btnChangeType", "一键换型", "ChangeType", 2, "工艺参数"));
            Add(page, NextPageButton(actions, new DefaultButton(), "btnPicture", "图片浏览", "PictureForm", 3, null));
            Add(page, NextPageButton(actions, new DefaultButton(), "btnPlc", "设备参数", "Plc", 4, "设备参数"));
            // AlarmButton derives from the default Button, which is the type NextPageButton
            // requires, so it can turn pages like the others.
            Add(page, NextPageButton(actions, new AlarmButton(), "btnAlarm", "报警信息", "Alarm", 5, null));
            Add(page, ActionButton(actions, new DefaultButton(), "btnConnect", "通讯连接", "OpenConnect"));
            Add(page, ActionButton(actions, new DefaultButton(), "btnConfig", "配置", "OpenConfig"));
            Add(page, ActionButton(actions, new DefaultButton(), "btnTest", "Action测试", "TestAction"));
            Add(page, ActionButton(actions, new DefaultButton(), "btnWriteThread", "定时写入", "DataWriteThread"));

            // ReadOnly stops typing into the box, so its value changes only through the NumBoard
            // dialog opened on Click.
            TextBox number = new TextBox { Name = "txtNumber", Text = "0", ReadOnly = true, Width = 120 };
            number.Click += (sender, e) =>
            {
                // A form shown with ShowDialog is not disposed when it closes, so the using block
                // frees it once its text has been read.
                using (NumBoard board = new NumBoard())
                {
                    // Only an OK result copies the dialog's textBox1; any other result keeps the
                    // previous value.
                    if (board.ShowDialog() == DialogResult.OK)
                        number.Text = board.textBox1.Text;
                }
            };
            Add(page, number);
            return page;
        }

        private static Form Plan()
        {
            PageActions actions = new PageActions();
            Form page = NewPage("Plan", actions);
            MCDataGridView grid = new MCDataGridView
            {
                Name = "gridPlan",
                DbType = DataSourceFactory.MCDbType.Compressor,
                TableKey = "T_RP_ShiftInfo",
                Dock = DockStyle.Fill
            };
            // Rows tall enough for the plan list's 12-point font.
            grid.RowTemplate.Height = 28;
            // The grid is added after NewPage's bar, which leaves it behind the bar in z-order.
            page.Controls.Add(grid);
            // WinForms docks controls in reverse z-order, so bringing the Fill grid to the front
            // lets the Top bar dock first; the grid then fills only the space below the bar
            // instead of lying under it.
            grid.BringToFront();
            // Load runs the same cached RefreshAction instance as btnRefresh, so the grid is
            // filled before the first manual refresh.
            page.Load += (sender, e) => actions.Run("RefreshAction", sender, e);
            Add(page, ActionButton(actions, new DefaultButton(), "btnRefresh", "刷新", "RefreshAction"));
            Add(page, ActionButton(actions, new DefaultButton(), "btnDownload", "下传计划", "PlanDownloadAction"));
            Add(page, ActionButton(actions, new DefaultButton(), "btnDelete", "删除计划", "DeleteAction"));
            Add(page, ActionButton(actions, new DefaultButton(), "btnComplete", "完成计划", "CompletePlanInfoAction"));
            return page;
        }

        private static Form ChangeType()
        {
            PageActions actions = new PageActions();
            Form page = NewPage("ChangeType", actions);
            // DropDownList allows only listed items. The fixed names are what
            // BaseAction.GetControlById searches for through Controls.Find.
            Add(page, new ComboBox { Name = "MCCombobox1", DropDownStyle = ComboBoxStyle.DropDownList });
            Add(page, new ComboBox { Name = "MCCombobox2", DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 });
            // "ChangeType" here is the name of an IAction class that PageActions resolves, not
            // this page builder.
            Add(page, ActionButton(actions, new DefaultButton(), "btnChange", "换型", "ChangeType"));
            // Runs once when the page loads, before the user can pick from the combo boxes.
            page.Load += (sender, e) => actions.Run("InitChangeTypeFormAction", sender, e);
            return page;
        }

        private static Form PictureForm()
        {
            PageActions actions = new PageActions();
            Form page = NewPage("PictureForm", actions);
            MCPictureBox box = new MCPictureBox { Name = "MCPictureBoxShow", PictureType = "P", PictureNum = 0, Dock = DockStyle.Fill };
            // Press, move and release each run a separate action. The MouseEventArgs reaches the
            // action as RuntimeParameter.evn, typed only as EventArgs.
            box.MouseDown += (sender, e) => actions.Run("MouseDown", sender, e);
            box.MouseUp += (sender, e) => actions.Run("MouseUp", sender, e);
            box.MouseMove += (sender, e) => actions.Run("MouseMove", sender, e);
            page.Controls.Add(box);
            // Same z-order step as in Plan, so the Fill picture box sits below the bar.
            box.BringToFront();
            Add(page, ActionButton(actions, new DefaultButton(), "btnPictureUp", "上一张", "PictureUp"));
            Add(page, ActionButton(actions, new DefaultButton(), "btnPictureDown", "下一张", "PictureDown"));
            Add(page, ActionButton(actions, new DefaultButton(), "btnEnlarge", "放大", "PictureEnlarge"));
            // Load runs the same action as btnPictureDown.
            page.Load += (sender, e) => actions.Run("PictureDown", sender, e);
            return page;
        }

        private static Form Plc()
        {
            PageActions actions = new PageActions();
            Form page = NewPage("Plc", actions);
            // The properties are set in the initializer, and Add places the button directly
            // without ActionButton, so it gets no Click action.
            PLCButton key = new PLCButton { Name = "btnKey", Text = "点动", WriteSelf = true, TextName = "A1.Key", writebit = 0, Clear = true };
            // Wired to MouseDown and MouseUp rather than Click, so pressing and releasing each run
            // their own action.
            key.MouseDown += (sender, e) => actions.Run("KeyDown", sender, e);
            key.MouseUp += (sender, e) => actions.Run("KeyUp", sender, e);
            Add(page, key);
            // ActionButton accepts any Button, so PLC-specific properties can be set in the
            // initializer before it assigns Name, Text and Click.
            Add(page, ActionButton(actions, new PLCButton { WriteSelf = true, TextName = "A1.Toggle", writebit = 1 }, "btnToggle", "切换", "PLCWrite"));
            Add(page, ActionButton(actions, new PictureButton { TextName = "A1.Picture", writebit = 2 }, "btnPictureToggle", "图标切换", "PLCWrite"));
            Add(page, ActionButton(actions, new PLCButton { WriteAdress = "A1.Word", NextPageNum = 42 }, "btnWord", "写入字", "PLCWritebyWord"));
            Add(page, ActionButton(actions, new MachineButton(), "btnStation", "装配工位", "DisplayStation"));
            return page;
        }

        private static Form Alarm()
        {
            PageActions actions = new PageActions();
            Form page = NewPage("Alarm", actions);
            // With Horizontal orientation, Panel1 is the upper pane, so the grid sits above the
            // list.
            SplitContainer split = new SplitContainer { Name = "splitAlarm", Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(new DataGridView { Name = "gridAlarm", Dock = DockStyle.Fill, ReadOnly = true });
            split.Panel2.Controls.Add(new McListView { Name = "listAlarm", Dock = DockStyle.Fill });
            page.Controls.Add(split);
            // Brought to the front for the same docking reason as the Plan grid.
            split.BringToFront();
            Add(page, ActionButton(actions, new DefaultButton(), "btnWarning", "刷新报警", "WarningDisplay"));
            // Load runs DataOperation, while btnWarning runs a different action, WarningDisplay.
            page.Load += (sender, e) => actions.Run("DataOperation", sender, e);
            return page;
        }

        /// <summary>
        /// A page with its button bar on top; every page but Main has a button back (HiddenForm).
        /// </summary>
        private static Form NewPage(string name, PageActions actions)
        {
            Form page = new Form { Name = name, Text = name, BackColor = Color.WhiteSmoke };
            // The name "bar" is the key Add uses to find this panel. Docked Top with a fixed
            // 48-pixel height, it holds every button the page adds.
            page.Controls.Add(new FlowLayoutPanel { Name = "bar", Dock = DockStyle.Top, Height = 48 });
            // Only the page named RunEngine.MainPage lacks a back button. Any other name,
            // including one never registered, gets a HiddenForm button.
            if (name != RunEngine.MainPage)
                Add(page, ActionButton(actions, new DefaultButton(), "btnBack", "返回", "HiddenForm"));
            return page;
        }

        private static void Add(Form page, Control control)
        {
            // The page must come from NewPage; if it has no "bar", the lookup gives null and the
            // Add call throws.
            page.Controls["bar"].Controls.Add(control);
        }

        private static Control ActionButton(PageActions actions, Button button, string name, string text, string action)
        {
            button.Name = name;
            button.Text = text;
            button.AutoSize = true;
            // The lambda captures the action name and this page's PageActions. The button itself
            // is passed as sender, which PageActions also offers to the action as BaseControl.
            button.Click += (sender, e) => actions.Run(action, sender, e);
            return button;
        }

        private static Control NextPageButton(PageActions actions, DefaultButton button, string name, string text, string nextPage, int pageNum, string purview)
        {
            // The page-turn data lives on the button, which OpenNextPage receives as the sender.
            button.NextPage = nextPage;
            button.NextPageNum = pageNum;
            button.TurnPurview = purview;
            return ActionButton(actions, button, name, text, "OpenNextPage");
        }
    }
}
