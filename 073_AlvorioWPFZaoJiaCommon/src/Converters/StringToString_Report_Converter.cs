/*
 * Blanks out report cells for export. The bound value is read as a number and looked up in three
 * configured code lists, for defect name, defect extent and defect disposal. When it appears in
 * one of them, the row passed as the converter parameter decides whether the value is kept or
 * replaced by an empty string. Values found in none of the lists pass through unchanged, and
 * ConvertBack maps one fixed message text to the colour name "Red" and everything else to "White".
 */
namespace Alvorio.WPF.ZaoJia.Common.Converters
{
    #region 命名空间...

    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Data;
    #endregion

    public class StringToString_Report_Converter : IValueConverter
    {
        #region IValueConverter 成员

        #region Convert(导出报表时，将不需要显示的数据转化为空)

        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null and DBNull both render as an empty cell before any number parsing is tried.
            if (value == null)
            {
                return "";
            }
            else
            {
                DataRowView drv;                
                if (System.Convert.IsDBNull(value))
                {
                    return "";
                }
                else
                {                                                       
                    // The cast requires a string, and ToDecimal below then requires that text to
                    // be numeric; otherwise an exception escapes to the binding.
                    string a = (string)value;                    
                    // The lists are checked in this order and the first one holding the value
                    // decides. For example, a value of 5 in the name list with a blank
                    // DEFECT_FORME_NAME in the row returns "", while a filled name returns 5
                    // unchanged.
                    if (ConfigParameter.DCW_CivilizationManage_DefectName.IndexOf(System.Convert.ToDecimal(a)) > -1)//检查缺陷名称，判断如果为空则跳过
                    {
                        // The ConverterParameter must be the DataRowView of the current row,
                        // otherwise this cast throws.
                        drv = (DataRowView)parameter;
                        if (drv["DEFECT_FORME_NAME"] == DBNull.Value || CheckDataSource.CheckString(drv["DEFECT_FORME_NAME"].ToString()) == "")
                        {
                            return "";
                        }
                        else
                        {
                            return value;
                        }
                    }
                    if (ConfigParameter.DCW_CivilizationManage_DefectExtent.IndexOf(System.Convert.ToDecimal(a)) > -1)//检查缺陷程度，判断如果为空则跳过
                    {
                        drv = (DataRowView)parameter;
                        if (drv["DEFECT_FORME_EXTENT"] == DBNull.Value || CheckDataSource.CheckString(drv["DEFECT_FORME_EXTENT"].ToString()) == "")
                        {
                            return "";
                        }
                        else
                        {
                            return value;
                        }
                    }
                    if (ConfigParameter.DCW_CivilizationManage_DefectDispose.IndexOf(System.Convert.ToDecimal(a)) > -1)//检查缺陷处理，判断如果为空则跳过
                    {
                        drv = (DataRowView)parameter;
                        if (drv["DISPOSE"] == DBNull.Value || CheckDataSource.CheckString(drv["DISPOSE"].ToString()) == "")
                        {
                            return "";
                        }
                        else
                        {
                            return value;
                        }
                    }                    
                    // The value is in none of the three lists, so it is shown as is.
                    return value;
                }
            }
        }

        #region ConvertBack(本方法暂不用)

        /// <summary>
        /// ConvertBack
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }
            else
            {
                if (System.Convert.IsDBNull(value))
                {
                    return "";
                }
                else
                {
                    // Only an exact match of this whole message yields "Red"; null and DBNull give
                    // an empty string instead of a colour.
                    if (value.ToString() == "流程不同 或 工序不同 或 行号不同")
                    {
                        return "Red";
                    }
                    else
                    {
                        return "White";
                    }
                }
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
