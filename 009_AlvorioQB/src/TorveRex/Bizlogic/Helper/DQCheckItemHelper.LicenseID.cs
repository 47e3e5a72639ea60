// The rest of 088's first-commit DQCheckItemHelper (built in this assembly, where
// both 009's GlobalQingBiao and TorveRex.Bizlogic reach it): the regions' licence IDs 009's
// GlobalQingBiao reads, from the LicenseID section of the same resource, as the class's other
// readers do.
using System;
using System.Collections.Generic;
using System.Xml;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;

namespace TorveRex.Bizlogic.Helper
{
    public partial class DQCheckItemHelper
    {
        /// <summary>获取各地区的licenseid</summary>
        public static List<ZLGL_Set_LicenseID> GetLicenseID()
        {
            try
            {
                XmlDocument xml = XmlHelper.StringToXml(TorveRex.Bizlogic.Properties.Resources.DQCheckItem);
                XmlNode xNode = xml.SelectSingleNode("/Data/LicenseID");
                List<ZLGL_Set_LicenseID> lstReturn = new List<ZLGL_Set_LicenseID>();
                for (int i = 0; i < xNode.ChildNodes.Count; i++)
                {
                    XmlElement dqMxEle = (XmlElement)xNode.ChildNodes.Item(i);
                    ZLGL_Set_LicenseID licenseID = new ZLGL_Set_LicenseID();
                    licenseID.CityCode = dqMxEle.GetAttribute("CityCode");
                    licenseID.QingBiaoServiceCode = dqMxEle.GetAttribute("QingBiaoServiceCode");
                    licenseID.AnBiaoServiceCode = dqMxEle.GetAttribute("AnBiaoServiceCode");
                    lstReturn.Add(licenseID);
                }
                return lstReturn;
            }
            catch (Exception e)
            {
                Golobal.Log.Error("获取licenseid失败:" + e.Message);
                return new List<ZLGL_Set_LicenseID>();
            }
        }
    }
}
