// Stand-in for the maker's framework (Hand.Fendevio.Lambda): one item of a return's data.
using System;
using System.Data;
using System.Globalization;

namespace Hand.Fendevio.Lambda
{
    /// <summary>How an item is shown and whether the user typed it.</summary>
    public enum FieldAttribute
    {
        MyCalc, blue, black, Input, Display, Normal, Lock, ReadOnly, Disabled, Disable,
        DisabledWhiteStyle, Kingaku, Suuchi, Control_Non, iki, IntWithName
    }

    /// <summary>One row of the item table of <see cref="DataManager.T"/>: key, value, attribute.</summary>
    public class DataItem
    {
        private readonly DataRow row;

        internal DataItem(DataRow row_)
        {
            row = row_;
        }

        public string Key
        {
            get { return (string)row[DataManager.KeyColumn]; }
        }

        /// <summary>The value as a string.</summary>
        public string S
        {
            get { return row[DataManager.ValueColumn] as string ?? string.Empty; }
            set { row[DataManager.ValueColumn] = value ?? string.Empty; }
        }

        /// <summary>Sets the value as a string.</summary>
        public string SS
        {
            get { return S; }
            set { S = value; }
        }

        /// <summary>The value as a number; an empty or non-numeric value reads as 0.</summary>
        public decimal C
        {
            get
            {
                decimal d;
                return decimal.TryParse(S.Replace(",", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 0m;
            }
            set { S = value.ToString(CultureInfo.InvariantCulture); }
        }

        public int I
        {
            get { return (int)decimal.Truncate(C); }
            set { S = value.ToString(CultureInfo.InvariantCulture); }
        }

        public double D
        {
            get { return (double)C; }
            set { S = value.ToString(CultureInfo.InvariantCulture); }
        }

        public FieldAttribute A
        {
            get
            {
                string a = row[DataManager.AttributeColumn] as string;
                return string.IsNullOrEmpty(a) ? FieldAttribute.MyCalc : (FieldAttribute)Enum.Parse(typeof(FieldAttribute), a);
            }
            set { row[DataManager.AttributeColumn] = value.ToString(); }
        }
    }
}
