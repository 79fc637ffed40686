/*
 * Sets up the print jobs for four forms: a consumption tax return front page, a calculation
 * schedule, an interim tax worksheet and an export sales ratio sheet. Each PrintClass subclass
 * builds its pages in its constructor by adding DrawClass instances to drawClasses, keyed by page
 * ids derived from the form id. Two of the forms add an extra "_3" page only when certain
 * DataManager fields hold text. Each nested DrawClass subscribes its own JokenPrint to
 * onJudgeJyoken. That handler rewrites an output record's Text, Font or Stretch in place, chosen
 * by the record's FieldName.
 */
using System;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using System.Drawing;
using Microsoft.VisualBasic;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// 消費税統合申告書第一表クラス
    /// </summary>
    class PrintKZTMP1 : Lambda.Print.PrintClass
    {
        /// <summary>
        /// Sets up three pages and, only when any checked field under id_ is non-empty, a fourth
        /// page.
        /// </summary>
        public PrintKZTMP1(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // The pages use the ids id_, id_ + "_1" and id_ + "_2", added in that order; the "_3"
            // page, when present, is always added last.
            drawClasses.Add(new DrawKZTMP1(id_, PrintShohi.PRINTDATADLL, dm_));
            drawClasses.Add(new DrawKZTMP1(id_ + "_1", PrintShohi.PRINTDATADLL, dm_));
            drawClasses.Add(new DrawKZTMP1(id_ + "_2", PrintShohi.PRINTDATADLL, dm_));
            bool flag_ = false;
            // Row 1 checks only column 1 of items 6 and 7, while rows 1 to 3 check columns 2 and
            // 3. For example, with id_ "KZTMP1" the loop reaches keys such as "KZTMP1_T_6_2_3".
            if (!string.IsNullOrEmpty(dm_[id_ + "_T_6_1_1"].S) ||
                !string.IsNullOrEmpty(dm_[id_ + "_T_7_1_1"].S))
                flag_ = true;
            else
            {
                for (int i = 1; i <= 3; i++)
                {
                    for (int j = 2; j <= 3; j++)
                    {
                        if (!string.IsNullOrEmpty(dm_[id_ + "_T_6_" + i + "_" + j].S) ||
                            !string.IsNullOrEmpty(dm_[id_ + "_T_7_" + i + "_" + j].S))
                        {
                            flag_ = true;
                            // The break leaves only the inner j loop, so the outer loop keeps
                            // running, but flag_ stays true once set.
                            break;
                        }
                    }
                }
            }
            if (flag_) drawClasses.Add(new DrawKZTMP1(id_ + "_3", PrintShohi.PRINTDATADLL, dm_));
        }

        /// <summary>
        /// 消費税統合申告書（転用農林水産業用）第一表の印刷処理クラス
        ///		印刷条件等を独自に設定する場合は
        ///		onJudgeJyokenにイベントハンドラを登録する
        ///		出力行では以下のプロパティは使用できない。
        ///			なぜなら、これは条件分岐用
        /// </summary>
        private class DrawKZTMP1 : DrawClass
        {
            /// <summary>
            /// 初期化
            /// </summary>
            /// <param name="id_">印刷書類識別番号</param>
            /// <param name="printdll_">印刷dll識別番号</param>
            /// <param name="dm_">Data格納クラス</param>
            public DrawKZTMP1(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // デリゲート追加
                onJudgeJyoken += new judgeJyoken(JokenPrint);
            }

            /// <summary>
            /// 個別判定要素の判定
            ///		条件判定処理本体で個別判定要素が記述されてない場合は
            ///		個別判定要素記述の条件判定処理を作成
            ///	条件判定については、"条件判定処理本体"シートを参照
            /// </summary>
            /// <param name="outrec_">印刷要素クラス</param>
            /// <param name="dm_">データクラス</param>
            /// <param name="recno_">印刷ワーク参照番号</param>
            private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "X_SEIRIBANGO":
                        // The registration number is widened to full-width characters; every other
                        // field is left alone unless its 個別判定要素 is "年号".
                        outrec_.Text[0] = Strings.StrConv(outrec_.Text[0], VbStrConv.Wide, 0);
                        break;
                    default:
                        if (outrec_.Jyoken.個別判定要素.Equals("年号"))
                        {
                            outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
                        }
                        break;
                }
                return;
            }
        }
    }
    internal class PrintKZKSA : Lambda.Print.PrintClass
    {
        public PrintKZKSA(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // Only the first six characters of id_ are kept as the form id, so id_ must be at
            // least six characters long or Substring throws.
            base.ID = id_.Substring(0, 6);
            drawClasses.Add(new DrawKZKSA(base.ID, PrintShohi.PRINTDATADLL, dm_));
            drawClasses.Add(new DrawKZKSA(base.ID + "_1", PrintShohi.PRINTDATADLL, dm_));
            drawClasses.Add(new DrawKZKSA(base.ID + "_2", PrintShohi.PRINTDATADLL, dm_));
            // The sixth character of the id must be a digit, or int.Parse throws. It selects which
            // front-page data set is examined; for example, an id ending in "2" makes the loop
            // read keys like "KZTMP2_T_6_1_4".
            int k = int.Parse(base.ID.Substring(5, 1));
            bool flag_ = false;
            for (int l = 6; l <= 7; l++)
            {
                // The same seven row and column positions are tested for items 6 and 7. The first
                // non-empty one ends the search.
                if (!string.IsNullOrEmpty(dm_["KZTMP" + k + "_T_" + l + "_1_4"].S) ||
                    !string.IsNullOrEmpty(dm_["KZTMP" + k + "_T_" + l + "_1_5"].S) ||
                    !string.IsNullOrEmpty(dm_["KZTMP" + k + "_T_" + l + "_1_3"].S) ||
                    !string.IsNullOrEmpty(dm_["KZTMP" + k + "_T_" + l + "_2_4"].S) ||
                    !string.IsNullOrEmpty(dm_["KZTMP" + k + "_T_" + l + "_2_3"].S) ||
                    !string.IsNullOrEmpty(dm_["KZTMP" + k + "_T_" + l + "_3_4"].S) ||
                    !string.IsNullOrEmpty(dm_["KZTMP" + k + "_T_" + l + "_3_3"].S))
                {
                    flag_ = true;
                    break;
                }
            }
            if (flag_)
            {
                // The "_3" page is added after the three fixed pages, using the truncated ID
                // rather than the original id_.
                drawClasses.Add(new DrawKZKSA(base.ID + "_3", PrintShohi.PRINTDATADLL, dm_));
            }
        }

        /// <summary>
        /// 消費税統合申告書（転用農林水産業用）計算Ａ付表の印刷処理クラス
        ///		印刷条件等を独自に設定する場合は
        ///		onJudgeJyokenにイベントハンドラを登録する
        ///		出力行では以下のプロパティは使用できない。
        ///			なぜなら、これは条件分岐用
        /// </summary>
        private class DrawKZKSA : DrawClass
        {
            /// <summary>
            /// 初期化
            /// </summary>
            /// <param name="id_">印刷書類識別番号</param>
            /// <param name="printdll_">印刷dll識別番号</param>
            /// <param name="dm_">Data格納クラス</param>
            public DrawKZKSA(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // デリゲート追加
                onJudgeJyoken += new judgeJyoken(JokenPrint);
            }

            /// <summary>
            /// 個別判定要素の判定
            ///		条件判定処理本体で個別判定要素が記述されてない場合は
            ///		個別判定要素記述の条件判定処理を作成
            ///	条件判定については、"条件判定処理本体"シートを参照
            /// </summary>
            /// <param name="outrec_">印刷要素クラス</param>
            /// <param name="dm_">データクラス</param>
            /// <param name="recno_">印刷ワーク参照番号</param>
            private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "X_SEIRIBANGO":
                        outrec_.Text[0] = Strings.StrConv(outrec_.Text[0], VbStrConv.Wide, 0);
                        break;
                    case "KZTMP1_T_1_1_16":
                    case "KZTMP1_T_1_1_21":
                    case "KZTMP2_T_1_1_16":
                    case "KZTMP2_T_1_1_21":
                        //税理士等の事務所の所在地（本店又は主たる事務所の所在地）の出力調整
                        Utility.ZeirishiAddressStringAdjust(ref outrec_, 48);
                        break;
                    //年号処理
                    case "KZTMP1_T_1_1_103":
                    case "KZTMP1_T_1_1_105":
                    case "KZTMP1_T_1_1_109":
                    case "KZTMP2_T_1_1_103":
                    case "KZTMP2_T_1_1_105":
                    case "KZTMP2_T_1_1_109":
                        // These era fields are converted from their field names alone, without
                        // checking 個別判定要素. In this class the default branch makes no "年号" check at
                        // all.
                        outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
                        break;

                    default:
                        break;
                }
                return;
            }
        }
    }

    /// <summary>
    /// 中間納税額計算シートクラス
    /// </summary>
    class PrintNSHOHI : Lambda.Print.PrintClass
    {
        public PrintNSHOHI(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // This worksheet is a single page, so no conditional pages are added.
            drawClasses.Add(new DrawNSHOHI(id_, PrintShohi.PRINTDATADLL, dm_));
        }

        /// <summary>
        /// 中間納税額計算シートの印刷処理クラス
        ///		印刷条件等を独自に設定する場合は
        ///		onJudgeJyokenにイベントハンドラを登録する
        ///		出力行では以下のプロパティは使用できない。
        ///			なぜなら、これは条件分岐用
        /// </summary>
        private class DrawNSHOHI : DrawClass
        {
            /// <summary>
            /// 初期化
            /// </summary>
            /// <param name="id_">印刷書類識別番号</param>
            /// <param name="printdll_">印刷dll識別番号</param>
            /// <param name="dm_">Data格納クラス</param>
            public DrawNSHOHI(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // デリゲート追加
                onJudgeJyoken += new judgeJyoken(JokenPrint);
            }

            /// <summary>
            /// 個別判定要素の判定
            ///		条件判定処理本体で個別判定要素が記述されてない場合は
            ///		個別判定要素記述の条件判定処理を作成
            ///	条件判定については、"条件判定処理本体"シートを参照
            /// </summary>
            /// <param name="outrec_">印刷要素クラス</param>
            /// <param name="dm_">データクラス</param>
            /// <param name="recno_">印刷ワーク参照番号</param>
            private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "NSHOHI_T_1_1_10":
                        // Blank or whitespace-only text is left unchanged and returns before
                        // parsing, so long.Parse only sees non-blank values. Those must still be
                        // numeric, or a FormatException is thrown.
                        if (outrec_.Text[0].Trim().Length == 0) return;
                        // The original length is kept so the result can be right-aligned in the
                        // same width. For example, "   12000" (8 chars) parses to 12000, becomes
                        // "\12000" and is padded to "  \12000". If the prefixed text is longer
                        // than the original, PadLeft leaves it unpadded.
                        int len_ = outrec_.Text[0].Length;
                        long num_ = long.Parse(outrec_.Text[0]);
                        outrec_.Text[0] = "\\" + num_;
                        outrec_.Text[0] = outrec_.Text[0].PadLeft(len_, ' ');
                        break;
                    case "NSHOHI_T_1_1_2":
                    case "X_SEIRIBANGO":
                        // This branch reads the raw stored value by field name instead of
                        // outrec_.Text. Each full-width space becomes two half-width spaces before
                        // narrowing, so it keeps two columns rather than the single space Narrow
                        // would give. PadRight pads to 固定桁数 but never truncates a longer value.
                        outrec_.Text[0] = Strings.StrConv(dm_[outrec_.FieldName.ToString()].S.Replace("　", "  "), VbStrConv.Narrow, 0).PadRight(outrec_.OutFormat.固定桁数);
                        break;
                    default:
                        if (outrec_.Jyoken.個別判定要素.Equals("年号"))
                        {
                            outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
                        }
                        break;
                }
                return;
            }
        }
    }

    /// <summary>
    /// 輸出免税等の売上割合単体印刷用コードクラス
    /// </summary>
    class PrintSITRAN : Lambda.Print.PrintClass
    {
        public PrintSITRAN(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawSITRAN(id_, PrintShohi.PRINTDATADLL, dm_));
        }

        /// <summary>
        /// 輸出免税等の売上割合単体印刷用コードクラス
        /// </summary>
        private class DrawSITRAN : DrawClass
        {
            public DrawSITRAN(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // デリゲート追加
                onJudgeJyoken += new judgeJyoken(JokenPrint);
            }
            // ここでデリゲートで、追加する事によって、個別判定要素を拡張する事が出来る。

            /// <summary>
            /// 個別判定要素の判定
            ///		条件判定処理本体で個別判定要素が記述されてない場合は
            ///		個別判定要素記述の条件判定処理を作成します。
            ///	条件判定については、"条件判定処理本体"シートを参照してください。
            /// </summary>
            /// <param name="outrec_">印刷要素クラス</param>
            /// <param name="dm_">データクラス</param>
            /// <param name="recno_">印刷ワーク参照番号</param>
            private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "K01000_T_1_1_14":
                        // The return type code is mapped to a label. "1", "2" and "3" have their
                        // own labels, and any other value, including empty text, prints as 確定.
                        if (outrec_.Text[0].Equals("1")) outrec_.Text[0] = "中間";
                        else if (outrec_.Text[0].Equals("2")) outrec_.Text[0] = "修正確定";
                        else if (outrec_.Text[0].Equals("3")) outrec_.Text[0] = "修正中間";
                        else outrec_.Text[0] = "確定";
                        break;
                    case "SITRAN_T_1_3_10":
                        // An empty field returns before the font check, so blank text never gets
                        // the smaller font.
                        if (outrec_.Text[0].Trim().Length == 0)
                            return;
                        // Only for the return type 確定申告 is this field switched to a 5 mm regular
                        // font with Stretch 1.0. Other return types keep whatever font the record
                        // already carries.
                        if (dm_["X_SHINKOKUKBNkubunCD"].C == (int)ShinkokuKubunCD.確定申告)
                        {
                            outrec_.Font = new Font("ＭＳ Ｐゴシック", 5, FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter);
                            outrec_.Stretch = 1.0f;
                        }
                        break;
                    default:
                        // Every other field is converted only when its condition marks it as an
                        // era item with "年号".
                        if (outrec_.Jyoken.個別判定要素.Equals("年号"))
                        {
                            outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
                        }
                        break;
                }
                return;
            }

        }
    }
}
