/*
 * Implements a picture viewer in which all actions share state through PictureStatic. PictureDown
 * and PictureUp page through numbered JPEG files, loading the image and passing it to Init.
 * MouseDown stores the drag start and sets the flag. MouseUp turns the drag distance into a new,
 * clamped view origin and redraws, and PictureEnlarge raises the zoom and redraws. The actions
 * find the MCPictureBox with id MCPictureBoxShow on their form, and exceptions are logged at debug
 * level.
 */
using Zenrolor.Action.Base;
using Zenrolor.Compressor.Data;
using Zenrolor.Compressor.Unity;
using Zenrolor.Controls.Compressor;
using Zenrolor.Controls.Default;
using ICSharpCode.Core;
using System;
using System.Windows.Forms;
using System.Drawing;
using PLCManager;

namespace Zenrolor.Action.Compressor
{
    /// <summary>
    /// 图片下翻
    /// </summary>
    public class PictureDown : DatabaseAction, IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);
            try
            {
                MCPictureBox pictureBox = (MCPictureBox)GetThisFormControlById("MCPictureBoxShow");//获取窗口指定控件
                string pictype = pictureBox.PictureType;
                int picnum = pictureBox.PictureNum;
                // When the form itself runs this action at start-up, the machine type is refreshed
                // from Common first; a button press keeps the stored type.
                if (runtime.Sender is Form)//窗口初始化自动获取设备类型
                {
                    pictureBox.MachineType = GetCurrentType();
                }
                picnum++;

                string mactype = pictureBox.MachineType;
                // D2 pads to at least two digits: 4 → "04", 12 → "12", 123 → "123".
                string addnum = picnum.ToString("D2");//把递增数字转化为两位
                // Example: PictureType "P", MachineType "X" and PictureNum 3 give picnum 4 and the
                // name "PX04", loaded from Data\MCProject\Image\PX04.jpg under the startup folder.
                string picname = pictype + mactype + addnum;

                string filepath = Application.StartupPath;//获取当前运行时目录
                filepath = System.IO.Path.Combine(filepath, "Data", "MCProject", "Image", picname + ".jpg");
                // If the next file does not exist, PictureNum stays as it was, so paging stops at
                // the first missing number.
                if (System.IO.File.Exists(filepath))
                {
                    // FromFile keeps the file open until PictureStatic.Init disposes the image for
                    // the next one.
                    pictureBox.Image = Image.FromFile(filepath);//加载显示新图片
                    pictureBox.PictureNum = picnum; //更换新图片编号
                    // Init is handed the new image and the box after PictureNum is updated.
                    PictureStatic.Init(pictureBox.Image, pictureBox); //图片变量初始化
                }

            }
            catch (Exception ex)
            {
                LoggingService.Debug("图片下翻错误：" + ex.ToString());
            }
        }
        private string GetCurrentType()
        {
            return Common.Instance.CurrentMachineType;
        }
    }


    /// <summary>
    /// 图片上翻
    /// </summary>
    public class PictureUp : DatabaseAction, IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);
            try
            {
                MCPictureBox pictureBox = (MCPictureBox)GetThisFormControlById("MCPictureBoxShow");//获取窗口指定控件
                string pictype = pictureBox.PictureType;
                // Unlike PictureDown, the machine type is never refreshed here; the box's stored
                // value is used.
                string mactype = pictureBox.MachineType;
                int picnum = pictureBox.PictureNum;
                picnum--;
                // Example: PictureNum 1 gives "00", and 0 gives "-01", so only the file check
                // decides whether the page changes.
                string addnum = picnum.ToString("D2");//把递减数字转化为两位
                string picname = pictype + mactype + addnum;

                string filepath = Application.StartupPath;//获取当前运行时目录
                filepath = System.IO.Path.Combine(filepath, "Data", "MCProject", "Image", picname + ".jpg");
                if (System.IO.File.Exists(filepath))
                {
                    pictureBox.Image = Image.FromFile(filepath);//加载显示新图片
                    pictureBox.PictureNum = picnum; //更换新图片编号
                    PictureStatic.Init(pictureBox.Image, pictureBox); //图片变量初始化
                }
            }
            catch (Exception ex)
            {
                LoggingService.Debug("图片上翻错误：" + ex.ToString());
            }
        }
        private string GetCurrentType()
        {
            return Common.Instance.CurrentMachineType;
        }

    }

    /// <summary>
    /// 鼠标滚轮
    /// </summary>
    public class MouseDown : DatabaseAction, IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);
            try
            {
                Form PictureForm = (Form)GetThisFormControlById("PictureForm");//获取窗口指定控件
                // A form without the PictureForm control does nothing.
                if (PictureForm == null) { return; }

                // Other event args leave the drag state untouched.
                if (runtime.evn == null || !(runtime.evn is MouseEventArgs)) { return; }
                MouseEventArgs mouseinfo = runtime.evn as MouseEventArgs;

                PictureForm.Cursor = Cursors.Hand;
                PictureStatic.m_StarMove = true;
                // This press point is what MouseUp measures the drag from.
                PictureStatic.m_StarPoint = mouseinfo.Location;
            }
            catch (Exception ex)
            {
                LoggingService.Debug("鼠标按下错误：" + ex.ToString());
            }
        }
    }
    public class MouseUp : DatabaseAction, IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);
            try
            {
                MCPictureBox pictureBoxShow = (MCPictureBox)GetThisFormControlById("MCPictureBoxShow");//获取窗口指定控件

                if (runtime.evn == null || !(runtime.evn is MouseEventArgs)) { return; }
                MouseEventArgs mouseinfo = runtime.evn as MouseEventArgs;

                if (PictureStatic.m_StarMove)
                {
                    // dx and dy are start minus release, so dragging left or up gives positive
                    // values and moves the view origin right or down.
                    int dx = PictureStatic.m_StarPoint.X - mouseinfo.X;
                    int dy = PictureStatic.m_StarPoint.Y - mouseinfo.Y;   //p_pictureBox 的宽高取值正常，为负数说明反转

                    // begin_x is kept between 0 and w minus the box width. Example: w 800, box
                    // width 600, begin_x 50, press X 200, release X 120: dx 80, so begin_x becomes
                    // 130. Press X 120, release X 200: dx −80, and 50 − 80 is below 0, so begin_x
                    // becomes 0.
                    if (dx > 0)
                    {
                        if (PictureStatic.begin_x + dx > PictureStatic.w - pictureBoxShow.Width)
                            PictureStatic.begin_x = PictureStatic.w - pictureBoxShow.Width;
                        else
                            PictureStatic.begin_x = PictureStatic.begin_x + dx;
                    }
                    else
                    {
                        if (PictureStatic.begin_x + dx > 0)
                            PictureStatic.begin_x = PictureStatic.begin_x + dx;
                        else
                            PictureStatic.begin_x = 0;
                    }

                    // Vertical movement is clamped the same way, between 0 and h minus the box
                    // height.
                    if (dy > 0)
                    {
                        if (PictureStatic.begin_y + dy > PictureStatic.h - pictureBoxShow.Height)
                            PictureStatic.begin_y = PictureStatic.h - pictureBoxShow.Height;
                        else
                            PictureStatic.begin_y = PictureStatic.begin_y + dy;
                    }
                    else
                    {
                        if (PictureStatic.begin_y + dy > 0)
                            PictureStatic.begin_y = PictureStatic.begin_y + dy;
                        else
                            PictureStatic.begin_y = 0;
                    }

                    // zoom_image is called only after both origin values are set.
                    PictureStatic.zoom_image(false,pictureBoxShow);
                }

                // Every release that carries mouse event args ends the drag, whether or not one
                // was in progress.
                PictureStatic.m_StarMove = false;

            }
            catch (Exception ex)
            {
                LoggingService.Debug("鼠标按下错误：" + ex.ToString());
            }
        }
    }
    public class MouseMove : IAction
    {
        public void Run(RuntimeParameter runtime)
        {
            try
            {
                // Only a move with a button held goes on with a drag; a move without one starts
                // none, so the release after it does not pan the view.
                MouseEventArgs mouseinfo = runtime.evn as MouseEventArgs;
                // m_StarPoint is not touched here, so the drag is measured from the point
                // MouseDown last stored.
                if (mouseinfo != null && mouseinfo.Button != MouseButtons.None)
                    PictureStatic.m_StarMove = true;
            }
            catch (Exception ex)
            {
                LoggingService.Debug("鼠标按下错误：" + ex.ToString());
            }
        }
    }
    public class PictureEnlarge : DatabaseAction, IAction 
    {
        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);
            try
            {
                MCPictureBox pictureBox = (MCPictureBox)GetThisFormControlById("MCPictureBoxShow");//获取窗口指定控件
                // Without the picture box nothing is zoomed.
                if (pictureBox == null) { return; }
                float xs = pictureBox.Width / PictureStatic.image_ori.Width;
                float ys = pictureBox.Height / PictureStatic.image_ori.Height;
                if (xs < ys) xs = ys; else xs = ys;
               
                // Each call adds 10 to the zoom, capped at 200: 195 becomes 205 and then 200.
                // zoom_image is then called with true.
                PictureStatic.zoom += 10;
                if (PictureStatic.zoom > 200)
                    PictureStatic.zoom = 200;
                PictureStatic.zoom_image(true, pictureBox);
            }
            catch (Exception ex)
            {
                LoggingService.Debug("鼠标按下错误：" + ex.ToString());
            }
        }
    }
}
