/*
 * Static helpers for PDF output that work on a flat list of QingBiaoData rows and on numeric
 * strings. The list is read as a depth-first outline in which Level is the depth. Parents,
 * children and descendants are found by scanning from a row's index until a row at the same or a
 * shallower level appears, and SetRelation stores these links in Parent and Children. GetXh builds
 * dotted outline numbers from a counter dictionary that the caller keeps. The rest parse, round,
 * trim and spell out amounts and rates.
 */
using Alvorio.ImportMem;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using System.Text.RegularExpressions;

namespace Alvorio.CreatePdf
{
    public static class WriteCommon
    {
        /// <summary>
        /// 计算清标编号
        /// </summary>
        /// <param name="dicLevIndex">当前所有级别的字典表</param>
        /// <param name="Level">当前要生成编号的编码</param>
        /// <param name="lastlev">上一个编号</param>
        /// <returns></returns>
        public static string GetXh(Dictionary<int, int> dicLevIndex, int Level, int lastlev)
        {
            // The caller keeps one dictionary across calls and passes the previous call's Level as
            // lastlev; a level seen for the first time starts at 0.
            string xh = "";
            if (!dicLevIndex.ContainsKey(Level))
            {
                dicLevIndex.Add(Level, 0);
            }

            // The number joins with dots the counters of the keys enumerated before Level, then
            // adds Level's incremented counter; for example, with {1:2, 2:1}, Level 2 gives "2.2".
            foreach (var levInt in dicLevIndex.Keys.ToList())
            {
                if (Level == levInt)
                {
                    dicLevIndex[levInt] = dicLevIndex[levInt] + 1;
                    xh += dicLevIndex[levInt];
                    break;
                }
                xh += dicLevIndex[levInt] + ".";
            }      
            // Moving to a shallower level zeroes the deeper counters after the number is built, so
            // the reset shows on the next call: {1:2, 2:2} with Level 1 and lastlev 2 returns "3"
            // and leaves {1:3, 2:0}, so the next Level 2 call gives "3.1".
            if(lastlev > Level)
            {
                foreach (var levInt in dicLevIndex.Keys.ToList())
                {
                    if (levInt > Level)
                    {
                        dicLevIndex[levInt] = 0;
                    }
                }
            }

            return xh;
        }

