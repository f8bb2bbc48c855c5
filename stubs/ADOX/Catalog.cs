// Stand-in for ADOX's Catalog (Microsoft ADO Ext. for DDL and Security, a COM library that no
// registry serves). It holds only what frmTemperatureRecord.Export2Access calls: Create makes the
// empty database file named by the connection string's Data Source and keeps the stream it opened
// as ActiveConnection. It does not write an Access database; the Jet OLE DB provider that the form
// imports through exists only on Windows.
using System.Data.Common;
using System.IO;

namespace ADOX
{
    public class Catalog
    {
        public object ActiveConnection { get; set; }

        public object Create(string ConnectString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectString;
            ActiveConnection = new FileStream((string)builder["Data Source"], FileMode.CreateNew);
            return ActiveConnection;
        }
    }
}
