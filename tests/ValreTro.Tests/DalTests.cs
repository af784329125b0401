/*
 * Checks DAL against the test MariaDB that Db points GlobalParameter at: writing with Execute,
 * reading back with ExecuteReader, the integer scalar, the data adapter, T-SQL forms inside
 * queries, the server clock and the ShamsiToMiladi function. The test collection runs without
 * parallelism, so the tests take turns on one shared database, each starting from emptied
 * Pass_Info and SaleTbl_TaxSamaneh tables.
 */
namespace ValreTro.Tests;

using System;
using System.Data;
using BLLMelveto;
using BLLMelveto.DAL;
using Xunit;

public class DalTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test; Db.Clear also
    /// calls Db.Use, which sets the GlobalParameter connection strings that DAL reads.
    /// </summary>
    public DalTests() => Db.Clear("Pass_Info", "SaleTbl_TaxSamaneh");

    [Fact]
    public void ExecuteThenExecuteReaderReadsTheRowBack()
    {
        new DAL().Execute("insert into Pass_Info (code_user, fname_lname) values (7, N'علی رضایی')");

        var reader = new DAL().ExecuteReader("select * from Pass_Info where code_user='7'");
        Assert.True(reader.HasRows);
        reader.Read();
        // The column was inserted as fname_lname but is read as FNAME_LNAME, so the reader's name
        // lookup must ignore case.
        Assert.Equal("علی رضایی", reader["FNAME_LNAME"]);
        reader.Close();
    }

    [Fact]
    public void ScalerIntReadsTheFirstColumnAndGivesZeroWhenTheQueryFails()
    {
        Db.Run("insert into Pass_Info (code_user, fname_lname) values (3, 'a'), (9, 'b')");

        Assert.Equal(9, new DAL().ExecuteReaderScalerInt("select max(code_user) from Pass_Info"));
        // A query on a missing table must give 0 instead of throwing. The loop then allows at most
        // one new server connection over three calls, so each call must hand its connection back
        // to the pool.
        Assert.Equal(0, new DAL().ExecuteReaderScalerInt("select max(code_user) from NoSuchTable"));
        long open = Db.Connections();
        for (int i = 0; i < 3; i++) new DAL().ExecuteReaderScalerInt("select 1");
        Assert.True(Db.Connections() - open < 2);
    }

    [Fact]
    public void DataadapterFillsADataSet()
    {
        Db.Run("insert into Pass_Info (code_user, fname_lname) values (1, 'a'), (2, 'b')");

        var set = new DataSet();
        new DAL().ExecuteDataadapter("select code_user, fname_lname from Pass_Info order by code_user").Fill(set);

        Assert.Equal(2, set.Tables[0].Rows.Count);
        Assert.Equal("b", set.Tables[0].Rows[1]["fname_lname"]);
    }

    [Fact]
    public void TheCodesTSqlFormsRunAndStringLiteralsStayAsTheyAre()
    {
        // The literal holds dbo., ISNULL and COLLATE as plain text, which must come back unchanged
        // while the same forms outside quotes in the next query still run.
        new DAL().Execute("insert into dbo.SaleTbl_TaxSamaneh (NumberPage, DesErorr) values (5, 'dbo.x ISNULL(a,b) COLLATE SQL_Latin1_General_CP1256_CI_AS')");

        var reader = new DAL().ExecuteReader("select isnull([DesSuccessOrFailed], N'هیچ') as d, ISNULL(NULL) as n, CONVERT(TIME(0),GETDATE()) as t, DesErorr COLLATE SQL_Latin1_General_CP1256_CI_AS as e from dbo.[SaleTbl_TaxSamaneh] where NumberPage='5'");
        reader.Read();
        Assert.Equal("هیچ", reader["d"]);
        // On MariaDB, one-argument ISNULL gives 1 for NULL; Convert.ToInt64 accepts whichever
        // integer type the reader returns.
        Assert.Equal(1L, Convert.ToInt64(reader["n"]));
        Assert.IsType<TimeSpan>(reader["t"]);
        Assert.Equal("dbo.x ISNULL(a,b) COLLATE SQL_Latin1_General_CP1256_CI_AS", reader["e"]);
        reader.Close();
    }

    [Fact]
    public void TimeGivesTheServersClockAsText()
    {
        DateTime server = Convert.ToDateTime(new Time().DateTimeserver());

        // The ten-minute window tolerates a server clock slightly off from the test machine's.
        Assert.InRange(server, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
    }

    [Fact]
    public void ShamsiToMiladiConvertsDatesAndGivesNullForABlankMask()
    {
        var reader = new DAL().ExecuteReader("select dbo.ShamsiToMiladi('1403/01/01'), dbo.ShamsiToMiladi('1399/12/30'), dbo.ShamsiToMiladi('    /  /')");
        reader.Read();
        Assert.Equal(new DateTime(2024, 3, 20), reader[0]);
        Assert.Equal(new DateTime(2021, 3, 20), reader[1]);
        // A mask with no digits gives SQL NULL, which the reader returns as DBNull.Value.
        Assert.Equal(DBNull.Value, reader[2]);
        reader.Close();
    }
}
