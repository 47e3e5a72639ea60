/*
 * Reads bidder and bid-section details from two database tables through the helper's DBOptBase and
 * merges the first row of each into one BidFeatureEntity. GetBidFeatureInfo runs the two queries
 * in turn, so the helper's database must already hold rows, such as those the ZTBIntelEvalHelper
 * constructor inserts.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Collections.Generic;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    public class BidFeature
    {
        #region 属性定义
        /// <summary>
        /// Shared helper whose DBOptBase runs every query here; set once by the constructor.
        /// </summary>
        private ZTBIntelEvalHelper ztbHelper;
        #endregion 属性定义

        public BidFeature(ZTBIntelEvalHelper helper)
        {
            ztbHelper = helper;
        }
        public System.Data.DataView GetBidFeatureDataView1()
        {
            // No filter is applied, so the view holds every opening-bidder row; only the first one
            // is used later.
            string strSql = "SELECT danweiguid,danweiname, EndBiaoShuDate,TBMakeMacAddress,CreateGuid FROM pingbiao_kaibiaotoubiao";        
            return ztbHelper.DBOptBase.ExecuteDataView(strSql);
        }
        public System.Data.DataView GetBidFeatureDataView2()
        {
            // XiaQuCode is read under the alias PrjName, which is the column name
            // GetBidFeatureInfo looks up.
            string strSql = "select JianSheDanWei,BiaoDuanName,BiaoDuanNo,DaiLiName,XiaQuCode as PrjName FROM PingBiao_BiaoDuan";
            return ztbHelper.DBOptBase.ExecuteDataView(strSql);
        }
        /// <summary>
        /// 获取本次招标投标人的基本信息
        /// </summary>
        /// <returns></returns>
        public List<BidFeatureEntity> GetBidFeatureInfo()
        {
            List<BidFeatureEntity> bidFeatures = new List<BidFeatureEntity>();
            System.Data.DataView dataView1 = this.GetBidFeatureDataView1();
            // One entity is built before either view is checked, so the returned list always has
            // exactly one item; fields whose view is empty stay unset.
            BidFeatureEntity bidFeature = new BidFeatureEntity();
            if (dataView1.Count > 0)
            {
                // ToString turns a database null into an empty string rather than failing.
                bidFeature.DanweiGuid = dataView1[0]["danweiguid"].ToString();
                bidFeature.DanWeiName = dataView1[0]["danweiname"].ToString();
                bidFeature.EndBiaoShuDate = dataView1[0]["EndBiaoShuDate"].ToString();
                bidFeature.TBMakeMacAddress = dataView1[0]["TBMakeMacAddress"].ToString();
                bidFeature.CreateGuid = dataView1[0]["CreateGuid"].ToString();              
            }            
            System.Data.DataView dataView2 = this.GetBidFeatureDataView2();
            if (dataView2.Count > 0)
            {               
                bidFeature.JianSheDanWei = dataView2[0]["JianSheDanWei"].ToString();
                bidFeature.BiaoDuanName = dataView2[0]["BiaoDuanName"].ToString();
                bidFeature.BiaoDuanNo = dataView2[0]["BiaoDuanNo"].ToString();
                bidFeature.DaiLiName = dataView2[0]["DaiLiName"].ToString();
                bidFeature.PrjName = dataView2[0]["PrjName"].ToString();                
            }
            bidFeatures.Add(bidFeature);
            return bidFeatures;
        }
    }
}
