/*
 * Shared helpers for numbering nested section headings, navigating a flat list of QingBiaoData
 * items whose Level values encode a depth-first tree, and formatting numbers and amounts as text.
 * The tree helpers expect each parent to come before its descendants, and each descendant to have
 * a larger Level than its ancestors. They find an item with IndexOf, then scan forwards or
 * backwards from it. The numeric helpers turn zero into an empty string and strip trailing zeros;
 * ConvertToFl also blanks 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using System.Linq.Dynamic;
using System.Text.RegularExpressions;

namespace Alvorio.CreatePdf
{
    public static partial class WriteCommon
    {
        /// <summary>
        /// 获得节名序号，格式为1.1.1
        /// </summary>
        /// <param name="dicLevIndex"></param>
        /// <param name="Level"></param>
        /// <param name="lastlev"></param>
        /// <returns></returns>
        public static string GetXh(Dictionary<int, int> dicLevIndex, int Level, int lastlev)
        {
            // dicLevIndex holds one running counter per level and must be kept by the caller
            // across calls. The number is built from its keys in enumeration order, so levels are
            // expected to be added shallowest first. Example: with {1:2, 2:1}, Level 2 gives
            // "2.2"; then Level 1 with lastlev 2 gives "3" and resets level 2 to 0, so the next
            // Level 2 gives "3.1".
            string xh = "";

            if (!dicLevIndex.ContainsKey(Level))
            {
                // A level seen for the first time starts at 0 and is raised to 1 below.
                dicLevIndex.Add(Level, 0);
            }

            var listkey = dicLevIndex.Keys.ToList();
            foreach (var item in listkey)
            {
                if (Level == item)
                {
                    dicLevIndex[item] = dicLevIndex[item] + 1;
                    xh += dicLevIndex[item];
                    // Stops at the requested level, so counters of deeper levels are left out of
                    // the number.
                    break;
                }
                else
                {
                    xh += dicLevIndex[item] + ".";
                }
            }

            // The reset comes after the number is built: returning to a shallower level restarts
            // the numbering of deeper levels at 1.
            if (lastlev > Level)
            {
                var keys = dicLevIndex.Keys.ToList();
                foreach (var item in keys)
                {
                    if (item > Level)
                    {
                        dicLevIndex[item] = 0;
                    }
                }
            }

            return xh;
        }
        /// <summary>
        /// 判断当前对象下是否有这个bh
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool isHasBh(List<QingBiaoData> listdata, QingBiaoData data, string key)
        {
            //判断子集是否有
            if (data.Bh.StartsWith(key))
            {
                return true;
            }
            // After the item itself fails the prefix test, its subtree is checked: the following
            // items deeper than it, up to the first item at its level or shallower.
            var index = listdata.IndexOf(data);
            //层级向下找
            var level = data.Level;
            for (int i = index + 1; i < listdata.Count; i++)
            {
                var item = listdata[i];
                if (item.Level <= level)
                {
                    break;
                }
                //判断bh，如果有返回
                if (item.Bh.StartsWith(key))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获得父节点
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static QingBiaoData GetParent(List<QingBiaoData> listdata, QingBiaoData data)
        {
            //深度优先：先通过level，在通过下一个对象的bh来判断
            var index = listdata.IndexOf(data);
            //上层级
            int level = data == null ? -1 : data.Level;
            //下层
            int lastlevel = -1;
            // Walking backwards, the first item with a smaller Level is the nearest ancestor.
            // Example: levels [1,2,3,2] give item 0 as the parent of the last item. A top-level
            // item gets null.
            for (int i = index - 1; i >= 0; i--)
            {
                var item = listdata[i];
                if (item.Level < level)
                {
                    if (lastlevel == -1 && item.Level < level)
                    {
                        lastlevel = item.Level;
                    }
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 获得子节点，深度优先
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<QingBiaoData> GetChildren(List<QingBiaoData> listdata, QingBiaoData data = null)
        {

            //深度优先：先通过level，在通过下一个对象的bh来判断
            var result = new List<QingBiaoData>();
            // When data is null and the list holds no null entry, IndexOf gives -1, so the scan
            // starts at the head with level -1 and returns the top-level items.
            var index = listdata.IndexOf(data);
            //上层级
            int level = data == null ? -1 : data.Level;
            //下层
            int lastlevel = -1;
            for (int i = index + 1; i < listdata.Count; i++)
            {
                var item = listdata[i];
                if (item.Level <= level)
                {
                    break;
                }

                // Direct children are the items at the level of the first deeper item;
                // grandchildren are skipped. Example: levels [1,2,3,2,1] starting from item 0 give
                // items 1 and 3.
                if (lastlevel == -1 && item.Level > level)
                {
                    lastlevel = item.Level;
                }

                if (item.Level == lastlevel)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// 设置层级关系,深度优先
        /// </summary>
        /// <param name="listdata"></param>
        public static void SetRelation(List<QingBiaoData> listdata, int index = 0)
        {
            // Links Parent and Children by walking forward from listdata[index]. A same-level item
            // replaces the root, a shallower one ends the call, and a deeper one becomes a child
            // of the root. Example: levels [1,1,2] make item 2 a child of item 1. An index past
            // the end links nothing.
            QingBiaoData root = null;
            if (index < 0)
            {
                return;
            }
            //首先遍历
            for (int i = index; i < listdata.Count; i++)
            {
                if (i == index)
                {
                    root = listdata[i];
                    continue;
                }

                //判断相等
                var current = listdata[i];
                if (root.Level == current.Level)
                {
                    root = current;
                    continue;
                }

                //判断root下级的
                if (root.Level > current.Level)
                {
                    return;
                }
                else
                {
                    // The item right after the starting root is always taken as its child, even
                    // when its level is more than one deeper.
                    if (current.Level - root.Level == 1 || i - 1 == index)
                    {
                        root.Children.Add(current);
                        current.Parent = root;
                        continue;
                    }
                    else
                    {
                        // An item two or more levels below the root belongs under the previous
                        // item, so the recursion restarts with that item as root and takes over
                        // the rest of the scan.
                        SetRelation(listdata, i - 1);
                        return;
                    }
                }
            }
        }

        public static string ConvertToFl(string str)
        {
            double dStr = ConvertToDouble(str, 0);
            // Text that does not parse becomes 0, so it also returns an empty string. Example:
            // "12.50" gives 12.5 and returns "12.5".
            if (dStr == 100 || dStr == 0)
            {
                return "";
            }
            else
            {
                return TrimDouble(dStr.ToString());
            }
        }
        public static string ConvertToJe(string str)
        {
            double dStr = ConvertToDouble(str, 0);
            // Like ConvertToFl, but only zero or text that does not parse is blanked; 100 is kept.
            if (dStr == 0)
            {
                return "";
            }
            else
            {
                return TrimDouble(dStr.ToString());
            }
        }

        public static double ConvertToDouble(string str, double defaultValue)
        {
            double result = 0;
            if (!double.TryParse(str, out result))
            {
                return defaultValue;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// 去掉小数点后多余的0
        /// </summary>
        public static string TrimDouble(object Value)
        {
            // Trimming only when a dot is present keeps whole numbers intact: "100" stays "100",
            // while "3.000" becomes "3." and then "3".
            if (Value.ToString().IndexOf(".") != -1)
            {
                return Value.ToString().TrimEnd('0').TrimEnd('.');
            }
            return Value.ToString();
        }

        /// <summary>
        /// Example: 2.345 rounded to 2 decimals gives 2.35, and -2.5 rounded to 0 decimals gives
        /// -3.
        /// </summary>
        public static decimal MathRound(decimal value, int decimals)
        {
            /*  参数四舍五入模式，默认值：银行家舍入0.5吧舍入到最邻近的偶数
                ToEven,  0.5永远舍入为偶数
                AwayFromZero, //0.5 不管哪个方向都舍入
                ToZero,  //0.5向下舍入
                ToNegativeInfinity  //向下取整
                ToPositiveInfinity  //向上取整
             * */
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }
        public static decimal ConvertToDecimal(string value)
        {
            // An empty string is passed on as "0", while null reaches MathEx.Parse unchanged.
            return MathEx.Parse(value == "" ? "0" : value);
        }

        public static string MoneyChange(decimal value)
        {
            // The custom decimal format puts unit letters between the digits, and the inner regex
            // removes zeros that add nothing. The outer Regex.Replace then swaps each remaining
            // character, one for one, for the lookup-string character at the index given by its
            // code minus the code of '-'.
            return Regex.Replace(
                     Regex.Replace(value.ToString("#L#E#D#C#K#E#D#C#J#E#D#C#I#E#D#C#H#E#D#C#G#E#D#C#F#E#D#C#.0B0A"),
                         @"((?<=-|^)[^1-9]*)|((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\.]|$))))|((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\.]|$))))",
                         "${b}${z}"),
                     ".",
                     m => "负元空零壹贰叁肆伍陆柒捌玖空空空空空空空分角拾佰仟万亿兆京垓秭穰"[m.Value[0] - '-'].ToString());

            //①处代码对各层位进行累权与大写转换，得到“壹贰叁肆伍陆柒捌零零零零零零零角伍分负负”这样一种形式的数字。
            //②处代码通过删除无实质内容的“零”，生成另一种字串“壹贰叁肆伍陆柒捌零零零角伍分负”（删除“负负”左边的“零”）。
            //这样每个位字符均由一个字母和一个数字组成，第一个字母表示数值，第二个数字表示单位。
            //此时通过“.”匹配被调用方法来进一步替换（其中y为数字位权）。
            //①((?<=-|^)[^1-9]*)  将开头的0替换为空。
            //②((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\.]|$))))
            //   找到0开头的分支，允许后面最多有0-E的单位。如果紧跟[1-9]的数字，则替换为零不为空。
            //   如果小数点和结束位，删除前面的‘0’
            //③((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\.]|$))))
            //   找到大写单位且是0开头的分支，允许后面最多有0-L的单位，如果紧跟[1-9]的数字，则替换为零不为空。
            //   如果紧跟小数点和结束位，删除前面的‘0’

        }
    }
}
