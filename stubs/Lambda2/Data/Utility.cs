// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the rules that the product's
// calculations and conversions rest on.
using System;
using System.Data;
using System.Diagnostics;
using System.IO;

namespace Hand.Fendevio.Lambda
{
    public enum Gengo { None = 0, 明治 = 1, 大正 = 2, 昭和 = 3, 平成 = 4, 令和 = 5 }

    public static partial class Utility
    {
        private static readonly string[] GengoNames = { "", "明治", "大正", "昭和", "平成", "令和" };

        private static decimal Scale(int digits_)
        {
            decimal s = 1m;
            for (int i = 0; i < digits_; i++) s *= 10m;
            return s;
        }

        /// <summary>Cuts toward zero at that many decimals.</summary>
        public static decimal RoundDown(decimal value_, int digits_)
        {
            decimal s = Scale(digits_);
            return decimal.Truncate(value_ * s) / s;
        }

        /// <summary>Rounds away from zero at that many decimals.</summary>
        public static decimal RoundUp(decimal value_, int digits_)
        {
            decimal down = RoundDown(value_, digits_);
            if (down == value_) return down;
            decimal step = 1m / Scale(digits_);
            return down + (value_ > 0 ? step : -step);
        }

        public static decimal NegativeToZero(decimal value_)
        {
            return value_ < 0 ? 0 : value_;
        }

        /// <summary>a / b, or 0 when b is 0.</summary>
        public static decimal CalcDivision(decimal a_, decimal b_)
        {
            return b_ == 0 ? 0 : a_ / b_;
        }

        /// <summary>The era's number (明治 1 … 令和 5) from its short (令) or full (令和) name, else 0.</summary>
        public static int GengoNo(string name_)
        {
            return (int)GetGengo(name_);
        }

        public static Gengo GetGengo(string name_)
        {
            string n = (name_ ?? "").Trim();
            if (n.Length == 0) return Gengo.None;
            for (int i = 1; i < GengoNames.Length; i++)
            {
                if (n == GengoNames[i] || n == GengoNames[i].Substring(0, 1)) return (Gengo)i;
            }
            return Gengo.None;
        }

        /// <summary>The era's short name (令) from its number; empty for an unknown number.</summary>
        public static string GengoShortString(int no_)
        {
            return no_ >= 1 && no_ < GengoNames.Length ? GengoNames[no_].Substring(0, 1) : string.Empty;
        }

        /// <summary>The era's full name from its short one; other text stays as it is.</summary>
        public static string GengoFromShort(string short_)
        {
            Gengo g = GetGengo(short_);
            return g == Gengo.None ? short_ : GengoNames[(int)g];
        }

        /// <summary>
        /// True when another copy of the program of that name runs: each copy holds a lock file
        /// in the temporary folder with its process id.
        /// </summary>
        public static bool IsDuplexExecution(string name_)
        {
            string path = Path.Combine(Path.GetTempPath(), name_ + ".lock");
            int me = Process.GetCurrentProcess().Id;
            try
            {
                int other;
                if (File.Exists(path) && int.TryParse(File.ReadAllText(path).Trim(), out other) && other != me)
                {
                    try
                    {
                        if (!Process.GetProcessById(other).HasExited) return true;
                    }
                    catch (ArgumentException)
                    {
                        // that process has ended
                    }
                }
                File.WriteAllText(path, me.ToString());
            }
            catch (IOException)
            {
            }
            return false;
        }

        /// <summary>
        /// Moves the tables of a file of an older data layout (OldT) into the current ones (T):
        /// rows are copied column by column where the names match.
        /// </summary>
        public static bool MoveToNewDB(DataManager dm_, DataSet convert_, bool clear_)
        {
            foreach (DataTable old in dm_.OldT.Tables)
            {
                DataTable now = dm_.T.Tables[old.TableName];
                if (now == null)
                {
                    dm_.T.Tables.Add(old.Copy());
                    continue;
                }
                if (clear_) now.Clear();
                foreach (DataRow r in old.Rows)
                {
                    DataRow n = now.NewRow();
                    foreach (DataColumn c in old.Columns)
                    {
                        if (now.Columns.Contains(c.ColumnName) && r[c] != DBNull.Value) n[c.ColumnName] = r[c];
                    }
                    now.Rows.Add(n);
                }
            }
            dm_.OldT.Tables.Clear();
            return true;
        }
    }
}
