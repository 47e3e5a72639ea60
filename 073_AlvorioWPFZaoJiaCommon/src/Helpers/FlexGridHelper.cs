/*
 * Keeps one column layout string per grid, keyed by the name of an EnumFlexGrid member, in the
 * dictionary that ProcessExtend's AppSetting exposes through GetFlexGridColum and
 * SetFlexGridColum. Saving reads the whole dictionary, replaces or adds one entry and writes it
 * back. Reading looks the entry up. Both first call CreatFile, which makes sure a folder under the
 * user's ApplicationData exists and points FilePath at an XML file in it.
 */
using C1.WPF.FlexGrid;
using System;
using System.Linq;

using System.IO;

namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    public partial class FlexGridHelper
    {
        /// <summary>
        /// Set by each CreatFile call to the XML path in the application's data folder; it is null
        /// until CreatFile has run once.
        /// </summary>
        public string FilePath;
        /// <summary>
        /// 保存FlexGrid控件列信息
        /// </summary>
        /// <param name="FlexGrid"></param>
        /// <param name="ColumnLayout"></param>
        public void SaveFlexGridColumn(EnumFlexGrid FlexGrid, string ColumnLayout)
        {
            lock(this)
            {
            CreatFile();
            string GridName = Enum.GetName(typeof(EnumFlexGrid), FlexGrid);//根据表格的显示属性值得到名字
            try
            {
                    var dic = ProcessExtend.GetInstance().AppSetting.GetFlexGridColum();

                // The key is either overwritten or added, so saving EstimateItems twice keeps only
                // the second layout instead of Add throwing on a duplicate key.
                if (dic.Keys.Contains(GridName))
                {
                    dic[GridName] = ColumnLayout;
                }
                else
                {
                    dic.Add(GridName, ColumnLayout);
                }
                    // Any exception in this block is caught here and not passed on, so the caller
                    // gets no signal when a save fails.
                    ProcessExtend.GetInstance().AppSetting.SetFlexGridColum(dic);
                }
                catch (Exception ex)
            {
                
            }
            }
        }
        /// <summary>
        /// 获取列存储布局字符串
        /// </summary>
        /// <param name="FlexGrid"></param>
        /// <returns></returns>
        public string GetFlexGridColumn(EnumFlexGrid FlexGrid)
        {
            CreatFile();
            lock (this)
            {
                try
                {
                    string GridName = Enum.GetName(typeof(EnumFlexGrid), FlexGrid);//根据表格的显示属性值得到名字
                    var dic = ProcessExtend.GetInstance().AppSetting.GetFlexGridColum();
                    if (dic.Keys.Contains(GridName))
                    {
                        return dic[GridName];
                    }
                    else
                    {
                        // A grid with no saved layout and a failed lookup both give an empty
                        // string, so callers cannot tell them apart.
                        return "";
                    }
                }
                catch (Exception ex)
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// 创建存储目录并设置文件路径
        /// </summary>
        public void CreatFile()
        {
            lock (this)
            {
                string path = string.Format("{0}/专年价格管理系统", Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData));
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                FilePath = path + "/FlexGrid.xml";
            }
        }

        public enum EnumFlexGrid
        {
            BillItems = 0,
            EstimateItems = 1,
            BillItemsAudit = 2,
            EstimateItemsAudit = 3,
            Qdxm_Jiaoshen = 4,
            EstimateItemsDelivery = 5,
            // Values chosen (nothing gives them): the outer and the inner grid of 086's review-submission views.
            Outer = 6,
            Low = 7,
        }
    }
}
