/*
 * Fills eleven rows of M16000 from the M15000 period rows and two amounts in S03000, then totals
 * them into row 12. The first loop sets the attribute of columns 8 and 9 in each row from the
 * column-7 flag. The second loop reads that attribute, so the two loops must stay in this order.
 * Only a column 8 or 9 whose attribute ends up black is recomputed; any other keeps the value it
 * already holds.
 */
using System;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
    public class CalculateM16000 : ICalculate
    {
        public string FormName { get { return "M16000"; } }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {

            string wk = "";
            for (int idx = 0; idx < 11; idx++)
            {
                wk = Convert.ToString(1 + idx);

                // A C value of 1 in column 7 sets columns 8 and 9 to iki, and any other value asks
                // for black; SetFieldAttribute leaves a blue field blue in the black case.
                if (D["M16000_T_1_" + wk + "_7"].C == 1)
                {
                    SetFieldAttribute(D["M16000_T_1_" + wk + "_8"], FieldAttribute.iki);
                    SetFieldAttribute(D["M16000_T_1_" + wk + "_9"], FieldAttribute.iki);
                }
                else
                {
                    SetFieldAttribute(D["M16000_T_1_" + wk + "_8"], FieldAttribute.black);
                    SetFieldAttribute(D["M16000_T_1_" + wk + "_9"], FieldAttribute.black);
                }
            }


            for (int idx = 0; idx < 11; idx++)
            {
                wk = Convert.ToString(1 + idx);

                // Copies the matching M15000 row: the two label strings and the start and end
                // year, month and day. M15000 columns 1 and 5 are not copied.
                D["M16000_T_1_" + wk + "_11"].S = D["M15000_T_2_" + wk + "_13"].S;
                D["M16000_T_1_" + wk + "_1"].C = D["M15000_T_2_" + wk + "_2"].C;
                D["M16000_T_1_" + wk + "_2"].C = D["M15000_T_2_" + wk + "_3"].C;
                D["M16000_T_1_" + wk + "_3"].C = D["M15000_T_2_" + wk + "_4"].C;
                D["M16000_T_1_" + wk + "_12"].S = D["M15000_T_2_" + wk + "_14"].S;
                D["M16000_T_1_" + wk + "_4"].C = D["M15000_T_2_" + wk + "_6"].C;
                D["M16000_T_1_" + wk + "_5"].C = D["M15000_T_2_" + wk + "_7"].C;
                D["M16000_T_1_" + wk + "_6"].C = D["M15000_T_2_" + wk + "_8"].C;

                // A row whose copied year in column 1 is 0 gets 0. Otherwise column 8 takes
                // S03000_T_1_1_20 and column 9 takes S03000_T_1_1_21, the same values for every
                // row.
                if (D["M16000_T_1_" + wk + "_8"].A == FieldAttribute.black)
                    D["M16000_T_1_" + wk + "_8"].C = (D["M16000_T_1_" + wk + "_1"].C == 0 ? 0 : D["S03000_T_1_1_20"].C);

                if (D["M16000_T_1_" + wk + "_9"].A == FieldAttribute.black)
                    D["M16000_T_1_" + wk + "_9"].C = (D["M16000_T_1_" + wk + "_1"].C == 0 ? 0 : D["S03000_T_1_1_21"].C);

                // Column 10 is summed after columns 8 and 9 are settled, so it also includes
                // values kept under an iki or blue attribute.
                D["M16000_T_1_" + wk + "_10"].C = D["M16000_T_1_" + wk + "_8"].C + D["M16000_T_1_" + wk + "_9"].C;
            }
            D["M16000_T_1_12_8"].C = D["M16000_T_1_1_8"].C
                                + D["M16000_T_1_2_8"].C + D["M16000_T_1_3_8"].C
                                + D["M16000_T_1_4_8"].C + D["M16000_T_1_5_8"].C
                                + D["M16000_T_1_6_8"].C + D["M16000_T_1_7_8"].C
                                + D["M16000_T_1_8_8"].C + D["M16000_T_1_9_8"].C
                                + D["M16000_T_1_10_8"].C + D["M16000_T_1_11_8"].C;
            D["M16000_T_1_12_9"].C = D["M16000_T_1_1_9"].C
                                + D["M16000_T_1_2_9"].C + D["M16000_T_1_3_9"].C
                                + D["M16000_T_1_4_9"].C + D["M16000_T_1_5_9"].C
                                + D["M16000_T_1_6_9"].C + D["M16000_T_1_7_9"].C
                                + D["M16000_T_1_8_9"].C + D["M16000_T_1_9_9"].C
                                + D["M16000_T_1_10_9"].C + D["M16000_T_1_11_9"].C;

            D["M16000_T_1_12_10"].C = D["M16000_T_1_1_10"].C
                                + D["M16000_T_1_2_10"].C + D["M16000_T_1_3_10"].C
                                + D["M16000_T_1_4_10"].C + D["M16000_T_1_5_10"].C
                                + D["M16000_T_1_6_10"].C + D["M16000_T_1_7_10"].C
                                + D["M16000_T_1_8_10"].C + D["M16000_T_1_9_10"].C
                                + D["M16000_T_1_10_10"].C + D["M16000_T_1_11_10"].C;
        }

        /// <summary>
        /// Black never replaces blue; every other change, including blue to iki, is applied.
        /// </summary>
        private void SetFieldAttribute(DataItem Item_, FieldAttribute Value_)
        {
            if (Item_.A == FieldAttribute.blue && Value_ == FieldAttribute.black) return;
            Item_.A = Value_;
        }
    }
}
