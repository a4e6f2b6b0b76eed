using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ImageZoom.Tests
{
    public class PrintTests
    {
        // Runs a print job that opens modal dialogs. A timer answers OK in the print dialog, and
        // in the print preview prints the document the control joined to it again into page
        // images, then closes it.
        static Bitmap[] Preview(Action job, out Rectangle margins)
        {
            Bitmap[] pages = null;
            Rectangle box = Rectangle.Empty;
            Timer t = new Timer();
            t.Interval = 300;
            t.Tick += (s, e) =>
            {
                PrintPreviewDialog ppd = Application.OpenForms.OfType<PrintPreviewDialog>().SingleOrDefault();
                if (ppd == null)
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog != null) ((Button)dialog.AcceptButton).PerformClick();
                    return;
                }
                t.Stop();
                PreviewPrintController pc = new PreviewPrintController();
                ppd.Document.PrintController = pc;
                ppd.Document.PrintPage += (o, a) => box = a.MarginBounds;
                ppd.Document.Print();
                pages = pc.GetPreviewPageInfo().Select(p => new Bitmap(p.Image)).ToArray();
                ppd.Close();
            };
            t.Start();
            job();
            t.Stop();
            margins = box;
            return pages;
        }

        // The bounds of what is printed on a page image (one pixel a hundredth of an inch).
        static void AssertPrinted(float x, float y, float w, float h, Bitmap page)
        {
            int left = page.Width, top = page.Height, right = 0, bottom = 0;
            for (int py = 0; py < page.Height; py++)
                for (int px = 0; px < page.Width; px++)
                {
                    Color c = page.GetPixel(px, py);
                    if (c.A > 128 && c.R + c.G + c.B < 600)
                    {
                        left = Math.Min(left, px); right = Math.Max(right, px + 1);
                        top = Math.Min(top, py); bottom = Math.Max(bottom, py + 1);
                    }
                }
            Assert.InRange(left, x - 2, x + 2);
            Assert.InRange(top, y - 2, y + 2);
            Assert.InRange(right, x + w - 2, x + w + 2);
            Assert.InRange(bottom, y + h - 2, y + h + 2);
        }

        [Fact]
        public void PreviewLaysOutThePageRangeFitOrCentred()
        {
            using (Host h = new Host("two.tif"))
            {
                Rectangle m;
                // Print fit from the toolbar, all pages: each page fills the margin box's width or height.
                ((Button)h.Zoom.Controls["panel1"].Controls["btPrint"]).PerformClick();
                Control options = h.Zoom.Controls["panelPrint"];
                Bitmap[] fit = Preview(((Button)options.Controls["btPrintFit"]).PerformClick, out m);
                Assert.Equal(2, fit.Length);
                float fh = m.Width * 30f / 40f, fw = m.Height * 30f / 50f;
                AssertPrinted(m.X, m.Y + (m.Height - fh) / 2, m.Width, fh, fit[0]);
                AssertPrinted(m.X + (m.Width - fw) / 2, m.Y, fw, m.Height, fit[1]);
                // Centred, page 2 alone: a page that fits keeps its size, centred in the margins.
                Bitmap[] centred = Preview(() => h.Zoom.PrintPage(2, 2, false), out m);
                Assert.Single(centred);
                AssertPrinted(m.X + m.Width / 2f - 15, m.Y + m.Height / 2f - 25, 30, 50, centred[0]);
                // A portrait page wider than the margin box's aspect meets its width first, fit or
                // centred, and so stays inside the margins.
                Bitmap wide = new Bitmap(m.Width + 50, m.Width + 100);
                using (Graphics g = Graphics.FromImage(wide)) g.Clear(Color.Blue);
                h.Zoom.LoadImage(wide);
                float wh = m.Width * (m.Width + 100f) / (m.Width + 50f);
                foreach (bool fitPage in new[] { true, false })
                {
                    Bitmap printed = Preview(() => h.Zoom.PrintPage(1, 1, fitPage), out m)[0];
                    AssertPrinted(m.X, m.Y + (m.Height - wh) / 2, m.Width, wh, printed);
                }
            }
        }
    }
}
