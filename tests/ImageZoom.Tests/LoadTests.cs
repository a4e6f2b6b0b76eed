/*
 * Checks that LoadImage turns each kind of source into pages. A PNG becomes one page, a TIFF's
 * frames become pages of their own sizes, and a PDF is rendered at RasterResolution. Each test
 * opens a Host so the control is shown and its timers run, then reads PageCount, the current
 * page's Image and mouseToBitmap.
 */
using System.Drawing;
using Xunit;

namespace ImageZoom.Tests
{
    public class LoadTests
    {
        [Fact]
        public void ImageFileIsShownAsOnePageOfItsOwnSize()
        {
            using (Host h = new Host("page.png"))
            {
                int bx, by;
                Assert.Equal(1, h.Zoom.PageCount);
                Assert.Equal(new Size(60, 40), h.Zoom.Image.Size);
                Assert.Equal(Color.FromArgb(0, 128, 0), ((Bitmap)h.Zoom.Image).GetPixel(30, 20));
                // The page is drawn in the middle of the control.
                Assert.Equal(1, h.Zoom.mouseToBitmap(200, 150, out bx, out by));
                // The ranges allow a pixel or two of rounding around (30, 20), the centre of the
                // 60x40 page.
                Assert.InRange(bx, 28, 32);
                Assert.InRange(by, 18, 22);
            }
        }

        [Fact]
        public void TiffPagesAreLaidOutSideBySideAndLoadedWhenShown()
        {
            using (Host h = new Host("two.tif"))
            {
                int bx, by;
                Assert.Equal(2, h.Zoom.PageCount);
                Assert.Equal(new Size(40, 30), h.Zoom.Image.Size);
                // Image follows the current page, and the pump gives page 2 time to load before
                // its size is read.
                h.Zoom.NavigateToNextPage();
                Host.Pump(300);
                Assert.Equal(new Size(30, 50), h.Zoom.Image.Size);
                Assert.Equal(Color.FromArgb(0, 0, 255), ((Bitmap)h.Zoom.Image).GetPixel(15, 25));
                // Page 2 is centred, page 1 lies to its left.
                Assert.Equal(2, h.Zoom.mouseToBitmap(200, 150, out bx, out by));
                Assert.Equal(1, h.Zoom.mouseToBitmap(50, 150, out bx, out by));
            }
        }

        [Fact]
        public void PdfPagesAreRenderedAtTheRasterResolution()
        {
            using (Host h = new Host())
            {
                h.Zoom.RasterResolution = 144;
                h.Zoom.LoadImage(Host.Data("two.pdf"));
                Assert.Equal(2, h.Zoom.PageCount);
                // 72x36 points at 144 dpi.
                Assert.Equal(new Size(144, 72), h.Zoom.Image.Size);
                // Pixel (72, 36) is the centre of the 144x72 rendering.
                Assert.Equal(Color.FromArgb(255, 0, 0), ((Bitmap)h.Zoom.Image).GetPixel(72, 36));
                h.Zoom.NavigateToNextPage();
                Assert.Equal(new Size(72, 144), h.Zoom.Image.Size);
            }
        }
    }
}
