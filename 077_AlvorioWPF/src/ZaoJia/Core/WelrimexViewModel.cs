/*
 * Imports eco data: ImportZBEco hands off to one vue API call, while ImportTBEco handles each
 * listed file in turn. For each file it reads metadata and keeps only elements whose type name
 * contains "钢筋" if any do. It then uploads the result tagged "TB" under the engineer name and
 * grants data permission for each returned row that has a JCRY value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;

using BriraLin.GclZaojiaAPI.Utils;
using BriraLin.GclZaojiaAPIV2;
using BriraLin.GclZaojiaAPIV2.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class WelrimexViewModel : ZaoJiaWorkflow
    {
        public bool ImportZBEco(string[] filesJszb)
        {
            #region V2年最新版
            ZjBaseApi.vueApis.ImportDataZbEco();
            #endregion

            return true;
        }

        /// <summary>
        ///     导入打孔荷载eco(土建部分)
        /// </summary>
        /// <param name="filesJstb"></param>
        public bool ImportTBEco(string[] filesJstb)
        {
            // Missing files show a message and are skipped, and the loop goes on to the next path.
            foreach (var file in filesJstb)
            {
                if (!File.Exists(file))
                {
                    MessageBox.Show($@"no such file:{file}");
                    continue;
                }

                var list1 = ZjV2Api.GET_TB_XM_MetaDateByWELRIMEX_v2(file);
                // A null metadata list is skipped here because the filtering below enumerates it.
                if (list1.MetaDatas == null) continue;
                var filterData = list1.MetaDatas.Where(p =>
                    p.Element_Type_Name != null &&
                    p.Element_Type_Name.IndexOf("钢筋", StringComparison.Ordinal) >= 0).ToList();
                // Filtering applies only when something matches: with 5 items of which 2 match,
                // MetaDatas and Data become those 2; with 0 matches all 5 and the original Data
                // are kept.
                if (filterData.Count > 0)
                {
                    var data = list1.MetaDatas.Where(p =>
                        p.Element_Type_Name != null &&
                        p.Element_Type_Name.IndexOf("钢筋", StringComparison.Ordinal) >= 0).ToList();
                    list1.MetaDatas = data;
                    list1.Data = JsonSerializerUtils.ObjectToJson(list1.MetaDatas);
                }

                if (list1.MetaDatas == null || list1.MetaDatas.Count == 0) continue;

                var tbdwName = ModWh.GetEngineerName();
                var returnJson = ZjBaseApi.vueApis.importEco("WELRIMEX", list1.Data, tbdwName, "TB");
                if (returnJson == null) continue;
                var apiResultModel = JsonSerializerUtils.JsonToObject<ApiResultModel>(returnJson.Data);
                var returnDt = apiResultModel.data as List<DynamicBpModel>;
                foreach (var dynamicBp in returnDt)
                {
                    // Rows with a null or blank JCRY get no permission call.
                    if (dynamicBp.JCRY == null || dynamicBp.JCRY.Trim() == "") continue;
                    ZjBaseApi.vueApis.sendDataPermission(tbdwName, dynamicBp.FBID, "TB", dynamicBp.JCRY);
                }
            }

            return true;
        }
    }
}
