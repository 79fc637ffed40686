/*
 * Gives the framework's data-list display settings screen its title; everything else is inherited.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
	/// <summary>
	/// データ一覧の表示設定画面クラス
	/// </summary>
	public class FormOptionSetting : Hand.Fendevio.Lambda.FormOptionSettingBase
	{
		public FormOptionSetting()
		{
			Text = "データ一覧の表示設定";
		}
	}
}
