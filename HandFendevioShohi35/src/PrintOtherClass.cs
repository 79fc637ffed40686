/*
 * Print classes for the basic information, the two agent records, the electronic-media cover sheet
 * and the two lists. Each PrintClass adds one draw class built on PrintShohi.PRINTDATADLL. Every
 * draw class attaches a JokenPrint handler to onJudgeJyoken, which adjusts each output record's
 * text, print flag or format before it is drawn. The basic-information drawer extends
 * DrawKihonClass, so both that handler and its own are attached.
 */
using System.Data;
using System.Drawing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Microsoft.VisualBasic;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>
    /// 基本情報（修学状況等報告書）クラス
    /// </summary>
    class PrintK01000 : Lambda.Print.PrintClass
    {
        public PrintK01000(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawK01000(id_, PrintShohi.PRINTDATADLL, dm_));
        }

        /// <summary>
        /// 基本情報の印刷処理クラス: 整理番号・年号は代理人情報と同じ、区分と個人番号は独自に判定する
        /// </summary>
        private class DrawK01000 : DrawKihonClass
        {
            /// <summary>
            /// The base constructor attaches DrawKihonClass's handler before this one is added, so
            /// both handlers see each record.
            /// </summary>
            public DrawK01000(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // デリゲート追加
                onJudgeJyoken += new judgeJyoken(JokenPrint);
            }

            private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    // Any code other than 1 to 3, including an empty value, prints 確定. For
                    // example, "2" prints 修正確定 and "5" prints 確定.
                    case "K01000_T_1_1_14":
                        // 区分 0:確定 1:中間 2:修正確定 3:修正中間; printed for the code 0 as well.
                        if (outrec_.Text[0].Equals("1")) outrec_.Text[0] = "中間";
                        else if (outrec_.Text[0].Equals("2")) outrec_.Text[0] = "修正確定";
                        else if (outrec_.Text[0].Equals("3")) outrec_.Text[0] = "修正中間";
                        else outrec_.Text[0] = "確定";
                        outrec_.IsPrint = true;
                        break;
                    case "K01000_T_1_1_42":
                    case "K01000_T_1_1_43":
                    // These fields are always kept off this sheet, whatever their value.
                    case "K01000_T_1_1_47":
                        // 個人番号は各様式で印字設定に従って印字する
                        outrec_.IsPrint = false;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 代理人（申請者）情報クラス
    /// </summary>
    class PrintKZDAIS : Lambda.Print.PrintClass
    {
        public PrintKZDAIS(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawKihonClass(id_, PrintShohi.PRINTDATADLL, dm_));
        }
    }

    /// <summary>
    /// 代理人（代筆者）情報クラス
    /// </summary>
    class PrintKZDAIA : Lambda.Print.PrintClass
    {
        public PrintKZDAIA(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawKihonClass(id_, PrintShohi.PRINTDATADLL, dm_));
        }
    }

    /// <summary>
    /// 電子媒体送付書クラス
    /// </summary>
    class PrintDSOUFU : Lambda.Print.PrintClass
    {
        public PrintDSOUFU(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawKihonClass(id_, PrintShohi.PRINTDATADLL, dm_));
        }
    }

    /// <summary>
    /// 基本情報・代理人情報・電子媒体送付書の印刷処理クラス: 整理番号は全角、年号は元号名で印字する
    /// </summary>
    class DrawKihonClass : DrawClass
    {
        public DrawKihonClass(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
            : base(id_, printdll_, dm_)
        {
            // デリゲート追加
            onJudgeJyoken += new judgeJyoken(JokenPrint);
        }

        private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
        {
            // The field-name test comes first, so X_SEIRIBANGO never takes the era conversion.
            // StrConv Wide turns half-width characters full-width, for example "123" into "１２３".
            if (outrec_.FieldName.ToString() == "X_SEIRIBANGO")
                outrec_.Text[0] = Strings.StrConv(outrec_.Text[0], VbStrConv.Wide, 0);
            else if (outrec_.Jyoken.個別判定要素.Equals("年号"))
                outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
        }
    }

    /// <summary>
    /// データ一覧クラス: the rows a data list shows (the first table of the DataSet), 40 a page
    /// </summary>
    class PrintDATLST : Lambda.Print.PrintClass
    {
        /// <summary>
        /// Same as PrintLOGLST apart from the id it is given; both print through DrawListClass.
        /// </summary>
        public PrintDATLST(string id_, DataSet ds_)
            : base(id_, ds_)
        {
            drawClasses.Add(new DrawListClass(id_, PrintShohi.PRINTDATADLL, ds_));
        }
    }

    /// <summary>
    /// 処理履歴一覧クラス: the rows of the first table of the DataSet, 40 a page
    /// </summary>
    class PrintLOGLST : Lambda.Print.PrintClass
    {
        public PrintLOGLST(string id_, DataSet ds_)
            : base(id_, ds_)
        {
            drawClasses.Add(new DrawListClass(id_, PrintShohi.PRINTDATADLL, ds_));
        }
    }

    /// <summary>
    /// 一覧の印刷処理クラス: the rows of the first table of the DataSet, 40 a page
    /// </summary>
    class DrawListClass : DrawClass
    {
        public DrawListClass(string id_, string printdll_, DataSet ds_)
            : base(id_, printdll_, ds_)
        {
            //１ページあたり４０行
            MaxPageNo = (PrintUtility.RecordCount(ds_.Tables[0], "") + 39) / 40;

            //データが一つも無くても、とりあえず１枚は印刷することにしている
            if (MaxPageNo == 0) MaxPageNo = 1;

            // All rows of the first table go into a single group.
            DataRows = new DataRow[1][];
            DataRows[0] = ds_.Tables[0].Select();

            // デリゲート追加
            onJudgeJyoken += new judgeJyoken(JokenPrint);
        }

        /// <summary>
        /// 各セルは１行で印字し、列の右端で切る（長いファイル名も先頭が見える）
        /// </summary>
        private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
        {
            // Each record gets a new StringFormat carrying only NoWrap, which replaces whatever
            // Position held before.
            outrec_.Position = new StringFormat(StringFormatFlags.NoWrap);
        }
    }
}
