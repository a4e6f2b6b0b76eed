/*
 * Drives the control through its public members and, by way of Host.Mouse, its mouse handlers,
 * then reads the outcome from CurrentPage, ZoomFactor, mouseToBitmap and the painted colours. The
 * control's timers run only while Host pumps messages, so each change is followed by a Pump before
 * it is checked. page.png is a 60x40 page and two.tif holds a 40x30 and a 30x50 page, so with the
 * 400x300 client area every zoom and position below is worked out from those sizes.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ImageZoom.Tests
{
    public class ViewTests
    {
        // The page under the control's centre (200, 150), and the bitmap pixel there.
        static int Centre(Host h, out int bx, out int by)
        {
            return h.Zoom.mouseToBitmap(200, 150, out bx, out by);
        }

        [Fact]
        public void NavigationMovesBetweenPagesAndStopsAtTheEnds()
        {
            using (Host h = new Host("two.tif"))
            {
                int bx, by;
                // Going back from page 1 leaves it at 1, and a second NavigateToNextPage past the
                // last page leaves it at 2.
                h.Zoom.NavigateToPreviousPage();
                Assert.Equal(1, h.Zoom.CurrentPage);
                h.Zoom.NavigateToNextPage();
                h.Zoom.NavigateToNextPage();
                Assert.Equal(2, h.Zoom.CurrentPage);
                h.Zoom.NavigateToFirstPage();
                Assert.Equal(1, h.Zoom.CurrentPage);
                h.Zoom.NavigateToLastPage();
                Assert.Equal(h.Zoom.PageCount, h.Zoom.CurrentPage);
                h.Zoom.NavigateToPage(1);
                Assert.Equal(1, h.Zoom.CurrentPage);
                h.Zoom.NavigateToNextPage();
                // After the pump the view has moved as well, so page 2 is the one under the
                // centre.
                Host.Pump(200);
                Assert.Equal(2, h.Zoom.CurrentPage);
                Assert.Equal(2, Centre(h, out bx, out by));
            }
        }

        [Fact]
        public void WheelAndDoubleClickZoomFromTheFitZoom()
        {
            using (Host h = new Host("page.png"))
            {
                // 60x40 in 400x300: the fit zoom is 400/60, navigation stops at 85% of it.
                float fit = 400f / 60f;
                // The start zoom is 400 / 60 * 0.85 = 5.667.
                Assert.Equal(fit * 0.85f, h.Zoom.ZoomFactor, 3);
                // A wheel delta of +120 multiplies the zoom by 1.2 (5.667 to 6.8), and -120
                // multiplies it by 0.8 (6.8 to 5.44).
                h.Mouse("OnMouseWheel", MouseButtons.None, 200, 150, 120);
                Assert.Equal(fit * 0.85f * 1.2f, h.Zoom.ZoomFactor, 3);
                h.Mouse("OnMouseWheel", MouseButtons.None, 200, 150, -120);
                Assert.Equal(fit * 0.85f * 1.2f * 0.8f, h.Zoom.ZoomFactor, 3);
                // Below the fit zoom a double-click returns to it, above it zooms in by 70%.
                h.Mouse("OnMouseDoubleClick", MouseButtons.Left, 200, 150);
                // 5.44 is below the fit zoom of 6.667, so the first double-click returns to 6.667.
                // The second, made at exactly the fit zoom, zooms in to 6.667 * 1.7 = 11.333.
                Assert.Equal(fit, h.Zoom.ZoomFactor, 3);
                h.Mouse("OnMouseDoubleClick", MouseButtons.Left, 200, 150);
                Assert.Equal(fit * 1.7f, h.Zoom.ZoomFactor, 3);
                // ZoomFit settles at 0.8 of the fit zoom (5.333), and ZoomToCurrentPage settles at
                // 0.85 (5.667).
                h.Zoom.ZoomFit();
                Host.Pump(100);
                Assert.Equal(fit * 0.8f, h.Zoom.ZoomFactor, 3);
                h.Zoom.ZoomToCurrentPage();
                Host.Pump(100);
                Assert.Equal(fit * 0.85f, h.Zoom.ZoomFactor, 3);
            }
        }

        [Fact]
        public void ZoomFactorIsClampedBetweenATenthOfTheFitZoomAnd90()
        {
            using (Host h = new Host("page.png"))
            {
                // 1000 is cut down to 90, and 0.001 is raised to a tenth of the fit zoom: 6.667 /
                // 10 = 0.667.
                h.Zoom.ZoomFactor = 1000;
                Host.Pump(100);
                Assert.Equal(90f, h.Zoom.ZoomFactor);
                h.Zoom.ZoomFactor = 0.001f;
                Host.Pump(100);
                Assert.Equal(400f / 60f / 10f, h.Zoom.ZoomFactor, 3);
            }
        }

        [Fact]
        public void MoveImageAndDragPanThePage()
        {
            using (Host h = new Host("page.png"))
            {
                int x0, y0, bx, by;
                // x0, y0 is the bitmap pixel under the centre before any move.
                Centre(h, out x0, out y0);
                // Moving the page right and up puts a point left of and below the old one under the centre.
                h.Zoom.MoveImage(global::ImageZoom.ImageZoom.Direction.Right, 10);
                h.Zoom.MoveImage(global::ImageZoom.ImageZoom.Direction.Up, 5);
                Host.Pump(100);
                Centre(h, out bx, out by);
                Assert.InRange(bx - x0, -11, -9);
                Assert.InRange(by - y0, 4, 6);
                // Dragging 34 screen pixels left moves the page 6 bitmap pixels left at zoom 5.667.
                h.Mouse("OnMouseDown", MouseButtons.Left, 300, 150);
                // This first move repeats the press point, so the 34-pixel shift comes only from
                // the move that follows.
                h.Mouse("OnMouseMove", MouseButtons.Left, 300, 150);
                h.Mouse("OnMouseMove", MouseButtons.Left, 266, 150);
                h.Mouse("OnMouseUp", MouseButtons.Left, 266, 150);
                Centre(h, out bx, out by);
                // The drag takes back 6 of the 10 pixels: -10 + 6 = -4, while y stays at +5.
                Assert.InRange(bx - x0, -5, -3);
                Assert.InRange(by - y0, 4, 6);
            }
        }

        [Fact]
        public void RotationTurnsThePageAQuarterAndSwapsItsSides()
        {
            using (Host h = new Host())
            {
                // An in-memory image, left half red and right half blue.
                Bitmap b = new Bitmap(60, 40);
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.Blue);
                    g.FillRectangle(Brushes.Red, 0, 0, 30, 40);
                }
                // LoadImage also takes an in-memory Bitmap in place of a file path.
                h.Zoom.LoadImage(b);
                Host.Pump(300);
                int bx, by;
                // The page is 340x227 on screen: 300 pixels right of the centre is off it.
                Assert.Equal(1, h.Zoom.mouseToBitmap(350, 150, out bx, out by));
                h.Zoom.RotateToTheRight(1);
                Host.Pump(300);
                // Turned, the page is 227 wide and 340 tall. It spans x 86 to 314, so 350 is off
                // it, and y -20 to 320, so 280 is on it.
                Assert.Equal(0, h.Zoom.mouseToBitmap(350, 150, out bx, out by));
                Assert.Equal(1, h.Zoom.mouseToBitmap(200, 280, out bx, out by));
                // The right turn puts the red left half on top, so red shows above the centre and
                // blue below it.
                Assert.Equal(Color.Red.ToArgb(), h.Shown(200, 100).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), h.Shown(200, 200).ToArgb());
                h.Zoom.RotateToTheLeft(1);
                h.Zoom.RotateToTheLeft(1);
                Host.Pump(300);
                // Two left turns end a quarter turn left of the start, which puts blue on top.
                Assert.Equal(Color.Blue.ToArgb(), h.Shown(200, 100).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), h.Shown(200, 200).ToArgb());
            }
        }

        [Fact]
        public void ClickingAPageRaisesPageClickAndMakesItCurrent()
        {
            using (Host h = new Host("two.tif"))
            {
                int[] click = null;
                h.Zoom.PageClick += (page, x, y, bitmapX, bitmapY) => click = new[] { page, x, y, bitmapX, bitmapY };
                // The long pump lets the zoom change finish before the click is sent.
                h.Zoom.ZoomFactor = 2;
                Host.Pump(1200);
                // At zoom 2 page 2 (30x50) is centred 78 pixels right of page 1's centre.
                h.Mouse("OnMouseClick", MouseButtons.Left, 278, 150);
                // The event carries the click's control position (278, 150) and the bitmap pixel
                // (15, 25), which is the centre of the 30x50 page.
                Assert.Equal(new[] { 2, 278, 150, 15, 25 }, click);
                Assert.Equal(2, h.Zoom.CurrentPage);
            }
        }

        [Fact]
        public void ImagePropertyReplacesTheCurrentPage()
        {
            using (Host h = new Host("two.tif"))
            {
                h.Zoom.NavigateToNextPage();
                // Setting Image replaces only the current page, page 2, so page 1 keeps its 40x30
                // image.
                h.Zoom.Image = new Bitmap(20, 10);
                Assert.Equal(new Size(20, 10), h.Zoom.Image.Size);
                h.Zoom.NavigateToFirstPage();
                Assert.Equal(new Size(40, 30), h.Zoom.Image.Size);
            }
        }

        [Fact]
        public void ToolbarSlidesInWorksAndCanBeHidden()
        {
            using (Host h = new Host("two.tif"))
            {
                Control toolbar = h.Zoom.Controls["panel1"];
                // The toolbar slides in, so the test waits a second before it expects Top to be 0.
                Host.Pump(1000);
                Assert.Equal(0, toolbar.Top);
                ((Button)toolbar.Controls["btPagSig"]).PerformClick();
                Assert.Equal(2, h.Zoom.CurrentPage);
                // Turning MenuEnabled off hides the toolbar at once, without a pump.
                h.Zoom.MenuEnabled = false;
                Assert.False(toolbar.Visible);
            }
        }
    }
}
