/*
 * Runs raw SQL text against the database named by GlobalParameter.StrConnctionString, opening a
 * new connection on every call. Execute runs a statement and disposes its connection when the
 * method ends. The reader methods hand back an open SqlDataReader that owns its connection, so the
 * caller decides when it closes. ExecuteReaderScalerInt turns the first cell of the result into an
 * int. ExecuteDataadapter returns an adapter whose connection has not been opened yet, for the
 * caller to fill.
 */
namespace BLLMelveto.DAL;

using System;
using Microsoft.Data.SqlClient;
using System.Data;

public class DAL
    {

        /// <summary>
        /// The using declaration disposes the connection when the method exits, including when Open
        /// or ExecuteNonQuery throws.
        /// </summary>
        public void Execute(string sql)
        {
            using SqlConnection ConnectionForExecute = new SqlConnection();
            ConnectionForExecute.ConnectionString = GlobalParameter.StrConnctionString;
            SqlCommand SqlCommandForExecute = new SqlCommand();
            SqlCommandForExecute.Connection = ConnectionForExecute;
            SqlCommandForExecute.CommandText = sql;
            // An empty connection string makes the call return quietly without running anything,
            // instead of failing at Open; the check runs after the command is built but before any
            // connection is attempted.
            if (GlobalParameter.StrConnctionString == "") return;
            ConnectionForExecute.Open();
            SqlCommandForExecute.ExecuteNonQuery();
            ConnectionForExecute.Close();
        }

        /// <summary>
        /// CommandBehavior.CloseConnection ties the connection to the returned reader, so the
        /// connection stays open until the caller closes or disposes that reader; queries may run
        /// for up to 240 seconds.
        /// </summary>
        public SqlDataReader ExecuteReader(string sql)
        {
            SqlConnection ConnectionForReader = new SqlConnection();
            ConnectionForReader.ConnectionString = GlobalParameter.StrConnctionString;
            SqlCommand SqlCommandForReader = new SqlCommand();
            SqlCommandForReader.Connection = ConnectionForReader;
            SqlCommandForReader.CommandTimeout = 240;
            SqlCommandForReader.CommandText = sql;
            ConnectionForReader.Open();
            SqlDataReader SqlDataReaderForReader = SqlCommandForReader.ExecuteReader(CommandBehavior.CloseConnection);

            return SqlDataReaderForReader;
        }

        /// <summary>
        /// Identical to ExecuteReader except that CommandTimeout 0 means SqlClient never times the
        /// command out.
        /// </summary>
        public SqlDataReader ExecuteReaderTimeOutFull(string sql)
        {
            SqlConnection ConnectionForReader = new SqlConnection();
            ConnectionForReader.ConnectionString = GlobalParameter.StrConnctionString;
            SqlCommand SqlCommandForReader = new SqlCommand();
            SqlCommandForReader.Connection = ConnectionForReader;
            SqlCommandForReader.CommandTimeout = 0;
            SqlCommandForReader.CommandText = sql;
            ConnectionForReader.Open();
            SqlDataReader SqlDataReaderForReader = SqlCommandForReader.ExecuteReader(CommandBehavior.CloseConnection);

            return SqlDataReaderForReader;
        }

        /// <summary>
        /// Reads column 0 of the first row as text and parses it as an int, e.g. "42" gives 42. Any
        /// exception returns 0, so 0 may be a real value or a failure. Failures include no rows, a
        /// NULL cell (which gives ""), text like "3.5" or a value beyond int range.
        /// </summary>
        public int ExecuteReaderScalerInt(string sql)
        {
            try
            {
                SqlConnection ConnectionForReader = new SqlConnection();
                ConnectionForReader.ConnectionString = GlobalParameter.StrConnctionString;
                SqlCommand SqlCommandForReader = new SqlCommand();
                SqlCommandForReader.Connection = ConnectionForReader;
                SqlCommandForReader.CommandText = sql;
                ConnectionForReader.Open();
                SqlDataReader SqlDataReaderForReader = SqlCommandForReader.ExecuteReader(CommandBehavior.CloseConnection);
                SqlDataReaderForReader.Read();
                string StrReader = SqlDataReaderForReader[0].ToString();
                int result = int.Parse(StrReader);
                SqlDataReaderForReader.Close();
                return result;

            }
            catch (Exception)
            {
                return 0;
            }

        }

        /// <summary>
        /// No timeout is set here, so the SqlCommand default of 30 seconds applies; Fill opens the
        /// closed connection and closes it again itself.
        /// </summary>
        public SqlDataAdapter ExecuteDataadapter(string sql)
        {

            SqlConnection Sqlcon = new SqlConnection();
            Sqlcon.ConnectionString = GlobalParameter.StrConnctionString;

            SqlDataAdapter SqlDataadapter = new SqlDataAdapter();
            SqlDataadapter.SelectCommand = new SqlCommand();
            SqlDataadapter.SelectCommand.Connection = Sqlcon;
            SqlDataadapter.SelectCommand.CommandText = sql;
            return SqlDataadapter;
        }


    }
