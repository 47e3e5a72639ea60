using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Timers;
using System.Web.Services.Description;



#if X86
using System.Dynamic;
#endif

namespace TorveRex.Bizlogic
{
    public class Sense5New
    {
        /// <summary>
        /// 读取备案有效期的模块
        /// - 对已导入的deb文件可以读取，返回一个数组，譬如：200003769;300003769
        /// - 无法对供应商读取
        /// 返回读取结果
        /// </summary>
        /// <returns></returns>
        public static List<ReadDog5NewResult> GetDogsYXQ(Dictionary<string, string> dicImport)
        {
            List<ReadDog5NewResult> lstInfo = new List<ReadDog5NewResult>();

            if (dicImport.ContainsKey("zybapz"))
            {
                string zybapz = dicImport["zybapz"];
                string[] arrzybapz;
                List<UInt32> lstZy = new List<uint>();
                if (zybapz.Contains(';'))
                {
                    arrzybapz = zybapz.Split(';');
                }
                else
                {
                    arrzybapz = new string[] { zybapz };
                }

                for (int i = 0; i < arrzybapz.Length; i++)
                {
                    if (!string.IsNullOrEmpty(arrzybapz[i]))
                    {
                        lstZy.Add(Convert.ToUInt32(arrzybapz[i].ToString()));
                    }
                }

                // 判断狗内代码，并修改狗内代码
                Sense5.validateZys = lstZy;
                Sense5.GetSense5Key(null);

                for (int i = 0; i < arrzybapz.Length; i++)
                {
                    if (!string.IsNullOrEmpty(arrzybapz[i]))
                    {
                        ReadDog5NewResult result = new ReadDog5NewResult();
                        uint zy = Convert.ToUInt32(arrzybapz[i]);
                        string startDate = "";
                        string endDate = "";
                        string errMsg = "";
                        result.zy = zy;
                        if (Sense5.IsVipDateOk(zy, ref startDate, ref endDate, ref errMsg) == 0)
                        {
                            result.startDate = startDate;
                            result.endDate = endDate;
                            result.IfReadSuccess = true;
                        }
                        else
                        {
                            result.IfReadSuccess = false;
                            result.ErrorMsg = errMsg;
                        }
                        lstInfo.Add(result);
                    }
                }
            }
            return lstInfo;
        }

        /// <summary>
        /// 返回true则表示备案通过
        /// </summary>
        /// <returns></returns>
        public static bool JudgeListYXQ(List<ReadDog5NewResult> lstInfo, ref ReadDog5NewResult detailInfo)
        {
            if (lstInfo.Count == 0)
            {
                return true;
            }
            if (lstInfo.Count == 1)
            {
                detailInfo = lstInfo[0];
                return lstInfo[0].IfReadSuccess;
            }

            foreach (var item in lstInfo)
            {
                if (item.IfReadSuccess)
                {
                    if (item.endDate != "*永久有效")
                    {
                        detailInfo = item;
                        return true;
                    }
                }
            }
            return false;
        }
    }

    public class ReadDog5NewResult
    {
        public uint zy;
        public string startDate;
        public string endDate;
        public bool IfReadSuccess;
        public string ErrorMsg;
    }
}