        /// <summary>
            /// 判断是否包含其后代节点存在存在编号
            /// </summary>
            /// <param name="listdata">清标数据集</param>
            /// <param name="data">需要判断的清标节点</param>
            /// <param name="key">用于判断的编号</param>
            /// <returns></returns>
        public static bool isHasBh(List<QingBiaoData> listdata, QingBiaoData data, string key)
        {
            //下级list如果存在则返回真
            if (data.Bh.StartsWithEx(key))
            {             
                return true;
            }
            //找到当前值的下标
            int dataIndex = listdata.IndexOf(data);
            //获取当前等级
            int curLevel = data.Level;
            // Descendants are the rows right after data that sit deeper than it, so the scan stops
            // at the first row whose Level is not greater than data's.
            for (int i = dataIndex + 1; i < listdata.Count; i++)
            {
                //判断下标大于当前下标，并不大于当前的级别
                var model = listdata[i];
                if (model.Level <= curLevel)
                    break;

                if (model.Bh.StartsWithEx(key))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取上级节点
        /// </summary>
        /// <param name="listdata"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static QingBiaoData GetParent(List<QingBiaoData> listdata, QingBiaoData data)
        {
            #region 大ass法
            // If data is null or not in the list, IndexOf gives -1, the loop never runs and null
            // is returned; null is also returned when no earlier row is shallower.
            int dataIndex = listdata.IndexOf(data);
            int curLevel = data == null ? -1 : data.Level;
            int true_level = -1;
            //往上查寻找
            for (int i = dataIndex - 1; i >= 0; i--)
            {
                var model = listdata[i];
                if (model.Level < curLevel)
                {
                    if (true_level == -1 && model.Level < curLevel)
                    {
                        true_level = model.Level;
                    }
                    return model;
                }
            }
            return null;
            #endregion
        }

        /// <summary>
        /// 获取孩子列表
        /// </summary>
        /// <param name="listdata">清标数据集</param>
        /// <param name="data">清标数据集</param>
        /// <returns></returns>
        public static List<QingBiaoData> GetChildren(List<QingBiaoData> listdata, QingBiaoData data = null)
        {
            List<QingBiaoData> list = new List<QingBiaoData>();
            int dataIndex = listdata.IndexOf(data);
            // When data is null and the list holds no null row, the scan starts at row 0 and
            // returns the rows of the first level it meets.
            int curLevel = data == null ? -1 : data.Level;
            int true_level = -1;

            for (int i = dataIndex + 1; i < listdata.Count; i++)
            {
                var model = listdata[i];
                //往下查，大与当前的
                //找到等于当前的，添加
                //小于当前的，跳出循环
                if (model.Level <= curLevel)
                    break;
                // The first deeper row fixes the child level, and only rows at exactly that level
                // are kept: levels [1,2,3,2,1] with data at index 0 give rows 1 and 3, and the
                // scan stops at row 4.
                if (true_level == -1 && model.Level > curLevel)
                {
                    true_level = model.Level;
                }
                if (model.Level == true_level)
                {
                    list.Add(model);
                }
            }
            return list;
        }

        ///<summary>
        ///给每一个清标集设置父子关系
        ///</summary>
        public static void SetRelation(List<QingBiaoData> listdata,int index = 0)
        {
            // preModel is the current parent candidate, and a later row at its level replaces it.
            QingBiaoData preModel = null;
            if(index < 0)
            {
                return;
            }
            for(int i = index;i < listdata.Count;i ++)
            {

                if(i == index)
                {
                    preModel = listdata[i];
                    continue;
                }

                if(preModel.Level == listdata[i].Level)
                {
                    preModel = listdata[i];
                    continue;
                }

                if(preModel.Level > listdata[i].Level)
                {
                    return;
                }

                // A row one level deeper, or the row right after the start, is attached to
                // preModel; preModel is not advanced, so its later siblings attach to the same
                // parent.
                if(listdata[i].Level - preModel.Level == 1 || i - 1 == index)
                {
                    preModel.Children.Add(listdata[i]);
                    listdata[i].Parent = preModel;
                    continue;
                }

                else
                {
                    // A jump of more than one level restarts from the previous row, and this pass
                    // then ends: levels [1,2,3] attach row 1 to row 0, then the recursive pass
                    // attaches row 2 to row 1.
                    SetRelation(listdata,i - 1);
                    return;
                }

            }

        }

        /// <summary>
        /// 转换费率为指定字符串，如果费率为空或者0则不显示
        /// </summary>
        /// <param name="str">费率字符串</param>
        /// <returns></returns>
        public static string ConvertToFl(string str)
        {
            // Unparsable input counts as 0; rates of 0 and 100 print as blank, and "12.50" prints
            // as "12.5".
            double a = ConvertToDouble(str, 0);
            if (a == 100 || a == 0)
            {
                return "";
            }
            return TrimDouble(a.ToString());
        }

        /// <summary>
        /// 转换金额为指定字符串，如果金额为空或者0则不显示
        /// </summary>
        /// <param name="str">金额字符串</param>
        /// <returns></returns>
        public static string ConvertToJe(string str)
        {
            double a = ConvertToDouble(str, 0);
            if (a == 0)
            {
                return "";
            }
            return TrimDouble(a.ToString());
        }

        /// <summary>
        /// 字符串转换double类型
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static double ConvertToDouble(string str, double defaultValue)
        {
            double result = 0;
            // On null or unparsable text, defaultValue is returned rather than the 0 that TryParse
            // writes to result.
            if (!double.TryParse(str, out result))
            {
                return defaultValue;
            }
            return result;
        }

        /// <summary>
        /// 去掉double结尾的多余的0与.
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static string TrimDouble(object Value)
        {
            // Trimming only after a point keeps integer zeros: "3.10" gives "3.1", "3.00" gives
            // "3", and "300" stays as it is.
            if (Value.ToString().IndexOf('.') != -1)
            {
                return Value.ToString().TrimEnd('0').TrimEnd('.');
            }
            else
            {
                return Value.ToString();
            }
        }

        /// <summary>
        /// 四舍五入函数
        /// </summary>
        /// <param name="value">传入的值</param>
        /// <param name="decimals">小数点保留位数</param>
        /// <returns>结果</returns>
        public static decimal MathRound(decimal value, int decimals)
        {
            // Midpoints round away from zero, so 2.5 with 0 decimals gives 3 rather than the 2 of
            // banker's rounding.
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 转化为decimal类型的数据
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static decimal ConvertToDecimal(string value)
        {
            // Only an empty string becomes "0"; null is passed to MathEx.Parse unchanged.
            return MathEx.Parse(value == "" ? "0" : value);
        }

        /// <summary>
        /// 金额小写转换成中文大写
        /// </summary>
        /// <param name="value">待转换的数字</param>
        /// <returns>大小字符串</returns>
        public static string MoneyChange(decimal value)
        {
            string num = value.ToString("-##############################################.#####;负#############################################.#####;零");
            // Each digit is first swapped for the numeral table entry at its value; then every
            // character is swapped for the tilde-separated list entry one past its index in the
            // lookup string.
            return Regex.Replace(Regex.Replace(num, @"\d", m => "零壹贰叁肆伍陆柒捌玖"[m.Value[0] - '0'].ToString()),@".",
                        m => "~分~角~元~拾~佰~仟~万~拾~佰~仟~亿~拾~佰~仟~万~拾~佰~仟".Split('~')["-分角元拾佰仟万拾佰仟亿拾佰仟万拾佰仟".IndexOf(m.Value[0]) + 1]);
        }
    }
}
