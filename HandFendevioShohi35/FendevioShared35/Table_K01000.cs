using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>Rules on the items of K01000 (基本情報).</summary>
    public static class Table_K01000
    {
        /// <summary>General taxation (一般課税): K01000_T_1_1_26 is 0; otherwise simplified taxation.</summary>
        public static bool IsIppanKazei(DataManager D)
        {
            return D["K01000_T_1_1_26"].I == 0;
        }
    }

    /// <summary>How the tax is computed (K01000_T_5_1_2).</summary>
    public enum KazeiKeisanHouhou
    {
        Warimodosi = 0,
        Sikisan = 1
    }

    public static class _30102
    {
        public static class _120
        {
            /// <summary>
            /// The deemed-purchase rate of a single business type (H05100_T_2_1_1): 90 % for type 1
            /// down to 40 % for type 6; Nashi for several types, Hituyouarimono for none.
            /// </summary>
            public enum KeisanKazeihoushiki
            {
                Nashi = 0,
                Hachigoyon = 1,
                Nanagojuzan = 2,
                Rokugosogo = 3,
                Goshisango = 4,
                Yonjuroku = 5,
                Sangojugo = 6,
                Hituyouarimono = 7
            }
        }
    }

    public static class _90904
    {
        /// <summary>The kind of business (K01000_T_1_1_27).</summary>
        public enum _10
        {
            Kojin = 0,
            Jigyoyou = 1
        }
    }
}
