/*
 * Displays an image, a multi-frame image or a PDF as a horizontal row of page pictures that the
 * user can pan, zoom, rotate, step through and print. LoadImage builds the pages array with
 * placeholder entries. LoadPage then renders individual pages on demand and hands each bitmap to
 * setImage, which copies it, builds the rotated copy and lays out the row again through
 * distributePages. Three timers drive the control: timerZoom eases zoom, pan and rotation toward
 * their targets and repaints, timerLoadVisiblePage loads one pending page per tick, and timerPanel
 * slides the toolbar. OnPaint maps every page to a screen rectangle and keeps it in destRect for
 * mouse hit tests. Printing picks a range in PrintShowDialog and renders pages through
 * printDocument_PrintPage inside a preview.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Pdf2Image;

namespace ImageZoom
{
    public partial class ImageZoom : UserControl
    {
        /// <summary>
        /// Spacing multiplier used by distributePages: each page moves the next one along by its
        /// width times 1.1. After an 800-wide page, the next page starts 80 pixels past its right
        /// edge.
        /// </summary>
        private const float PAGE_MARGIN = 1.1f;
        /// <summary>
        /// Upper clamp applied in timerZoom_Tick. When an animation step passes 90, both the
        /// current and the target zoom are set to 90.
        /// </summary>
        private const float zoomFactorMax = 90.0f;
        /// <summary>
        /// Colour and width of the frame OnPaint draws around the control and of the toolbar
        /// borders. The width also sets how many pixels of the hidden toolbar stay visible and how
        /// deep the hover zone at the top is.
        /// </summary>
        private Pen borderStyle = new Pen(Color.Black, 1);
        /// <summary>
        /// Scale currently used for drawing, in screen pixels per page pixel. Only timerZoom_Tick
        /// moves it, stepping it toward targetZoomFactor.
        /// </summary>
        private float zoomFactor = 1.0f;
        private float targetZoomFactor = 1.0f;
        /// <summary>
        /// Zoom at which the current page fits the control. It is computed by NavigateToPage and
        /// OnResize and is the reference for the reset, fit and double-click zoom steps.
        /// </summary>
        private float zoomStart = 1.0f;
        private Timer timerZoom = new Timer();
        /// <summary>
        /// Used by OnPaint once nothing is moving, and by makeRotatedImage for a resting page that
        /// is not at a quarter turn.
        /// </summary>
        private InterpolationMode interpolationMode = InterpolationMode.HighQualityBicubic;
        /// <summary>
        /// Path given to LoadImage(string). LoadPage reopens this path through the converter each
        /// time it renders a PDF page.
        /// </summary>
        private string imageFileName = "";
        private Timer timerPanel = new Timer();
        private Timer timerLoadVisiblePage = new Timer();
        /// <summary>
        /// When false, the toolbar is hidden and double-clicking does not zoom.
        /// </summary>
        private bool menuEnabled = true;
        /// <summary>
        /// Resolution passed to the PDF converter in LoadPage. It affects only pages rendered after
        /// it is changed.
        /// </summary>
        private int rasterResolution = 96;

        /// <summary>
        /// One entry per page, indexed by page number minus one. Each entry holds the source
        /// bitmap, the rotated copy, the layout position and the animation state.
        /// </summary>
        private pagePic[] pages;
        /// <summary>
        /// Top coordinate that the toolbar slides down to when it is shown.
        /// </summary>
        private int innerMargin;
        /// <summary>
        /// One tenth of zoomStart. It serves as the Ctrl+wheel step, as the smallest zoom that
        /// timerZoom_Tick allows, and, divided by ten again, as the point where the zoom animation
        /// stops.
        /// </summary>
        private float zoomInterval;
        /// <summary>
        /// One-based number of the page the view is centred on; 0 means no page.
        /// </summary>
        private int currentPage;
        private int maxPages;
        private bool popUpPanel;
        /// <summary>
        /// Pan offset in page-pixel units, not screen pixels. OnPaint multiplies it by zoomFactor,
        /// so a given offset moves further on screen at a higher zoom.
        /// </summary>
        private float canvasX;
        private float canvasY;
        private float targetCanvasX;
        private float targetCanvasY;
        /// <summary>
        /// A value of 0 means no sample has been taken since the mouse was pressed, so the first
        /// move only records the position.
        /// </summary>
        private int lastMouseX;
        private int lastMouseY;
        /// <summary>
        /// Set while the last timer tick changed something. OnPaint then draws with low-quality
        /// interpolation, and it clears the tick after motion stops.
        /// </summary>
        private bool changes;
        /// <summary>
        /// Set by a left-button drag so that releasing the button after panning does not count as a
        /// page click.
        /// </summary>
        private bool dragging;
        private bool mouseDown;
        /// <summary>
        /// Set while a document is being set up. Mouse moves do not pan in that time.
        /// </summary>
        private bool loading;
        /// <summary>
        /// Bitmap behind non-PDF documents. LoadPage selects TIF frames on it, so it must stay
        /// alive while pages remain unloaded.
        /// </summary>
        private Bitmap sourceImage;
        private bool quickZoom;
        private bool quickRotate;
        private bool quickScroll;
        /// <summary>
        /// Either "PDF", taken from the file extension, or a name returned by GetImageFormat.
        /// LoadPage only distinguishes "PDF", "TIF" and everything else.
        /// </summary>
        private string imageFormat;

        public ImageZoom()
        {
            InitializeComponent();

            // The day of the first run is stored in a text file in the temp folder. It is written
            // as the year times 1000 plus the day of the year, so day 40 of a year is stored as
            // year*1000+40.
            string licPath = System.IO.Path.GetTempPath() + "izclic.txt";
            int today;
            int firstDay;
            today = DateTime.Now.Year * 1000 + DateTime.Now.DayOfYear;
            firstDay = today;
            // Later runs read back the stored value. If the content does not parse as a number,
            // the count starts from the current day.
            if (System.IO.File.Exists(licPath))
            {
                if (!int.TryParse(System.IO.File.ReadAllText(licPath), out firstDay))
                {
                    firstDay = today;
                }
            }
            else System.IO.File.WriteAllText(licPath, firstDay.ToString());
            // The stored value is turned back into a date, so the days are counted across a new year.
            if((DateTime.Today - new DateTime(firstDay / 1000, 1, 1).AddDays(firstDay % 1000 - 1)).Days > 30)   // Trial period of 30 days
            {
                // Throwing from the constructor means the control cannot be created at all once
                // more than 30 days have passed since the stored day.
                throw new Exception("30-day trial period has expired. Please, purchase a license of ImageZoom Viewer .NET at www.vendor.example");
            }

            //***** Timer to move panel to the upper space of terminal form
            this.timerPanel.Interval = 10;
            // The timer is not started here. Mouse handlers and LoadImage start it, and the
            // handler stops it once the toolbar reaches its end position.
            this.timerPanel.Tick += new EventHandler(TimerPanelEventProcessor);

            //***** Panel paint method
            this.panel1.Paint += new PaintEventHandler(this.PaintPanelEvent);

            //  Timer to make smooth panning and zooming animations
            this.timerZoom.Interval = 10;
            this.timerZoom.Tick += new System.EventHandler(this.timerZoom_Tick);
            // Enabled at construction, but each tick returns at once while pages is null.
            // LoadImage disables it during setup and setImage enables it again.
            this.timerZoom.Enabled = true;

            // Timer to manage image loading on background, for multipage documents
            this.timerLoadVisiblePage.Interval = 1000;
            this.timerLoadVisiblePage.Tick += new System.EventHandler(this.timerLoadVisiblePage_Tick);
            // Ticks once per second and loads at most one page per tick, so the pages of a long
            // PDF fill in gradually near the view.
            this.timerLoadVisiblePage.Enabled = true;

            printDocument = new PrintDocument();
            // One PrintPage callback renders one page. HasMorePages, set at the end of that
            // handler, makes the framework call it again for the rest of the range.
            printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            pd = new PrintDialog();
            // Drawn with bottom, left and right borders only, so the open top edge joins the
            // toolbar above it.
            panelPrint.Paint += new PaintEventHandler(PaintPanelPrintEvent);
        }

        /// <summary>
        /// Raised by OnMouseClick with the one-based page number, the control coordinates and the
        /// page-bitmap coordinates of the click.
        /// </summary>
        public event PageClickDelegate PageClick;

        void PaintPanelPrintEvent(object sender, PaintEventArgs e)
        {
            e.Graphics.FillRectangle(new SolidBrush(borderStyle.Color), 0, panelPrint.Height - borderStyle.Width, this.Width, borderStyle.Width);    // Bottom Border
            e.Graphics.FillRectangle(new SolidBrush(borderStyle.Color), 0, 0, borderStyle.Width, panelPrint.Height);                                 // Left Border
            e.Graphics.FillRectangle(new SolidBrush(borderStyle.Color), panelPrint.Width - borderStyle.Width, 0, borderStyle.Width, panelPrint.Height); // Right Border
        }

        // ********************* PRINTING SUBROUTINES ********************
        bool printFitPage;
        /// <summary>
        /// Inclusive one-based page range and the page to print next. PrintShowDialog or PrintPage
        /// set them, and printDocument_PrintPage advances printCurrentPage.
        /// </summary>
        int printFirstPage;
        int printEndPage;
        int printCurrentPage;
        private PrintDocument printDocument;
        private PrintDialog pd;

        /// <summary>
        /// Prints the page at printCurrentPage, loading it first if needed. Any exception is
        /// swallowed, so a page that fails comes out blank while the range still advances.
        /// </summary>
        void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                // After the last page the counter sits one past printEndPage. Resetting it here
                // makes a later run of the same document, for example from the preview, start
                // again at the first page of the range.
                if (printCurrentPage > printEndPage)
                {
                    printCurrentPage = printFirstPage;
                }
                // LoadPage reports failure only by leaving loaded false, so the flag is checked
                // again before drawing.
                if (!pages[printCurrentPage-1].loaded) LoadPage(printCurrentPage);
                if (pages[printCurrentPage - 1].loaded)
                {
                    float x, y, w, h;
                    Bitmap img = (Bitmap)pages[printCurrentPage - 1].img;
                    w = img.Width;
                    h = img.Height;
                    // Both modes scale to the side of the margin box that the page meets first:
                    // its width when the page's aspect is wider than the box's, else its height.
                    bool widerThanMargins = w / h > (float)e.MarginBounds.Width / e.MarginBounds.Height;
                    // {img} is the page image to print.
                    {
                        // Calculate {w},{h} times {factor} to get a factor preserving bitmap aspect
                        if (printFitPage)	// Fit entire page
                        {
                            // Fit mode scales the image to the side of the margin box that it
                            // meets first even if that enlarges the image. A 2000x1000 image on a
                            // 750-wide margin box becomes 750x375.
                            if (widerThanMargins)
                            {
                                // h is scaled first because the formula needs the original w,
                                // which the next line overwrites.
                                h = (h * e.MarginBounds.Width / w);
                                w = e.MarginBounds.Width;
                            }
                            else
                            {
                                w = w * e.MarginBounds.Height / h;
                                h = e.MarginBounds.Height;
                            }
                        }
                        else
                        {
                            // Centred mode only shrinks: an image larger than the margin box is
                            // scaled to the side of the box that it meets first. An image that
                            // already fits prints at its pixel size, in printer units of
                            // hundredths of an inch, centred in the margins.
                            if (widerThanMargins)
                            {
                                // Example: a 600x400 image in a 650x900 margin box is wider than
                                // the box. It is not wider than 650, though, so it keeps its
                                // 600x400 size.
                                if (w > e.MarginBounds.Width)
                                {
                                    h = (h * e.MarginBounds.Width / w);
                                    w = e.MarginBounds.Width;
                                }
                            }
                            else
                            {
                                if (h > e.MarginBounds.Height)
                                {
                                    w = w * e.MarginBounds.Height / h;
                                    h = e.MarginBounds.Height;
                                }
                            }

                        }
                        // Centres the image in the margin box. With a margin box at X 100 and 650
                        // wide, the centre is 425, so a 400-wide image starts at 225. The integer
                        // division of the width drops half a unit on odd widths.
                        x = (e.MarginBounds.X + e.MarginBounds.Width / 2) - w / 2.0f;
                        y = (e.MarginBounds.Y + e.MarginBounds.Height / 2) - h/2.0f;
                        e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
						e.Graphics.DrawImage(img, new RectangleF(x, y, w, h), new RectangleF(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
                    }
                }
            }
            catch { }
            // The comparison uses the value before the increment. For a range 2 to 3, printing
            // page 2 gives 2 < 3, so more pages follow. Printing page 3 gives 3 < 3, so printing
            // stops and the counter becomes 4.
            e.HasMorePages = printCurrentPage++ < printEndPage;
        }

        // ********************* HIGH-PERFORMANCE SUBROUTINES ******************
        private void timerLoadVisiblePage_Tick(object sender, System.EventArgs e)
        {
            // Pages are scanned in order, and the first unloaded page that was painted on screen
            // or lies within one page of the current one is loaded. With current page 5, pages 4,
            // 5 and 6 qualify even when off screen. The return after one load keeps each tick
            // short.
            if (pages != null)
            { 
                for (int i = 1; i <= maxPages; i++)
                {
                    if (!pages[i - 1].loaded)
                    {
                        if (pages[i - 1].mustLoad || Math.Abs(i - currentPage) < 2)
                        {
                            LoadPage(i);
                            Invalidate();
                            return;
                        }
                    }
                }
            }
        }

        // ********************* INTERNAL SUBROUTINES ********************
        // Performs zoom and navigation animations
        private void timerZoom_Tick(object sender, System.EventArgs e)
        {
            // This local shadows the field of the same name and records only whether this tick
            // moved anything.
            bool changes = false;
            if (pages == null) return;

			// Zoom in / Zoom out smooth animation
			if (Math.Abs(targetZoomFactor - zoomFactor) > (zoomInterval / 10.0f))
			{
                // Each tick covers a fifth of the remaining gap. Going from zoom 1.0 toward 2.0
                // gives 1.2, 1.36, 1.488 and so on. The animation stops once the gap falls below a
                // hundredth of the fit zoom; with QuickZoom the target is taken in one step.
                if (quickZoom)
                {
                    zoomFactor = targetZoomFactor;
                }
                else
                {
                    zoomFactor = zoomFactor + (targetZoomFactor - zoomFactor) / 5.0f;
                }
				// The target is clamped together with the current value. Otherwise the next tick
				// would push the zoom past the limit again.
				if (zoomFactor < zoomInterval)
				{
					targetZoomFactor = zoomFactor = zoomInterval;
				}
				else if (zoomFactor > zoomFactorMax)
				{
					targetZoomFactor = zoomFactor = zoomFactorMax;
				}
				
				changes = true;
			}

			// Smooth dragging animation
			if (Math.Abs(targetCanvasX - canvasX) > 1.0f ) 
			{
                // Panning eases the same way, by a fifth of the gap per tick. It stops once the
                // gap falls below one canvas unit, so a remainder smaller than that is never
                // applied.
                if (quickScroll)
                {
                    canvasX = targetCanvasX;
                }
                else
                {
                    canvasX = canvasX + (targetCanvasX - canvasX) / 5.0f;
                }
				changes = true;
			};
			if (Math.Abs(targetCanvasY - canvasY) > 1.0f ) 
			{
                if (quickScroll)
                {
                    canvasY = targetCanvasY;
                }
                else
                {
                    canvasY = canvasY + (targetCanvasY - canvasY) / 5.0f;
                }
				changes = true;
			};

            for (int i = 0; i < pages.Length; i++)
            {
                if (pages[i] != null)
                {
                    // Smooth rotation animation
                    if (pages[i].rotationAngle != pages[i].targetRotationAngle)
                    {
                        if (this.quickRotate)
                        {
                            pages[i].rotationAngle = pages[i].targetRotationAngle;
                        }
                        else
                        {
                            // Rotation also eases by a fifth per tick and snaps to the target once
                            // within one degree. Going from 0 to 90 gives 18, then 32.4, then 43.9
                            // degrees.
                            if (Math.Abs(pages[i].targetRotationAngle - pages[i].rotationAngle) > 1.0f)
                            {
                                pages[i].rotationAngle = pages[i].rotationAngle + (pages[i].targetRotationAngle - pages[i].rotationAngle) / 5.0f;
                            }
                            else
                            {
                                pages[i].rotationAngle = pages[i].targetRotationAngle;
                            }
                        }
                        // The rotated bitmap is rebuilt on every animation step. The page's layout
                        // size swaps on quarter turns, so the row is laid out again after each
                        // step.
                        makeRotatedImage(i);
                        distributePages();
                        changes = true;
                    }
                    // Tweening for animations
                    if (++pages[i].lifeTime < 10)
                    {
                        changes = true;
                    }
                }
            }
			
			// The field stays true while anything moves, so frames drawn during motion use
			// low-quality interpolation. The branch below gives one more repaint after motion
			// stops, with the field false, which draws the still picture at full quality.
			if (changes) 
			{
				this.changes = true;
				doZoom();
			} 
			else if (this.changes) 
			{
				this.changes = false;
				doZoom();
			}
            // Processes pending window messages, including the paint just requested, before the
            // tick returns.
            Application.DoEvents();
        }

        private void PaintPanelEvent(Object myObject, PaintEventArgs e)
        {
            // Border
            e.Graphics.FillRectangle(new SolidBrush(borderStyle.Color), 0,                           panel1.Height - borderStyle.Width, this.Width, borderStyle.Width); // Bottom Border
            // Left and right borders run the full panel height. The bottom border is drawn as a
            // filled strip as wide as the border pen.
            e.Graphics.FillRectangle(new SolidBrush(borderStyle.Color), 0, 0,                        borderStyle.Width, panel1.Height);                                 // Left Border
            e.Graphics.FillRectangle(new SolidBrush(borderStyle.Color), panel1.Width - borderStyle.Width, 0, borderStyle.Width, panel1.Height);                         // Right Border
        }

        // Moves the floating panel up and down
        private void TimerPanelEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            // Moves the toolbar one pixel per 10-millisecond tick. It goes down until its top
            // reaches innerMargin, or up until only the bottom border-width strip stays visible,
            // and then stops the timer.
            if (this.popUpPanel) 
            {
                if (panel1.Top < innerMargin) 
                {
                    panel1.Top += 1;
                }
                else 
                {
                    timerPanel.Stop();
                }
            } else 
            {
                if ((panel1.Top > -panel1.Height + (int)borderStyle.Width))
                {
                    panel1.Top -= 1;
                }
                else 
                {
                    timerPanel.Stop();
                }
            }
        }


        // *********************** PROPERTIES **************************

        public int PageCount
        {
            // Reads pages directly, so it is only valid after a document has been loaded.
            get { return this.pages.Length; }
        }

        public int RasterResolution
        {
            get { return rasterResolution; }
            set { rasterResolution = value; }
        }
        
        public bool QuickZoom
        {
            get { return this.quickZoom; }
            set { this.quickZoom = value; }
        }

        public bool QuickRotate
        {
            get { return this.quickRotate; }
            set { this.quickRotate = value; }
        }
        public bool QuickScroll
        {
            get { return this.quickScroll; }
            set { this.quickScroll = value; }
        }

        public InterpolationMode InterpolationMode
        {
            get { return this.interpolationMode; }
            set { this.interpolationMode = value; }
        }

        /// <summary>
        /// Returns the current page's bitmap, which is the placeholder icon until that page is
        /// loaded. Setting it replaces the current page's pixels through setImage.
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                if (currentPage > 0)
                {
                    return this.pages[currentPage - 1].img;
                }
                else return null;
            }
            set
            {
                if (currentPage > 0)
                {
                    this.setImage(value, currentPage);
                    this.Invalidate();
                }
            }
        }
        public Pen BorderStyle
        {
            get { return borderStyle; }
            // resizePanel also moves the toolbar back above the top edge, so changing the pen
            // hides the toolbar.
            set { borderStyle = value; resizePanel(); this.Invalidate(); }
        }
        // Inner margin for the navigation panel
        public int InnerMargin
        {
            get { return this.innerMargin; }
            set { this.innerMargin = value; this.Invalidate(); }
        }
        /// <summary>
        /// page is one-based. The navigation buttons are enabled from currentPage, not from page.
        /// The loading flag prevents a second load of the same page while DoEvents during a PDF
        /// render lets the timers call in again. Every exception is swallowed, and the flag is
        /// cleared afterwards.
        /// </summary>
        private void LoadPage(int page)
        {
            if ((page < 0) || (page > this.pages.Length)) { return; }
            try
            {
                // Forces a full garbage collection before the next page bitmap is allocated.
                GC.Collect();
                btPagPrim.Enabled = btPagAnt.Enabled = currentPage > 1;
                btPagUlt.Enabled = btPagSig.Enabled = currentPage < this.maxPages;
                // An early return here leaves the flag alone, because the call already in progress
                // owns it and clears it when done.
                if (pages[page - 1].loading) return;
                pages[page - 1].loading = true;
                if (!pages[page - 1].loaded)
                {
                    if (imageFormat == "PDF")
                    {
                        // Creates an empty temp file, which the converter fills with a PNG of the
                        // single requested page.
                        string tempPath = System.IO.Path.GetTempFileName();
                        Pdf2ImageConverter p2i = new Pdf2ImageConverter(imageFileName);
                        MethodDelegate dlg = new MethodDelegate(p2i.GetImage);
                        // The conversion runs on another thread while this loop keeps pumping UI
                        // messages. EndInvoke rethrows any converter exception into the
                        // surrounding catch.
                        IAsyncResult asyncResult = dlg.BeginInvoke(tempPath, page, page, this.RasterResolution, Pdf2ImageFormat.PNG, null, null);
                        while (!asyncResult.IsCompleted)
                        {
                            Application.DoEvents();
                        }
                        dlg.EndInvoke(asyncResult);
                        dlg = null;
                        p2i = null;
                        // A Bitmap may read its stream for as long as it is in use, so the stream
                        // is closed and the temp file deleted only after setImage has copied the
                        // pixels and b is disposed, and also when the file does not decode.
                        System.IO.FileStream fs = new System.IO.FileStream(tempPath, System.IO.FileMode.Open);
                        try
                        {
                            Bitmap b = new Bitmap(fs);
                            setImage(b, page);
                            b.Dispose();
                            b = null;
                        }
                        finally
                        {
                            fs.Close();
                            System.IO.File.Delete(tempPath);
                        }
                    }
                    else if (imageFormat == "TIF")
                    {
                        // Switches the shared source bitmap to the requested frame, and setImage
                        // then copies that frame. The active frame stays changed afterwards.
                        this.sourceImage.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Page, page - 1);
                        setImage(this.sourceImage, page);
                    }
                    else // normal image
                    {
                        // Single-frame images use the whole source bitmap as page 1.
                        setImage(this.sourceImage, page);
                    }
                }
                else Invalidate();
            }
            catch { }
            pages[page - 1].loading = false;
        }
        /// <summary>
        /// page is one-based. The call does nothing when no document is loaded or page exceeds the
        /// page count. The image is drawn into a new 32-bit premultiplied ARGB bitmap of the same
        /// pixel size, so the page keeps its own pixels and the caller may dispose bm afterwards.
        /// The rotated copy, the layout and the animation timer are then updated, because the real
        /// size usually differs from the placeholder.
        /// </summary>
        public void setImage(System.Drawing.Image bm, int page)
        {
            if (this.pages != null)
            {
                if (this.pages.Length < page) return;
                if (this.pages[page - 1] == null)
                {
                    this.pages[page - 1] = new pagePic();
                }
                this.pages[page - 1].img = new Bitmap(bm.Width, bm.Height, PixelFormat.Format32bppPArgb);
                Graphics g = Graphics.FromImage(pages[page - 1].img);
                g.DrawImage(bm, 0, 0, bm.Width, bm.Height);
                g.Dispose();
                g = null;
                this.pages[page - 1].loaded = true;
                this.makeRotatedImage(page - 1);
                this.distributePages();
                this.timerZoom.Enabled = true;
                Invalidate();
                Application.DoEvents();
            }

        }
        public bool MenuEnabled
        {
            get { return menuEnabled; }
            set
            {
                menuEnabled = value;
                panel1.Visible = value;
            }
        }
        /// <summary>
        /// Maps the image's RawFormat to a short name; anything unrecognised gives "unidentified
        /// format". Only the name "TIF" changes how LoadPage treats a page, and that check happens
        /// elsewhere.
        /// </summary>
        private string GetImageFormat(Image img)
        {
			System.Drawing.Imaging.ImageFormat fmt = img.RawFormat;
			string imgFmt = "unidentified format";
			if (fmt.Equals(ImageFormat.Bmp)) { imgFmt = "BMP";  }
			else if (fmt.Equals(ImageFormat.Emf)) { imgFmt = "EMF";  }
			else if (fmt.Equals(ImageFormat.Exif)) { imgFmt = "EXIF";  }
			else if (fmt.Equals(ImageFormat.Gif)) { imgFmt = "GIF";  }
			else if (fmt.Equals(ImageFormat.Icon)) { imgFmt = "Icon";  }
			else if (fmt.Equals(ImageFormat.Jpeg)) { imgFmt = "JPEG";  }
			else if (fmt.Equals(ImageFormat.MemoryBmp)) { imgFmt = "MemoryBMP";  }
			else if (fmt.Equals(ImageFormat.Png)) { imgFmt = "PNG";  }
			else if (fmt.Equals(ImageFormat.Tiff)) { imgFmt = "TIF";  }
			else if (fmt.Equals(ImageFormat.Wmf)) { imgFmt = "WMF";  }
            return imgFmt;
        }
        /// <summary>
        /// Starts a new document from an in-memory image, with one page per frame of its page
        /// dimension; the image is cast to Bitmap and kept as the source. Each page starts as the
        /// placeholder icon at the icon's size, so layout and fit have dimensions before the real
        /// pixels arrive. Only page 1 is loaded here; the background timer loads the rest.
        /// </summary>
        public void LoadImage(System.Drawing.Image img)
        {
            // Stopped while pages is replaced so a tick does not read the half-built array.
            // setImage, reached through LoadPage(1), starts it again.
            this.timerZoom.Enabled = false;
            this.loading = true;
            this.maxPages = img.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);
            this.imageFormat = GetImageFormat(img);
            this.sourceImage = (System.Drawing.Bitmap)img;
            if (this.imageFileName == "internal") this.imageFileName = "";
            this.pages = new pagePic[this.maxPages];
            for (int i = 0; i < this.maxPages; i++)
            {
                this.pages[i] = new pagePic();
                this.pages[i].img = this.pictureDocument.Image;
                this.pages[i].loaded = false;
                this.pages[i].targetImgWidth = this.pages[i].img.Width;
                this.pages[i].targetImgHeight = this.pages[i].img.Height;
            }

            // For rotation effect
            this.zoomFactor = 0.000001f;

            // The zoom starts near zero, so the first page grows into view as timerZoom_Tick eases
            // toward the target set by NavigateToPage.
            this.targetCanvasX = this.targetCanvasY = this.canvasX = this.canvasY = 0;
            this.currentPage = 1;
            // Page 1 is loaded before NavigateToPage so the fit zoom is computed from its real
            // size. The LoadPage call inside NavigateToPage then only repaints.
            LoadPage(1);
            NavigateToPage(1);
                this.loading = false;
                this.Cursor = Cursors.Cross;
                // Documents with more than one page slide the toolbar into view.
                if (this.maxPages > 1) { this.popUpPanel = true; this.timerPanel.Enabled = true; };
                Invalidate();
           }

        /// <summary>
        /// The format is taken from the last three characters of the path in upper case, so
        /// "scan.pdf" gives "PDF". Other files are read fully into memory and passed to
        /// LoadImage(Image), which reads the real format from the image. For PDFs only the page
        /// count and sizes are read here; the pages are rendered later by LoadPage.
        /// </summary>
        public void LoadImage(string path)
        {
            Pdf2ImageConverter p2i = null;
            this.imageFormat = path.ToUpper().Substring(path.Length - 3);
            bool isPDF = this.imageFormat == "PDF";

            this.loading = true;
            this.timerZoom.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            // With no pages, OnPaint draws nothing but the border, and DoEvents lets that repaint
            // and the wait cursor appear before the slow work starts.
            this.maxPages = 0;
            Invalidate();
            Application.DoEvents();
            this.imageFileName = path;
            this.sourceImage = null;
            if (isPDF)
            {
                p2i = new Pdf2ImageConverter(path);
                this.maxPages = p2i.GetPageCount();
            }
            else
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(this.imageFileName));
                LoadImage(new Bitmap(ms));
                return;
            }

            this.pages = new pagePic[this.maxPages];
            for (int i = 0; i < this.maxPages; i++)
            {
                this.pages[i] = new pagePic();
                this.pages[i].img = this.pictureDocument.Image;

                this.pages[i].targetImgWidth = this.pages[i].img.Width;
                this.pages[i].targetImgHeight = this.pages[i].img.Height;
                if (isPDF)
                {
                    int w, h;
                    
                    // Page sizes reported by the converter are scaled by 1.334 for the placeholder
                    // layout, so a 600x800 page is laid out as 800x1067. If either side is zero or
                    // less, the icon size is kept.
                    p2i.GetPageSize(i + 1, out w, out h);
                    if ((w > 0) && (h > 0))
                    {
                        this.pages[i].targetImgWidth = (int)(w  * 1.334);
                        this.pages[i].targetImgHeight = (int)(h * 1.334);
                    }
                }
            }

            // For rotation effect
            this.zoomFactor = 0.000001f;

            this.targetCanvasX = this.targetCanvasY = this.canvasX = this.canvasY = 0;
            this.currentPage = 1;
            LoadPage(1);
            NavigateToPage(1);
                this.loading = false;
                this.Cursor = Cursors.Cross;
                if (this.maxPages > 1) { this.popUpPanel = true; this.timerPanel.Enabled = true; };
                Invalidate();

        }
        private void RefreshCanvas()
        {
            Invalidate();
        }

        // Form Resize
        protected override void OnResize(System.EventArgs e)
        {
            // The fit zoom is recomputed from the current page bitmap. A landscape page whose
            // height, scaled to the control width, still fits uses the width ratio; otherwise the
            // height ratio is used. A 1000x500 page in a 400x300 control gives 0.4, and a 600x800
            // page gives 300/800 = 0.375.
            base.OnResize(e);
            resizePanel();
            if (currentPage > 0)
            {
                if (pages[currentPage - 1].img != null)
                {
                    zoomInterval = pages[currentPage - 1].img.Width > pages[currentPage - 1].img.Height &&  // Landscape
                                 !(((float)pages[currentPage - 1].img.Height * this.Width / pages[currentPage - 1].img.Width) > this.Height)
                                 ? ((float)this.Width / pages[currentPage - 1].img.Width)
                                 : ((float)this.Height / pages[currentPage - 1].img.Height);

                    // A resize aims at the exact fit zoom, while NavigateToPage aims a step and a
                    // half below it.
                    this.targetZoomFactor = zoomStart = zoomInterval; zoomInterval = zoomInterval / 10.0f;
                }
            }
            Invalidate();
        }
        private void resizePanel()
        {
            // Hides the toolbar above the top edge and centres it horizontally. A 326-wide control
            // and a 259-wide bar give Left = 163 - 129 = 34.
            panel1.Top = -panel1.Height;
            panel1.Left = this.Width / 2 - panel1.Width / 2;
        }
        // Mouse moves pan the image
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (loading) return;

            // Pan 
            if (e.Button == System.Windows.Forms.MouseButtons.Left && mouseDown)
            {
                // Dividing by zoomFactor turns screen pixels into canvas units. At zoom 2, a
                // 10-pixel drag moves the target 5 units, which OnPaint shows again as 10 pixels.
                // A true coordinate of 0 is also taken as "no previous sample".
                if (lastMouseX != 0) this.targetCanvasX += (e.X - lastMouseX) / zoomFactor;
                lastMouseX = e.X;
                if (lastMouseY != 0) this.targetCanvasY += (e.Y - lastMouseY) / zoomFactor;
                lastMouseY = e.Y;
                dragging = true;
            }
            else
            {
                //**** Panel up
                if (e.Y < 5 + innerMargin + borderStyle.Width && !popUpPanel)
                {
                    // Hovering near the top edge, within 5 pixels plus innerMargin plus the border
                    // width, slides the toolbar down.
                    popUpPanel = true;
                    timerPanel.Start();
                }
            }
        }
        /// <summary>
        /// Hit-tests the rectangles stored by the last paint and returns the one-based page number,
        /// or 0 with coordinates 0,0 on a miss. The point is measured from the rectangle's corner
        /// and divided by zoomFactor. At zoom 0.5, with the rectangle at X 100, a click at 150
        /// gives bitmapX 100. Coordinates follow the page as drawn, rotation included.
        /// </summary>
        public int mouseToBitmap(int x, int y, out int bitmapX, out int bitmapY)
        {
            // verify all the page destinations
            for (int i = 0; i < this.maxPages; i++)
            {
                if (this.pages[i] != null)
                {
                    Rectangle d = this.pages[i].destRect;
                    if (d.Contains(x, y))
                    {
                        int cx = x - d.X;
                        int cy = y - d.Y;
                        bitmapX = (int)(cx / zoomFactor);
                        bitmapY = (int)(cy / zoomFactor);
                        return i + 1;
                    }
                }
            }
            bitmapX = bitmapY = 0;
            return 0;
        }


        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // WinForms raises MouseClick before MouseUp, so dragging still reflects this press and
            // a click that ends a pan is ignored.
            if (e.Button == MouseButtons.Left && !dragging)
            {
                int bitmapX, bitmapY;
                int page = mouseToBitmap(e.X, e.Y, out bitmapX, out bitmapY);
                if (page > 0)
                {
                    if (PageClick != null)
                    {
                        PageClick(page, e.X, e.Y, bitmapX, bitmapY);
                    }
                    // Clicking a page other than the current one makes it current, which recentres
                    // it and aims at its fit zoom.
                    if (currentPage != page)
                    {
                        currentPage = page;
                        NavigateToPage(currentPage);
                    }
                }
			}
		}
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
            mouseDown = false;

        }
        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left && this.menuEnabled)
            {
                // Recentres only if the pan has settled, so a second double-click during the
                // animation does not add another shift. With a 400-wide control, a click at x 300
                // and zoom 2, the target moves by (200 - 300) / 2 = -50 units.
                if (Math.Abs(targetCanvasX - canvasX) < 2)
                {
                    targetCanvasX = targetCanvasX + (this.Width / 2 - e.X) / zoomFactor;
                    targetCanvasY = targetCanvasY + (this.Height / 2 - e.Y) / zoomFactor;
                }
                // Below the fit zoom, a double-click returns to fit; at or above fit it adds seven
                // steps, which is 0.7 of the fit zoom.
                if (targetZoomFactor < zoomStart)
                {
                    targetZoomFactor = zoomStart;
                }
                else
                {
                    targetZoomFactor += zoomInterval * 7;
                }
            }
        }
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            lastMouseX = lastMouseY = 0;
            // The right button toggles the toolbar in either direction and hides the print options
            // when the toolbar closes. The left button arms panning for OnMouseMove.
            if (e.Button == MouseButtons.Right) { popUpPanel = !popUpPanel; if (!popUpPanel) { togglePrintingOptions(false); } timerPanel.Start(); Invalidate(); }
            else if (e.Button == MouseButtons.Left) { mouseDown = true; }
        }
        private void doZoom()
        {
            Invalidate();
        }
        // Ctrl + Mouse wheel performs fast zoom in and out
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Only the target changes; timerZoom_Tick animates and clamps it. With Ctrl held, each
            // notch moves one zoomInterval. Without it, each notch changes the target by 20
            // percent of itself, so 1.0 becomes 1.2 and one notch back gives 0.96, not 1.0.
            try
            {
                base.OnMouseWheel(e);
                float dir = 1.0f;
                if (e.Delta < 0) { dir = -1.0f; }
                if (Control.ModifierKeys == Keys.Control)
                {
                    targetZoomFactor += (zoomInterval * dir);
                }
                else
                {
                    targetZoomFactor += (targetZoomFactor * (dir * 0.2f)); 
                }
            }
            catch { }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                base.OnMouseLeave(e);
                // Converts the cursor to form coordinates and compares it with Bounds. When the
                // cursor is outside, the slide timer restarts and moves the toolbar toward
                // whatever state popUpPanel selects. An exception, such as one from having no
                // form, is swallowed.
                Point pos = Control.MousePosition;
                Form f = this.FindForm();
                pos = f.PointToClient(pos);
                if (!this.Bounds.Contains(pos))
                {
                    timerPanel.Start();
                }
            }
            catch { }
        }

        // Draws the document
        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws each page at a rectangle derived from the control centre, the pan offset, the
            // zoom and the page's X position in the row, and stores that rectangle for hit tests.
            // Pages that overlap the visible area are drawn and flagged mustLoad for the
            // background loader. Shadow, frame and page indicator are added only to loaded pages
            // at rest. Any exception ends the paint silently.
            try
            {
                System.Drawing.Image xferImg;
                int w = 1, h = 1;
                Rectangle destRect;

                int i;

                if (changes) e.Graphics.InterpolationMode = InterpolationMode.Low; else 
                    e.Graphics.InterpolationMode = this.interpolationMode;

                e.Graphics.Clear(this.BackColor);
                for (i = 0; i < maxPages; i++)
                {
                    if (pages[i] != null)
                    {
                        // The rotated copy, with its larger canvas, is used unless the angle is a
                        // whole number of turns. In that case the source bitmap is drawn with the
                        // layout size.
                        if (pages[i].rotationAngle % 360 != 0)
                        {
                            xferImg = pages[i].rotatedImg;
                            w = pages[i].rotatedImgWidth;
                            h = pages[i].rotatedImgHeight;
                        }
                        else
                        {
                            xferImg = pages[i].img;
                            w = pages[i].targetImgWidth;
                            h = pages[i].targetImgHeight;
                        }

                        // During a page's first 10 ticks its drawn size is scaled by lifeTime/10,
                        // so at lifeTime 5 it is half size.
                        if (pages[i].lifeTime < 10 && !this.quickZoom)
                        {
                            w = (w * pages[i].lifeTime / 10);
                            h = (h * pages[i].lifeTime / 10);
                        }

                        // Destination rectangle for the image
                        int x = (this.Width / 2 + (int)(canvasX * zoomFactor)) - (int)(w * zoomFactor / 2.0f)+ (int)(pages[i].X * zoomFactor);
                        // The page's Y from the layout is not used, so every page is centred
                        // vertically. Example: Width 400, zoom 0.5, an 800-wide page at X 0 and no
                        // pan gives x = 200 - 200 = 0. For a page at X 880, NavigateToPage sets
                        // canvasX to -880, which cancels its offset.
                        int y = (this.Height / 2 + (int)(canvasY * zoomFactor)) - (int)(h * zoomFactor / 2.0f);
                        destRect = new Rectangle(x, y, (int)(w * zoomFactor), (int)(h * zoomFactor));
                        pages[i].destRect = destRect;
                        // Some vectors to draw
                        if (destRect.Width >= 1 && destRect.Height >= 1)
                        {
                            System.Drawing.Rectangle vr = new System.Drawing.Rectangle(new Point(0, 0), this.Size);
                            if (vr.IntersectsWith(destRect))
                            {
                                // Only pages that overlap the control are flagged, so the loader
                                // favours what the user can see.
                                pages[i].mustLoad = true;
                                e.Graphics.DrawImage(xferImg, destRect);
                                if ((pages[i].rotationAngle == pages[i].targetRotationAngle) && pages[i].loaded)
                                {
                                    if (this.imageFileName != "internal" && h > 100)
                                    {
                                        // Gray strips to the right and below, offset by 5 page
                                        // units scaled by zoom, form a drop shadow.
                                        e.Graphics.FillRectangle(Brushes.Gray,
                                                     new Rectangle(new Point(destRect.Right + 1, (int)(destRect.Top + 5.0f * zoomFactor)), new Size((int)(5.0f * zoomFactor) + 3, destRect.Height + 3)));

                                        e.Graphics.FillRectangle(Brushes.Gray,
                                                     new Rectangle(new Point((int)(destRect.Left + 5.0f * zoomFactor), destRect.Bottom + 1), new Size(destRect.Width + 3, (int)(5.0f * zoomFactor) + 3)));

                                        destRect.Inflate(1, 1);
                                        e.Graphics.DrawRectangle(Pens.Black, destRect);

                                        // Draw page number
                                        if (i == currentPage - 1)
                                        {
                                            if (maxPages > 1)
                                            {
                                            // Draws a 3-pixel blue bar 10 pixels below the framed
                                            // page, inset by 10 pixels on each side, then writes a
                                            // centred label such as "3/12" in a 20-pixel-high box
                                            // widened by 50 pixels on each side.
                                            destRect.Offset(10, destRect.Height + 10);
                                            destRect.Height = 3;
                                            destRect.Width -= 20;
                                            e.Graphics.FillRectangle(Brushes.Blue, destRect);
                                            destRect = new Rectangle(new Point(destRect.X - 50, destRect.Y), new Size(destRect.Width + 100, 20));
                                            using (System.Drawing.StringFormat sF = new StringFormat())
                                            using (Font font = new Font("Calibri", 8))
                                            {
                                            sF.Alignment = StringAlignment.Center;
                                            sF.LineAlignment = StringAlignment.Center;
                                            sF.FormatFlags = StringFormatFlags.NoWrap;
                                            e.Graphics.DrawString(currentPage.ToString() + "/" + maxPages.ToString(), font,
                                                Brushes.Black, destRect, sF);
                                            }
                                            }
                                        }
                                    }
                                }
                            }
                            else pages[i].mustLoad = false;
                        }
                    }
                }
                // Draw Border
                int bw = (int)borderStyle.Width;
                // The rectangle is inset by half the pen width so the whole pen stroke falls
                // inside the control.
                e.Graphics.DrawRectangle(borderStyle, bw / 2, bw / 2, this.Width - bw, Height - bw);
            }
            catch { }
        }

        /// <summary>
        /// Loads the page at once and pans so its centre lines up with the control centre, since -X
        /// cancels the page offset in OnPaint. The fit uses the layout size, which makeRotatedImage
        /// swaps on quarter turns. The target ends 1.5 steps below fit: an 800x1000 page in a
        /// 400x300 control fits at 0.3, so the target is 0.3 - 0.045 = 0.255.
        /// </summary>
        public void NavigateToPage(int page)
        {
            this.currentPage = page;
            LoadPage(page);
            if (pages[page - 1] == null) return;

            targetCanvasX = -pages[page - 1].X;
            targetCanvasY = 0;

            // Fit the page in the control
            zoomInterval = (pages[page - 1].targetImgWidth > pages[page - 1].targetImgHeight &&  // Landscape
                         !(((float)pages[page - 1].targetImgHeight * this.Width / pages[page - 1].targetImgWidth) > this.Height))
                         ? ((float)this.Width / pages[page - 1].targetImgWidth)
                         : ((float)this.Height / pages[page - 1].targetImgHeight);

            zoomStart = zoomInterval; zoomInterval = zoomInterval / 10.0f;
            {
                targetZoomFactor = zoomStart;
                targetZoomFactor = targetZoomFactor - zoomInterval * 1.5f;
            }
        }

        // ************ NAVIGATION SUBROUTINES **********************

        // Print & Print Preview
        public DialogResult PrintShowDialog(bool extra)
        {
            // The dialog opens with the range 1 to the page count. On OK the chosen range is
            // copied into the print fields. Selection leaves them as they were. The printer
            // settings also pass to printDocument. The result is returned so callers print only
            // after OK.
            this.pd.AllowSomePages = this.currentPage > 0;
            this.pd.AllowCurrentPage = this.currentPage > 0;
            this.pd.PrinterSettings.FromPage = 1;
            this.pd.PrinterSettings.ToPage = this.pages.Length;

            pd.UseEXDialog = extra;
            DialogResult result = this.pd.ShowDialog();

            if (DialogResult.OK == result)
            {
                switch (this.pd.PrinterSettings.PrintRange)
                {

                    case PrintRange.AllPages:
                        printFirstPage = 1;
                        printEndPage = this.pages.Length;
                        break;
                    case PrintRange.CurrentPage:
                        printFirstPage = printEndPage = currentPage;
                        break;
                    case PrintRange.SomePages:
                        {
                            printFirstPage = pd.PrinterSettings.FromPage;
                            printEndPage = pd.PrinterSettings.ToPage;
                        }
                        break;
                    case PrintRange.Selection:
                        break;
                }
                this.printDocument.PrinterSettings = pd.PrinterSettings;
            }
            return result;
        }

        /// <summary>
        /// A 0 for either bound means the current page, so PrintPage(0, 0, true) previews the
        /// current page fitted. A range that is invalid or outside the document does nothing. The
        /// preview opens modal and maximized, and it renders pages through printDocument_PrintPage
        /// from printCurrentPage onward.
        /// </summary>
        public void PrintPage(int firstPage, int endPage, bool fitPage)
        {
            if (firstPage == 0) firstPage = currentPage; 
            if (endPage == 0) endPage = currentPage;
            if (firstPage < 1 || endPage > this.pages.Length || firstPage > endPage) { return; }

            printFitPage = fitPage;
            printFirstPage = firstPage;
            printEndPage = endPage;
            printCurrentPage = printFirstPage;
            PrintPreviewDialog ppd = new PrintPreviewDialog();
            ppd.UseAntiAlias = true;
            ppd.Document = printDocument;
            ppd.PrintPreviewControl.UseAntiAlias = true;
            ppd.WindowState = FormWindowState.Maximized;
            ppd.ShowDialog();
        }

        // Load first time a full control
        private void ImageZoom_Load(object sender, EventArgs e)
        {
            // Shows the built-in document icon as a one-page document until the host loads
            // something. LoadImage then resets maxPages from the icon's frame count.
            this.currentPage = 1;
            maxPages = 1;
            btPagPrim.Enabled = btPagAnt.Enabled = btPagSig.Enabled = btPagUlt.Enabled = false;
            this.imageFileName = "internal";
            this.LoadImage(this.pictureDocument.Image);
        }

        // Internal buttons

        // Rotate
        private void btRotIzq_Click(object sender, EventArgs e)
        {
            RotateToTheLeft(this.currentPage);
        }
        /// <summary>
        /// The target angle accumulates without wrapping, so two left turns give -180.
        /// makeRotatedImage reduces it modulo 360, and timerZoom_Tick animates toward it. Page
        /// numbers outside the document are ignored.
        /// </summary>
        public void RotateToTheLeft(int pageNumber)
        {
            if (pageNumber > 0 && pageNumber <= this.pages.Length)
            {
                this.pages[pageNumber - 1].targetRotationAngle -= 90;
            }
        }

        // Last page
        private void btPagUlt_Click(object sender, EventArgs e)
        {
            NavigateToLastPage();
        }
        /// <summary>
        /// Goes to the last page by its count, which NavigateToPage then centres and fits.
        /// </summary>
        public void NavigateToLastPage()
        {
            this.currentPage = maxPages;
            this.NavigateToPage(currentPage);
        }

        // Right rotation button
        private void btRotDer_Click_1(object sender, EventArgs e)
        {
            RotateToTheRight(this.currentPage);
        }
        /// <summary>
        /// Adds 90 degrees to the target; two right turns give 180. Page numbers outside the
        /// document are ignored.
        /// </summary>
        public void RotateToTheRight(int pageNumber)
        {
            if (pageNumber > 0 && pageNumber <= this.pages.Length)
            {
                this.pages[pageNumber - 1].targetRotationAngle += 90;
            }
        }


        // Builds the rotated version of the image
        void makeRotatedImage(int page)
        {
            int w, h;
            InterpolationMode im;

            // The C# remainder keeps the sign, so -450 % 360 is -90. Any angle other than 0 or
            // ±180 swaps the layout width and height.
            int targetAngle = (int)(pages[page].targetRotationAngle % 360);
            if (targetAngle != -180 && targetAngle != 0 && targetAngle != 180)
            {
                pages[page].targetImgHeight = pages[page].img.Width;
                pages[page].targetImgWidth = pages[page].img.Height;
            }
            else
            {
                pages[page].targetImgHeight = pages[page].img.Height;
                pages[page].targetImgWidth = pages[page].img.Width;
            }
            if (pages[page].rotationAngle != pages[page].targetRotationAngle)
            {
                // During the animation a quarter-size copy is drawn with nearest-neighbour
                // sampling, while the reported size is twice the page size. For an 800x1000 page,
                // w and h are 200 and 250, the bitmap is 400x500 and it is reported as 1600x2000.
                // The page fills the middle half of the bitmap, so on screen it keeps its full
                // 800x1000 size while the extra space lets any angle fit.
                w = pages[page].img.Width / 4;
                h = pages[page].img.Height / 4;
                im = InterpolationMode.NearestNeighbor;
                pages[page].rotatedImgWidth = w * 4 + w * 4;
                pages[page].rotatedImgHeight = h * 4 + h * 4;

            }
            else
            {
                // At rest, quarter and half turns use an exact RotateFlip of a copy, which keeps
                // the pixel count and swaps sides where needed. -270 and 90 give the same
                // orientation because the remainder keeps the sign.
                switch ((int)(pages[page].rotationAngle % 360))
                {
                case -270: case 90:
                {
                    pages[page].rotatedImg = new Bitmap(pages[page].img);
                    pages[page].rotatedImg.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                    pages[page].rotatedImgWidth = pages[page].rotatedImg.Width;
                    pages[page].rotatedImgHeight = pages[page].rotatedImg.Height;
                    return;
                }
                case -180: case 180:
                {
                    pages[page].rotatedImg = new Bitmap(pages[page].img);
                    pages[page].rotatedImg.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
                    pages[page].rotatedImgWidth = pages[page].rotatedImg.Width;
                    pages[page].rotatedImgHeight = pages[page].rotatedImg.Height;
                    return;
                }
                case -90: case 270:
                {
                    pages[page].rotatedImg = new Bitmap(pages[page].img);
                    pages[page].rotatedImg.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                    pages[page].rotatedImgWidth = pages[page].rotatedImg.Width;
                    pages[page].rotatedImgHeight = pages[page].rotatedImg.Height;
                    return;
                }
                default:
                {
                    // Any other resting angle, including whole turns, is drawn at full size with
                    // the configured interpolation on a canvas twice the page size in each
                    // direction.
                    w = pages[page].img.Width;
                    h = pages[page].img.Height;
                    im = this.interpolationMode;
                    pages[page].rotatedImgWidth = w + w;
                    pages[page].rotatedImgHeight = h + h;
                }
                break;
                }
            }

            if (w >= 1 && h >= 1)
            {
                int dw = (int)(w * 0.5);
                int dh = (int)(h * 0.5);

                pages[page].rotatedImg = new Bitmap(w + dw * 2, h + dh * 2, PixelFormat.Format32bppPArgb);

                Graphics g = Graphics.FromImage(pages[page].rotatedImg);
                g.InterpolationMode = im;
                // Rotates about the canvas centre: the origin moves to the centre, the rotation is
                // applied, and the origin moves back. The page, drawn at dw,dh, is centred in the
                // canvas.
                g.TranslateTransform((w + dw * 2) / 2f, (h + dh * 2) / 2f);
                g.RotateTransform(pages[page].rotationAngle);
                g.TranslateTransform(-(w + dw * 2) / 2f, -(h + dh * 2) / 2f);
                g.DrawImage(pages[page].img, new Rectangle(dw, dh, w, h));
                g.Dispose();
            }
            // Each call assigns a new rotatedImg bitmap, so a collection is forced after building
            // one.
            System.GC.Collect();
        }

        // Acomoda las imagenes de las paginas
        private void distributePages()
        {
            int w, h;
            // With horizontally 1 and vertically maxPages, the first pass of the outer loop places
            // every page in one row. On the second pass page already equals maxPages, so nothing
            // changes. X is each page's centre relative to page 1's centre. An 800-wide page
            // followed by a 600-wide page gives X values 0 and 780.
            int horizontally = 1;
            int vertically = 1;
            {
                horizontally = 1;
                vertically = this.maxPages;
            }

            int page = 0;
            int y = 0;
            int x;
            int k;
            for (int h1 = 0; h1 <= horizontally; h1++)
            {
                {
                    x = 0;
                    int j = page;
                    int cellHeight = 0;

                    // Horizontal distribution
                    for (k = 0; k <= vertically && page < this.maxPages; page++, k++)
                    {
                        if (pages[page] != null)
                        {
                            w = pages[page].targetImgWidth;
                            h = pages[page].targetImgHeight;

                            // Starting the row half a width to the left puts the first page's
                            // centre at X 0.
                            if (k == 0) { x -= w / 2; }

                            pages[page].X = x + w / 2;
                            pages[page].Y = y;

                            // The next page's left edge sits 10 percent of this page's width past
                            // its right edge.
                            x = x + (int)(w * PAGE_MARGIN);

                            if (h > cellHeight) { cellHeight = h; }
                        }
                    }
                    // Rewinds to the row's first page for the second pass, which needs the row's
                    // tallest height.
                    page = j;

                    // Vertical distribution
                    for (k = 0; k <= vertically && page < this.maxPages; page++, k++)
                    {
                        if (pages[page] != null)
                        {
                            // Y centres pages on the tallest page in the row; OnPaint does not
                            // read it.
                            pages[page].Y = y - cellHeight / 2;
                        }
                    }
                    y = y + (int)(cellHeight * PAGE_MARGIN);
                }

            }
        }

        /// <summary>
        /// Zooms to zoomStart, which means page will fit in panel
        /// </summary>
        public void ZoomFit()
        {
            // Recentres the current page and then aims two steps below fit, at 0.8 of the fit
            // zoom, so a fit zoom of 0.5 gives 0.4.
            this.ZoomToCurrentPage();
            this.targetZoomFactor = zoomStart - zoomInterval * 2;
        }

        // Image reset
        private void btReset_Click(object sender, EventArgs e)
        {
            // Alternates between two zooms. After navigation the target is 0.85 of fit, so the
            // first press goes to fit. A second press finds the previous target equal to fit and
            // goes to 0.8 of fit. The test compares floats for exact equality after zoomStart has
            // been recomputed.
            float previousZoom = this.targetZoomFactor;
            this.ZoomToCurrentPage();
            if (previousZoom == zoomStart) // Already zoomed to fit
            {
                this.targetZoomFactor = zoomStart - zoomInterval * 2;
            }
            else this.targetZoomFactor = zoomStart;
            return;
        }

        /// <summary>
        /// Moves image toward a direction
        /// </summary>
        /// <param name="d">Direction to move image to</param>
        /// <param name="amount">Amount of pixels to move</param>
        public void MoveImage(Direction d, int amount)
        {
            // amount is in canvas units, which OnPaint scales by the zoom, so at zoom 2 an amount
            // of 10 moves the image 20 screen pixels. Down and Right move the image down and
            // right.
            switch (d)
            {
                case Direction.Down:
                    targetCanvasY += amount;
                    break;
                case Direction.Right:
                    targetCanvasX += amount;
                    break;
                case Direction.Up:
                    targetCanvasY -= amount;
                    break;
                case Direction.Left:
                    targetCanvasX -= amount;
                    break;
            }
        }

        /// <summary>
        /// Matches the converter's GetImage parameters (output path, first and last page,
        /// resolution and format) so LoadPage can run it asynchronously.
        /// </summary>
        private delegate void MethodDelegate(string outputPath, int pageStart, int pageEnd,
                                         int resolution, Pdf2ImageFormat format);

        public enum Direction { Up, Right, Down, Left };

        /// <summary>
        /// Restores the zoom of the componenent
        /// </summary>
        public void ZoomToCurrentPage()
        {
            // Re-navigates to the current page, which recentres it and aims at 0.85 of the fit
            // zoom.
            NavigateToPage(currentPage);
        }

        // Zoom 1:1
        private void btZoom11_Click(object sender, EventArgs e)
        {
            // A zoom of 1 draws one page pixel per screen pixel.
            this.targetZoomFactor = 1.0f;
        }

        // First page
        private void btPagPrim_Click(object sender, EventArgs e)
        {
            NavigateToFirstPage();
        }
        public void NavigateToFirstPage()
        {
            // Page 1 is always valid once a document is loaded.
            currentPage = 1;
            NavigateToPage(currentPage);
        }

        /// <summary>
        /// Zoom factor of the image. Values above 90 are limited to 90.
        /// </summary>
        public float ZoomFactor
        {
            // The getter returns the animated value. After a set, the getter keeps returning the
            // old value until timerZoom_Tick reaches the target. The lower clamp is zoomInterval.
            get { return zoomFactor; }
            set { targetZoomFactor = value; }
        }

        // Zoom infinite
        private void btZoomInfinite_Click(object sender, EventArgs e)
        {
            // Sets the smallest zoom the timer allows, a tenth of the fit zoom, which shows more
            // of the page row.
            this.targetZoomFactor = zoomInterval;
        }

        // Previous page
        private void btPagAnt_Click(object sender, EventArgs e)
        {
            NavigateToPreviousPage();
        }
        public void NavigateToPreviousPage()
        {
            // Assigns the new page inside the call so currentPage is already updated when
            // NavigateToPage runs; on page 1 nothing happens.
            if (this.currentPage > 1)
            {
                this.NavigateToPage(this.currentPage = this.currentPage - 1);
            }
        }

        /// <summary>
        /// Current displayed page
        /// </summary>
        public int CurrentPage
        {
            // Read-only; pages change only through the navigation methods and page clicks.
            get { return currentPage; }
        }

        // Next page
        private void btPagSig_Click(object sender, EventArgs e)
        {
            NavigateToNextPage();
        }
        public void NavigateToNextPage()
        {
            // Bounded by the length of the pages array; on the last page nothing happens.
            if (this.currentPage < this.pages.Length)
            {
                this.NavigateToPage(this.currentPage = this.currentPage + 1);
            }
        }

        /// <summary>
        /// Toggles Print options on the toolbar
        /// </summary>
        private void btPrint_Click(object sender, EventArgs e)
        {
            // A button reports not visible while its parent panel is hidden, so this toggles the
            // print-options panel.
            togglePrintingOptions(!this.btPrintConfig.Visible);
        }
        // Toggles printing options panel
        private void togglePrintingOptions(bool visible)
        {
            // The print panel is a child of the control, not of the toolbar, so it is positioned
            // from the toolbar offset. With the toolbar at Left 34, it goes to x 32 + 225 = 257
            // and y 0 + 23 + 3 = 26.
            int leftPos = panel1.Left - 2;
            panelPrint.Location = new Point(leftPos + btPrint.Left, btPrint.Top + btPrint.Height + 3);
            panelPrint.Visible = visible;
        }

        // Print Config
        private void btPrintConfig_Click_1(object sender, EventArgs e)
        {
            // Shows the classic dialog only to choose the printer and range; nothing is printed.
            this.PrintShowDialog(false);
        }

        //Print Centered
        private void btPrintCenter_Click_1(object sender, EventArgs e)
        {
            if (this.PrintShowDialog(true) == DialogResult.OK)
            {
                // Passes the range the dialog just stored. A Selection choice leaves the previous
                // range, and a 0 there means the current page.
                this.PrintPage(printFirstPage, printEndPage, false);
            }
        }

        // Print Fit
        private void btPrintFit_Click(object sender, EventArgs e)
        {
            if (this.PrintShowDialog(true) == DialogResult.OK)
            {
                // Same as the centred button, but each page is scaled to fill the margin box.
                this.PrintPage(printFirstPage, printEndPage, true);
            }
        }
    }  // Class
}  // Namespace
