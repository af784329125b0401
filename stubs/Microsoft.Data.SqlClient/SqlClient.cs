// Stand-in for Microsoft.Data.SqlClient: SQL Server cannot be had here, so each command is handed on
// to MariaDB through MySqlConnector. Only the members the project calls are here. The connection
// string is SqlClient-style (Data Source, Initial Catalog, User ID, Password); the session runs in
// MariaDB's MSSQL mode, and the few T-SQL forms MariaDB cannot run are rewritten outside string literals.
namespace Microsoft.Data.SqlClient;

using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

public class SqlConnection : IDisposable
{
    internal MySqlConnection Inner = new MySqlConnection();

    public SqlConnection() { }
    public SqlConnection(string connectionString) { ConnectionString = connectionString; }

    public string ConnectionString { get; set; } = "";

    public void Open()
    {
        var given = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
        var builder = new MySqlConnectionStringBuilder { TreatTinyAsBoolean = false, CharacterSet = "utf8mb4", AllowUserVariables = true };
        string source = Value(given, "Data Source", "Server") ?? "localhost";
        int comma = source.LastIndexOf(',');
        if (comma > 0) { builder.Port = uint.Parse(source.Substring(comma + 1)); source = source.Substring(0, comma); }
        builder.Server = source;
        builder.Database = Value(given, "Initial Catalog", "Database") ?? "";
        builder.UserID = Value(given, "User ID", "UID") ?? "";
        builder.Password = Value(given, "Password", "PWD") ?? "";
        Inner.ConnectionString = builder.ConnectionString;
        Inner.Open();
        using var mode = new MySqlCommand("SET SESSION sql_mode='MSSQL,NO_BACKSLASH_ESCAPES'", Inner);
        mode.ExecuteNonQuery();
    }

    static string Value(DbConnectionStringBuilder given, params string[] keys)
    {
        foreach (string key in keys)
            if (given.TryGetValue(key, out object value)) return value.ToString();
        return null;
    }

    public void Close() => Inner.Close();
    public void Dispose() => Inner.Dispose();
}

public class SqlParameter
{
    public SqlParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }
    public string ParameterName { get; set; }
    public object Value { get; set; }
}

public class SqlParameterCollection : System.Collections.Generic.List<SqlParameter>
{
    public SqlParameter AddWithValue(string parameterName, object value)
    {
        var parameter = new SqlParameter(parameterName, value);
        Add(parameter);
        return parameter;
    }
}

public class SqlCommand : IDisposable
{
    public SqlCommand() { }
    public SqlCommand(string commandText, SqlConnection connection) { CommandText = commandText; Connection = connection; }

    public SqlConnection Connection { get; set; }
    public string CommandText { get; set; } = "";
    public int CommandTimeout { get; set; } = 30;
    public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

    internal MySqlCommand Build()
    {
        // SqlClient sends CommandText to the server as written; this stub first passes it through
        // Rewrite, turning GETDATE() into NOW() and similar forms.
        var command = new MySqlCommand(Rewrite(CommandText), Connection.Inner) { CommandTimeout = CommandTimeout };
        foreach (SqlParameter parameter in Parameters)
            command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
        return command;
    }

    public int ExecuteNonQuery() => Build().ExecuteNonQuery();
    public SqlDataReader ExecuteReader() => new SqlDataReader(Build().ExecuteReader());
    public SqlDataReader ExecuteReader(CommandBehavior behavior) => new SqlDataReader(Build().ExecuteReader(behavior));
    public void Dispose() { }

    static readonly Regex Forms = new Regex(
        @"\bdbo\.|\bCOLLATE\s+SQL_\w+|\bCONVERT\s*\(\s*TIME\s*\(\s*0\s*\)\s*,\s*GETDATE\s*\(\s*\)\s*\)|\bGETDATE\s*\(\s*\)|\bISNULL\s*\(",
        RegexOptions.IgnoreCase);

    /// <summary>Rewrites, outside string literals, the T-SQL forms MariaDB cannot run.</summary>
    public static string Rewrite(string sql)
    {
        var result = new StringBuilder(sql.Length);
        int i = 0;
        while (i < sql.Length)
        {
            if (sql[i] == '\'')
            {
                int end = i + 1;
                while (end < sql.Length && !(sql[end] == '\'' && (end + 1 >= sql.Length || sql[end + 1] != '\''))) end += sql[end] == '\'' ? 2 : 1;
                end = Math.Min(end + 1, sql.Length);
                result.Append(sql, i, end - i);
                i = end;
                continue;
            }
            Match match = Forms.Match(sql, i);
            if (match.Success && match.Index == i)
            {
                string text = match.Value.ToUpperInvariant();
                if (text.StartsWith("CONVERT")) result.Append("CURTIME()");
                else if (text.StartsWith("GETDATE")) result.Append("NOW()");
                else if (text.StartsWith("ISNULL")) result.Append(TopLevelCommas(sql, i + match.Length) == 1 ? "IFNULL(" : match.Value);
                i += match.Length;
                continue;
            }
            result.Append(sql[i]);
            i++;
        }
        return result.ToString();
    }

    static int TopLevelCommas(string sql, int start)
    {
        int depth = 0, commas = 0;
        for (int i = start; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '\'') { i++; while (i < sql.Length && sql[i] != '\'') i++; }
            else if (c == '(') depth++;
            else if (c == ')') { if (depth-- == 0) break; }
            else if (c == ',' && depth == 0) commas++;
        }
        return commas;
    }
}

public class SqlDataReader : IDisposable
{
    readonly MySqlDataReader inner;
    internal SqlDataReader(MySqlDataReader inner) { this.inner = inner; }

    public bool HasRows => inner.HasRows;
    public int FieldCount => inner.FieldCount;
    public bool Read() => inner.Read();
    public object this[int ordinal] => inner.GetValue(ordinal);
    public object this[string name] => inner.GetValue(Ordinal(name));
    public void Close() => inner.Close();
    public void Dispose() => inner.Dispose();

    int Ordinal(string name)
    {
        for (int i = 0; i < inner.FieldCount; i++)
            if (string.Equals(inner.GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
        throw new IndexOutOfRangeException(name);
    }
}

public class SqlDataAdapter
{
    public SqlCommand SelectCommand { get; set; }

    public int Fill(DataSet dataSet)
    {
        // This stub always opens and then closes the connection, whereas SqlDataAdapter.Fill in
        // SqlClient leaves a connection that was already open as it found it.
        SelectCommand.Connection.Open();
        try { return new MySqlDataAdapter(SelectCommand.Build()).Fill(dataSet); }
        finally { SelectCommand.Connection.Close(); }
    }
}
