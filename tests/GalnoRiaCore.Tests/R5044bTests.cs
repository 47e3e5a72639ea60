using System;
using System.Data;
using System.IO;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Project;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>044 XmxxFunctions: splitting a unit out of a project's property table.</summary>
    public class R5044bTests
    {
        [Fact]
        public void A_new_unit_row_sums_the_childrens_price_and_area_and_gets_a_design_quantity_row()
        {
            string db = Path.Combine(Path.GetTempPath(), "r5044b-" + Guid.NewGuid().ToString("N") + ".db");
            try
            {
                var h = new DBHelper(db);
                h.ExecuteNonQuery("create table ZaoJia_Property (Guid,PGuid,Flag,Sort_Index,Content1,Num1,Content50,Num3,Num33)");
                h.ExecuteNonQuery("create table zaojia_gc_sj (Guid,PGuid,Sort_Index,DateCreated,DateUpdated,HMGuid,FBSortNo,HMName,Str50,GZGuid,DWGuid,tzgzname,no02,zjgcguid)");
                h.ExecuteNonQuery("insert into ZaoJia_Property (Guid,PGuid,Content50,Num3,Num33) values ('c1','P',10,1,5),('c2','P',20,2.5,6)");
                var xm = new XmProject_Data { TD_PropertyName = db };

                XmxxFunctions.GetNewDwgcXm(new ZaoJia_Property { Guid = "P", Content1 = "一号楼" }, null, xm);

                DataRow unit = h.GetDataTable("select * from ZaoJia_Property where Flag = 'DWGC'").Rows[0];
                Assert.Equal(xm.Dwgc_Guid.ToString(), unit["Guid"]);
                Assert.Equal("P", unit["PGuid"]);
                Assert.Equal(30m, Convert.ToDecimal(unit["Content50"]));
                Assert.Equal(3.5m, Convert.ToDecimal(unit["Num3"]));
                DataRow sj = h.GetDataTable("select * from zaojia_gc_sj").Rows[0];
                Assert.Equal(xm.Dwgc_Guid.ToString(), sj["Guid"]);
                Assert.Equal("一号楼", sj["Str50"]);
                Assert.Equal(11m, Convert.ToDecimal(sj["GZGuid"]));
                Assert.Equal(30m, Convert.ToDecimal(sj["DWGuid"]));
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                File.Delete(db);
            }
        }
    }
}
