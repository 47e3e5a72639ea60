/*
 * Province-specific tender-file export that checks the project's basic information, builds the
 * config and output paths, makes sure each attached-file list has a blank row, saves business data
 * to the database and then starts the export. CreatTbXml drives the sequence, and the validation
 * step or the user's confirmation can stop it before anything is saved. All steps share the
 * CreateTbModel state from the base class. CheckGcInfo may also change the project object, filling
 * in its ZJKSBH, before the paths are built from it.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Alvorio.WPF.ZaoJia.Core.Model.Zjks;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.Main;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb;
using Interface;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.Provice.GarneTia.ViewModel.Ribbon.Ztb
{
    public class CreateTbViewModel_GarneTia : CreateTbViewModel
    {
        /// <summary>
        /// Reads the directory from the first application window's DataContext. If that is not a
        /// ZaoJiaViewModel, the as-cast yields null and reading ZtbFileDir throws a
        /// NullReferenceException.
        /// </summary>
        public static string TBFileDir
        {
            get
            {
                return (Application.Current.Windows[0].DataContext as ZaoJiaViewModel).ZtbFileDir;
            }
        }

        /// <summary>
        /// The order of steps matters: validation runs first, the paths need the checked project's
        /// GCXMMC, and the blank file rows are added before the user is asked to confirm.
        /// </summary>
        public override void CreatTbXml(int iFace)
        {
            //检查必填项是否填充成功
            if (!CheckGcInfo(CreateTbModel.CurrentGC,iFace, ref CreateTbModel.EidtXmxxForCreattb))
                return;
            //一些输出的地址
            TbConfig = TBFileDir + SD.Config + "\\config" + SD.TbExt;
            // The output file is named after the project's GCXMMC, so the project name decides
            // which file in the output folder is written.
            TbInfo = TBFileDir + SD.OutPut + "\\" + CreateTbModel.CurrentGC.GCXMMC + "." + SD.TbExt;
            //选择招标文件
            SelZbFiles();

            //是否导出提示
            if (ShowRes(iFace) == false)
                return;

            // 把业务数据等保存到数据库
            WstbUtils.SZYWToDB(CreateTbModel.CurrentGC);

            StartExport();
        }


        /// <summary>
        /// Reloads the file lists, then makes sure each of the nine collections holds at least one
        /// row with empty CJNY/RHNY and zero CJFZ/RHFZ. A row is added only when none exists, so
        /// calling this again never duplicates the blank row.
        /// </summary>
        public override void SelZbFiles()
        {

            //加载招标文件信息
            CreateTbModel.LoadFiles();

            //查询资审文件中是否有下列条件的数据
            var zswj = CreateTbModel.ZswjFile.FirstOrDefault(o => o.CJNY == "" && o.RHNY == "" && o.CJFZ == 0 && o.RHFZ == 0);
            //如果没有则向里面添加一行
            if (zswj == null)
            {
                CreateTbModel.ZswjFile.Add(new ZtbFile() { CJNY = "", RHNY = "", CJFZ = 0, RHFZ = 0 });
            }

            //查询投标资料表单中是否有下列条件的数据
            var tbzl = CreateTbModel.TbzlFile.FirstOrDefault(o => o.CJNY == "" && o.RHNY == "" && o.CJFZ == 0 && o.RHFZ == 0);
            //如果没有则向里面添加一行
            if (tbzl == null)
            {
                CreateTbModel.TbzlFile.Add(new ZtbFile() { CJNY = "", RHNY = "", CJFZ = 0, RHFZ = 0 });
            }


            var cjhtqdb = CreateTbModel.CjhtqdbFile.FirstOrDefault(o => o.CJNY == "" && o.RHNY == "" && o.CJFZ == 0 && o.RHFZ == 0);

            if (cjhtqdb == null)
            {
                CreateTbModel.CjhtqdbFile.Add(new ZtbFile() { CJNY = "", RHNY = "", CJFZ = 0, RHFZ = 0 });
            }


            var htqdb = CreateTbModel.HtqdbFile.FirstOrDefault(o => o.CJNY == "" && o.RHNY == "" && o.CJFZ == 0 && o.RHFZ == 0);

            if (htqdb == null)
            {
                CreateTbModel.HtqdbFile.Add(new ZtbFile() { CJNY = "", RHNY = "", CJFZ = 0, RHFZ = 0 });
            }

            // Where never returns null, so this test comes down to Count() == 0 and has the same
            // effect as the FirstOrDefault checks above.
            var sgfa = CreateTbModel.SgfaFile.Where(o => o.CJNY == "" && o.RHNY == "" && o.CJFZ == 0 && o.RHFZ == 0);

            if (sgfa == null || sgfa.Count() == 0)
            {
                CreateTbModel.SgfaFile.Add(new ZtbFile() { CJNY = "", RHNY = "", CJFZ = 0, RHFZ = 0 });
            }

            //查询投标书概述和截图里面有无下列条件的数据
            var tbsgsfo = CreateTbModel.TbsgskFile.FirstOrDefault(o => o.CJNY == "" && o.RHNY == "" && o.CJFZ == 0 && o.RHFZ == 0);
            //如果没有则向里面添加一行
            if (tbsgsfo == null)
            {
                CreateTbModel.TbsgskFile.Add(new ZtbFile() { CJNY = "", RHNY = "", CJFZ = 0, RHFZ = 0 });
            }
            //查询价格项中是否有下列条件的数据
            var jgx = CreateTbModel.JgxlFile.FirstOrDefault(o => o.CJNY == "" && o.RHNY == "" && o.CJFZ == 0 && o.RHFZ == 0);
            //如果没有则向里面添加一行
            if (jgx == null)
            {
                CreateTbModel.JgxlFile.Add(new ZtbFile() { CJNY = "", RHNY = "", CJFZ = 0, RHFZ = 0 });
            }
            //查询长款报价单中是否有下条件的数据
            var cjkbjd = CreateTbModel.CkljFile.FirstOrDefault(o => o.CJNY == "" && o.RHNY == "" && o.CJFZ == 0 && o.RHFZ == 0);
            //查询合同清单报价单中是否有下条件的数据
            var htqdbjd = CreateTbModel.HtlrFile.FirstOrDefault(o => o.CJNY == "" && o.RHNY == "" && o.CJFZ == 0 && o.RHFZ == 0);
            //如果没有则向里面添加一行
            if (cjkbjd == null)
            {
                CreateTbModel.CkljFile.Add(new ZtbFile() { CJNY = "", RHNY = "", CJFZ = 0, RHFZ = 0 });
            }
            //如果没有则向里面添加一行
            if (htqdbjd == null)
            {
                CreateTbModel.HtlrFile.Add(new ZtbFile() { CJNY = "", RHNY = "", CJFZ = 0, RHFZ = 0 });
            }
        }
        /// <summary>
        /// 检查工程基本信息
        /// </summary>
        public override bool CheckGcInfo(object obj, int ztbflag, ref bool bEditXmxx)
        {
            // Any object that is not a ZaoJia_Gc becomes null here, and the first field access
            // below then throws.
            ZaoJia_Gc gc = obj as ZaoJia_Gc;

            // Missing required fields are collected as one message per line. Together they only
            // trigger a warning the user may override, unlike the illegal-character checks further
            // down.
            string errString = "";

            if (gc.ZTB_WGBH == string.Empty || gc.ZTB_WGBH == null)
            {
                errString += "【外观编号】为空\r\n";
            }
            if (gc.ZTB_WGMC == string.Empty || gc.ZTB_WGMC == null)
            {
                errString += "【外观名称】为空\r\n";
            }
            if (gc.ZTB_GCBH == string.Empty || gc.ZTB_GCBH == null)
            {
                errString += "【工程编号】为空\r\n";
            }
            if (gc.ZTB_GCMC == string.Empty || gc.ZTB_GCMC == null)
            {
                errString += "【工程名称】为空\r\n";
            }
            if (gc.ZTB_BDJG == string.Empty || gc.ZTB_BDJG == null)
            {
                errString += "【标底价格】为空\r\n";
            }
            if (gc.ZTB_MS == string.Empty || gc.ZTB_MS == null)
            {
                errString += "【描述】为空\r\n";
            }
            if (gc.ZTB_JSG == string.Empty || gc.ZTB_JSG == null)
            {
                errString += "【建设规模】为空\r\n";
            }
            if (gc.ZTB_JSDD == string.Empty || gc.ZTB_JSDD == null)
            {
                errString += "【建设地点】为空\r\n";
            }
            if (gc.ZTB_SGYXQ == string.Empty || gc.ZTB_SGYXQ == null)
            {
                errString += "【施工有效期】为空\r\n";
            }
            if (gc.ZTB_KSRQ == string.Empty || gc.ZTB_KSRQ == null)
            {
                errString += "【开始日期】为空\r\n";
            }
            if (gc.ZTB_JSRQ == string.Empty || gc.ZTB_JSRQ == null)
            {
                errString += "【结束日期】为空\r\n";
            }

            if (gc.TBLXRSJ == string.Empty || gc.TBLXRSJ == null)
            {
                errString += "【联系人】为空\r\n";
            }
            if (gc.TBSJ == string.Empty || gc.TBSJ == null)
            {
                errString += "【电话】为空\r\n";
            }

            bool find = false;
            // If DBInfo.QXName contains any of these region names, the agency and project-location
            // fields are exempt from the required-field warning.
            var screenStr = new string[] { "钦州", "百色", "温县", "桂林", "北海" };
            foreach (var item in screenStr)
            {
                if (DBInfo.QXName.Contains(item))
                {
                    find = true;
                    var index = errString.IndexOf("【招标代理机构】为空\r\n");
                    if (index >= 0)
                    {
                        errString = errString.Remove(index, "【招标代理机构】为空\r\n".Length);
                    }

                    index = errString.IndexOf("【工程地点】为空\r\n");
                    if (index >= 0)
                    {
                        errString = errString.Remove(index, "【工程地点】为空\r\n".Length);
                    }
                    break;
                }
            }

            // Only regions not in the list above get the agency and project-location checks.
            if (find == false)
            {
                if (gc.ZTB_ZBDLJG == string.Empty || gc.ZTB_ZBDLJG == null)
                {
                    errString += "【招标代理机构】为空\r\n";
                }


                if (gc.ZTB_GCDD == string.Empty || gc.ZTB_GCDD == null)
                {
                    errString += "【工程地点】为空\r\n";
                }
            }

            if (errString.Length > 0)
            {
                // Choosing OK continues with the missing fields. Only Cancel makes the method
                // return false.
                if (MessageBox.Show("请检查【工程基本信息】中是否有填写不完整的内容,检查无误后请继续操作.\r\n" + errString + "是否继续?", "提示", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    return false;
                }
            }

            CreateTbModel.CheckInfo(ref gc);
            // The new number is used only when ZJKSBH is null, empty or whitespace, so an existing
            // number is kept.
            var zjhm = GuidUtils.CreateNo();
            //如果该工程的zjbh没有录入则自动添加一个。
            if (string.IsNullOrWhiteSpace(gc.ZJKSBH))
            {
                gc.ZJKSBH = zjhm;
            }
            char[] chs;
            // In local mode only ASCII and full-width parentheses are rejected. Otherwise ASCII
            // and full-width commas are rejected as well.
            if (DBInfo.IsLocal)
                chs = new char[] { '(', '（', ')', '）' };
            else
                chs = new char[] { '(', '（', ')', '）', ',', '，' };

            // The test is IndexOfAny > 0, so a banned character at position 0 passes. For example
            // "(张" gives index 0 and is accepted, while "张(" gives index 1 and is rejected.
            if (!string.IsNullOrEmpty(gc.ZTB_XMJLXM) && gc.ZTB_XMJLXM.IndexOfAny(chs) > 0)
            {
                MessageBox.Show("【项目经理】中含有非法字符！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (!string.IsNullOrEmpty(gc.ZTB_BDLBMC) && gc.ZTB_BDLBMC.IndexOfAny(chs) > 0)
            {
                MessageBox.Show("【标段(包)名称】中含有非法字符！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (!string.IsNullOrEmpty(gc.ZTB_ZBDLJG) && gc.ZTB_ZBDLJG.IndexOfAny(chs) > 0)
            {
                MessageBox.Show("【招标代理机构】中含有非法字符！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }


            if (!string.IsNullOrEmpty(gc.ZTB_GCMC) && gc.ZTB_GCMC.IndexOfAny(chs) > 0)
            {
                MessageBox.Show("【名称】中含有非法字符！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            // Reaching here means every hard check passed. The project may have been modified by
            // CheckInfo and by the ZJKSBH assignment.
            return true;
        }

    }
}
