using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Viewer = ImageZoom.ImageZoom;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImageZoom.Tests
{
    // The control docked in a shown Form, as a host program uses it. The control's timers run only
    // while messages are pumped.
    sealed class Host : IDisposable
    {
        public readonly Form Form = new Form();
        public readonly Viewer Zoom = new Viewer();

        public Host(string file = null)
        {
            Form.ClientSize = new Size(400, 300);
            Zoom.Dock = DockStyle.Fill;
            Zoom.QuickZoom = Zoom.QuickScroll = Zoom.QuickRotate = true;
            Form.Controls.Add(Zoom);
            Form.Show();
            Pump(200);
            if (file != null) Zoom.LoadImage(Data(file));
            Pump(300);
        }

        public static string Data(string file)
        {
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", file);
        }

        public static void Pump(int milliseconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        // Calls one of the control's mouse handlers, as a mouse event does.
        public void Mouse(string handler, MouseButtons button, int x, int y, int delta = 0)
        {
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
                .Invoke(Zoom, new object[] { new MouseEventArgs(button, 1, x, y, delta) });
            Pump(100);
        }

        // The colour the control paints at a point.
        public Color Shown(int x, int y)
        {
            using (Bitmap b = new Bitmap(Zoom.Width, Zoom.Height))
            {
                Zoom.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
                return b.GetPixel(x, y);
            }
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
