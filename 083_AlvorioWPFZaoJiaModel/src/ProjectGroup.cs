/*
 * Holds state for one guaranteed-cost run across a project: a project guid, its unit guids, a
 * running flag and two maps from an int key to lists of (string, int, decimal) tuples.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 全局保证造价
    /// </summary>
    public class ProjectGroup
    {
        public string BzzjGuid
        {
            get;
            set;
        }


        public string XmGuid
        {
            get;
            set;
        }

        public List<string> UnitGuidList
        {
            get;
            set;
        }
        /// <summary>
        /// 是否正在保证造价中
        /// </summary>
        public bool IsBzzjDoing
        {
            get;
            set;
        }

        public Dictionary<int, List<Tuple<string, int, decimal>>> DicFbfxYsid
        {
            get;
            set;
        }

        public Dictionary<int, List<Tuple<string, int, decimal>>> DicDjCsxmYsid
        {
            get;
            set;
        }

        /// <summary>
        /// Empty body, so calling it releases or resets nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
