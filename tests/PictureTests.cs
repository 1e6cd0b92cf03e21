/*
 * Loads the picture page with test images copied beside the test host. It checks how the buttons
 * page through the pictures by name, how zoom grows in steps of ten, and how dragging pans the
 * enlarged view. The state under test lives in the static PictureStatic fields.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zenrolor.Controls.Compressor;

namespace Zenrolor.Action.Compressor.Tests
{
    public class PictureTests : HostTest
    {
        private readonly string _folder = Path.Combine(Application.StartupPath, "Data", "MCProject", "Image");
        private readonly MCPictureBox _box;

        public PictureTests()
        {
            // The plug-in reads the pictures beside the running exe, here the test host.
            Directory.CreateDirectory(_folder);
            // The sources are the images in the test's base directory; earlier copies are
            // overwritten.
            foreach (string picture in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "MCProject", "Image")))
                File.Copy(picture, Path.Combine(_folder, Path.GetFileName(picture)), true);
            Click("btnPicture");
            _box = Find<MCPictureBox>("MCPictureBoxShow");
        }

        public override void Dispose()
        {
            base.Dispose();
            // Removes the whole copied Data folder once the host has closed.
            Directory.Delete(Path.Combine(Application.StartupPath, "Data"), true);
        }

        [Fact]
        public void PictureDownAndUpPageByNameAndStopAtAMissingFile()
        {
            // Load showed PC101.jpg (type P, machine type C1 from the settings).
            Assert.Equal("C1", _box.MachineType);
            Assert.Equal(1, _box.PictureNum);
            Assert.Equal(640, PictureStatic.image_ori.Width);

            // Down moves to picture 2, and a second Down stays there because the next file is
            // missing.
            Click("btnPictureDown");
            Assert.Equal(2, _box.PictureNum);
            Click("btnPictureDown");
            Assert.Equal(2, _box.PictureNum);

            Click("btnPictureUp");
            Assert.Equal(1, _box.PictureNum);
            Click("btnPictureUp");
            Assert.Equal(1, _box.PictureNum);
        }

        [Fact]
        public void PictureEnlargeAddsTenToZoomUpTo200()
        {
            Click("btnEnlarge");
            Assert.Equal(110, PictureStatic.zoom);
            // 704 is 640 at 110 percent.
            Assert.Equal(704, PictureStatic.w);

            for (int i = 0; i < 10; i++)
                Click("btnEnlarge");
            // Eleven clicks would reach 210, but zoom stops at 200, where the height doubles to
            // 960.
            Assert.Equal(200, PictureStatic.zoom);
            Assert.Equal(960, PictureStatic.h);
        }

        [Fact]
        public void DraggingPansTheViewWithinTheImage()
        {
            for (int i = 0; i < 10; i++)
                Click("btnEnlarge");

            // At zoom 200 the image is 1280 by 960. The drag moves the start point by press minus
            // release: 300 - 200 = 100 and 300 - 250 = 50.
            Raise(_box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
            Raise(_box, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 200, 250, 0));
            Assert.Equal(100, PictureStatic.begin_x);
            Assert.Equal(50, PictureStatic.begin_y);
            Assert.False(PictureStatic.m_StarMove);

            // A drag far past the image is clamped, so the view's far edge meets the image's far
            // edge.
            Raise(_box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2000, 2000, 0));
            Raise(_box, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal(1280 - _box.Width, PictureStatic.begin_x);
            Assert.Equal(960 - _box.Height, PictureStatic.begin_y);

            // Dragging the other way clamps the start point at 0.
            Raise(_box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Raise(_box, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 2000, 2000, 0));
            Assert.Equal(0, PictureStatic.begin_x);
            Assert.Equal(0, PictureStatic.begin_y);

            // A move with no button held starts no drag.
            Raise(_box, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0));
            Assert.False(PictureStatic.m_StarMove);
        }
    }
}
