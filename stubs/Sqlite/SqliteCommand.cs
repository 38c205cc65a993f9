// Stand-in for Mono.Data.Sqlite.SqliteCommand and its parameters, handing on to Microsoft.Data.Sqlite.
namespace Mono.Data.Sqlite
{
    public class SqliteCommand
    {
        private readonly Microsoft.Data.Sqlite.SqliteCommand inner;

        public SqliteParameterCollection Parameters { get; }

        public SqliteCommand(string commandText, SqliteConnection connection)
        {
            inner = new Microsoft.Data.Sqlite.SqliteCommand(commandText, connection.inner);
            Parameters = new SqliteParameterCollection(inner.Parameters);
        }

        public SqliteDataReader ExecuteReader()
        {
            return new SqliteDataReader(inner.ExecuteReader());
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    public class SqliteParameter
    {
        internal readonly Microsoft.Data.Sqlite.SqliteParameter inner;

        public SqliteParameter(string parameterName, object value)
        {
            inner = new Microsoft.Data.Sqlite.SqliteParameter(parameterName, value);
        }
    }

    public class SqliteParameterCollection
    {
        private readonly Microsoft.Data.Sqlite.SqliteParameterCollection inner;

        internal SqliteParameterCollection(Microsoft.Data.Sqlite.SqliteParameterCollection inner)
        {
            this.inner = inner;
        }

        public SqliteParameter Add(SqliteParameter parameter)
        {
            inner.Add(parameter.inner);
            return parameter;
        }

        public SqliteParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqliteParameter(parameterName, value));
        }
    }
}
