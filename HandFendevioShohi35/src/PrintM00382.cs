/*
 * Prints table M003821 rows sorted by VIEWIDX, two records to a page, through one drawing class.
 * The page count rounds up: 5 records give (5+1)/2 = 3 pages, and zero records still give one
 * page.
 */
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Shohi35
{
    class PrintM00382 : PrintClass
    {
        public PrintM00382(string id_, DataManager dm_) : base(id_, dm_)
        {
            this.drawClasses.Add(new DrawM00382(id_, PrintShohi.PRINTDATADLL, dm_));
        }


        class DrawM00382 : DrawClass
        {
            /// <summary>
            /// No onJudgeJyoken or onGetMynumber handlers are registered here, so field decisions
            /// are left to DrawClass.
            /// </summary>
            public DrawM00382(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                //最大ページ数はレコード件数を２で割った数
                //１ページあたりレイアウトが２つ
                MaxPageNo = (PrintUtility.RecordCount(dm_.T.Tables["M003821"],"") + 1) / 2;

                //データが一つも無くても、とりあえず１枚は印刷することにしている
                if (MaxPageNo == 0) MaxPageNo = 1;

                //渡された全部のデータテーブルから条件に合った列の行の配列を取得している
                DataRows = new DataRow[1][];

                //ソート照準を指定して行配列を得ている
                DataRows[0] = dm_.T.Tables["M003821"].Select("", "VIEWIDX");

            }
        }

    }
}
