// Stand-in for Mono.Data.Sqlite.SqliteConnection (Unity's SQLite binding), handing on to Microsoft.Data.Sqlite.
namespace Mono.Data.Sqlite
{
    public class SqliteConnection
    {
        internal readonly Microsoft.Data.Sqlite.SqliteConnection inner;

        public SqliteConnection(string connectionString)
        {
            string source = connectionString.Trim();
            if (source.StartsWith("URI=file:", System.StringComparison.OrdinalIgnoreCase))
                source = "Data Source=" + source.Substring("URI=file:".Length);
            inner = new Microsoft.Data.Sqlite.SqliteConnection(source);
        }

        public void Open()
        {
            inner.Open();
        }

        public void Close()
        {
            inner.Close();
        }
    }
}
