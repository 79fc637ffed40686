/*
 * Form for building amended-return data from the data list, based on FormOpenBase. The constructor
 * configures the list and registers the search and option form delegates. On load, the Open tool
 * is relabelled, and the list's first system filter gains a string detail on X_SHINKOKUKBNkubunCD
 * keyed to the syuuseikakutei code and is then selected. The toolbar help tool and the F1 key open
 * the same PDF help page, and preview failures are shown in an error box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCommon2;
using Infragistics.Win.UltraWinToolbars;

namespace Hand.Fendevio.Shohi35
{
	public partial class FormSyusei : Hand.Fendevio.Lambda.FormOpenBase
	{
		public FormSyusei()
		{
			InitializeComponent();

			UtilityShohi.DataListSetting(userControlDataList1, true);
			SearchFormShow = new InvokeSearchFormShow(SearchFormShowProcCall);
			OptionFormShow = new InvokeOptionFormShow(OptionFormShowProcCall);
		}

		#region イベントメソッド

		private void FormSyusei_Load(object sender, EventArgs e)
		{
			// Any exception, such as an empty FilterItems list or a missing "Open" tool, is
			// swallowed so the form still opens; the caption steps run first, so they survive a
			// later filter failure.
			try
			{
				#region タイトル修正

				ultraToolbarsManager1.Tools["Open"].SharedProps.Caption = "修正申告データ作成(&O)";
				ultraToolbarsManager1.Tools["Open"].SharedProps.ToolTipText = "修正申告データを作成します";

				#endregion

				#region フィルタ追加
				// Reuses the existing first filter item instead of creating one, adds the new
				// detail to it, then adds and selects that same item.
				FilterItem filterItem = userControlDataList1.SystemFilter.FilterItems[0];
				FilterDetail filterDetail = new FilterDetail();
				filterDetail.Enabled = true;
				filterDetail.DataType = FilterDataType.String;
				filterDetail.FilterType = StringFilterType.Discord;
				filterDetail.ITTagName = "X_SHINKOKUKBNkubunCD";
                // The check string is the numeric syuuseikakutei code turned into text, compared
                // with a Discord-type string filter.
                filterDetail.CheckString = LambdaMainProperty.ShinkokuKubunNo(ShinkokuKubunCD.syuuseikakutei).ToString();

				filterItem.FilterDetails.Add(filterDetail);
				userControlDataList1.SystemFilter.FilterItems.Add(filterItem);
				userControlDataList1.SystemFilter.Select(filterItem);

				#endregion
			}
			catch(Exception) {}
		}

		private void SearchFormShowProcCall()
		{
            using(FormSearch f = new FormSearch())
            {
                SearchFormShowProc(f);
            }
        }

		private void OptionFormShowProcCall()
		{
			using(FormOptionSetting f = new FormOptionSetting())
			{
				OptionFormShowProc(f);
			}
		}
		#endregion

		#region プロパティバーのイベント

		/// <summary>
		/// プロパティバーのボタンクリックイベント
		/// </summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント引数</param>
		private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch(e.Tool.Key)
			{
				case "ヘルプ":
					ShowHelp.ShowPDFHelp(HelpPageLocation.systemshuuseishissanngimain);
					break;
			}
		}

		#endregion

		/// <summary>
		/// データ一覧-名称印刷をクリックした時の処理を記述します。
		/// </summary>
		/// <param name="_dataSet"></param>
		protected override void DataListPreview(DataSet _dataSet)
		{
			try
			{
				PrintShohi print = new PrintShohi(_dataSet, MessageMan);
				print.Preview("DATLST");
			}
			catch(Exception ex)
			{
				MessageBox.Show(string.Format("表示できません。\n{0}", ex.Message), "エラー《プレビュー》", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		private void FormSyusei_KeyDown(object sender, KeyEventArgs e)
		{
			// F1 opens the same help page as the toolbar's help tool.
			if(Keys.F1 == e.KeyCode)
				ShowHelp.ShowPDFHelp(HelpPageLocation.systemshuuseishissanngimain);
		}

	}
}
