namespace Hand.Fendevio.Shohi35
{
	partial class FormSyusei
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
			this.ultraToolbarsManager1.ToolbarSettings.ShowToolTips = Infragistics.Win.DefaultableBoolean.True;
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// 
			// userControlDataList1
			// 
			this.userControlDataList1.Margin = new System.Windows.Forms.Padding(3, 9, 3, 9);
			this.userControlDataList1.MultiSelect = true;
			this.userControlDataList1.Size = new System.Drawing.Size(756, 604);
			// 
			// userControlFolderTree
			// 
			this.userControlFolderTree.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
			this.userControlFolderTree.Size = new System.Drawing.Size(223, 570);
			// 
			// FormSyusei
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(984, 667);
			this.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
			this.Name = "FormSyusei";
			this.Text = "修正申告データ作成";
			this.Load += new System.EventHandler(this.FormSyusei_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSyusei_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
