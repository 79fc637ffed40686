// Stand-in for the maker's framework (Hand.Fendevio.Lambda): kinds of return, the calculator
// interface and the main menu's data set.
using System;
using System.Data;

namespace Hand.Fendevio.Lambda
{
    /// <summary>The kind of a return, numbered as X_SHINKOKUKBNkubunCD stores it.</summary>
    public enum ShinkokuKubunCD
    {
        確定申告 = 1, 確定 = 1,
        中間 = 2, yoteishinkoku = 2,
        修正申告 = 3, 修正確定 = 3, syuuseikakutei = 3,
        更正の請求 = 4,
        申告不要等 = 27,
        yoteikarisaki = 28
    }

    public static class LambdaMainProperty
    {
        /// <summary>The item that holds the taxpayer's name.</summary>
        public const string NameField = "X_NOZEISHANM";

        public static ShinkokuKubunCD ShinkokuKubun(int no_)
        {
            return (ShinkokuKubunCD)no_;
        }

        public static int ShinkokuKubunNo(ShinkokuKubunCD kubun_)
        {
            return (int)kubun_;
        }
    }

    /// <summary>The calculation of one form, run after each typed value.</summary>
    public interface ICalculate
    {
        string FormName { get; }
        void Calculate(DataManager D, EventArgs eventArgs_);
    }

    /// <summary>The forms of a return: one MainMenu row (Name, Text) a form.</summary>
    public class MainMenuDataSet : DataSet
    {
        public MainMenuDataSet()
        {
            DataSetName = "MainMenuDataSet";
            DataTable t = Tables.Add("MainMenu");
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("Text", typeof(string));
        }
    }
}
