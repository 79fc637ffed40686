using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>The product's shared helpers.</summary>
    public static class UtilityShohi
    {
        /// <summary>The kind of the return, from X_SHINKOKUKBNkubunCD.</summary>
        public static ShinkokuKubunCD GetShinkokuKubun(DataManager D)
        {
            return LambdaMainProperty.ShinkokuKubun(D["X_SHINKOKUKBNkubunCD"].I);
        }

        /// <summary>
        /// The columns of a data list: number, name, period, kind and status of each file; the
        /// screens that make new data from the chosen file (isCreate_) also show its edition, as
        /// they may list data of an older one.
        /// </summary>
        public static void DataListSetting(UserControlDataList list_, bool isCreate_)
        {
            list_.AddColumn("番号", d => d.ItItems["X_Number"]);
            list_.AddColumn("名称", d => d.ItItems[LambdaMainProperty.NameField]);
            list_.AddColumn("課税期間", d => Period(d, "X_KAZEIKIKANFROM") + " ～ " + Period(d, "X_KAZEIKIKANTO"));
            list_.AddColumn("申告区分", d => KubunName(d.ItItems["X_SHINKOKUKBNkubunCD"]));
            list_.AddColumn("ステータス", d => d.ItItems[FormStatusEditBase.StatusItem]);
            if (isCreate_) list_.AddColumn("年度", d => d.ItItems["X_Nendo"]);
        }

        private static string Period(FendevioData d_, string item_)
        {
            int era;
            int.TryParse(d_.ItItems[item_ + "era"], out era);
            if (era == 0 || d_.ItItems[item_ + "yy"] == "") return "";
            return Utility.GengoShortString(era) + d_.ItItems[item_ + "yy"] + "." + d_.ItItems[item_ + "mm"] + "." + d_.ItItems[item_ + "dd"];
        }

        private static string KubunName(string no_)
        {
            switch (no_)
            {
                case "1": return "確定";
                case "2": return "中間";
                case "3": return "修正確定";
                case "4": return "更正の請求";
                case "27": return "申告不要等";
                case "28": return "中間(仮決算)";
                default: return no_;
            }
        }
    }
}
