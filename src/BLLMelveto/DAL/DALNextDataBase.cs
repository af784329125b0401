/*
 * Offers the same SQL helpers as DAL, but each call takes its connection string as an argument, so
 * one instance can work with several databases. Reader results own their connections and close
 * them only when the caller closes the reader. Unlike DAL, the scalar helper parses to long and
 * the adapter's select command gets a 240-second timeout.
 */
namespace BLLMelveto.DAL;

using System;
using Microsoft.Data.SqlClient;
using System.Data;

public class DALNextDataBase
    {

        /// <summary>
        /// The connection is disposed on exit by the using declaration; an empty
        /// StrConnectionString returns before Open, so nothing runs.
        /// </summary>
        public void Execute(string sql,string StrConnectionString)
        {
            using SqlConnection ConnectionForExecute = new SqlConnection();
            ConnectionForExecute.ConnectionString = StrConnectionString;

            SqlCommand SqlCommandForExecute = new SqlCommand();
            SqlCommandForExecute.Connection = ConnectionForExecute;
            SqlCommandForExecute.CommandText = sql;
            if (StrConnectionString == "") return;
            ConnectionForExecute.Open();
            SqlCommandForExecute.ExecuteNonQuery();
            ConnectionForExecute.Close();
        }

        /// <summary>
        /// The caller must close the returned reader, because CloseConnection makes that the only
        /// point where the connection is released; the timeout is 240 seconds.
        /// </summary>
        public SqlDataReader ExecuteReader(string sql, string StrConnectionString)
        {
            SqlConnection ConnectionForReader = new SqlConnection();
            ConnectionForReader.ConnectionString = StrConnectionString;
            SqlCommand SqlCommandForReader = new SqlCommand();
            SqlCommandForReader.Connection = ConnectionForReader;
            SqlCommandForReader.CommandTimeout = 240;
            SqlCommandForReader.CommandText = sql;
            ConnectionForReader.Open();
            SqlDataReader SqlDataReaderForReader = SqlCommandForReader.ExecuteReader(CommandBehavior.CloseConnection);

            return SqlDataReaderForReader;
        }

        /// <summary>
        /// Parses the first cell as long, so values beyond int range such as "5000000000" succeed
        /// here. Missing rows, NULL, non-numeric text or any other exception all return 0.
        /// </summary>
        public long ExecuteReaderScalerInt(string sql, string StrConnectionString)
        {
            try
            {
                SqlConnection ConnectionForReader = new SqlConnection();
                ConnectionForReader.ConnectionString = StrConnectionString;
                SqlCommand SqlCommandForReader = new SqlCommand();
                SqlCommandForReader.Connection = ConnectionForReader;
                SqlCommandForReader.CommandText = sql;
                ConnectionForReader.Open();
                SqlDataReader SqlDataReaderForReader = SqlCommandForReader.ExecuteReader(CommandBehavior.CloseConnection);
                SqlDataReaderForReader.Read();
                string StrReader = SqlDataReaderForReader[0].ToString();
                long result = long.Parse(StrReader);
                SqlDataReaderForReader.Close();
                return result;

            }
            catch (Exception)
            {
                return 0;
            }

        }

        /// <summary>
        /// Returns an adapter with an unopened connection; Fill opens and closes it, and the
        /// 240-second timeout matches ExecuteReader.
        /// </summary>
        public SqlDataAdapter ExecuteDataadapter(string sql,string StrConnectionString)
        {

            SqlConnection Sqlcon = new SqlConnection();
            Sqlcon.ConnectionString = StrConnectionString;

            SqlDataAdapter SqlDataadapter = new SqlDataAdapter();
            SqlDataadapter.SelectCommand = new SqlCommand();
            SqlDataadapter.SelectCommand.Connection = Sqlcon;
            SqlDataadapter.SelectCommand.CommandTimeout = 240;
            SqlDataadapter.SelectCommand.CommandText = sql;
            return SqlDataadapter;
        }


    }
