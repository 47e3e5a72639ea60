namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// The column names of the bidder's measure table [TB_MeasureItem], for reading its rows.
    /// </summary>
    public static class TB_MeasureItem
    {
        public const string BiaoDuanGuid = "BiaoDuanGuid";
        public const string DANWEIGCNO = "DANWEIGCNO";
        public const string DanWeiGCName = "DanWeiGCName";
        public const string DanWeiGuid = "DanWeiGuid";
        public const string DanWeiName = "DanWeiName";
        public const string DuoQueX = "DuoQueX";
        public const string Fcf = "Fcf";
        public const string FeiLv = "FeiLv";
        public const string GCType = "GCType";
        public const string Gcnr = "Gcnr";
        public const string ISBiaoDi = "ISBiaoDi";
        public const string ISMathErrCheckTZ = "ISMathErrCheckTZ";
        public const string ISValidCheckTZ = "ISValidCheckTZ";
        public const string Jsgz = "Jsgz";
        public const string LaborUnitPrice = "LaborUnitPrice";
        public const string MachineUnitPrice = "MachineUnitPrice";
        public const string MaterialUnitPrice = "MaterialUnitPrice";
        public const string MeasureItemID = "MeasureItemID";
        public const string MeasureItemName = "MeasureItemName";
        public const string MeasureItemName_OK = "MeasureItemName_OK";
        public const string MeasureItemType = "MeasureItemType";
        public const string OrderNum = "OrderNum";
        public const string OverheadUnitPrice = "OverheadUnitPrice";
        public const string Profit = "Profit";
        public const string QuFeiJS = "QuFeiJS";
        public const string Quantity = "Quantity";
        public const string RiskUnitPrice = "RiskUnitPrice";
        public const string Row_ID = "Row_ID";
        public const string Unit = "Unit";
        public const string Xmtz = "Xmtz";
        public const string Zcf = "Zcf";
        public const string Zgj = "Zgj";
        public const string Zgr = "Zgr";
        public const string Zjfs = "Zjfs";
        public const string ZongHeTotalPrice = "ZongHeTotalPrice";
        public const string ZongHeTotalPrice_OK = "ZongHeTotalPrice_OK";
        public const string ZongHeUnitPrice = "ZongHeUnitPrice";
        public const string ZongHeUnitPrice_OK = "ZongHeUnitPrice_OK";
    }
}
