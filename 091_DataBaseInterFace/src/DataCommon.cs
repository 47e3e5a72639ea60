/*
 * Computes values and lists from the QingBiaoData, Dwgc and XmData model using expression strings.
 * Flat lists get their Parent and Children links from SetRelation, which GetAllChildren,
 * GetAllParent and GetAllParentKey then walk. Filters, calculations and key lookups are compiled
 * as System.Linq.Dynamic lambdas and cached per instance in the dictionaries at the end of the
 * class. GetDwgcSum, GetChildrenSum and GetXmValue split comma-separated parameter strings, fetch
 * items through GetDataList_Lambda or GetDataList, and add up GetPropValue or GetGcValue per item.
 * Conversion failures from Str2Decimal are rethrown; other errors are logged and returned as
 * int.MinValue.
 */
using DataBaseInterFace.Model;
using System.Linq.Dynamic;
using System.Collections.Generic;
using System.Linq;
using System;

namespace DataBaseInterFace
{
    public partial class DataCommon
    {
        /// <summary>
        /// Optional logger. Every use checks it for null first, so leaving it unset turns logging
        /// off without changing results or exceptions.
        /// </summary>
        public ClassLog Log;
        /// <summary>
        /// Parses text as a decimal using the current culture. Text containing 'E' or 'e' is parsed
        /// with NumberStyles.Float, so "1.5E3" gives 1500, which the default style would reject.
        /// strData must not be null. On failure it logs, when a logger exists, and throws an
        /// Exception whose message carries the conversion-failure marker that GetXmValue and
        /// GetPropValue look for before rethrowing.
        /// </summary>
        public decimal Str2Decimal(string strData)
        {
            decimal data = 0.0M;
           bool flag=false;
            if (strData.Contains("E") || strData.Contains("e"))
            {
                flag= decimal.TryParse(strData, System.Globalization.NumberStyles.Float, null, out data);
            }
            else
            {
                flag = decimal.TryParse(strData, out data);
            }
            if (!flag)
            {
                if (Log != null)
                {
                    Log.WriteLog("数值转化失败log：" + strData);
                }
                throw new Exception("数值转化失败:" + strData);
            }
            return data;
        }
        /// <summary>
        /// Links a flat list, in depth-first order, into a tree using each item's Level. It
        /// recurses for every deeper run and returns the index of the last item in the subtree
        /// begun at index, or -1 when index is out of range. With levels [1,2,2,1,2], item1 becomes
        /// item0's child. The recursive call adds item2 under item0, stops at item3 and returns 2.
        /// Item3 becomes a top-level sibling with a null Parent, item4 becomes its child, and the
        /// result is 4.
        /// </summary>
        public static int SetRelation(List<QingBiaoData> listdata, int index = 0)
        {
            QingBiaoData allParent = null;
            if (index < 0 || index > listdata.Count - 1)
            {
                return -1;
            }
            //1.设置根节点
            if (index == 0)
            {
                // Links are cleared only in the top-level call, and only for FenBu entries; items
                // of other data types keep the Parent and Children they already had.
                foreach (QingBiaoData data in listdata)
                {
                    if (data.DataType == EnumDataType.FenBu)
                    {
                        data.Parent = null;
                        data.Children.Clear();
                    }
                }
            }
            // allParent tracks the newest item at this recursion's level. A same-level item
            // replaces it, so later deeper items attach to the newest sibling.
            allParent = listdata[index];
            for (int i = index + 1; i < listdata.Count; i++)
            {
                //1.当前节点  与 查找到的节点  同辈      然后 pr构造关系 ，然后 p临时变量指向到下一个节点
                if (allParent.Level == listdata[i].Level)
                {
                    // A sibling inherits the current item's parent. At top level that parent is
                    // null, so the item is not recorded in any Children list.
                    listdata[i].Parent = allParent.Parent;
                    if (allParent.Parent != null)
                        allParent.Parent.Children.Add(listdata[i]);
                    allParent = listdata[i];
                }

                //2.  当do节点比 查找到的节点的父辈份还大的。  按 父辈份构造关系
                else if (allParent.Level < listdata[i].Level)
                {
                    allParent.Children.Add(listdata[i]);
                    listdata[i].Parent = allParent;
                    // The recursive call consumes the whole deeper run and returns its last index,
                    // so the loop's i++ resumes at the first item not yet linked.
                    i = SetRelation(listdata, i);
                }

                //3.当       do节点的父辈分 =   查找节点较大的父亲，按父亲的父亲（爷爷） 构造关系
                else
                {
                    // A shallower level ends this subtree. Returning i - 1 hands that item back to
                    // the caller, whose loop increments to i and compares it with its own
                    // allParent.
                    return i - 1;
                }
            }

            // Reaching the end means every remaining item belonged to this subtree.
            return listdata.Count - 1;
        }
        /// <summary>
        /// 单位工程 设置父子关系
        /// </summary>
        /// <param name="listdwgc"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static  int SetRelation(List<Dwgc> listdwgc, int index = 0)
        {
            // Uses the same Level-driven linking as the QingBiaoData overload. Here the top-level
            // call clears Parent and Children on every Dwgc before linking, not just on one kind.
            Dwgc allParent = null;
            if (index < 0 || index > listdwgc.Count - 1)
            {
                return -1;
            }
            //1.设置根节点
            if (index == 0)
            {
                foreach (Dwgc data in listdwgc)
                {
                    data.Parent = null;
                    data.Children.Clear();
                }
            }
            allParent = listdwgc[index];
            for (int i = index + 1; i < listdwgc.Count; i++)
            {
                //1.当前节点  与 查找到的节点  同辈      然后 pr构造关系 ，然后 p临时变量指向到下一个节点
                if (allParent.Level == listdwgc[i].Level)
                {
                    listdwgc[i].Parent = allParent.Parent;
                    if (allParent.Parent != null)
                        allParent.Parent.Children.Add(listdwgc[i]);
                    allParent = listdwgc[i];
                }

                //2.  当do节点比 查找到的节点的父辈份还大的。  按 父辈份构造关系
                else if (allParent.Level < listdwgc[i].Level)
                {
                    allParent.Children.Add(listdwgc[i]);
                    listdwgc[i].Parent = allParent;
                    i = SetRelation(listdwgc, i);
                }

                //3.当       do节点的父辈分 =   查找节点较大的父亲，按父亲的父亲（爷爷） 构造关系
                else
                {
                    return i - 1;
                }
            }

            return listdwgc.Count - 1;
        }
        public List<QingBiaoData> GetDataList(Dwgc gc, string datetp, string filterProp, string value)
        {
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), datetp);
            return GetDataList_Lambda(gc,dt,filterProp,value);
        }
        /// <summary>
        /// Joins the values with '|' so that GetFilterFun can split them back into separate
        /// expression parameters. A null list becomes an empty string, which GetFilterFun treats as
        /// no parameters.
        /// </summary>
        public List<QingBiaoData> GetDataList(Dwgc gc, EnumDataType dt, string filterProp, List<string> filterValues)
        {
            string filterValue = "";
            if (filterValues != null)
            {
                filterValue = string.Join("|", filterValues);
            }
            return GetDataList_Lambda(gc, dt, filterProp, filterValue);
        }

        /// <summary>
        /// Works on an in-memory list instead of a Dwgc. It keeps only items of the given type,
        /// then applies the compiled filter. A non-empty filterProp needs a non-null filterValues,
        /// because the join below has no null check.
        /// </summary>
        public List<QingBiaoData> GetDataList(List<QingBiaoData> children, EnumDataType dt, string filterProp, List<string> filterValues)
        {
            List<QingBiaoData> result = null;
            //1.预处理datatype
            var list = from s in children
                       where s.DataType == dt
                       select s;

            //2.过滤属性
            if (string.IsNullOrEmpty(filterProp))
            {
                result = list.ToList();
            }
            else
            {
                string filterValue = string.Join("|", filterValues);
                var fun = GetFilterFun(filterProp, filterValue);
                // The filter delegate is fetched once from the cache and reused for every item.
                result = list.Where(s => { return fun.Invoke(s); }).ToList();
            }

            //3.返回结果
            return result;
        }


        //获取计算项目的表达式计算  filterKey 为 属性键+逻辑+ds关键字+sz关键字
        public decimal GetXmValue(XmData xm, string filter)
        {
            // filter has four comma-separated parts: the source, a filter expression,
            // colon-separated filter values and the value property. For example, "Gc,,3,Key" sums
            // GetGcValue(gc, "Key") over each gGcList entry whose Lb prints as "3". The third part
            // is compared whole for Gc and split on ':' only for Qtxx.
            try
            {
                decimal result = 0.0M;
                string[] valueinfo = filter.Split(',');
                EnumDataType CString = EnumDataType.Null;
                // Splitting happens before the switch. A filter with fewer than three parts throws
                // here, lands in the catch and returns int.MinValue.
                var valueslist = valueinfo[2].Split(':').ToList();
                switch (valueinfo[0])
                {
                    case "Ztbxx":
                        // Ztbxx is a single item, so its value is read directly with no filtering
                        // or summing.
                        result = GetPropValue(xm.Ztbxx, valueinfo[3]);
                        break;
                    case "Qtxx":
                        // Qtxx entries are first narrowed to DataType EnumDataType.Null. The
                        // filter expression is then applied with the colon-separated values as its
                        // parameters.
                        var list = GetDataList(xm.QtxxList, CString, valueinfo[1], valueslist);
                        foreach (QingBiaoData d in list)
                        {
                            result += GetPropValue(d, valueinfo[3]);
                        }
                        break;
                    case "Gc":
                        var list2 = xm.gGcList.Where(s => { return s.Lb.ToString() == valueinfo[2]; }).ToList();
                        foreach (Dwgc gc in list2)
                        {
                            result += GetGcValue(gc, valueinfo[3]);
                        }
                        break;
                    // Xmxx and unknown sources leave the result at zero.
                    case "Xmxx":
                        break;
                    default:
                        break;

                }
                return result;
            }catch(Exception exnn)
            {
                // Conversion failures from Str2Decimal propagate to the caller. Any other error is
                // logged with the filter string and reported as int.MinValue, which callers have
                // to tell apart from a real sum.
                if (Log != null)
                {
                    Log.MethodLog(new string[] { filter});
                    Log.WriteLog(exnn);
                }
                if (exnn.Message.Contains("数值转化失败"))
                { throw exnn; }
                if(exnn.Message.Contains("数值转化失败"))
                { throw exnn; }
                return int.MinValue;
            }
        }
        //单位工程
        public decimal GetGcValue(Dwgc gc,string prop)
        {
            // Reads a Dwgc dictionary entry as a decimal through Str2Decimal. A missing key is
            // logged by name before the lookup is attempted.
            if(!gc.DicData.ContainsKey(prop))
            {
                if(Log!=null)
                {
                    Log.MethodLog(new string[] { prop });
                }
            }
            return Str2Decimal(gc.DicData[prop]);
        }
        /// <summary>
        /// Resolves prop against one item in three ways. Text containing *, +, - or / is compiled
        /// as a decimal expression such as "Sl*Dj". A name matching a public QingBiaoData property
        /// is compiled the same way. Otherwise known paths like "ClRef.Dj" are read directly, and
        /// anything else is parsed from DicData. Conversion failures are rethrown; other errors are
        /// logged and returned as int.MinValue.
        /// </summary>
        public decimal GetPropValue(QingBiaoData data, string prop)
        {
            try
            {
                decimal result = 0;             
                if (prop.Any(s => { return s=='*' || s=='+' || s=='-' || s=='/'; }))
                {
                    result = GetCalFun(prop).Invoke(data);
                    return result;
                }                           
                // GetProperty matches only plain property names, so dotted paths like "ClRef.Dj"
                // fall through to the switch.
                if (typeof(QingBiaoData).GetProperty(prop) != null)
                {
                    result = GetCalFun(prop).Invoke(data);
                    return result;
                }
                switch (prop)
                {
                    case "ClRef.Dj":
                        result = data.ClRef.Dj;
                        break;
                    case "ClRef.Dej":
                        result = data.ClRef.Dej;
                        break;
                    case "Dj":
                        result = data.Dj;
                        break;
                    case "Sl":
                        result = data.Sl;
                        break;
                    case "Js":
                        result = data.Js;
                        break;
                    case "Fl":
                        result = data.Fl;
                        break;
                    case "Hj":
                        result = data.Hj;
                        break;
                    case "Dehj":
                        result = data.Dehj;
                        break;
                    case "ZbFl":
                        result = data.ZbFl;
                        break;
                    default:
                        // Any other name is taken as a DicData key whose text must parse as a
                        // number.
                        result = Str2Decimal(data.DicData[prop]);
                        break;
                }
                return result;
            }
            catch (Exception exn)
            {
                if (Log != null)
                {
                    Log.MethodLog(new string[] { prop });
                    Log.WriteLog(exn);
                }
                if (exn.Message.Contains("数值转化失败"))
                { throw exn; }
                if (exn.Message.Contains("数值转化失败"))
                { throw exn; }
                return int.MinValue;
            }
        }

        /// <summary>
        /// para uses the four-part format of GetXmValue, but its first part is an EnumDataType
        /// name. For Gc, parts two and three are a Dwgc string expression and its parameters. For
        /// other types, matching items are filtered, optionally filtered again by the parameterless
        /// filter, their prop values summed, and the items appended to curDataList when one is
        /// given. For example, "QingDan,,x,Hj" sums Hj over all QingDan rows, because an empty
        /// filter skips filtering.
        /// </summary>
        public decimal GetDwgcSum(Dwgc gc, string para, List<QingBiaoData> curDataList = null, string filter = null)
        {
            string[] paraValueInfo = para.Split(',');
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), paraValueInfo[0]);
           
            if(dt==EnumDataType.Gc)
            {
                string val = GetKeyString(gc,paraValueInfo[1],paraValueInfo[2]);
                decimal data = decimal.Zero;
                // TryParse leaves data at zero on failure, so unparsable text yields 0 here
                // instead of throwing. It uses the default number style, so exponent text is not
                // accepted, unlike in Str2Decimal.
                decimal.TryParse(val, out data);
                return data;
            }

            List<string> filterValues = paraValueInfo[2].Split(':').ToList();
            List<QingBiaoData> children = GetDataList(gc, dt, paraValueInfo[1], filterValues);
            if (filter != null)
            {
                var fun = GetFilterFun(filter, null);
                children = children.Where(s => { return fun.Invoke(s); }).ToList();
            }
            decimal sj = 0;
            foreach (QingBiaoData data in children)
            {
                sj += GetPropValue(data, paraValueInfo[3]);
            }
            if(curDataList != null)
            {curDataList.AddRange(children); }           
            return sj;
        }
        /// <summary>
        /// Uses the same parameter format as GetDwgcSum, but over qbdata's direct Children only.
        /// There is no Gc branch and no second filter.
        /// </summary>
        public decimal GetChildrenSum(QingBiaoData qbdata, string para)
        {
            string[] paraValueInfo = para.Split(',');
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), paraValueInfo[0]);
            List<string> filterValues = paraValueInfo[2].Split(':').ToList();
            List<QingBiaoData> children = GetDataList(qbdata.Children, dt, paraValueInfo[1], filterValues);
            decimal sj = 0;
            foreach (QingBiaoData data in children)
            {
                sj += GetPropValue(data, paraValueInfo[3]);
            }
            return sj;
        }


        public Func<Dwgc,bool> GetDwgcFilterFun(string filterStr,string paraStr)
        {
            string key = filterStr + paraStr;
            if (!dwgcFilterFun.ContainsKey(key))
            {
                string[] values = null;
                if (!string.IsNullOrEmpty(paraStr))
                {
                    values = paraStr.Split(new char[] { '|', ':' });
                }
                var fun=System.Linq.Dynamic.DynamicExpression.ParseLambda<Dwgc,bool>(filterStr, values).Compile();
                dwgcFilterFun.Add(key, fun);             
            }
            return dwgcFilterFun[key];
        }
        /// <summary>
        /// Applies the same compile-and-cache scheme to QingBiaoData predicates. Every list query
        /// in the class filters through this method.
        /// </summary>
        public Func<QingBiaoData, bool> GetFilterFun(string filterStr, string paraStr)
        {
            string key =filterStr + paraStr;
            if (!dicFilterFun.ContainsKey(key))
            {
                string[] values = null;                
                if (!string.IsNullOrEmpty(paraStr))
                {
                    values = paraStr.Split(new char[] { '|', ':' });
                }
                var fun=System.Linq.Dynamic.DynamicExpression.ParseLambda<QingBiaoData,bool>(filterStr, values).Compile();
                dicFilterFun.Add(key, fun);             
            }
            return dicFilterFun[key];
        }

        /// <summary>
        /// Compiles and caches a decimal-valued Dwgc expression, keyed by expression plus
        /// parameters. GetKeyDecimal_Lambda reads through it.
        /// </summary>
        private Func<Dwgc,decimal> GetDwgcCalFun(string propStr, string paraStr = null)
        {
            string key = propStr + paraStr;
            if (!dicDwgcCalFun.ContainsKey(key))
            {
                string[] values = null;
                if (!string.IsNullOrEmpty(paraStr))
                {
                    values = paraStr.Split(new char[] { '|', ':' });
                }

                var fun = System.Linq.Dynamic.DynamicExpression.ParseLambda<Dwgc,decimal>(propStr, values).Compile();
                dicDwgcCalFun.Add(key, fun);
            }
            return dicDwgcCalFun[key];
        }

        /// <summary>
        /// Caches decimal-valued QingBiaoData expressions for GetPropValue and
        /// GetKeyDecimal_Lambda. A null and an empty paraStr share one key, and both compile with
        /// no parameters.
        /// </summary>
        private Func<QingBiaoData,decimal> GetCalFun(string propStr, string paraStr = null)
        {
            string key = propStr + paraStr;
            if (!dicCalFun.ContainsKey(key))
            {
                string[] values = null;
                if (!string.IsNullOrEmpty(paraStr))
                {
                    values = paraStr.Split(new char[] { '|', ':' });
                }

                var fun = System.Linq.Dynamic.DynamicExpression.ParseLambda<QingBiaoData,decimal>(propStr, values).Compile();
                dicCalFun.Add(key, fun);
            }
            return dicCalFun[key];
        }

        /// <summary>
        /// Compiles and caches string-valued XmData expressions for GetKeyString(XmData).
        /// </summary>
        private Func<XmData, string> GetStrFun_Xm(string propStr, string paraStr)
        {
            string key = propStr + paraStr;
            if (!xmStrFun.ContainsKey(key))
            {
                string[] values = null;
                if (!string.IsNullOrEmpty(paraStr))
                {
                    values = paraStr.Split(new char[] { '|', ':' });
                }
                var fun=System.Linq.Dynamic.DynamicExpression.ParseLambda<XmData,string>(propStr, values).Compile();
               xmStrFun.Add(key, fun);
            }
            return  xmStrFun[key];
        }


        /// <summary>
        /// Compiles and caches string-valued Dwgc expressions. The Gc branch of GetDwgcSum reads
        /// its text through this method.
        /// </summary>
        public Func<Dwgc,string> GetStrFun_Dwgc(string propStr, string paraStr)
        {
            string key = propStr + paraStr;
            if (!dwgcStrFun.ContainsKey(key))
            {
                string[] values = null;
                if (!string.IsNullOrEmpty(paraStr))
                {
                    values = paraStr.Split(new char[] { '|', ':' });
                }
                var fun= System.Linq.Dynamic.DynamicExpression.ParseLambda<Dwgc,string>(propStr, values).Compile();
                dwgcStrFun.Add(key, fun);
            }
            return  dwgcStrFun[key];
        }

        /// <summary>
        /// Compiles and caches string-valued QingBiaoData expressions. GetKeyString uses it when
        /// the key contains '+' or parameters are given.
        /// </summary>
        public Func<QingBiaoData, string> GetStrFun(string propStr, string paraStr)
        {
            string key = propStr + paraStr;
            if (!dicStrFun.ContainsKey(key))
            {
                string[] values = null;
                if (!string.IsNullOrEmpty(paraStr))
                {
                    values = paraStr.Split(new char[] { '|', ':' });
                }
                var fun=System.Linq.Dynamic.DynamicExpression.ParseLambda<QingBiaoData,string>(propStr, values).Compile();
                dicStrFun.Add(key, fun);
            }
            return  dicStrFun[key];
        }

        /// <summary>
        /// Compiles a parameterless expression that yields a list of items from one item; the cache
        /// key is the expression alone. GetChildList_Lambda uses it for every child-list name other
        /// than "AllChildren".
        /// </summary>
        public Func<QingBiaoData, List<QingBiaoData>> GetChildFun(string propStr)
        {
            string key = propStr;
            if (!dicChildFun.ContainsKey(key))
            {
                var fun = System.Linq.Dynamic.DynamicExpression.ParseLambda<QingBiaoData,List<QingBiaoData>>(propStr).Compile();
               
                dicChildFun.Add(key, fun);
            }
            return  dicChildFun[key];
        }

        /// <summary>
        /// Compiles and caches object-valued Dwgc expressions. GetDataList_ListName uses them both
        /// to fetch a source list by name and to compute filter parameters.
        /// </summary>
        public Func<Dwgc, Object> GetDwgcObject(string propStr, string paraStr = null)
        {
            string key = propStr + paraStr;
            if (!dwgcObjFun.ContainsKey(key))
            {
                string[] values = null;
                if (!string.IsNullOrEmpty(paraStr))
                {
                    values = paraStr.Split(new char[] { '|', ':' });
                }
                var fun= System.Linq.Dynamic.DynamicExpression.ParseLambda<Dwgc,object>(propStr, values).Compile();
                dwgcObjFun.Add(key, fun);
            }
            return dwgcObjFun[key];
        }
        /// <summary>
        /// Returns a text value for one item; the "AllParent." form needs a '+' after the ancestor
        /// key. For "AllParent.Bm+Mc", the item's own Mc value is taken and each ancestor's Bm is
        /// prepended with '~'. So a parent "0102" and a grandparent "01" over "abc" give
        /// "01~0102~abc". Keys containing '+', or any key given parameters, are compiled as
        /// expressions. A plain key is a DicData lookup, and a missing key gives null.
        /// </summary>
        public string GetKeyString(QingBiaoData data, string key,string parastr=null)
        {
            if(key.StartsWith("AllParent."))
            {
                // "AllParent." is 10 characters long, so this substring runs from just after it up
                // to the '+'.
                string allparentstr = key.Substring(10, key.IndexOf("+") - 10);
                string keystr = key.Substring(key.IndexOf("+") + 1);
                if (!data.DicData.ContainsKey(keystr))
                {
                    return null;
                }
                string result = data.DicData[keystr];
                GetAllParentKey(data, allparentstr, ref result);
                return result;
            }
            if (key.Contains("+") || parastr!=null)
            {
                return GetStrFun(key, parastr).Invoke(data);
            }
            else
            {
                if (!data.DicData.ContainsKey(key))
                {
                    return null;
                }
                return data.DicData[key];
            }
        }
        /// <summary>
        /// Walks upward recursively, prepending each ancestor's value. It stops at the root or at
        /// the first ancestor without the key, so values above such a gap are not included.
        /// </summary>
        public void  GetAllParentKey(QingBiaoData data, string key,ref string result)
        {
            if (data.Parent == null)
            {   
                return;
            }
            if (!data.Parent.DicData.ContainsKey(key))
            {
                return;
            }
            result =data.Parent.DicData[key] +"~"+ result;           
            GetAllParentKey(data.Parent,key, ref result);
        }
        /// <summary>
        /// This overload has no plain-key shortcut; every key is compiled as a Dwgc expression.
        /// </summary>
        public string GetKeyString(Dwgc data, string key, string parastr = null)
        {
            return GetStrFun_Dwgc(key, parastr).Invoke(data);
        }
        public string GetKeyString(XmData data, string key, string parastr = null)
        {
            return GetStrFun_Xm(key, parastr).Invoke(data);
        }

        /// <summary>
        /// Picks the source list for the data type from the Dwgc, then applies the optional filter.
        /// Most cases select by DataType from ListFbfx, ListCsxm or ListQtxmEx. Others gather
        /// nested items; De, for instance, collects the De children of QingDan rows in ListFbfx and
        /// of Cslb 2 QingDan rows in ListCsxm. Null and unlisted types yield an empty list.
        /// </summary>
        public List<QingBiaoData> GetDataList_Lambda(Dwgc gc, EnumDataType dt, string filterStr, string paraStr = null)
        {
            List<QingBiaoData> result = new List<QingBiaoData>();

            switch (dt)
            {
                case EnumDataType.FenBu:
                    result = (from s in gc.ListFbfx where s.DataType == dt select s).ToList();
                    break;
                case EnumDataType.QingDan:
                    result = (from s in gc.ListFbfx where s.DataType == dt select s).ToList();
                    break;
                case EnumDataType.Cs:
                    result = (from s in gc.ListCsxm where s.DataType == dt select s).ToList();
                    break;
                case EnumDataType.Cs2:
                    // Cs2 returns the QingDan rows of ListCsxm, not items whose own type is Cs2.
                    result = (from s in gc.ListCsxm where s.DataType == EnumDataType.QingDan select s).ToList();
                    break;
                case EnumDataType.Aqwmf:
                    List<QingBiaoData> lstdata = new List<QingBiaoData>();
                    // Aqwmf entries can be Cslb 1 rows themselves or sit one level below them.
                    // Each such row and its direct children are pooled before selecting by type.
                    foreach (QingBiaoData data in (from s in gc.ListCsxm where s.Cslb == 1 select s))
                    {
                        lstdata.Add(data);
                        lstdata.AddRange(data.Children);
                    }
                    result = (from s in lstdata where s.DataType == EnumDataType.Aqwmf select s).ToList();
                    break;
                case EnumDataType.De:
                    var lstDe = (from s in gc.ListFbfx where s.DataType == EnumDataType.QingDan select s).ToList();
                    var sds = from s in gc.ListCsxm where s.Cslb == 2 && s.DataType == EnumDataType.QingDan select s;
                    lstDe.AddRange(sds);
                    result = new List<QingBiaoData>();
                    foreach(var datat in lstDe)
                    {                      
                        result.AddRange(from s in datat.Children where s.DataType ==EnumDataType.De select s);
                    }
                    
                    break;
                case EnumDataType.DeRcj:
                    result = new List<QingBiaoData>();
                    // Union merges both lists and drops duplicates by the item type's equality, so
                    // a row present in both is visited once. Every child of each QingDan row
                    // contributes its whole ListRcj.
                    var AllQingdan = from s in gc.ListFbfx.Union(gc.ListCsxm) where s.DataType == EnumDataType.QingDan select s;
                    foreach (QingBiaoData qdata in AllQingdan)
                    {
                        foreach (QingBiaoData de in qdata.Children)
                        {
                            result.AddRange(de.ListRcj);
                        }
                    }
                    break;

                case EnumDataType.DeQuFeiMx:
                    result = new List<QingBiaoData>();
                    foreach (QingBiaoData qdata in gc.ListFbfx.Union(gc.ListCsxm).Where(s => { return s.DataType == EnumDataType.QingDan; }))
                    {
                        foreach (QingBiaoData de in qdata.Children)
                        {
                            // From each child, only OtherChildren entries of type DeQuFeiMx are
                            // taken.
                            result.AddRange(from s in de.OtherChildren where s.DataType == EnumDataType.DeQuFeiMx select s);
                        }
                    }
                    break;

                case EnumDataType.Rcjhz:
                    result = new List<QingBiaoData>();
                    result.AddRange(gc.ListRcjhzMx);
                    break;
                case EnumDataType.Pbzc:
                    // Pbzc is the direct Children of every ListRcjhzMx entry, taken without a type
                    // check before the optional filter.
                    result = new List<QingBiaoData>();
                    foreach(var daata in gc.ListRcjhzMx)
                    {
                        result.AddRange(daata.Children);
                    }
                    break;
                case EnumDataType.Qtxm:
                    result = (from s in gc.ListQtxm where s.DataType == dt select s).ToList();
                    break;
                case EnumDataType.Zlje:
                case EnumDataType.Zygczg:
                  
                    result = (from s in gc.ListQtxmEx where s.DataType == dt select s).ToList();                   
                    break;
                case EnumDataType.Clzg:
                case EnumDataType.Tsxmzg:
                case EnumDataType.Jrg:
                case EnumDataType.Cgbgf:
                case EnumDataType.Qtjysyf:
                case EnumDataType.Zcbfwf:
                case EnumDataType.QtxmQtfy:
                case EnumDataType.FaBaoRenCl:
                case EnumDataType.ChengBaoRenZsCl:
                case EnumDataType.ChengBaoRenCeCl:
                case EnumDataType.Pscl:
                    result = (from s in gc.ListQtxmEx where s.DataType == dt select s).ToList();
                    break;
               case EnumDataType.ZjxmjdkzffjMx:
                    result = (from s in gc.ListQtxmEx where s.DataType == dt select s).ToList();
                    break;
                case EnumDataType.Dwhz:
                    // ToList copies, so later filtering of the result never changes the Dwgc's own
                    // list.
                    result = gc.ListDwhz.ToList();
                    break;
                case EnumDataType.JrgMx:
                    {
                        var clzgs = from s in gc.ListQtxmEx where s.DataType == EnumDataType.Jrg select s;
                        result = new List<QingBiaoData>();
                        foreach (QingBiaoData clzg in clzgs)
                        {
                            result.AddRange(clzg.Children);
                        }
                    }                
                    break;
                case EnumDataType.Gfsj:
                    result = gc.ListGfsj.ToList();
                    break;
                case EnumDataType.GfsjEx:
                    result = (from s in gc.ListGfsj where s.DataType == dt select s).ToList();
                    break;
                case EnumDataType.Jjcx:
                    result = gc.ListJjcx.ToList();
                    break;
                case EnumDataType.JjcxMx:
                    {
                        List<QingBiaoData> cxs = gc.ListJjcx.ToList();
                        result = new List<QingBiaoData>();
                        foreach (QingBiaoData cx in cxs)
                        {
                            result.AddRange(cx.Children);
                        }
                    }
                    break;
                case EnumDataType.QdRcj:
                    {
                        var lsts = from s in gc.ListFbfx.Union(gc.ListCsxm) where s.DataType == EnumDataType.QingDan select s;
                        result = new List<QingBiaoData>();
                        foreach (QingBiaoData clzg in lsts)
                        {
                            result.AddRange(clzg.ListRcj);
                        }
                    }
                    break;
                case EnumDataType.Null:
                default:
                    break;
            }
            if (result != null)
            {

                Func<QingBiaoData, bool> fun = null;
                if (string.IsNullOrEmpty(filterStr))
                {
                    // A copy is made even when there is no filter.
                    result = result.ToList();
                }
                else
                {
                    fun = GetFilterFun(filterStr, paraStr);
                    result = result.Where(s => { return fun.Invoke(s); }).ToList();
                }

            }
            return result;
        }

        /// <summary>
        /// Selects children of pData in one of two ways. "AllChildren" means every descendant in
        /// preorder; any other name is a compiled list expression. The optional filter is then
        /// applied with paraStr as its parameters. Each branch returns a fresh list, so callers can
        /// change it without touching pData.
        /// </summary>
        public List<QingBiaoData> GetChildList_Lambda(QingBiaoData pData, string childrenName, string filterStr, string paraStr = null)
        {
            List<QingBiaoData> result = null;
            string[] paras = null;
            if (!string.IsNullOrEmpty(paraStr))
            {
                paras = paraStr.Split(new char[] { '|' });
            }
            List<QingBiaoData> containMe = new List<QingBiaoData>();
            if (childrenName == "AllChildren")
            {
                GetAllChildren(pData, ref containMe);
            }
            else
            {
                containMe = GetChildFun(childrenName).Invoke(pData);
            }
            if (string.IsNullOrEmpty(filterStr))
            {
                result = containMe.ToList();
            }
            else
            {
                
                Func<QingBiaoData, bool> fun = GetFilterFun(filterStr, paraStr);
                result = containMe.Where(s => { return fun.Invoke(s); }).ToList();
            }
            return result;
        }

        /// <summary>
        /// Appends descendants depth-first in preorder, each child followed directly by its own
        /// descendants. The target list must be non-null and qbdata.Children must exist; nested
        /// child lists that are null or empty are skipped.
        /// </summary>
        public void GetAllChildren(QingBiaoData qbdata, ref List<QingBiaoData> AllChildren)
        {
            foreach (QingBiaoData data in qbdata.Children)
            {               
                AllChildren.Add(data);
                if (data.Children != null && data.Children.Count > 0)
                {
                    GetAllChildren(data, ref AllChildren);
                }
            }
        }
        /// <summary>
        /// Appends ancestors nearest first, ending with the root; a root item adds nothing.
        /// </summary>
        public void GetAllParent(QingBiaoData qbdata, ref List<QingBiaoData> AllParent)
        {
            if (qbdata.Parent != null)
            {
                AllParent.Add(qbdata.Parent);
                GetAllParent(qbdata.Parent, ref AllParent);
            }
        }


        /// <summary>
        /// An EnumDataType name that does not start with "List" is delegated to GetDataList, where
        /// paraStr becomes the parameter string and secpara is unused. Any other name is compiled
        /// as a Dwgc expression and cast to a list. In that path, parameters starting with '*' are
        /// replaced by evaluating the rest as a Dwgc expression with secpara. For "a|*Expr", "a" is
        /// kept and the second parameter becomes Expr's value as text.
        /// </summary>
        public List<QingBiaoData> GetDataList_ListName(Dwgc gc, string ListName, string filterStr, string paraStr = null,string secpara=null)
        {
            List<QingBiaoData> result = null;
            if (!ListName.StartsWith("List"))
            {
                EnumDataType dt = EnumDataType.Null;
                if (Enum.TryParse(ListName, out dt))
                {
                    return GetDataList(gc,ListName,filterStr,paraStr);
                }
            }
     
            result = null;
            string[] oldParaValues1 = null;
            List<QingBiaoData> sourceList = GetDwgcObject(ListName).Invoke(gc) as List<QingBiaoData>;
            
            // An empty source skips compiling the filter altogether.
            if (string.IsNullOrEmpty(filterStr)||sourceList.Count==0)
            {
                result = sourceList.ToList();
            }
            else
            {
                //1.查找参数的
                if (!string.IsNullOrEmpty(paraStr))
                {
                    string[] para = paraStr.Split(new char[] { '|' });
                    List<string> keys = new List<string>();
                    for (int i = 0; i < para.Count(); i++)
                    {
                        if (para[i].StartsWith("*"))
                            
                        {
                            string pars = para[i].Substring(1);                          
                            var fun1 = GetDwgcObject(pars, secpara);
                            // Evaluated values are converted to text and rejoined with '|'.
                            // GetFilterFun splits on both '|' and ':', so a value containing ':'
                            // becomes several parameters.
                            para[i] = fun1.Invoke(gc).ToString();
                        }
                    }  
                    paraStr=string.Join("|", para);        
                }
                var fun = GetFilterFun(filterStr, paraStr);
                result = sourceList.Where(s => { return fun.Invoke(s); }).ToList();
            }
            return result;
        }
        /// <summary>
        /// Evaluates a decimal expression on a Dwgc or a QingBiaoData, chosen by runtime type. Any
        /// other object, null included, gives zero.
        /// </summary>
        public decimal GetKeyDecimal_Lambda(Object data, string prop,string parastr=null)
        {
            if (data is Dwgc)
            {
                return GetDwgcCalFun(prop,parastr).Invoke(data as Dwgc);
            }
            else if (data is QingBiaoData)
            {
                return GetCalFun(prop,parastr).Invoke(data as QingBiaoData);
            }
            else
            {
                return decimal.Zero;
            }
           
        }

    
        
        /// <summary>
        /// Delegate caches, one per target and result type, each keyed by expression text joined
        /// with its parameter string. They live as long as this DataCommon instance and are never
        /// cleared, so each expression is parsed and compiled once.
        /// </summary>
        private Dictionary<string, Func<QingBiaoData, bool>> dicFilterFun = new Dictionary<string, Func<QingBiaoData, bool>>();

              
        private Dictionary<string, Func<Dwgc,decimal>> dicDwgcCalFun = new Dictionary<string, Func<Dwgc,decimal>>();
        private Dictionary<string, Func<QingBiaoData,decimal>> dicCalFun = new Dictionary<string, Func<QingBiaoData,decimal>>();

       
        private Dictionary<string, Func<QingBiaoData, string>> dicStrFun = new Dictionary<string, Func<QingBiaoData, string>>();
        private Dictionary<string, Func<QingBiaoData,List<QingBiaoData>>> dicChildFun = new Dictionary<string, Func<QingBiaoData,List<QingBiaoData>>>();

        private Dictionary<string, Func<Dwgc, string>> dwgcStrFun = new Dictionary<string, Func<Dwgc, string>>();
        private Dictionary<string, Func<XmData, string>> xmStrFun = new Dictionary<string, Func<XmData, string>>();
        private Dictionary<string, Func<Dwgc, bool>> dwgcFilterFun = new Dictionary<string, Func<Dwgc, bool>>();
        private Dictionary<string, Func<Dwgc,object>> dwgcObjFun = new Dictionary<string, Func<Dwgc,object>>();
    }
}
