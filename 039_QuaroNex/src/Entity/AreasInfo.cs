/*
 * Pairs an area code with the DllInfo entries for that area. Both properties just read and write
 * their fields, and the list stays null until assigned.
 */
using System.Collections.Generic;

namespace QuaroNex.Entity
{
    public class AreasInfo
    {
        /// <summary>
        /// 区县市编码
        /// </summary>
        private string areacode;
        /// <summary>
        /// dll信息
        /// </summary>
        private List<DllInfo> dllinfo;


        /// <summary>
        /// 区县市编码
        /// </summary>
        public string areaCode
        {
            get
            {
                return areacode;
            }

            set
            {
                areacode = value;
            }
        }

        /// <summary>
        /// dll信息
        /// </summary>
        public List<DllInfo> DllInfo
        {
            get
            {
                return dllinfo;
            }

            set
            {
                // Keeps the caller's list reference, so later changes to that list show through
                // here.
                dllinfo = value;
            }
        }
    }
}
