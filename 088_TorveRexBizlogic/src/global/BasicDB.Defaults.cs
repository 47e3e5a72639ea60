/*
 * Constructs a BasicDB by giving each listed setting a starting value and then storing the
 * supplied path in FilePath. Nothing is read or validated here, so these values hold until other
 * code changes them.
 */
using TorveRex.BusinessLogic.Model;
using TorveRex.Core.Common;
using TorveRex.Core.Tool;

namespace TorveRex.Bizlogic.@global
{
    // Token: 0x020000EA RID: 234
    public partial class BasicDB
	{
		// Token: 0x0600068A RID: 1674 RVA: 0x00012764 File Offset: 0x00010964
		public BasicDB(string filepath)
		{
			this.m_ProjectBakSize = 5000L;
			this.m_TbFileBakSize = 5000L;
			this.m_BZT_CAType = 195;
			this.m_EBUS_CAType = 306;
			// Text settings start as empty strings rather than null, so none of these is null
			// right after construction.
			this.m_AreaAliasName = "";
			this.m_FileSize = 50;
			this.m_StepButtonType = 1;
			this.m_WordToPdfUrl = "";
			this.m_TBFileSizeStage = "";
			this.m_OrgTBFileSizeStage = "";
			this.m_IsNeedShowCatalog = true;
			this.m_IsNeedShowPageNum = true;
			this.m_H5BatchSign = true;
			this.m_TimeoutSecond = 20;
			// The CA mode starts as EpCAModeType.CA, and the VIP buy type below starts as Date.
			this._camodetype = BasicDB.EpCAModeType.CA;
			this.m_Bid_TB_NeedUseMapUrl = true;
			this.m_CompareXMJL = true;
			this.m_CheckNetZiLiao = true;
			this.m_AttachmentNum = "";
			this.m_IsNeedAttachment = "";
			this.m_AttachmentConfig = "";
			// The PDF start page index begins at 1, not 0.
			this.m_PDFStartPageIndex = 1;
			this.m_RepeatInitCA = true;
			this.m_BkTitle = "";
			this.m_ImportType = "";
			this.m_BkContent = "";
			this.m_BkDetail = "";
			this.m_SoftName = "";
			this.m_DefaultEnabled = true;
			this._NeedAutoLogin = true;
			this.m_Vip_BuyType = BasicDB.ProVipBuyType.Date;
			this.m_NeedCheckLogin = true;
			this.m_PostHardInfo = true;
			this.m_IsShowCAMode = true;
			this.m_IsShowHomepageNotice = true;
			this.m_EnableAutobakSetting = true;
			this.m_IsCheckCompanyNameBind = true;
			this._GiftedRightSkuGuid = "";
			// The path is stored last and exactly as passed, with no check for null or empty.
			this.FilePath = filepath;
		}
	}
}
