/*
 * Looks up tax IDs stored for a page number in dbo.SaleTbl_TaxSamaneh and gates the send button
 * for returned invoices. Each lookup builds its SQL by concatenating the page number and opens a
 * reader through DAL. It reads only the first row of the ordered result, turns a NULL Taxid into
 * an empty string, and then closes the reader. The click handler only checks that the returns grid
 * is not empty.
 */
using System;
using System.Windows.Forms;
using BLLMelveto.DAL;
using System.Data.Common;
using Microsoft.Data.SqlClient;

namespace ValreTro
{
    public partial class Send : Form
    {
        private string FuncFindTaxIdSazmanMabnaEslahiForEbtal(long StrNumberPage)
        {
            // The empty string stays the result when no row matches, so callers get the same value
            // for "no row" as for a NULL Taxid.
            string StrTaxid = "";
            // Only rows with FlagSuccessOrFailed below 3 (sent or queued) are read here, as in the
            // other lookups; ordering by CounterLine descending makes the single Read take the
            // newest such row, the corrective's.
            string StrSql = "SELECT Taxid FROM  dbo.SaleTbl_TaxSamaneh WHERE NumberPage='" + StrNumberPage + "' and FlagSuccessOrFailed<3 order by CounterLine desc ";
            DAL dal = new DAL();
            SqlDataReader sqlDataReader = dal.ExecuteReader(StrSql);
            if (sqlDataReader.HasRows)
            {
                sqlDataReader.Read();
                if (sqlDataReader["Taxid"] == DBNull.Value)
                {
                    StrTaxid = "";
                }
                else
                {
                    StrTaxid = sqlDataReader["Taxid"].ToString();
                }
            }
            sqlDataReader.Close();
            return StrTaxid;
        }

        private string FuncFindTaxIdSazmanMabna(long StrNumberPage)
        {
            string StrTaxid = "";
            // Same query as the lookup above, so for the same page both return the same Taxid.
            string StrSql = "SELECT Taxid FROM  dbo.SaleTbl_TaxSamaneh WHERE NumberPage='" + StrNumberPage + "' and FlagSuccessOrFailed<3 order by CounterLine desc ";
            DAL dal = new DAL();
            SqlDataReader sqlDataReader = dal.ExecuteReader(StrSql);
            if (sqlDataReader.HasRows)
            {
                sqlDataReader.Read();
                if (sqlDataReader["Taxid"] == DBNull.Value)
                {
                    StrTaxid = "";
                }
                else
                {
                    StrTaxid = sqlDataReader["Taxid"].ToString();
                }
            }
            sqlDataReader.Close();
            return StrTaxid;
        }

        private string FuncFindTaxIdSazmanMabnaBarGashti(long StrNumberPage)
        {
            string StrTaxid = "";
            // KindAction=4 narrows the rows, so a page with only other kinds of rows yields ""
            // even if those rows have a Taxid.
            string StrSql = "SELECT Taxid FROM  dbo.SaleTbl_TaxSamaneh WHERE NumberPage='" + StrNumberPage + "'  and KindAction=4 and FlagSuccessOrFailed<3 order by CounterLine desc ";
            DAL dal = new DAL();
            SqlDataReader sqlDataReader = dal.ExecuteReader(StrSql);
            if (sqlDataReader.HasRows)
            {
                sqlDataReader.Read();
                if (sqlDataReader["Taxid"] == DBNull.Value)
                {
                    StrTaxid = "";
                }
                else
                {
                    StrTaxid = sqlDataReader["Taxid"].ToString();
                }
            }
            sqlDataReader.Close();
            return StrTaxid;
        }

        private void BootSendOkBargasht_Click(object sender, EventArgs e)
        {
            // For example, with zero rows the message is shown and the method returns, leaving
            // BootSendDataBargasht in whatever state it already had.
            if (GridMasterFactorBargashti.Rows.Count == 0)
            {
                MessageBox.Show("لطفا ابتدا فاکتور های برگشتی درخواستی را تعیین کنید");
                return;
            }
            // The button is only ever enabled here; nothing in this handler disables it again if
            // the grid is later emptied.
            BootSendDataBargasht.Enabled = true;
        }

    }
}
