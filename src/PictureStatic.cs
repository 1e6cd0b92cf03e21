using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenrolor.Action.Compressor
{
    /// <summary>
    /// 图片浏览的公共状态：原图、缩放比例（百分比）、显示区域在缩放图中的偏移和拖动起点。
    /// </summary>
    public static class PictureStatic
    {
        public static Image image_ori;
        public static int w;
        public static int h;
        public static int zoom = 100;
        public static int begin_x;
        public static int begin_y;
        public static bool m_StarMove;
        public static Point m_StarPoint;

        /// <summary>
        /// 新图片：释放上一张原图，缩放回到 100，偏移回到 0，并显示
        /// </summary>
        public static void Init(Image image, PictureBox box)
        {
            if (image_ori != null)
                image_ori.Dispose();
            image_ori = image;
            zoom = 100;
            begin_x = 0;
            begin_y = 0;
            zoom_image(true, box);
        }

        /// <summary>
        /// Recomputes w and h from zoom when asked, keeps the offset inside the zoomed image and
        /// draws that part of it into the box.
        /// </summary>
        public static void zoom_image(bool zoomChanged, PictureBox box)
        {
            if (image_ori == null || box.Width <= 0 || box.Height <= 0)
                return;
            if (zoomChanged)
            {
                w = image_ori.Width * zoom / 100;
                h = image_ori.Height * zoom / 100;
            }
            begin_x = Math.Max(0, Math.Min(begin_x, w - box.Width));
            begin_y = Math.Max(0, Math.Min(begin_y, h - box.Height));

            Bitmap view = new Bitmap(box.Width, box.Height);
            using (Graphics g = Graphics.FromImage(view))
            {
                g.DrawImage(image_ori, new Rectangle(-begin_x, -begin_y, w, h));
            }
            box.Image = view;
        }
    }
}
