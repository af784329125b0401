using System;
using BLLMelveto;
using BLLMelveto.DAL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValreTro.Tests;

/// <summary>
/// The private MariaDB that the README's test command starts with the databases ValreTroTest,
/// ValreTroTestPayroll and ValreTroTestDoc; points GlobalParameter at them as Program does.
/// </summary>
public static class Db
{
    public static readonly string Port = Environment.GetEnvironmentVariable("VALRETRO_DB_PORT") ?? "33306";

    public static string ConnectionString(string database) =>
        "Data Source=127.0.0.1," + Port + ";Initial Catalog=" + database + ";User ID=melveto;Password=melveto";

    public static void Use()
    {
        GlobalParameter.GlobalNameServer = "127.0.0.1," + Port;
        GlobalParameter.GlobalNameDataBase = "ValreTroTest";
        GlobalParameter.GlobalNameDataBasePayroll = "ValreTroTestPayroll";
        GlobalParameter.GlobalNameDataBaseDoc = "ValreTroTestDoc";
        GlobalParameter.GlobalDateExe = "1403";
        GlobalParameter.StrConnctionString = ConnectionString("ValreTroTest");
        GlobalParameter.StrConnctionStringPayroll = ConnectionString("ValreTroTestPayroll");
        GlobalParameter.StrConnctionStringDoc = ConnectionString("ValreTroTestDoc");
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

    public static object Scalar(string sql)
    {
        Use();
        var reader = new DAL().ExecuteReader(sql);
        object value = reader.Read() ? reader[0] : null;
        reader.Close();
        return value;
    }
}
