/*
 * Wraps one open SQLite connection to a file. The constructor creates the file's folder and opens
 * the file, Execute and Query run SQL with positional parameters, and Close releases the
 * connection.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;

public class CDBInstance
{
    SqliteConnection mConn;

    public CDBInstance(string path)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        SqliteConnectionStringBuilder sb = new SqliteConnectionStringBuilder();
        sb.DataSource = path;
        // Pooling is off, so Close closes the underlying file connection.
        sb.Pooling = false;
        mConn = new SqliteConnection(sb.ToString());
        mConn.Open();
    }

    SqliteCommand Command(string sql, object[] args)
    {
        SqliteCommand cmd = mConn.CreateCommand();
        cmd.CommandText = sql;
        for (int i = 0; i < args.Length; i++) {
            // Arguments bind by position as @p0, @p1 and so on: Query("select * from t where id =
            // @p0", 5) binds 5 to @p0.
            cmd.Parameters.AddWithValue("@p" + i, args[i]);
        }
        return cmd;
    }

    public int Execute(string sql, params object[] args)
    {
        using (SqliteCommand cmd = Command(sql, args)) {
            // Returns the count of rows the statement changed.
            return cmd.ExecuteNonQuery();
        }
    }

    public List<object[]> Query(string sql, params object[] args)
    {
        List<object[]> rows = new List<object[]>();
        using (SqliteCommand cmd = Command(sql, args))
        using (SqliteDataReader reader = cmd.ExecuteReader()) {
            while (reader.Read()) {
                // Each row comes back as its column values in select order; a query with no rows
                // gives an empty list.
                object[] row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
        }
        return rows;
    }

    public void Close()
    {
        mConn.Close();
        mConn.Dispose();
    }
}
