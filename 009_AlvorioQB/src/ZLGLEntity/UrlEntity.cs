/*
 * Pairs a Name with a URL path as two plain strings. Nothing checks that UrlPath is a well-formed
 * URL, and both start null.
 */
namespace Alvorio.QB.ZLGLEntity
{
    public class UrlEntity
    {
        private string _Name;
        private string _UrlPath;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string UrlPath
        {
            get { return _UrlPath; }
            set { _UrlPath = value; }
        }

        #region ====方法====

        #region ----构造函数----
        public UrlEntity()
        {
        }
        #endregion
        #endregion
    }
}
