/*
 * Reads rows of the KaiBiaoInfo table from a local SQLite file by trying a chain of ever looser
 * queries until one returns rows, then clears or filters the result by project settings. A second
 * override rewrites the GenType column of each KBYLB row and narrows that table's default view.
 * Both methods read shared project state from TBContext.ProjectFileInfo.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using TorveRex.UI.GenBiaoShu;
namespace TorveRex.Bizlogic.lorvenia
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {

        public DataView GetKaiBiaoInfo(string Area,string DQInfo,string BDType, string XMType, string UseZBTempCode = "", @global.BasicDB.CompareType compareType = @global.BasicDB.CompareType.不限)
        {
            Alvorio.Data.DB db = new Alvorio.Data.DB(Application.StartupPath + "\\BasicDB\\ZJOpenGC.db3", "AlvorioBZBTB", Alvorio.Data.ProviderType.Sqlite);
            // The TempType found for UseZBTempCode in AllowFBList picks the first query. A missing
            // row or empty value leads to a query that matches BiaoDuanType against the template
            // code itself.
            string xftype =db.ExecuteToString("select TempType from AllowFBList where FBCode=@FBCode",new {FBCode= UseZBTempCode });
            DataView dtView;
            if (string.IsNullOrEmpty(xftype))
            {
               dtView = db.ExecuteDataView("select * from KaiBiaoInfo where BiaoDuanType=@BiaoDuanType order by id", new {BiaoDuanType=UseZBTempCode});
            }
            else
            {
                if (xftype.Equals("None"))
                {
                    // A "None" type returns an empty view with no table, before any fallback query
                    // or filter runs.
                    return new DataView();
                }
                 if (xftype.Equals("Mutipule"))
                {
                     
                    dtView = db.ExecuteDataView("select * from KaiBiaoInfo where SoftWare=@SoftWare and TempType=@TempType order by id", new { SoftWare=Area,TempType= xftype });
                }
                else
                {
                    dtView = db.ExecuteDataView("select * from KaiBiaoInfo where TempType=@TempType order by id", new {TempType= xftype });
                }
            }
            /***************绑定投标文件********************/
            bool hasBidFileBind = false;
            // This flag is set only when the AllowFBList lookup gave a type and that first query
            // found rows. Rows found by the fallbacks below never set it.
            if (!string.IsNullOrEmpty(xftype)&&dtView.Count>0)
            {
                //uses bid file to bind
                hasBidFileBind = true;
            }
            // Each fallback runs only while every earlier query returned nothing. The first uses
            // DQInfo as SoftWare, then Area with the DataType, then Area with a blank or null
            // DataType, then Area ignoring DataType.
            if (dtView.Count==0)
            {
                dtView = db.ExecuteDataView("select * from KaiBiaoInfo where SoftWare=@SoftWare and BiaoDuanType=@BiaoDuanType and DataType=@DataType order by id", new { SoftWare= DQInfo,BiaoDuanType = BDType, DataType = XMType });
            }
            if (dtView.Count == 0)
            {
                dtView = db.ExecuteDataView("select * from KaiBiaoInfo where SoftWare=@SoftWare and BiaoDuanType=@BiaoDuanType and DataType=@DataType  order by id", new { SoftWare=Area, BiaoDuanType = BDType, DataType = XMType});
            }
            if (dtView.Count == 0)
            {
                dtView = db.ExecuteDataView("select * from KaiBiaoInfo where SoftWare=@SoftWare and BiaoDuanType=@BiaoDuanType and (datatype='' or datatype is null)  order by id", new {SoftWare= Area,BiaoDuanType = BDType });
            }
            if (dtView.Count == 0)
            {
                dtView = db.ExecuteDataView("select * from KaiBiaoInfo where SoftWare=@SoftWare and BiaoDuanType=@BiaoDuanType order by id", new { SoftWare=Area, BiaoDuanType = BDType});
            }

            if (dtView.Count == 0)
            {
                dtView = db.ExecuteDataView("select * from KaiBiaoInfo where SoftWare=@SoftWare and BiaoDuanType=@BiaoDuanType order by id", new { SoftWare=Area, BiaoDuanType = BDType});
            }
            // With IsZGYS equal to 1 and no template-based match, the underlying table's rows are
            // removed, so the returned view is empty.
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && !hasBidFileBind)
            {
                //无资格预审绑定
                dtView.Table.Rows.Clear();
            }
            if (compareType != @global.BasicDB.CompareType.不限)
            {
                // The filter keeps rows whose IsCompareQDorTBH text equals the numeric value of
                // compareType or of 通用. GetHashCode on an enum yields its underlying integer.
                dtView.RowFilter = "IsCompareQDorTBH in ('" + ((int)compareType).ToString() + "','" + ((int)@global.BasicDB.CompareType.通用.GetHashCode()) + "')";
            }


            db.CloseConn();
            return dtView;
        }

        public override void SetSXFYLB()
        {

            if (TBContext.ProjectFileInfo.IXSXF.Equals("1"))
            {
                foreach (DataRow dr in KBYLB.Rows)
                {
                    // XFType "1" maps to "Tech", "2" to "All", and anything else to an empty
                    // string.
                    dr["GenType"] = dr["XFType"].ToString() == "1" ? "Tech" : (dr["XFType"].ToString() == "2" ? "All" : "");
                    
                    string projectTemp = TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
                    // For these four template codes the mapping above is overwritten: the 投标报价 row
                    // gets an empty GenType and every other row gets "Tech".
                    if (projectTemp== "YZZGHSSGSFWB2025" || projectTemp== "YZZGYSSGSFWB2025" || projectTemp== "YZZGYSSGZCBSFWB2025" || projectTemp== "YZZGHSSGZCBSFWB2025")
                    {
                        dr["GenType"] = dr["key"].ToString() == "投标报价"?"":"Tech";
                    }

                }
            }

            if (TBContext.ProjectFileInfo.IsTblr())
            {
                // If no row has Istblr '1', the filter is cleared so the view shows all rows
                // instead of none.
                KBYLB.DefaultView.RowFilter = "Istblr='1'";
                if (KBYLB.DefaultView.Count == 0)
                {
                    KBYLB.DefaultView.RowFilter = "";
                }
            }


        }

    }
}
