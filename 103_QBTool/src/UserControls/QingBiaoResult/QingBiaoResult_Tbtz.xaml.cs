/*
 * Fills a read-only result panel when it loads. Labels come from two shared globals: the listing
 * summary in GlobalQingBiao.gDate.gTbtz_Qdxx and the first entry of
 * GlobalQingBiao.gDate.listBidFeature. The listing's four summary fields decide which of two grids
 * shows the listing rows. Any exception during loading is logged and swallowed, so the panel keeps
 * whatever was already filled in before the failure.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace QBTool.UserControls.QingBiaoResult
{
	public partial class QingBiaoResult_Tbtz : UserControl
	{
		public QingBiaoResult_Tbtz()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Every fixed label and fallback text in this control goes through this lookup by numeric
		/// id.
		/// </summary>
		private static string Text(int id)
		{
			return ResourceStrings.Strings.vHhrPdKUJ(id);
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// Only the regular grid gets this height cap; the alternate grid is left without
				// one.
				fg_Tbtz.MaxHeight = 520d;

				var listing = GlobalQingBiao.gDate.gTbtz_Qdxx;
				txt_Zbdl.Content = listing.qdzbdl;
				txt_Zbdl.ToolTip = listing.qdzbdl;
				txt_Bdbm.Content = listing.qdbdbm;
				txt_Bdbm.ToolTip = listing.qdbdbm;
				txt_Tbdw.Content = listing.qdtbdw;
				txt_Tbdw.ToolTip = listing.qdtbdw;
				txt_Tbzj.Content = listing.qdtbzj;
				txt_Tbzj.ToolTip = listing.qdtbzj;

				// The alternate grid is used only when all four fields equal their resource
				// strings exactly. If any one of them differs, the regular grid is used instead.
				bool useShowGrid = listing.qdzbdl == Text(17932)
					&& listing.qdbdbm == Text(17940)
					&& listing.qdtbdw == Text(17948)
					&& listing.qdtbzj == Text(17956);
				if (useShowGrid)
				{
					// Both branches bind the same row list, and only the chosen panel is made
					// visible here.
					fg_Tbtz_show.ItemsSource = listing.listTbTz_QingDanMessage;
					ListingShowGrid.Visibility = Visibility.Visible;
				}
				else
				{
					fg_Tbtz.ItemsSource = listing.listTbTz_QingDanMessage;
					ListingGrid.Visibility = Visibility.Visible;
				}

				var features = GlobalQingBiao.gDate.listBidFeature;
				// The Count check guards the index 0 read, so an empty list shows fallback text
				// and does not throw. Only the first feature is ever shown. Each content and
				// tooltip pair uses its own fallback id.
				bsxx_bdbm.Content = features.Count > 0 && !string.IsNullOrEmpty(features[0].BiaoDuanNo) ? features[0].BiaoDuanNo : Text(17964);
				bsxx_bdbm.ToolTip = features.Count > 0 && !string.IsNullOrEmpty(features[0].BiaoDuanNo) ? features[0].BiaoDuanNo : Text(17972);
				bsxx_bdmc.Content = features.Count > 0 && !string.IsNullOrEmpty(features[0].BiaoDuanName) ? features[0].BiaoDuanName : Text(17980);
				bsxx_bdmc.ToolTip = features.Count > 0 && !string.IsNullOrEmpty(features[0].BiaoDuanName) ? features[0].BiaoDuanName : Text(17988);
				bsxx_jqtzm.Content = features.Count > 0 && !string.IsNullOrEmpty(features[0].TBMakeMacAddress) ? features[0].TBMakeMacAddress : Text(17996);
				bsxx_jqtzm.ToolTip = features.Count > 0 && !string.IsNullOrEmpty(features[0].TBMakeMacAddress) ? features[0].TBMakeMacAddress : Text(18004);
				bsxx_jsdw.Content = features.Count > 0 && !string.IsNullOrEmpty(features[0].JianSheDanWei) ? features[0].JianSheDanWei : Text(18012);
				bsxx_jsdw.ToolTip = features.Count > 0 && !string.IsNullOrEmpty(features[0].JianSheDanWei) ? features[0].JianSheDanWei : Text(18020);
				bsxx_scsj.Content = features.Count > 0 && !string.IsNullOrEmpty(features[0].EndBiaoShuDate) ? features[0].EndBiaoShuDate : Text(18028);
				bsxx_scsj.ToolTip = features.Count > 0 && !string.IsNullOrEmpty(features[0].EndBiaoShuDate) ? features[0].EndBiaoShuDate : Text(18036);
				bsxx_tbdw.Content = features.Count > 0 && !string.IsNullOrEmpty(features[0].DanWeiName) ? features[0].DanWeiName : Text(18044);
				bsxx_tbdw.ToolTip = features.Count > 0 && !string.IsNullOrEmpty(features[0].DanWeiName) ? features[0].DanWeiName : Text(18052);
				bsxx_wybsm.Content = features.Count > 0 && !string.IsNullOrEmpty(features[0].CreateGuid) ? features[0].CreateGuid : Text(18060);
				bsxx_wybsm.ToolTip = features.Count > 0 && !string.IsNullOrEmpty(features[0].CreateGuid) ? features[0].CreateGuid : Text(18068);
				bsxx_xmmc.Content = features.Count > 0 && !string.IsNullOrEmpty(features[0].PrjName) ? features[0].PrjName : Text(18076);
				bsxx_xmmc.ToolTip = features.Count > 0 && !string.IsNullOrEmpty(features[0].PrjName) ? features[0].PrjName : Text(18084);
				bsxx_zbdl.Content = features.Count > 0 && !string.IsNullOrEmpty(features[0].DaiLiName) ? features[0].DaiLiName : Text(18092);
				bsxx_zbdl.ToolTip = features.Count > 0 && !string.IsNullOrEmpty(features[0].DaiLiName) ? features[0].DaiLiName : Text(18100);
			}
			catch (Exception ex)
			{
				// The log entry is a resource prefix followed by the message and stack trace.
				// Nothing is rethrown, so the labels after the failing line stay unset.
				Log.Write2LogFiles(Text(18108) + ex.Message + Environment.NewLine + ex.StackTrace);
			}
		}
	}
}
