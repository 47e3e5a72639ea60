/*
 * Holds one setting entry: an integer id, a code, a name and the chosen value as a string. Each is
 * a plain property over a private field with no checks.
 */
using Alvorio.WPF.ZaoJia.Common;
using GclZaojiaAPI.ServiceManager;
using GclZaojiaAPIV2.ServiceManager;
using GclZaojiaAPIV3.ServiceManager;
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// The class carries [Serializable] but no protobuf-net tags, unlike ZaoJia_GC_Gcljss, so only
    /// serializers that honour that attribute store its fields.
    /// </summary>
    [Serializable]
    public class ZaoJia_GC_JjcxSetMx
    {
        /// <summary>
        /// 前缀ID
        /// </summary>
        private int _qfid;
        public int Qfid
        {
            get { return _qfid; }
            set { _qfid = value; }
        }

        /// <summary>
        /// 编码
        /// </summary>
        private string _bm;
        public string Bm
        {
            get { return _bm; }
            set { _bm = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string _mc;
        public string Mc
        {
            get { return _mc; }
            set { _mc = value; }
        }

        /// <summary>
        /// 选择的值
        /// </summary>
        private string _value;
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
