/*
 * Holds one region's settings as plain string properties with no validation or conversion;
 * Instance keeps a list of these in AreasInfo, and GlobalQingBiao.InitQB matches the first entry's
 * AreaCode against the loaded project list when no current project is set.
 */
namespace Alvorio.QB.QingBiaoModel
{
    public class Area
    {
        /// <summary>
        /// Every backing field starts as null, since nothing assigns a default; readers must handle
        /// null for any property that was never set.
        /// </summary>
        private string _AreaSmallName;
        private string _AreaCode;
        private string _AreaBM;
        private string _ZtbSoftXiaQuCode;
        private string _PlatFormGuid;
        private string _AnBiao;
        private string _FileFilter;
        private string _TBFileFilter;
        private string _QBAreaCode;
        /// <summary>
        /// The picture DPI, height and width are kept as strings, so any numeric use needs parsing
        /// by the caller, which must also cope with null or non-numeric text.
        /// </summary>
        private string _PicDPI;
        private string _PicHeight;
        private string _PicWidth;

        public string AreaSmallName
        {
            get { return _AreaSmallName; }
            set { _AreaSmallName = value; }
        }
        public string AreaCode
        {
            get { return _AreaCode; }
            set { _AreaCode = value; }
        }
        public string AreaBM
        {
            get { return _AreaBM; }
            set { _AreaBM = value; }
        }
        public string ZtbSoftXiaQuCode
        {
            get { return _ZtbSoftXiaQuCode; }
            set { _ZtbSoftXiaQuCode = value; }
        }
        public string PlatFormGuid
        {
            get { return _PlatFormGuid; }
            set { _PlatFormGuid = value; }
        }
        public string AnBiao
        {
            get { return _AnBiao; }
            set { _AnBiao = value; }
        }
        public string FileFilter
        {
            get { return _FileFilter; }
            set { _FileFilter = value; }
        }
        public string TBFileFilter
        {
            get { return _TBFileFilter; }
            set { _TBFileFilter = value; }
        }
        public string QBAreaCode
        {
            get { return _QBAreaCode; }
            set { _QBAreaCode = value; }
        }
        public string PicDPI
        {
            get { return _PicDPI; }
            set { _PicDPI = value; }
        }
        public string PicHeight
        {
            get { return _PicHeight; }
            set { _PicHeight = value; }
        }
        public string PicWidth
        {
            get { return _PicWidth; }
            set { _PicWidth = value; }
        }
    }
}
