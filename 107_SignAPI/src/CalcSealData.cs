/*
 * Holds where one seal image goes: a page index, the image bytes, and a box given by left, bottom,
 * width and height, each a plain get/set property over a private field.
 */
namespace SignAPI
{
    class CalcSealData
    {
        private long pageIndex = 0;
        public long PageIndex
        {
            get { return pageIndex; }
            set { pageIndex = value; }
        }

        /// <summary>
        /// Starts null and no setter checks its input, so readers must handle a missing image.
        /// </summary>
        private byte[] sealImg = null;
        public byte[] SealImg
        {
            get { return sealImg; }
            set { sealImg = value; }
        }

        private double left = 0.0;
        public double Left
        {
            get { return left; }
            set { left = value; }
        }

        private double bottom = 0.0;
        public double Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }

        private double width = 0.0;
        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        private double height = 0.0;
        public double Height
        {
            get { return height; }
            set { height = value; }
        }
    }
}
