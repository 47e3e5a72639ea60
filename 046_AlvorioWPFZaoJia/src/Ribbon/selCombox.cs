// Own code written for the build: the sheet list that GetExcelView_Qd loads into its sheet box
// (new selCombox(path).mSheets); no part holds it. It reads the workbook's sheet names through 073's ImportExcelData.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Common.Excel;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class selCombox
    {
        /// <summary>The workbook's sheet names, in order.</summary>
        public List<string> mSheets;

        public selCombox(string excelPath)
        {
            mSheets = new ImportExcelData().GetSheetNames(excelPath);
        }
    }
}
