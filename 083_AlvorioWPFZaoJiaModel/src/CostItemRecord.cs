/*
 * Plain data record for one cost item row. It holds a sequence number, a specialty id and name, an
 * item name, and the unit, channel code and name used for printing. Every property is a simple
 * get/set pair with no validation, so null strings and zero ids are stored as given.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// CostItemRecord:实体类 工程类型和专业的对应关系
    /// </summary>

    public class CostItemRecord
    {
        private int _sjxh;
        private int _zyId;
        private string _zymc;
        private string _mc;
        private string _dydw;
        private string _dyqdbh;
        private string _dymc;

        public int DataSequence
        {
            set { _sjxh = value; }
            get { return _sjxh; }
        }
        public int SpecialtyId
        {
            set { _zyId = value; }
            get { return _zyId; }
        }
        public string SpecialtyName
        {
            set { _zymc = value; }
            get { return _zymc; }
        }
        public string ItemName
        {
            set { _mc = value; }
            get { return _mc; }
        }
        public string PrintUnit
        {
            set { _dydw = value; }
            get { return _dydw; }
        }
        public string PrintChannelCode
        {
            set { _dyqdbh = value; }
            get { return _dyqdbh; }
        }
        public string PrintName
        {
            set { _dymc = value; }
            get { return _dymc; }
        }
    }

}
