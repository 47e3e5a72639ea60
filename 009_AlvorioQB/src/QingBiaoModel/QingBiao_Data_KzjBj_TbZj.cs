using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 这是暂时做一个展示用的类
    /// </summary>
    public class QingBiao_Data_KzjBj_TbZj
    {

        /// <summary>
        /// 单位工程guid
        /// </summary>
        private string _DanWeiGuid;

        /// <summary>
        /// 单位工程guid
        /// </summary>
        public string DanWeiGuid
        {
            // DanWeiGuid is a string, and no GUID format is checked.
            get { return _DanWeiGuid; }
            set { _DanWeiGuid = value; }
        }

        /// <summary>
        /// 投标总价
        /// </summary>
        private string _TouBiaoTotal;

        /// <summary>
        /// 投标总价
        /// </summary>
        public string TouBiaoTotal
        {
            // The bid total is text, so sort or sum only after parsing it.
            get { return _TouBiaoTotal; }
            set { _TouBiaoTotal = value; }
        }

        /// <summary>
        /// 排序根据
        /// </summary>
        private long _OrderNum;

        /// <summary>
        /// 排序根据
        /// </summary>
        public long OrderNum
        {
            // OrderNum is a long defaulting to 0. Rows left unset all share 0, so their relative
            // order is not fixed by this field.
            get { return _OrderNum; }
            set { _OrderNum = value; }
        }
    }
}
