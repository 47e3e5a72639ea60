/*
 * Pairs a Num string with a picture path. Both are plain properties that start null, and nothing
 * checks that PicPath exists or is a valid path.
 */
namespace Alvorio.QB.ZLGLEntity
{
    public class PicEntity
    {
        private string _Num;
        private string _PicPath;

        public string Num
        {
            get { return _Num; }
            set { _Num = value; }
        }


        public string PicPath
        {
            get { return _PicPath; }
            set { _PicPath = value; }
        }

        #region ====方法====

        #region ----构造函数----
        public PicEntity()
        {
        }
        #endregion
        #endregion
    }
}
