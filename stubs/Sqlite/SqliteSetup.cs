// Part of the Mono.Data.Sqlite stand-in: the installed app ships the .db; here it is made from the SQL text.
using System.IO;

namespace Mono.Data.Sqlite
{
    public static class SqliteSetup
    {
        public static void EnsureDatabase(string dbPath, string sqlPath)
        {
            if (File.Exists(dbPath) && new FileInfo(dbPath).Length > 0)
                return;
            string dir = Path.GetDirectoryName(Path.GetFullPath(dbPath));
            Directory.CreateDirectory(dir);
            string temp = dbPath + ".tmp";
            File.Delete(temp);
            using (var conn = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + temp + ";Pooling=False"))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = File.ReadAllText(sqlPath);
                    cmd.ExecuteNonQuery();
                }
            }
            File.Move(temp, dbPath, true);
        }
    }
}
