/*
 * Describes a DLL by name, version and DllSilenceid, like DllReturnInfo without its package URL.
 * AreasInfo keeps lists of these.
 */
namespace QuaroNex.Entity
{
    /// <summary>
    /// No constructor sets the fields, so all three strings start as null.
    /// </summary>
    public  class DllInfo
    {
        /// <summary>
        /// Dll名称
        /// </summary>
        private string dllName;

        /// <summary>
        /// 固定静默码
        /// </summary>
        private string dllSilenceid;

        /// <summary>
        /// The version stays plain text, and nothing here parses or orders it.
        /// </summary>
        private string dllVersion;
        /// <summary>
        /// Dll名称
        /// </summary>
        public string DllName
        {
            get
            {
                return dllName;
            }

            set
            {
                dllName = value;
            }
        }

        /// <summary>
        /// Dll版本号
        /// </summary>
        public string DllVersion
        {
            get
            {
                return dllVersion;
            }

            set
            {
                dllVersion = value;
            }
        }

        /// <summary>
        /// dll 静默码
        /// </summary>
        public string DllSilenceid
        {
            get
            {
                return dllSilenceid;
            }

            set
            {
                dllSilenceid = value;
            }
        }
    }
  
}
