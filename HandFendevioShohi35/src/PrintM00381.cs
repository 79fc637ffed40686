/*
 * Prints table M003811 rows sorted by VIEWIDX, three records to a page, through one drawing class.
 * The page count rounds up: 7 records give (7+2)/3 = 3 pages, and zero records still give one
 * page.
 */
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Shohi35
{
    class PrintM00381 : PrintClass
    {
        public PrintM00381(string id_, DataManager dm_) : base(id_, dm_)
        {
            this.drawClasses.Add(new DrawM00381(id_, PrintShohi.PRINTDATADLL, dm_));
        }


        class DrawM00381 : DrawClass
        {
            /// <summary>
            /// No onJudgeJyoken or onGetMynumber handlers are registered here, so field decisions
            /// are left to DrawClass.
            /// </summary>
            public DrawM00381(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {

                //最大ページ数はレコード件数を３で割った数
                //１ページあたりレイアウトが３つ
                MaxPageNo = (PrintUtility.RecordCount(dm_.T.Tables["M003811"], "") + 2) / 3;

                //データが一つも無くても、とりあえず１枚は印刷することにしている
                if (MaxPageNo == 0) MaxPageNo = 1;

                //渡された全部のデータテーブルから条件に合った列の行の配列を取得している
                DataRows = new DataRow[1][];

                //ソート照準を指定して行配列を得ている
                DataRows[0] = dm_.T.Tables["M003811"].Select("","VIEWIDX");

            }
        }

    }
}
