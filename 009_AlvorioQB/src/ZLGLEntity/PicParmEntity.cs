/*
 * Holds the width, height and minimum DPI for pictures as strings, so a caller must parse them
 * before comparing. A null or non-numeric value makes int.Parse throw an exception.
 */
namespace Alvorio.QB.ZLGLEntity
{
    public class PicParmEntity
    {
        private string _PicWidth;
        private string _PicHeight;
        private string _PicMinDPI;

        public string PicWidth
        {
            get { return _PicWidth; }
            set { _PicWidth = value; }
        }

        public string PicHeight
        {
            get { return _PicHeight; }
            set { _PicHeight = value; }
        }

        public string PicMinDPI
        {
            get { return _PicMinDPI; }
            set { _PicMinDPI = value; }
        }

        #region ====方法====

        #region ----构造函数----
        public PicParmEntity()
        {
        }
        #endregion
        #endregion
    }
}
