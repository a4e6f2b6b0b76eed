namespace ImageZoom
{
    /// <summary>
    /// Raised when a page is clicked: the page number, the mouse position on the control and the
    /// matching pixel of the drawn page bitmap.
    /// </summary>
    public delegate void PageClickDelegate(int page, int x, int y, int bitmapX, int bitmapY);
}
