// Stand-in for the maker's SchemaCheck.dll (Hand.Fendevio.SchemaCheck): the version of the
// product's data schema.
using System.IO;
using System.Xml;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.SchemaCheck
{
    public static class SchemaUtility
    {
        /// <summary>"name,version" of the product's schema: the id and version of its root element.</summary>
        public static string GetSchemaFileVersion(DataManager dm_)
        {
            using (Stream s = dm_.SchemaAssembly.GetManifestResourceStream(dm_.SchemaResource))
            using (XmlReader r = XmlReader.Create(s))
            {
                r.MoveToContent();
                return r.GetAttribute("id") + "," + r.GetAttribute("version");
            }
        }
    }
}
