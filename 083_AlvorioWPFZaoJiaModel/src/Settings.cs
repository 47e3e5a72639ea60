/*
 * Loads the application's settings from XML files into one shared Settings instance and into the
 * static HuanJingBianLiang values, and writes selected settings back. getInstance creates the
 * instance on first use. It then runs ReadBasicSettings, which chains the section readers, and
 * after that ReadConfigVersion, so the version step sees and replaces the year that
 * ReadConfigSoftInfo set. The read methods replace the contents of shared lists with records built
 * from attributes of the user Config file. The save methods find Config.xml through
 * SwitchBriraLinFile.SetFileInfo and either edit it as an XElement or hand the work to helper
 * methods; several of them record the written path in State.ReadConfig.ConfigPath.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Windows;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tools;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ServicesUtil;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class Settings
    {
        //单例模式
        private static Settings instance;

        /// <summary>
        /// Static flag shared by all callers. ReadConfigSoftInfo sets it to true the first time
        /// Projectinfotop.qyID is empty or equals one fixed value, and nothing in this class sets
        /// it back to false.
        /// </summary>
        private static Boolean IsFunction = false;



        // 构造方法私有化
        private Settings()
        {
            
        }

        /// <summary>
        /// Creates the instance lazily. Only the first call reads the configuration; later calls
        /// return the same object without rereading, so changed files are picked up only through
        /// the public Read methods.
        /// </summary>
        public static Settings getInstance()
        {
            // 如果类的实例不存在则创建，否则直接返回
            if (instance == null)
            {
                // The instance is stored before the reads run. If a read throws, the field already
                // holds a partly loaded object, and later calls return it without reading again.
                instance = new Settings();
                //读取路径
                instance.ReadBasicSettings();

                // Runs after ReadBasicSettings, so the year and version it chooses replace the
                // SelectedYear that ReadConfigSoftInfo copied from the CurrentProject/Year node.
                instance.ReadConfigVersion();

            }
            return instance;
        }

        /// <summary>
        /// 读取路径
        /// </summary>
        public void ReadBasicSettings()
        {
            // Delegates entirely to ReadAllSettings, so both public names run the same full read
            // sequence.
            ReadAllSettings();

        }
        /// <summary>
        /// 读取所有配置文件
        /// 
        /// </summary>
        public void ReadAllSettings()
        {
            // The order matters. The Config file methods take SystemPath.UserConfigPath, except
            // ReadConfigUserEvdebex_PlZj, which gets a null path.
            RuanJianMulu();
            ReadConfigSoftInfo();
            ReadConfigZszb();
            ReadConfigUserEvdebex(SystemPath.UserConfigPath);
            ReadConfigFunctionCollection(SystemPath.UserConfigPath);
            ReadConfigUserEvdebex_PlZj();
        }

        /// <summary>
        /// 后加载配置文件
        /// 材料添加图片路径
        /// </summary>
        public void ReadConfigSoftInfo()
        {
            XmlDocument doc = new XmlDocument();
            string path = ServicesUtil.PathUtil.getConfigRootPath() + "Admin/SoftInfo.xml";
            // doc.Load throws if SoftInfo.xml is missing or malformed. Nothing here catches the
            // exception, so during first use it reaches the caller of getInstance.
            doc.Load(path);
            XmlElement root = doc.DocumentElement;
            // SoftInfo is built from the whole root by ReadXtSetSoftInfo before the individual
            // nodes below are looked up.
            SoftInfo = ReadXtSetSoftInfo(root);
            // Any of these lookups may return null. The conversions below turn a missing node into
            // an empty string, so later code cannot tell an absent element from an empty one.
            XmlNode node_4 = root.SelectSingleNode("CurrentProject/Projectname");
            XmlNode node_5 = root.SelectSingleNode("CurrentProject/Projectnumber");
            XmlNode node_6 = root.SelectSingleNode("CurrentProject/City");
            XmlNode node_7 = root.SelectSingleNode("CurrentProject/QuYu");
            XmlNode node_8 = root.SelectSingleNode("CurrentProject/Guid");
            XmlNode node_9 = root.SelectSingleNode("CurrentProject/ZuidiGXCE");
            XmlNode node_10 = root.SelectSingleNode("CurrentProject/Dianxing");
            XmlNode node_Year = root.SelectSingleNode("CurrentProject/Year");

            XmlNode node_ZcComName = root.SelectSingleNode("ZhunCai/ZcComName");
            XmlNode node_ZcAppleId = root.SelectSingleNode("ZhunCai/ZcAppleId");
            XmlNode node_ZcTime = root.SelectSingleNode("ZhunCai/ZcTime");
            XmlNode node_ZcFileName = root.SelectSingleNode("ZhunCai/ZcFileName");
            XmlNode node_ZcFileUrl = root.SelectSingleNode("ZhunCai/ZcFileUrl");

            String strXmmc = node_4 == null ? "" : node_4.InnerText;
            String strXmbh = node_5 == null ? "" : node_5.InnerText;
            String strJlxszs = node_6 == null ? "" : node_6.InnerText;
            String strSelectedQuYu = node_7 == null ? "" : node_7.InnerText;
            String strGuid = node_8 == null ? "" : node_8.InnerText;
            String strZuidiGXCE = node_9 == null ? "" : node_9.InnerText;
            String strDianxing = node_10 == null ? "" : node_10.InnerText;
            String strSelectedYear = node_Year == null ? "" : node_Year.InnerText;


            HuanJingBianLiang.SelectedYear = strSelectedYear;
            // Projectgclb is assigned only when the ComProperty_IsZhitongshi setting has a value.
            // When GetSetValue returns null, Projectgclb keeps whatever value it already had.
            var C = HuanJingBianLiang.GetSetValue("ComProperty_IsZhitongshi");
            if (C != null)
            {
                var A = HuanJingBianLiang.GetSetValue("SelectedControl");
                if (C.Equals("IsZhitongshi"))
                {
                    if (A != null && A.Equals("SheJiJianZhu_Dixiachang"))
                    {
                        HuanJingBianLiang.Projectgclb = "db6c76e2-0ba2-407f-a5a6-505fdba0ca50";
                    }
                    else
                    {
                        HuanJingBianLiang.Projectgclb = "db6c76e2-0ba2-407f-a5a6-505fdba0ca50";
                    }
                }
                else
                {
                    HuanJingBianLiang.Projectgclb = "db6c76e2-0ba2-407f-a5a6-505fdba0ca50";
                }
            }

            // IsFunction is tested first, so once the flag is true the qyID comparison is skipped
            // on later reads.
            if ((IsFunction == false) && (Projectinfotop.qyID == "[UNIT:210801]" || string.IsNullOrEmpty(Projectinfotop.qyID)))
            {
                IsFunction = true;
            }


            // Copies the CurrentProject values into the static environment. A missing node writes
            // an empty string rather than keeping the previous project's value.
            HuanJingBianLiang.Projectname = strXmmc;
            HuanJingBianLiang.Projectnumber = strXmbh;
            HuanJingBianLiang.Projectcity = strJlxszs;
            HuanJingBianLiang.Projectguid = strGuid;
            HuanJingBianLiang.Projectzuidigxce = strZuidiGXCE;
            HuanJingBianLiang.Projectdianxing = strDianxing;

            HuanJingBianLiang.SelectedYear = strSelectedYear;


            // The region comes from the file only in local-data mode. Otherwise it is taken from
            // ApiMethodYear.Itemid, and the QuYu node's text is not used.
            if (Setting.localDb.isLocalData)
            {
                HuanJingBianLiang.SelectedQuYu = strSelectedQuYu;
            }
            else
            {
                HuanJingBianLiang.SelectedQuYu = ApiMethodYear.Itemid;
            }

            // The eppk_appqdmx fields and the matching ZhunCai fields read the same ZcAppleId,
            // ZcFileUrl and ZcFileName nodes, so both sets hold identical text after each read.
            HuanJingBianLiang.eppk_appqdmx_id = node_ZcAppleId == null ? "" : node_ZcAppleId.InnerText;
            HuanJingBianLiang.eppk_appqdmx_attachguid = node_ZcFileUrl == null ? "" : node_ZcFileUrl.InnerText;
            HuanJingBianLiang.eppk_appqdmx_name = node_ZcFileName == null ? "" : node_ZcFileName.InnerText;



            HuanJingBianLiang.ZhunCai_ComName = node_ZcComName == null ? "" : node_ZcComName.InnerText;
            HuanJingBianLiang.ZhunCai_AppleName = node_5 == null ? "" : node_5.InnerText;
            HuanJingBianLiang.ZhunCai_AppleId = node_ZcAppleId == null ? "" : node_ZcAppleId.InnerText;
            HuanJingBianLiang.ZhunCai_Time = node_ZcTime == null ? "" : node_ZcTime.InnerText;
            HuanJingBianLiang.ZhunCai_FileName = node_ZcFileName == null ? "" : node_ZcFileName.InnerText;
            HuanJingBianLiang.ZhunCai_FileUrl = node_ZcFileUrl == null ? "" : node_ZcFileUrl.InnerText;
        }

        /// <summary>
        /// 后加载配置文件
        /// 材料添加图片路径
        /// </summary>
        public void ReadConfigZszb()
        {
        }

        /// <summary>
        /// 读取用户(公司)体系选项
        /// </summary>
        public void ReadConfigUserEvdebex(string FilePath = null)
        {
            // Each query below is deferred. Its attributes are read only when AddRange enumerates
            // it, which happens after the matching list has already been cleared.
            XElement rootele = SwitchBriraLinFile.XElementLoad(FilePath);

            var Qyzbl = from p in rootele.Descendants("UserEvdebex_Basic")
                        select new UserEvdebex_Basic
                        {
                            // Attribute(...).Value throws a NullReferenceException when an element
                            // lacks that attribute. One incomplete element therefore stops the
                            // whole method at AddRange, after QyzblConfig has been cleared, and
                            // the lists after it are not refilled.
                            Qyzbl_Csxm = p.Attribute("Csxm").Value,
                            Qyzbl_Qdxm = p.Attribute("Qdxm").Value,
                            Qyzbl_Qtxm = p.Attribute("Qtxm").Value,
                            Qyzbl_Rcj = p.Attribute("Rcj").Value,
                            Qyzbl_Kfj = p.Attribute("Kfj").Value,
                            Qyzbl_GljSR = p.Attribute("GljSR").Value,
                            Qyzbl_GljJX = p.Attribute("GljJX").Value,
                            Qyzbl_jjcxbl = p.Attribute("JJCXBL").Value
                        };
            // Clear followed by AddRange replaces the contents in place, so any code holding a
            // reference to the same list sees the new records.
            QyzblConfig.Clear();
            QyzblConfig.AddRange(Qyzbl);

            var Qyzbl_Ex = from p in rootele.Descendants("UserEvdebex_Expand")
                           select new UserEvdebex_Basic_Expand
                           {
                               csxmdy = p.Attribute("CsxmDy").Value,
                               qdxmdy = p.Attribute("QdxmDy").Value,
                               qtxmdy = p.Attribute("QtxmDy").Value,
                               rcjdy = p.Attribute("RcjDy").Value,
                               kfjdy = p.Attribute("KfjDy").Value,
                               glfdy = p.Attribute("GlfDy").Value,
                               sfjbsmall = p.Attribute("SfjbSmall").Value,
                               llzjsmall = p.Attribute("LlzjSmall").Value,
                               jjfg = p.Attribute("JJFG").Value,
                               jjfgOp = p.Attribute("JJFGOp").Value,
                               sgtmgrf = p.Attribute("SGTMGRF").Value,
                               sgtglgb = p.Attribute("SGTGLGB").Value
                           };

            QyzblDyConfig.Clear();
            QyzblDyConfig.AddRange(Qyzbl_Ex);

            var dwzh = from p in rootele.Descendants("UserEvdebex_DW")
                       select new UserEvdebex_Dwzh
                       {
                           dw = p.Attribute("ZhDW").Value,
                           zh = p.Attribute("ZhZh").Value,
                           needtip = p.Attribute("Tip").Value,
                           isOpenZJTS = p.Attribute("IsOpenZJTS").Value
                       };

            // Each UserEvdebex_DW element pairs a ZhDW name with a ZhZh value.
            // SaveConfigUserEvdebex later looks up the record whose dw is 上层建筑 and writes its ZhZh
            // back.
            UserEvdebex_DWZH.Clear();
            UserEvdebex_DWZH.AddRange(dwzh);

            // The five Zx values are fixed defaults, set on every record whatever the file holds.
            // The other five come from attributes of the same names.
            var PjSet = from p in rootele.Descendants("UserEvdebex_PjSet")
                        select new UserEvdebex_PjSet
                        {
                            ZyCj = p.Attribute("ZyCj").Value,
                            DzzjTanChu = p.Attribute("DzzjTanChu").Value,
                            FbfxSjdj = p.Attribute("FbfxSjdj").Value,
                            SblFbfxCj = p.Attribute("SblFbfxCj").Value,
                            SblGczjCj = p.Attribute("SblGczjCj").Value,

                            ZxZyCj="2",
                            ZxDzzjTanChu="1",
                            ZxFbfxSjdj="1",
                            ZxSblFbfxCj="1",
                            ZxSblGczjCj="2",
                        };

            PjSetConfig.Clear();
            PjSetConfig.AddRange(PjSet);
            // UserEvdebex is built last, from the same root, after all four lists have been
            // refilled.
            UserEvdebex = ReadXtSetUserEvdebex(rootele);
        }

        /// <summary>
        /// 读取工程文件加密锁 工程量清单
        /// </summary>
        public void ReadConfigUserEvdebexDog(string FilePath = null)
        {
        }

        public void ReadConfigVersion()
        {
            XmlDocument doc = new XmlDocument();
            string path = ServicesUtil.PathUtil.getConfigRootPath() + "admin/softInfo.xml";
            doc.Load(path);
            XmlElement root = doc.DocumentElement;
            // Version is filled from the whole root first. The year logic below then depends only
            // on the CurrentProject/Dianxing node and the separate version value.
            Version = FillFromXml(new XtSet_Version(), root);
            XmlNode node_10 = root.SelectSingleNode("CurrentProject/Dianxing");
            // Without a Dianxing node the method returns right after filling Version, and the
            // HuanJingBianLiang year and version values stay as they were.
            if (node_10 == null)
                return;
            String strDianxing = node_10.InnerText;
            Hashtable hs_2015 = Alvorio.WPF.ZaoJia.ServicesUtil.QdfyddUtil.getQdfyddTzsArr();
            // The table is keyed by the Dianxing text, and an unknown key falls back to 2009, 2014
            // and 2015. A stored value that is not a string array becomes null through the as cast
            // and is handled by the null check below.
            string[] y = hs_2015.ContainsKey(strDianxing) ? hs_2015[strDianxing] as string[] : new[] { "2009", "2014", "2015" };
            // An empty version means none has been chosen yet, so the last year in the list
            // becomes SelectedYear. The fallback list gives 2015, which maps to Version2015 and
            // VersionS "2015". A list ending in 2014 gives SelectedYear "2014" but Version2009 and
            // VersionS "2009", because only 2015 and 2013 have their own branches.
            if (version == "")
            {
                if (y != null && y.Length > 0)
                {
                    HuanJingBianLiang.SelectedYear = y[y.Length - 1];
                }
                else
                {
                    HuanJingBianLiang.SelectedYear = "2015";
                }
                HuanJingBianLiang.Version = HuanJingBianLiang.SelectedYear == "2015" ? BianBieChengXu.Version2015 : (HuanJingBianLiang.SelectedYear == "2013" ? BianBieChengXu.Version2013 : BianBieChengXu.Version2009);
                HuanJingBianLiang.VersionS = HuanJingBianLiang.SelectedYear == "2015" ? "2015" : (HuanJingBianLiang.SelectedYear == "2013" ? "2013" : "2009");
                // Storing the chosen value in version makes later calls take the else branch and
                // keep this choice.
                version = HuanJingBianLiang.Version;
            }
            else
            {
                // When a version is already set, the year follows from it. Any value other than
                // Version2015 or Version2013 is treated as 2009.
                HuanJingBianLiang.Version = version;
                if (version == BianBieChengXu.Version2015)
                {
                    HuanJingBianLiang.VersionS = "2015";
                    HuanJingBianLiang.SelectedYear = "2015";
                }
                else if (version == BianBieChengXu.Version2013)
                {
                    HuanJingBianLiang.VersionS = "2013";
                    HuanJingBianLiang.SelectedYear = "2013";
                }
                else
                {
                    HuanJingBianLiang.VersionS = "2009";
                    HuanJingBianLiang.SelectedYear = "2009";
                }
            }
        }

        /// <summary>
        /// 扩充功能收集数据
        /// </summary>
        public void ReadConfigFunctionCollection(string FilePath = null)
        {

            XElement rootele = SwitchBriraLinFile.XElementLoad(FilePath);

            // Because the query is deferred, Convert.ToInt32 and the attribute reads run inside
            // the try at AddRange. A missing attribute, or non-numeric text such as "abc", is
            // caught there and sets IsBall instead of propagating.
            var Qyzbl = from p in rootele.Descendants("OP_Function")
                        select new OP_Function
                        {
                            AbgImport_Id = Convert.ToInt32(p.Attribute("AbgImport").Value),
                            MapAcreage_Id = Convert.ToInt32(p.Attribute("MapAcreage").Value),
                            BLCheckVerification_Id = Convert.ToInt32(p.Attribute("BLCheckVerification").Value),
                            BLExportPic_Id = Convert.ToInt32(p.Attribute("BLExportPic").Value),
                            GCJExportPic_Id = Convert.ToInt32(p.Attribute("GCJExportPic").Value),
                            LDDExportPic_Id = Convert.ToInt32(p.Attribute("LDDExportPic").Value)
                        };
            try
            {
                OpFunction.Clear();
                OpFunction.AddRange(Qyzbl);
            }
            catch (Exception)
            {

                // This method only ever sets IsBall to true; a later successful read here does not
                // reset it.
                IsBall = true;
            }
        }

        /// <summary>
        /// 读取材料配置时的批量造价设置
        /// </summary>
        public void ReadConfigUserEvdebex_PlZj(string FilePath = null)
        {

            XElement rootele = SwitchBriraLinFile.XElementLoad(FilePath);

            var Qyzbl = from p in rootele.Descendants("UserEvdebex_PlZj")
                        select new UserEvdebex_PlZj
                        {
                            // Reads the same attribute names as UserEvdebex_Basic (Csxm, Qdxm,
                            // Qtxm and so on), but from UserEvdebex_PlZj elements. A flag is true
                            // only for the exact lowercase text "true", so "True", "1" or an empty
                            // value give false. A missing attribute throws at AddRange after
                            // Global.PlarConfig has been cleared.
                            IsChongPanFlag = p.Attribute("Csxm").Value.Equals("true") ? true : false,
                            IsQueRenFlag = p.Attribute("Qdxm").Value.Equals("true") ? true : false,
                            IsZuoHangFlag = p.Attribute("Qtxm").Value.Equals("true") ? true : false,
                            IsYouHangFlag = p.Attribute("Rcj").Value.Equals("true") ? true : false,
                            IsYouXiuFlag = p.Attribute("Kfj").Value.Equals("true") ? true : false,
                            IsGljsrFlag = p.Attribute("GljSR").Value.Equals("true") ? true : false,
                            IsGljjxFlag = p.Attribute("GljJX").Value.Equals("true") ? true : false
                        };
            Global.PlarConfig.Clear();
            Global.PlarConfig.AddRange(Qyzbl);
        }

        public bool SaveConfigDogZy()
        {
            return true;
        }

        #region 保存配置项

        public bool SaveConfigUserEvdebex()
        {
            // When Config.xml does not exist in the directory that SetFileInfo reports, nothing is
            // written and true is still returned.
            BaseFileInfo fileinfo = SwitchBriraLinFile.SetFileInfo();
            if (File.Exists(fileinfo.DirectoryPath + "/" + "Config.xml"))
            {
                XmlDocument doc = new XmlDocument();
                string path = fileinfo.DirectoryPath + "/" + "Config.xml";
                doc.Load(path);
                // The loaded XmlDocument is parsed again as an XElement so LINQ to XML can edit
                // it. The edited tree is copied back into doc before saving.
                StringReader sr = new StringReader(doc.InnerXml);
                XElement rootele = XElement.Load(sr);

                // The defaults are applied to the static selections before the HasInitConstJjff
                // check, so they take effect even when nothing is saved.
                if (string.IsNullOrEmpty(Settings.SelectedQdxm))
                    Settings.SelectedQdxm = "清单指引";

                if (string.IsNullOrEmpty(Settings.SelectedJjccStyle))
                    Settings.SelectedJjccStyle = "正负零以下";

                // The in-memory record, the file attribute and the floor-based defaults are
                // updated, and the file is saved, only when HasInitConstJjff is true.
                if (EWSDKConst.HasInitConstJjff == true)
                {
                    //  上层建筑的样式 
                    var singleDwzh = Settings.UserEvdebex_DWZH.FirstOrDefault(d => d.dw == "上层建筑");
                    if (singleDwzh != null)
                    {
                        singleDwzh.zh = Settings.SelectedJjccStyle;
                    }
                    // The cast to string gives null for an element without ZhDW, so such elements
                    // are passed over instead of throwing.
                    var dwEle = rootele.Descendants("UserEvdebex_DW").FirstOrDefault(p => (string)p.Attribute("ZhDW") == "上层建筑");
                    if (dwEle != null)
                    {
                        dwEle.SetAttributeValue("ZhZh", Settings.SelectedJjccStyle);
                    }

                    // Index 1 of GetProjectDzsyMode is cast with as. Any value that is not a
                    // JsonXx leaves jsonxx null, and the floor-based defaults are skipped.
                    var jsonxx = EWSDKMgr.Instance.GetProjectDzsyMode[1] as JsonXx;
                    if (jsonxx != null)
                    {
                        var wasUserConfig = jsonxx.wasUserConfig;
                        if (wasUserConfig != null)
                        {
                            var LouCengNum = HuanJingBianLiang.LouCeng;
                            int cgs;
                            // When LouCeng is not a number, TryParse leaves cgs at 0, which counts
                            // as below 10. For example, "5" or "" sets the three values, "12"
                            // keeps the user's values, and "999" sets them again.
                            var check = int.TryParse(LouCengNum, out cgs);

                            // 楼层 < 10  ||  >= 999
                            if (cgs < 10 || cgs >= 999)
                            {
                                wasUserConfig.jiansfs = "1";
                                wasUserConfig.clacladboard = "1";
                                wasUserConfig.timberlag = "2";  // 搁栅排布方式            2|| 单根排布
                            }
                            
                        }
                    }

                    // Only the 上层建筑 style is changed in the XElement before this point; the
                    // other edits above change only in-memory objects.
                    doc.InnerXml = rootele.ToString();
                    doc.Save(path);
                    // ConfigPath is updated only on this saving path, after the file has been
                    // written.
                    State.ReadConfig.ConfigPath = path;
                }
            }


            return true;
        }

        public bool SaveConfigPlZj()
        {

            return true;
        }

        public bool SaveConfigFunction()
        {
            return true;
        }

        public void SaveConfigUserEvdebexDog()
        {
        }

        public void SaveConfigUserEvdebexColSetSingle(string QdxmOrCsxm, ColSet col)
        {

            BaseFileInfo fileinfo = SwitchBriraLinFile.SetFileInfo();

            string folderPath = fileinfo.DirectoryPath;

            // The suffix chooses a low value: Version_6 gives 0, Version_15 gives 1, and any other
            // suffix gives 3. The prefix chooses the EnumJJFF member, and the two are OR-ed into
            // one code; for example, "Csxm...Version_15" passes 1 | (int)EnumJJFF.概算 to
            // SaveColSetConfig.
            int version = QdxmOrCsxm.EndsWith("Version_6") ? 0 : (QdxmOrCsxm.EndsWith("Version_15") ? 1 : 3);

            EnumJJFF enumJJ = QdxmOrCsxm.StartsWith("Csxm") ? EnumJJFF.概算 : (QdxmOrCsxm.StartsWith("Qdxm") ? EnumJJFF.清单 : EnumJJFF.其它);



            SaveColSetConfig(folderPath + "/" + "Config.xml", version | (int)enumJJ);

        }

        public void SaveConfigUserEvdebexFrozenColNumSingle(int Qdlb, string FrozenNum)
        {
            BaseFileInfo fileinfo = SwitchBriraLinFile.SetFileInfo();
            string folderPath = fileinfo.DirectoryPath;

            // Frozen column counts go through the same SaveColSetConfig, with 9 | Qdlb as the code
            // and true as the extra argument. For Qdlb 2 the code is 11.
            SaveColSetConfig(folderPath + "/" + "Config.xml", 9 | Qdlb, true);
        }

        public bool SaveConfigUserUI()
        {
            return true;
        }

        /// <summary>
        /// 保存软件信息
        /// </summary>
        /// <returns></returns>
        public bool SaveSoftInfo()
        {
            #region 软件版本
            try
            {
                XmlDocument Doc = new XmlDocument();
                string path = ServicesUtil.PathUtil.getConfigRootPath() + "admin/softInfo.xml";
                Doc.Load(path);//加载XML文件
                // Elements are matched by position, not by name: the first three children of
                // Config receive SoftName, the first SoftVersion entry and SoftDesc. With fewer
                // than three children, Item returns null and the InnerText assignment throws.
                XmlNode xn = Doc.SelectSingleNode("Config");
                XmlNodeList xnl = xn.ChildNodes;
                ((XmlElement)xnl.Item(0)).InnerText = Ruanjian.SoftName;
                ((XmlElement)xnl.Item(1)).InnerText = Ruanjian.SoftVersion[0];
                ((XmlElement)xnl.Item(2)).InnerText = Ruanjian.SoftDesc;
                Doc.Save(path);//保存
            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box and then swallowed, and the method returns
                // true either way.
                MessageBox.Show(ex.ToString());
            }
            #endregion
            return true;
        }

        public bool SaveConfigZszb_Qd()
        {
            #region 更新状态栏-清单
            try
            {
                // The four lists are flattened into one delimited string: each field ends with
                // ",", each row with ";", and each list with "!;". A row becomes
                // "isShow,index,colname,width,color;".
                List<ZaoJia_ZszbGclZc>[] list = { dic_Gcl, dic_Zj, dic_Hl, dic_Dj };
                string path = ServicesUtil.PathUtil.getConfigRootPath() + "admin/전체ZSZBConfig.xml";
                string zhVal = "";
                for (int k = 0; k < list.Length; k++)
                {
                    for (int i = 0; i < list[k].Count; i++)
                    {
                        zhVal += list[k][i].isShow + ",";
                        zhVal += list[k][i].index + ",";
                        zhVal += list[k][i].colname + ",";
                        zhVal += list[k][i].width + ",";
                        zhVal += list[k][i].color + ";";
                    }
                    zhVal += "!;";
                }
                // Each list adds the 2-character group terminator "!;" after its rows, so this
                // trims only the last one; if every list is empty the string is "!;!;!;!;" and the
                // split below yields four empty groups.
                zhVal = zhVal.Substring(0, zhVal.Length - 2);
                string[] zhs = zhVal.Split(new string[] { "!;" }, StringSplitOptions.None);
                string[] zhs2;
                using (StreamWriter stream = new StreamWriter(path, false, Encoding.UTF8))
                {

                    stream.Write("<Root>\r\n");
                    stream.Write("  <Gcl>\r\n");
                    // The group index picks the closing and opening tags, so the list order Gcl,
                    // Zj, Hl, Dj must match dic_Gcl, dic_Zj, dic_Hl, dic_Dj; an empty list keeps
                    // its own empty group, so every group stays under its tag.
                    for (int k = 0; k < zhs.Length; k++)
                    {
                        if (k == 1)
                            stream.Write(" </Gcl>\r\n  <Zj>\r\n");
                        if (k == 2)
                            stream.Write(" </Zj>\r\n  <Hl>\r\n");
                        if (k == 3)
                            stream.Write(" </Hl>\r\n  <Dj>\r\n");

                        // RemoveEmptyEntries drops empty pieces, so an empty field shifts the
                        // later fields left. A row with fewer than five non-empty fields makes the
                        // zhs3 index throw, and the catch below reports it.
                        zhs2 = zhs[k].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < zhs2.Length; i++)
                        {
                            string[] zhs3 = zhs2[i].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // The header attribute is not kept in the lists. It is looked up from
                            // State.BasicState.getState by colname while each row is written.
                            stream.Write("    <ColSet isShow=\"" + zhs3[0] + "\" index=\"" + zhs3[1] + "\" colname=\"" + zhs3[2] + "\" width=\"" + zhs3[3] + "\" header=\"" + State.BasicState.getState(zhs3[2]) + "\" color=\"" + zhs3[4] + "\" />\r\n");
                        }
                    }
                    stream.Write(" </Dj>\r\n");
                    stream.Write("</Root>\r\n");
                    stream.Close();
                }
                // The written file replaces any existing copy under the local root path, so both
                // locations end up with the same content.
                File.Copy(path, PathUtil.getLocalRootPath() + "전체ZSZBConfig.xml", true);
            }
            catch (Exception ex)
            {
                // An exception whose message equals one fixed text is ignored. Every other message
                // is shown, and the method returns true in all cases.
                if (!ex.Message.Equals("找不到文件“D:\\Alvorio\\PminiWS_Edit\\zsv1.15.0.2 - 线上测试\\bin\\config\\管理员设置\\전체ZSZBConfig.xml”的类型初始值设定项。"))
                    MessageBox.Show(ex.Message);
            }
            #endregion
            return true;
        }

        public bool SaveConfigZszb_Rcj()
        {
            return true;
        }

        public bool SaveConfigUserEvdebexBasicSingle(string Name)
        {
            BaseFileInfo fileinfo = SwitchBriraLinFile.SetFileInfo();
            string folderPath = fileinfo.DirectoryPath;
            string BasicConfigPath = folderPath + "/" + "Config.xml";

            // Only the attribute named by Name on UserEvdebex_Basic elements is changed, through
            // UpdateUserEvdebexAttribute. True is returned whenever that call does not throw.
            UpdateUserEvdebexAttribute(BasicConfigPath, "UserEvdebex_Basic", Name);


            return true;
        }

        public bool SaveConfigUserEvdebexBasicExpandSingle(string Name)
        {
            BaseFileInfo fileinfo = SwitchBriraLinFile.SetFileInfo();
            string folderPath = fileinfo.DirectoryPath;
            string BasicConfigPath = folderPath + "/" + "Config.xml";

            // Same as the Basic variant, but the attribute named by Name is changed on
            // UserEvdebex_Expand elements.
            UpdateUserEvdebexAttribute(BasicConfigPath, "UserEvdebex_Expand", Name);

            return true;
        }

        public bool SaveConfigUserEvdebexLstCydw()
        {
            BaseFileInfo fileinfo = SwitchBriraLinFile.SetFileInfo();
            if (File.Exists(fileinfo.DirectoryPath + "/" + "Config.xml"))
            {
                XmlDocument doc = new XmlDocument();
                string path = fileinfo.DirectoryPath + "/" + "Config.xml";
                doc.Load(path);
                StringReader sr = new StringReader(doc.InnerXml);
                XElement rootele = XElement.Load(sr);

                // Refills QyzblCyDwConfig from the cydw attributes and then writes the parsed tree
                // back without edits. A missing cydw attribute throws at AddRange after the list
                // has been cleared, and in that case the file is not saved.
                var Qyzbl = from p in rootele.Descendants("UserEvdebex_CyDw")
                            select new UserEvdebex_CyDwList
                            {
                                Cydw = p.Attribute("cydw").Value
                            };
                QyzblCyDwConfig.Clear();
                QyzblCyDwConfig.AddRange(Qyzbl);

                doc.InnerXml = rootele.ToString();
                doc.Save(path);
                State.ReadConfig.ConfigPath = path;
            }

            return true;
        }
        #endregion
    }
}
