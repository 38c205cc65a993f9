// Stand-in for Mono.Data.Sqlite.SqliteDataReader, handing on to Microsoft.Data.Sqlite; numbers convert between INTEGER and REAL as SQLite does.
namespace Mono.Data.Sqlite
{
    public class SqliteDataReader
    {
        private readonly Microsoft.Data.Sqlite.SqliteDataReader inner;

        internal SqliteDataReader(Microsoft.Data.Sqlite.SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public bool Read()
        {
            return inner.Read();
        }

        public void Close()
        {
            inner.Close();
        }

        public int GetInt32(int i)
        {
            return (int)inner.GetInt64(i);
        }

        public float GetFloat(int i)
        {
            return (float)inner.GetDouble(i);
        }

        public string GetString(int i)
        {
            return inner.GetString(i);
        }
    }
}
