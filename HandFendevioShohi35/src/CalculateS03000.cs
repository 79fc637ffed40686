/*
 * Builds up to eleven consecutive date periods in M15000 from the period in the X_ fields and the
 * month count in K01000_T_3_1_12. It then copies one chosen period into S03000 and derives amounts
 * from it. Row 1 starts at the X_ start date, and each later row starts the day after the row
 * above ends. The number of extra rows comes from the total months and the mode in
 * K01000_T_3_1_11. All date arithmetic runs on raw years first. A second pass then attaches a
 * label string and its GengoNo number to each date and shifts the year. The last part splits an
 * amount by a fixed ratio, subtracts entered values and floors the results at zero.
 */
using System;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
    public class CalculateS03000 : ICalculate
    {
        public string FormName { get { return "S03000"; } }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            decimal wkend;

            wkend = 0;

            // stopflag is true when the month count is 0; it zeroes row 1's dates below.
            bool stopflag = (D["K01000_T_3_1_12"].I == 0);

            // Row 1 takes its start date from the X_ fields; for start era code 5 the year is
            // raised by 30 before any month arithmetic.
            D["M15000_T_2_1_2"].C = stopflag ? 0 : D["X_KAZEIKIKANFROMyy"].C;
            if (D["X_KAZEIKIKANFROMera"].C == 5)
            {
                D["M15000_T_2_1_2"].I += 30;
            }
            D["M15000_T_2_1_3"].C = stopflag ? 0 : D["X_KAZEIKIKANFROMmm"].C;
            D["M15000_T_2_1_4"].C = stopflag ? 0 : D["X_KAZEIKIKANFROMdd"].C;
            // A period of n months (n = K01000_T_3_1_12) that starts on day 1 ends in month
            // start+n-1; any other start ends in month start+n, rolling into the next year past
            // 12. Example: a start of 11/1 with n = 3 gives 11+3-1 = 13 > 12, so the end year is
            // the start year + 1.
            D["M15000_T_2_1_6"].C = stopflag ? 0 :
                                    (D["M15000_T_2_1_4"].C == 1 ? 
                                        (D["M15000_T_2_1_3"].C + D["K01000_T_3_1_12"].C - 1 > 12 ? 
                                            D["M15000_T_2_1_2"].C + 1 : 
                                            D["M15000_T_2_1_2"].C) : 
                                        (D["M15000_T_2_1_3"].C + D["K01000_T_3_1_12"].C > 12 ? 
                                            D["M15000_T_2_1_2"].C + 1 : 
                                            D["M15000_T_2_1_2"].C));
            wkend = D["M15000_T_2_1_3"].C + D["K01000_T_3_1_12"].C;
            // Same split for the end month: wkend = 11 + 3 = 14, so a day-1 start gives 14 - 13 =
            // 1, and a start on day 15 gives 14 - 12 = 2.
            D["M15000_T_2_1_7"].C = stopflag ? 0 :
                                    (D["M15000_T_2_1_4"].C == 1 ? 
                                        (wkend - 1 > 12 ? 
                                            wkend - 13 : 
                                            wkend - 1) : 
                                        (wkend > 12 ? 
                                            wkend - 12 : 
                                            wkend));
            // M15000_T_3_1_1 keeps CalcEndDay's result for the end month. A day-1 start ends on
            // that day; any other start ends on the day before the start day, capped at that
            // result. Example: start day 31 against a result of 28 gives 28.
            D["M15000_T_3_1_1"].C = CalculateK01000.CalcEndDay(D["M15000_T_2_1_6"].C, D["M15000_T_2_1_7"].C, "平");
            D["M15000_T_2_1_8"].C = stopflag ? 0 :
                                    (D["M15000_T_2_1_4"].C == 1 ? 
                                        D["M15000_T_3_1_1"].C : 
                                        (D["M15000_T_2_1_4"].C - 1 > D["M15000_T_3_1_1"].C ? 
                                            D["M15000_T_3_1_1"].C : 
                                            D["M15000_T_2_1_4"].C - 1));
            // Total months of the X_ period, counted only when an end day is given. It is the year
            // difference times 12 plus the month difference, plus 1 when the end day is on or
            // after the start day, floored at 0. The end year is raised by 30 first when the eras
            // differ. Example: start 31/4/1 and end 2/3/31 in the other era give (32-31)*12 + 3 -
            // 4 = 11, then 12.
            if (D["X_KAZEIKIKANTOdd"].C != 0)
            {
                wkend = D["X_KAZEIKIKANTOyy"].C;
                if (D["X_KAZEIKIKANFROMera"].C != D["X_KAZEIKIKANTOera"].C)
                {
                    wkend += 30;
                }
                D["M15000_T_3_1_2"].C = (wkend - D["X_KAZEIKIKANFROMyy"].C) * 12
                    + D["X_KAZEIKIKANTOmm"].C - D["X_KAZEIKIKANFROMmm"].C;
                if (D["X_KAZEIKIKANTOdd"].C >= D["X_KAZEIKIKANFROMdd"].C)
                {
                    D["M15000_T_3_1_2"].C += 1;
                }
                D["M15000_T_3_1_2"].C = Utility.NegativeToZero(D["M15000_T_3_1_2"].C);
            }
            else
            {
                D["M15000_T_3_1_2"].C = 0;
            }

            // Number of extra rows. Mode 11 gives months - 2, mode 3 gives months/3 rounded up -
            // 2, and any other mode gives none; each is floored at 0. Example: 12 months in mode 3
            // gives 4 - 2 = 2.
            D["M15000_T_3_1_3"].C =   (D["K01000_T_3_1_11"].C == 11 ?
                                        Utility.NegativeToZero(D["M15000_T_3_1_2"].C - 2) :
                                        (D["K01000_T_3_1_11"].C == 3 ?
                                            Utility.NegativeToZero(Utility.RoundUp(D["M15000_T_3_1_2"].C / 3, 0) - 2) : 
                                            0));

            decimal wk1 = 0;
            decimal wk2 = 0;
            string index1 = "";
            string index2 = "";
            decimal wkyear = D["M15000_T_3_1_3"].C;

            // Fills rows 2 to 11 from the row above. wkyear counts down the rows still to build;
            // once it reaches 0 each remaining row is zeroed, so at most ten rows follow row 1.
            for (int idx = 0; idx <= 10 - 1; idx++)
            {
                index1 = Convert.ToString(idx + 1);
                index2 = Convert.ToString(idx + 2);

                if (wkyear != 0)
                {
                    wk1 = CalculateK01000.CalcEndDay(D["M15000_T_2_" + index1 + "_6"].C, D["M15000_T_2_" + index1 + "_7"].C, "平");
                    // If the row above ended on CalcEndDay's day for its month, the next row
                    // starts on day 1 of the following month, with December rolling to month 1 of
                    // the next year. Otherwise it starts in the same month on the day after.
                    if (D["M15000_T_2_" + index1 + "_8"].C == wk1)
                    {
                        if (D["M15000_T_2_" + index1 + "_7"].C == 12)
                        {
                            D["M15000_T_2_" + index2 + "_2"].C = D["M15000_T_2_" + index1 + "_6"].C + 1;
                            D["M15000_T_2_" + index2 + "_3"].C = 1;
                        }
                        else
                        {
                            D["M15000_T_2_" + index2 + "_2"].C = D["M15000_T_2_" + index1 + "_6"].C;
                            D["M15000_T_2_" + index2 + "_3"].C = D["M15000_T_2_" + index1 + "_7"].C + 1;
                        }
                        D["M15000_T_2_" + index2 + "_4"].C = 1;
                    }
                    else
                    {
                        D["M15000_T_2_" + index2 + "_2"].C = D["M15000_T_2_" + index1 + "_6"].C;
                        D["M15000_T_2_" + index2 + "_3"].C = D["M15000_T_2_" + index1 + "_7"].C;
                        D["M15000_T_2_" + index2 + "_4"].C = D["M15000_T_2_" + index1 + "_8"].C + 1;
                    }

                    // End year and month use the same day-1 split as row 1, with the same month
                    // count.
                    if (D["M15000_T_2_" + index2 + "_4"].C == 1)
                    {
                        if (D["M15000_T_2_" + index2 + "_3"].C + D["K01000_T_3_1_12"].C - 1 > 12)
                        {
                            D["M15000_T_2_" + index2 + "_6"].C = D["M15000_T_2_" + index2 + "_2"].C + 1;
                            D["M15000_T_2_" + index2 + "_7"].C = D["M15000_T_2_" + index2 + "_3"].C + D["K01000_T_3_1_12"].C - 13;
                        }
                        else
                        {
                            D["M15000_T_2_" + index2 + "_6"].C = D["M15000_T_2_" + index2 + "_2"].C;
                            D["M15000_T_2_" + index2 + "_7"].C = D["M15000_T_2_" + index2 + "_3"].C + D["K01000_T_3_1_12"].C - 1;
                        }
                    }
                    else
                    {
                        if (D["M15000_T_2_" + index2 + "_3"].C + D["K01000_T_3_1_12"].C > 12)
                        {
                            D["M15000_T_2_" + index2 + "_6"].C = D["M15000_T_2_" + index2 + "_2"].C + 1;
                            D["M15000_T_2_" + index2 + "_7"].C = D["M15000_T_2_" + index2 + "_3"].C + D["K01000_T_3_1_12"].C - 12;
                        }
                        else
                        {
                            D["M15000_T_2_" + index2 + "_6"].C = D["M15000_T_2_" + index2 + "_2"].C;
                            D["M15000_T_2_" + index2 + "_7"].C = D["M15000_T_2_" + index2 + "_3"].C + D["K01000_T_3_1_12"].C;
                        }
                    }

                    // A day-1 start ends on CalcEndDay's day; any other start ends the day before
                    // the start day, capped at CalcEndDay's day.
                    wk2 = CalculateK01000.CalcEndDay(D["M15000_T_2_" + index2 + "_6"].C, D["M15000_T_2_" + index2 + "_7"].C, "平");
                    if (D["M15000_T_2_" + index2 + "_4"].C == 1)
                    {
                        D["M15000_T_2_" + index2 + "_8"].C = wk2;
                    }
                    else
                    {
                        if (D["M15000_T_2_" + index2 + "_4"].C - 1 > wk2)
                        {
                            D["M15000_T_2_" + index2 + "_8"].C = wk2;
                        }
                        else
                        {
                            D["M15000_T_2_" + index2 + "_8"].C = D["M15000_T_2_" + index2 + "_4"].C - 1;
                        }
                    }

                    wkyear--;
                }
                else
                {
                    D["M15000_T_2_" + index2 + "_2"].C = 0;
                    D["M15000_T_2_" + index2 + "_3"].C = 0;
                    D["M15000_T_2_" + index2 + "_4"].C = 0;
                    D["M15000_T_2_" + index2 + "_6"].C = 0;
                    D["M15000_T_2_" + index2 + "_7"].C = 0;
                    D["M15000_T_2_" + index2 + "_8"].C = 0;
                }
            }

            // Runs only after every row is built, because the building above needs unshifted years
            // for its +1 and CalcEndDay steps. For each row, the start (columns 13, 1, 2) and the
            // end (columns 14, 5, 6) each get a label, its GengoNo number and a shifted year.
            for (int idx = 0; idx < 11; idx++)
            {
                index1 = Convert.ToString(1 + idx);

                // 開始日
                if (D["K01000_T_3_1_12"].C == 0)
                {
                    D["M15000_T_2_" + index1 + "_13"].S = "";
                }
                else
                {
                    // The label is empty when the month count or the year is 0. Otherwise it is 平
                    // for a year up to 30 or for year 31 through month 4, and 令 for anything
                    // later.
                    if (D["M15000_T_2_" + index1 + "_2"].C == 0)
                    {
                        D["M15000_T_2_" + index1 + "_13"].S = "";
                    }
                    else
                    {
                        if (D["M15000_T_2_" + index1 + "_2"].C <= 30 ||
                            (D["M15000_T_2_" + index1 + "_2"].C == 31 &&
                                D["M15000_T_2_" + index1 + "_3"].C <= 4))
                        { //平
                            D["M15000_T_2_" + index1 + "_13"].S = "平";
                        }
                        else
                        { //令
                            D["M15000_T_2_" + index1 + "_13"].S = "令";
                        }
                    }
                }

                D["M15000_T_2_" + index1 + "_1"].C = Utility.GengoNo(D["M15000_T_2_" + index1 + "_13"].S);

                if (D["K01000_T_3_1_12"].C == 0 ||
                    D["M15000_T_2_" + index1 + "_1"].C == 0)
                {
                    D["M15000_T_2_" + index1 + "_2"].C = 0;
                }
                else
                {
                    // && binds tighter than ||, so the year is kept when GengoNo gave 4 and the
                    // year is at most 30, or whenever it is year 31 up to month 4. Every other
                    // case subtracts 30; example: year 32, month 1 becomes 2.
                    if (D["M15000_T_2_" + index1 + "_1"].C == 4 &&
                        D["M15000_T_2_" + index1 + "_2"].C <= 30 ||
                        (D["M15000_T_2_" + index1 + "_2"].C == 31 &&
                            D["M15000_T_2_" + index1 + "_3"].C <= 4))
                    { //平
                        D["M15000_T_2_" + index1 + "_2"].C = D["M15000_T_2_" + index1 + "_2"].C - 0;
                    }
                    else
                    { //令
                        D["M15000_T_2_" + index1 + "_2"].C = D["M15000_T_2_" + index1 + "_2"].C - 30;
                    }
                }

                // 終了日
                if (D["K01000_T_3_1_12"].C == 0)
                {
                    D["M15000_T_2_" + index1 + "_14"].S = "";
                }
                else
                {
                    if (D["M15000_T_2_" + index1 + "_6"].C == 0)
                    {
                        D["M15000_T_2_" + index1 + "_14"].S = "";
                    }
                    else
                    {
                        if (D["M15000_T_2_" + index1 + "_6"].C <= 30 ||
                            (D["M15000_T_2_" + index1 + "_6"].C == 31 &&
                                D["M15000_T_2_" + index1 + "_7"].C <= 4))
                        { //平
                            D["M15000_T_2_" + index1 + "_14"].S = "平";
                        }
                        else
                        { //令
                            D["M15000_T_2_" + index1 + "_14"].S = "令";
                        }
                    }
                }

                D["M15000_T_2_" + index1 + "_5"].C = Utility.GengoNo(D["M15000_T_2_" + index1 + "_14"].S);

                // Same rule for the end year; its label was already taken from the unshifted year.
                if (D["K01000_T_3_1_12"].C == 0 ||
                    D["M15000_T_2_" + index1 + "_5"].C == 0)
                {
                    D["M15000_T_2_" + index1 + "_6"].C = 0;
                }
                else
                {
                    if (D["M15000_T_2_" + index1 + "_5"].C == 4 &&
                        D["M15000_T_2_" + index1 + "_6"].C <= 30 ||
                        (D["M15000_T_2_" + index1 + "_6"].C == 31 &&
                            D["M15000_T_2_" + index1 + "_7"].C <= 4))
                    { //平
                        D["M15000_T_2_" + index1 + "_6"].C = D["M15000_T_2_" + index1 + "_6"].C - 0;
                    }
                    else
                    { //令
                        D["M15000_T_2_" + index1 + "_6"].C = D["M15000_T_2_" + index1 + "_6"].C - 30;
                    }
                }

                // Column 9 takes the GengoNo of column 15, which this method reads but never
                // writes.
                D["M15000_T_2_" + index1 + "_9"].C = Utility.GengoNo(D["M15000_T_2_" + index1 + "_15"].S);
            }

            decimal wkindex;

            // M15000_T_1_1_1 picks the reported row: 0 selects row 1, 1 selects row 2, and so on.
            wkindex = D["M15000_T_1_1_1"].C;

            D["S03000_T_1_1_34"].S = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_15"].S;
            D["S03000_T_1_1_1"].C = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_9"].C;
            D["S03000_T_1_1_2"].C = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_10"].C;
            D["S03000_T_1_1_3"].C = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_11"].C;
            D["S03000_T_1_1_4"].C = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_12"].C;

            D["S03000_T_1_1_5"].C = Utility.GengoNo(D["S03000_T_1_1_31"].S);
            D["S03000_T_1_1_9"].C = D["K01000_T_3_1_10"].C;
            D["S03000_T_1_1_10"].C = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_1"].C;
            D["S03000_T_1_1_32"].S = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_13"].S;
            D["S03000_T_1_1_11"].C = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_2"].C;
            D["S03000_T_1_1_12"].C = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_3"].C;
            D["S03000_T_1_1_13"].C = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_4"].C;
            D["S03000_T_1_1_14"].C = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_5"].C;
            D["S03000_T_1_1_33"].S = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_14"].S;
            D["S03000_T_1_1_15"].C = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_6"].C;
            D["S03000_T_1_1_16"].C = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_7"].C;
            D["S03000_T_1_1_17"].C = D["M15000_T_2_" + Convert.ToString(1 + wkindex) + "_8"].C;

            D["S03000_T_1_1_18"].C = D["K01000_T_3_1_12"].C;
            D["S03000_T_1_1_19"].C = D["K01000_T_3_1_9"].C;
            // Divides S03000_T_1_1_9 by _19, keeps the whole part and multiplies by the month
            // count in _18; the result is 0 when _19 is 0. Example: 1000 / 12 floors to 83, and 83
            // × 3 gives 249.
            D["S03000_T_1_1_20"].C =    (D["S03000_T_1_1_19"].C == 0 ?
                                            0 :
                                            Utility.RoundDown(Math.Floor(D["S03000_T_1_1_9"].C / D["S03000_T_1_1_19"].C) * D["S03000_T_1_1_18"].C, 2));
            //月割は切り捨て

            if (((D["X_KAZEIKIKANFROMera"].C == 5 &&
                        D["X_KAZEIKIKANFROMyy"].C > 1) ||
                    (D["X_KAZEIKIKANFROMera"].C == 5 &&
                        D["X_KAZEIKIKANFROMyy"].C == 1 &&
                        D["X_KAZEIKIKANFROMmm"].C >= 10)))
            {
                // A start in era code 5 after year 1, or in year 1 from month 10, uses 22/78;
                // every other start uses 17/63. When SITRAN_T_1_8_3 is 0 the ratio is first cut to
                // 11 decimals; otherwise the exact quotient is used. Both results are cut to 2
                // decimals. Example: 249 * 22 / 78 = 70.2307... gives 70.23.
                D["S03000_T_1_1_21"].C = Utility.RoundDown(D["SITRAN_T_1_8_3"].I == 0 ?
                                            D["S03000_T_1_1_20"].C * Utility.RoundDown(22m / 78m, 11) :
                                            D["S03000_T_1_1_20"].C * 22 / 78,
                                             2);
            }
            else
            {
                D["S03000_T_1_1_21"].C = Utility.RoundDown(D["SITRAN_T_1_8_3"].I == 0 ?
                                            D["S03000_T_1_1_20"].C * Utility.RoundDown(17m / 63m, 11) :
                                            D["S03000_T_1_1_20"].C * 17 / 63,
                                             2);
            }

            // Sum of the base amount and its ratio part.
            D["S03000_T_1_1_22"].C = D["S03000_T_1_1_20"].C + D["S03000_T_1_1_21"].C;

            // SS keeps a 2-decimal truncated text of the entered value. The difference is floored
            // at 0 and is 0 when nothing was entered. Example: 249 less 300 gives 0, and 249 less
            // 200 gives 49.
            D["S03000_T_1_1_23"].SS = Convert.ToString(Utility.RoundDown(D["S03000_T_1_1_23"].C, 2));
            D["S03000_T_1_1_24"].C = (D["S03000_T_1_1_23"].C != 0 ?
                                    Utility.NegativeToZero(D["S03000_T_1_1_20"].C - D["S03000_T_1_1_23"].C) :
                                    0);

            // Same pattern applied to the ratio amount in column 21.
            D["S03000_T_1_1_25"].SS = Convert.ToString(Utility.RoundDown(D["S03000_T_1_1_25"].C, 2));
            D["S03000_T_1_1_26"].C = (D["S03000_T_1_1_25"].C != 0 ?
                                    Utility.NegativeToZero(D["S03000_T_1_1_21"].C - D["S03000_T_1_1_25"].C) :
                                    0);

            // Adds the two floored differences.
            D["S03000_T_1_1_27"].C = D["S03000_T_1_1_24"].C + D["S03000_T_1_1_26"].C;

        }
    }
}
