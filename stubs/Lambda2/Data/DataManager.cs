// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the data of one return, its file and
// the services that the product reaches through it.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using Hand.Fendevio.FendevioCipher;

namespace Hand.Fendevio.Lambda
{
    /// <summary>The cloud link; never logged in here.</summary>
    public class LinkDataManager
    {
        public bool IsLogin
        {
            get { return false; }
        }
    }

    public class DataManager
    {
        public const string ItemTable = "Item";
        public const string KeyColumn = "Key";
        public const string ValueColumn = "Value";
        public const string AttributeColumn = "Attribute";

        /// <summary>The return's tables: items and the detail tables of the product's schema.</summary>
        public DataSet T { get; private set; }

        /// <summary>The tables of a file saved by an older data layout.</summary>
        public DataSet OldT { get; private set; }

        public CipherDataManager CipherD { get; set; }
        public LinkDataManager LinkD { get; private set; }
        /// <summary>Numbers fetched from the cloud, by id; empty here.</summary>
        public Dictionary<string, string[]> myHash { get; private set; }
        public List<string> ListAuthorityErr { get; private set; }
        public List<string> ListNotExistMynumber { get; private set; }

        public MessageManager MessageMan { get; set; }
        public MessageManager MessageManKobetu { get; set; }
        public ProgressDialog2 ProgressDialog2 { get; set; }

        /// <summary>The running program's edition, ban and version.</summary>
        public int Edition { get; private set; }
        public int Ban { get; private set; }
        public string Version { get; private set; }

        /// <summary>The edition read from the opened file (X_Nendo).</summary>
        public string FileEdition { get; set; }
        /// <summary>True while a prior-year file is carried forward.</summary>
        public bool IsHenkanMode { get; set; }
        /// <summary>The file the data was read from or last saved to.</summary>
        public string FilePath { get; set; }

        public Assembly SchemaAssembly { get; private set; }
        public string SchemaResource { get; private set; }

        public DataManager(int edition_, int ban_, string version_, Assembly schemaAssembly_, string schemaResource_)
        {
            Edition = edition_;
            Ban = ban_;
            Version = version_;
            SchemaAssembly = schemaAssembly_;
            SchemaResource = schemaResource_;
            T = NewDataSet();
            OldT = new DataSet();
            CipherD = new CipherDataManager();
            LinkD = new LinkDataManager();
            myHash = new Dictionary<string, string[]>();
            ListAuthorityErr = new List<string>();
            ListNotExistMynumber = new List<string>();
            MessageMan = new MessageManager();
            MessageManKobetu = new MessageManager();
            ProgressDialog2 = new ProgressDialog2();
            FileEdition = edition_.ToString();
        }

        private DataSet NewDataSet()
        {
            DataSet ds = new DataSet();
            using (Stream s = SchemaAssembly.GetManifestResourceStream(SchemaResource))
            {
                ds.ReadXmlSchema(s);
            }
            DataTable items = new DataTable(ItemTable);
            DataColumn key = items.Columns.Add(KeyColumn, typeof(string));
            items.Columns.Add(ValueColumn, typeof(string));
            items.Columns.Add(AttributeColumn, typeof(string));
            items.PrimaryKey = new DataColumn[] { key };
            ds.Tables.Add(items);
            return ds;
        }

        /// <summary>The item of that key, created empty (a computed value) on first use.</summary>
        public DataItem this[string key_]
        {
            get
            {
                DataTable items = T.Tables[ItemTable];
                DataRow row = items.Rows.Find(key_);
                if (row == null)
                {
                    row = items.NewRow();
                    row[KeyColumn] = key_;
                    row[ValueColumn] = string.Empty;
                    row[AttributeColumn] = FieldAttribute.MyCalc.ToString();
                    items.Rows.Add(row);
                }
                return new DataItem(row);
            }
        }

        /// <summary>The items whose key starts with the form id, in key order.</summary>
        public List<DataItem> FormItems(string formId_)
        {
            List<DataItem> list = new List<DataItem>();
            foreach (DataRow r in T.Tables[ItemTable].Select("", KeyColumn))
            {
                if (((string)r[KeyColumn]).StartsWith(formId_ + "_")) list.Add(new DataItem(r));
            }
            return list;
        }

        /// <summary>Empties the item.</summary>
        public void DeleteValue(string key_)
        {
            this[key_].S = string.Empty;
        }

        /// <summary>Removes every item of those form ids.</summary>
        public void DeleteFormIdDatas(List<string> formIds_)
        {
            DataTable items = T.Tables[ItemTable];
            foreach (DataRow r in items.Select())
            {
                string key = (string)r[KeyColumn];
                if (formIds_.Exists(id => key.StartsWith(id + "_"))) r.Delete();
            }
            items.AcceptChanges();
        }

        /// <summary>Writes the tables (the personal numbers with them) as XML.</summary>
        public void Save(string path_)
        {
            DataSet ds = T.Copy();
            ds.DataSetName = T.DataSetName;
            foreach (DataTable t in CipherD.T.Tables) ds.Tables.Add(t.Copy());
            ds.WriteXml(path_, XmlWriteMode.WriteSchema);
            FilePath = path_;
        }

        /// <summary>
        /// Reads a data file. A file of this data layout (the schema's data set name) fills T; one of
        /// an older layout fills OldT, for the product to move into T.
        /// </summary>
        public void Load(string path_)
        {
            DataSet file = new DataSet();
            file.ReadXml(path_, XmlReadMode.ReadSchema);
            DataSet target = file.DataSetName == T.DataSetName ? T : OldT;
            foreach (DataTable t in file.Tables)
            {
                if (CipherD.T.Tables.Contains(t.TableName)) { CipherD.T.Tables[t.TableName].Merge(t); continue; }
                if (target.Tables.Contains(t.TableName)) target.Tables[t.TableName].Merge(t, false, MissingSchemaAction.Ignore);
                else target.Tables.Add(t.Copy());
            }
            DataTable items = file.Tables[ItemTable];
            DataRow[] nendo = items == null ? new DataRow[0] : items.Select(KeyColumn + " = 'X_Nendo'");
            FileEdition = nendo.Length > 0 ? nendo[0][ValueColumn] as string ?? "" : "";
            FilePath = path_;
        }
    }
}
