using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 用来展示资质的类
    /// </summary>
    public class QualificationInfoEntity_Show
    {

        /// <summary>
        /// 是否过期
        /// </summary>
        private string _IfOutDate;

        /// <summary>
        /// 是否过期
        /// </summary>
        public string IfOutDate
        {
            // IfOutDate is a string flag, not a bool. Any comparison against it must use the exact
            // text the filler writes.
            get { return _IfOutDate; }
            set { _IfOutDate = value; }
        }

        /// <summary>
        /// 序号
        /// </summary>
        private string _xu;

        /// <summary>
        /// 序号
        /// </summary>
        public string Xu
        {
            get { return _xu; }
            set { _xu = value; }
        }

        /// <summary>
        /// 资质有效期
        /// </summary>
        private string _ZiZhiExpDate;

        /// <summary>
        /// 资质有效期
        /// </summary>
        public string ZiZhiExpDate
        {
            // The expiry date is kept as display text and is not parsed. Whether a qualification
            // has expired comes from IfOutDate, not from this field.
            get { return _ZiZhiExpDate; }
            set { _ZiZhiExpDate = value; }
        }


        /// <summary>
        /// 资质名称
        /// </summary>
        private string _ZiZhiName;

        /// <summary>
        /// 资质名称
        /// </summary>
        public string ZiZhiName
        {
            get { return _ZiZhiName; }
            set { _ZiZhiName = value; }
        }

    }
}
