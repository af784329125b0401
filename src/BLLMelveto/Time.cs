namespace BLLMelveto;

using Microsoft.Data.SqlClient;

/// <summary>
/// The database server's clock, so that every workstation stamps its sends with the same time.
/// </summary>
public class Time
{
    public string DateTimeserver()
    {
        SqlDataReader Dr = new DAL.DAL().ExecuteReader("SELECT GETDATE()");
        Dr.Read();
        string StrDateTime = System.Convert.ToDateTime(Dr[0]).ToString("yyyy-MM-dd HH:mm:ss");
        Dr.Close();
        return StrDateTime;
    }
}
