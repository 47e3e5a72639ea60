// Own code written for the build: the project's bid inputs (投标输入) that the province's 2020 bid-file writer
// (065 CreateTbViewModel20_Hun) puts into the bid's interface file; no part holds them.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XmProject_Data
    {
        /// <summary>工程欠税 as entered for the bid.</summary>
        public decimal Gcqs_Tbsr { get; set; }
        /// <summary>工伤保险(个人)人数 as entered for the bid.</summary>
        public decimal Gbcrs_Tbsr { get; set; }
        /// <summary>地方调整 as entered for the bid.</summary>
        public decimal Dftz_Tbsr { get; set; }
    }
}
