// Example host of the ImageZoom control: shows the file named on the command line, and the last
// page click in the window title.
using System;
using System.Windows.Forms;

namespace ImageZoomExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Form form = new Form();
            form.Text = "ImageZoom";
            form.ClientSize = new System.Drawing.Size(800, 600);
            ImageZoom.ImageZoom viewer = new ImageZoom.ImageZoom();
            viewer.Dock = DockStyle.Fill;
            viewer.PageClick += (page, x, y, bitmapX, bitmapY) =>
                form.Text = "ImageZoom - page " + page + " at " + bitmapX + ", " + bitmapY;
            form.Controls.Add(viewer);
            // The control shows its placeholder on Load, so the file is loaded once the form is shown.
            form.Shown += (sender, e) => { if (args.Length > 0) viewer.LoadImage(args[0]); };
            Application.Run(form);
        }
    }
}
