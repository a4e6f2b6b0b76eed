using System.Drawing;

namespace ImageZoom
{
    // One page of the document: its image, its rotated copy and where it is laid out and drawn.
    class pagePic
    {
        public Image img;
        public Bitmap rotatedImg;
        public bool loaded;
        public bool loading;
        public bool mustLoad;
        public int targetImgWidth;
        public int targetImgHeight;
        public int rotatedImgWidth;
        public int rotatedImgHeight;
        public int lifeTime;
        public int X;
        public int Y;
        public float rotationAngle;
        public float targetRotationAngle;
        public Rectangle destRect;
    }
}
