// Stand-in for the maker's FendevioCipher: the personal numbers (マイナンバー) of a return.
using System.Data;

namespace Hand.Fendevio.FendevioCipher
{
    /// <summary>Holds the NUMBER1 table (mynumber_id, mynumber), saved with the return's data.</summary>
    public class CipherDataManager
    {
        public DataSet T { get; private set; }

        public CipherDataManager()
        {
            T = new DataSet("Cipher");
            DataTable t = T.Tables.Add("NUMBER1");
            t.Columns.Add("mynumber_id", typeof(string));
            t.Columns.Add("mynumber", typeof(string));
        }
    }
}
