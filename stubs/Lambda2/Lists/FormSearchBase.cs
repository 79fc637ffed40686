// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the search form of the data lists.
// It offers name, number, period (令和 year and month) and kind; the other panels and group boxes
// that the product's designer code touches exist but are not shown, since no condition of theirs
// is offered here.
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace Hand.Fendevio.Lambda
{
    public class FormSearchBase : Form
    {
        private static readonly int[] EraBase = { 0, 1867, 1911, 1925, 1988, 2018 };
        private static readonly KeyValuePair<string, ShinkokuKubunCD>[] Kinds =
        {
            new KeyValuePair<string, ShinkokuKubunCD>("確定", ShinkokuKubunCD.確定),
            new KeyValuePair<string, ShinkokuKubunCD>("中間", ShinkokuKubunCD.中間),
            new KeyValuePair<string, ShinkokuKubunCD>("修正確定", ShinkokuKubunCD.修正確定),
            new KeyValuePair<string, ShinkokuKubunCD>("更正の請求", ShinkokuKubunCD.更正の請求),
            new KeyValuePair<string, ShinkokuKubunCD>("申告不要等", ShinkokuKubunCD.申告不要等),
            new KeyValuePair<string, ShinkokuKubunCD>("中間(仮決算)", ShinkokuKubunCD.yoteikarisaki),
        };

        protected Panel panel_HojinName, panel_Number, panel_Date, panel_SinkokuKind;
        protected Panel panel_LastWriteTime, panel_EndDate, panel_StartDate, panel_SinkokuKubun, panel_Aosiro,
            panel_HojinKubun, panel_SosinKubun, panel_SubDirectoryCheck;
        protected UltraGroupBox ultraGroupBoxName, ultraGroupBoxNumber, ultraGroupBoxDate, ultraGroupBoxSinkokuKind;
        protected UltraGroupBox ultraGroupBoxLastWrite, ultraGroupBoxNendoTo, ultraGroupBoxNendoFrom, ultraGroupBoxKubun,
            ultraGroupBoxAosiro, ultraGroupBoxHojinKubun, ultraGroupBoxSosinKubun;
        protected UltraNumericEditor textDateStartYY, textDateStartMM, textDateEndYY, textDateEndMM;
        protected CheckBox checkSyusei;
        private readonly TextBox textName = new TextBox { Width = 300 };
        private readonly TextBox textNumber = new TextBox { Width = 300 };
        private readonly CheckedListBox listKind = new CheckedListBox { CheckOnClick = true, MultiColumn = true, ColumnWidth = 110, Height = 40, Width = 400 };

        public FormSearchBase()
        {
            Text = "検索";
            StartPosition = FormStartPosition.CenterParent;
            panel_LastWriteTime = new Panel(); panel_EndDate = new Panel(); panel_StartDate = new Panel();
            panel_SinkokuKubun = new Panel(); panel_Aosiro = new Panel(); panel_HojinKubun = new Panel();
            panel_SosinKubun = new Panel(); panel_SubDirectoryCheck = new Panel();
            ultraGroupBoxLastWrite = new UltraGroupBox(); ultraGroupBoxNendoTo = new UltraGroupBox();
            ultraGroupBoxNendoFrom = new UltraGroupBox(); ultraGroupBoxKubun = new UltraGroupBox();
            ultraGroupBoxAosiro = new UltraGroupBox(); ultraGroupBoxHojinKubun = new UltraGroupBox();
            ultraGroupBoxSosinKubun = new UltraGroupBox();

            FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
            flow.Controls.Add(Group("名称（を含む）", out panel_HojinName, out ultraGroupBoxName, textName));
            flow.Controls.Add(Group("番号（を含む）", out panel_Number, out ultraGroupBoxNumber, textNumber));
            textDateStartYY = Editor(99); textDateStartMM = Editor(12); textDateEndYY = Editor(99); textDateEndMM = Editor(12);
            flow.Controls.Add(Group("課税期間（令和 年・月、0 は指定なし）", out panel_Date, out ultraGroupBoxDate,
                new Label { Text = "令和", AutoSize = true }, textDateStartYY, new Label { Text = "年", AutoSize = true }, textDateStartMM,
                new Label { Text = "月 から 令和", AutoSize = true }, textDateEndYY, new Label { Text = "年", AutoSize = true }, textDateEndMM,
                new Label { Text = "月 まで", AutoSize = true }));
            foreach (KeyValuePair<string, ShinkokuKubunCD> k in Kinds) listKind.Items.Add(k.Key);
            checkSyusei = new CheckBox { Text = "修正申告・更正の請求のみ", AutoSize = true };
            flow.Controls.Add(Group("申告の種類（選ばなければすべて）", out panel_SinkokuKind, out ultraGroupBoxSinkokuKind, listKind, checkSyusei));
            panel_SinkokuKind.Height = 90;

            Button ok = new Button { Text = "検索", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(flow);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private static UltraNumericEditor Editor(int max_)
        {
            return new UltraNumericEditor { Maximum = max_, Width = 50 };
        }

        private static Panel Group(string text_, out Panel panel_, out UltraGroupBox box_, params Control[] controls_)
        {
            panel_ = new Panel { Width = 640, Height = 60 };
            box_ = new UltraGroupBox { Text = text_, Dock = DockStyle.Fill };
            FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            flow.Controls.AddRange(controls_);
            box_.Controls.Add(flow);
            panel_.Controls.Add(box_);
            return panel_;
        }

        public string SearchName
        {
            get { return textName.Text; }
            set { textName.Text = value; }
        }

        /// <summary>The year and month (western) of a period item (X_KAZEIKIKANFROM, X_KAZEIKIKANTO) as yyyymm; 0 when it has no era.</summary>
        private static int Month(FendevioData d_, string item_)
        {
            int era, yy, mm;
            int.TryParse(d_.ItItems[item_ + "era"], out era);
            int.TryParse(d_.ItItems[item_ + "yy"], out yy);
            int.TryParse(d_.ItItems[item_ + "mm"], out mm);
            return era > 0 && era < EraBase.Length ? (EraBase[era] + yy) * 100 + mm : 0;
        }

        /// <summary>The conditions as they stand: an empty condition accepts every file.</summary>
        public System.Predicate<FendevioData> GetCondition()
        {
            string name = textName.Text.Trim();
            string number = textNumber.Text.Trim();
            int start = textDateStartYY.Value > 0 ? (EraBase[(int)Gengo.令和] + (int)textDateStartYY.Value) * 100 + (int)System.Math.Max(textDateStartMM.Value, 1) : 0;
            int end = textDateEndYY.Value > 0 ? (EraBase[(int)Gengo.令和] + (int)textDateEndYY.Value) * 100 + (int)(textDateEndMM.Value > 0 ? textDateEndMM.Value : 12) : 0;
            List<string> kinds = new List<string>();
            foreach (int i in listKind.CheckedIndices) kinds.Add(LambdaMainProperty.ShinkokuKubunNo(Kinds[i].Value).ToString());
            bool syuseiOnly = checkSyusei.Checked;
            return d =>
            {
                string kind = d.ItItems["X_SHINKOKUKBNkubunCD"];
                if (!d.ItItems[LambdaMainProperty.NameField].Contains(name)) return false;
                if (!d.ItItems["X_Number"].Contains(number)) return false;
                if (start > 0 && Month(d, "X_KAZEIKIKANFROM") < start) return false;
                if (end > 0 && (Month(d, "X_KAZEIKIKANTO") == 0 || Month(d, "X_KAZEIKIKANTO") > end)) return false;
                if (kinds.Count > 0 && !kinds.Contains(kind)) return false;
                return !syuseiOnly || kind == LambdaMainProperty.ShinkokuKubunNo(ShinkokuKubunCD.修正確定).ToString()
                    || kind == LambdaMainProperty.ShinkokuKubunNo(ShinkokuKubunCD.更正の請求).ToString();
            };
        }
    }
}
