using System;
using BLLMelveto;
using BLLMelveto.DAL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValreTro.Tests;

/// <summary>
/// The private MariaDB that the README's test command starts with the databases ValreTroTest,
/// ValreTroTestPayroll and ValreTroTestDoc (or VALRETRO_TEST_DB's); points GlobalParameter at them.
/// </summary>
public static class Db
{
    public static readonly string Port = Environment.GetEnvironmentVariable("VALRETRO_DB_PORT") ?? "33306";
    public static readonly string Name = Environment.GetEnvironmentVariable("VALRETRO_TEST_DB") ?? "ValreTroTest";

    public static string ConnectionString(string database) =>
        "Data Source=127.0.0.1," + Port + ";Initial Catalog=" + database + ";User ID=melveto;Password=melveto";

    public static void Use()
    {
        GlobalParameter.GlobalNameServer = "127.0.0.1," + Port;
        GlobalParameter.GlobalNameDataBase = Name;
        GlobalParameter.GlobalNameDataBasePayroll = Name + "Payroll";
        GlobalParameter.GlobalNameDataBaseDoc = Name + "Doc";
        GlobalParameter.GlobalDateExe = "1403";
        GlobalParameter.StrConnctionString = ConnectionString(Name);
        GlobalParameter.StrConnctionStringPayroll = ConnectionString(Name + "Payroll");
        GlobalParameter.StrConnctionStringDoc = ConnectionString(Name + "Doc");
    }

    /// <summary>Empties the named tables of the main database.</summary>
    public static void Clear(params string[] tables)
    {
        Use();
        foreach (string table in tables) new DAL().Execute("delete from " + table);
    }

    public static void Run(string sql)
    {
        Use();
        new DAL().Execute(sql);
    }

    /// <summary>The server's open connections: pooled ones that were given back are reused, not counted again.</summary>
    public static long Connections() => Convert.ToInt64(Scalar("select variable_value from information_schema.global_status where variable_name='THREADS_CONNECTED'"));

    public static object Scalar(string sql)
    {
        Use();
        var reader = new DAL().ExecuteReader(sql);
        object value = reader.Read() ? reader[0] : null;
        reader.Close();
        return value;
    }
}
