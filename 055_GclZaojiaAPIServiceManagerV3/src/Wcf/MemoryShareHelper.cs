/*
 * Exposes two static memory-mapped file handles through read-only properties, along with two
 * started flags. Nothing in this class assigns the handles, so both properties return null unless
 * the fields are set elsewhere in this class.
 */
using System.IO.MemoryMappedFiles;

namespace GclZaojiaAPI.ServiceManagerV3.Wcf
{
    /// <summary>
    /// 内存共享
    /// </summary>
    public class MemoryShareHelper
    {
        #region Fields
        static MemoryMappedFile _mmfZaojiaWcf = null;
        static MemoryMappedFile _mmfSuanLiangWcf = null;
        #endregion

        #region Properties
        public static MemoryMappedFile MmfZaojiaWcf
        {
            get { return _mmfZaojiaWcf; }
        }

        public static MemoryMappedFile MmfSuanLiangWcf
        {
            get { return _mmfSuanLiangWcf; }
        }
        #endregion
        /// <summary>
        /// Both flags always read as true, because the setters discard whatever value is assigned.
        /// </summary>
        public static bool ZaoJiaWcfStarted
        {
            get { return true; }
            set { }
        }

        public static bool SuanLiangWcfStarted
        {
            get { return true; }
            set { }
        }
    }
}
