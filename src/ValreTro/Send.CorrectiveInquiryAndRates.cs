/*
 * Code for part of a Windows Forms screen. One handler looks up the status of a previously sent
 * item by its reference id through the shared TaxApiService instance and shows the result. Two
 * helpers read a numeric NumberAction value for a date from two rate tables. Another handler
 * checks the cancellation inputs before refilling a grid, and two buttons close the application.
 */
using System.Text.Json;
using BLLMelveto;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using TaxCollectData.Library.Business;
using System.Windows;


namespace ValreTro
{
    public partial class Send : Form
    {
        private void tabPage2_Click(object sender, EventArgs e)
        {

        }

        private void button6_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            // An empty or whitespace-only reference id leaves every field unchanged.
            if (txtsendEdit.Text.Trim() == "")
                return;
            string referenceId = txtsendEdit.Text.Trim();
            // Each inquiry sends a one-item list and reads only the first result.
            var status = TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string>()
            { referenceId })[0].Status;
          
            txtErrorEdit.Text = TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string>()
            { referenceId })[0].ToString();

            // The error header and error text are made visible only for FAILED. Other statuses
            // leave their visibility as it was, so they stay shown after an earlier failure.
            if (status.ToString() == "FAILED")
            {
                txtHederEdit.Visible = true;
                txtErrorEdit.Visible = true;
            }

            txtresultEdit.Text = status;
        }

       

        /// <summary>
        /// Returns NumberAction from the first returned row of SaleTbl_ControlAvarez whose
        /// FDateAction..LDateAction range includes the given date. It returns 0 when no row matches
        /// or the column is NULL.
        /// </summary>
        private double ControlZvarez(string StrDate)
        {
            // Single quotes are doubled so the date stays inside the SQL string literal, and a
            // null date is treated as an empty string.
            string safeDate = (StrDate ?? "").Replace("'", "''");
            string strSQL = "select * FROM SaleTbl_ControlAvarez  WHERE FDateAction<='" + safeDate + "' and LDateAction>='" + safeDate + "' ";
            var db = new BLLMelveto.DAL.DAL();
            SqlDataReader dr = db.ExecuteReader(strSQL);

            if (dr.HasRows == false)
            {
                dr.Close();
                return 0;
            }

            // Only one row is read, so if several ranges cover the date, the database's row order
            // decides which value is used.
            dr.Read();
            double numberAction;
            if (dr["NumberAction"] == DBNull.Value)
                numberAction = 0;
            else
                numberAction = Convert.ToDouble(dr["NumberAction"]);
            dr.Close();
            return numberAction;
        }

        /// <summary>
        /// Same lookup and the same 0 fallbacks as ControlZvarez, but against SaleTbl_ControlTax.
        /// </summary>
        private double ControlTax(string StrDate)
        {
            string safeDate = (StrDate ?? "").Replace("'", "''");
            string strSQL = "select * FROM SaleTbl_ControlTax  WHERE FDateAction<='" + safeDate + "' and LDateAction>='" + safeDate + "' ";
            var db = new BLLMelveto.DAL.DAL();
            SqlDataReader dr = db.ExecuteReader(strSQL);

            if (dr.HasRows == false)
            {
                dr.Close();
                return 0;
            }

            dr.Read();
            double numberAction;
            if (dr["NumberAction"] == DBNull.Value)
                numberAction = 0;
            else
                numberAction = Convert.ToDouble(dr["NumberAction"]);
            dr.Close();
            return numberAction;
        }

        private void button11_Click(object sender, EventArgs e)
        {
            Application.Exit();

        }

        private void button12_Click(object sender, EventArgs e)
        {

            // The date and invoice number are checked only when radioButton16 is selected;
            // otherwise the grid is refilled without checks.
            if (radioButton16.Checked == true)
            {
                if (maskedTextBox14.Text.Substring(0, 4).Trim() == "")
                {
                    MessageBox.Show("لطفا تاریخ ابطال برگشتی را صحیح وارد نمایید");
                    return;
                }
                if (maskedTextBox14.Text.Substring(0, 4).Trim() == "")
                {
                    MessageBox.Show("لطفا تاریخ ابطال برگشتی را صحیح وارد نمایید");
                    return;
                }
                // After trimming, a complete date must be exactly 10 characters long.
                if (maskedTextBox14.Text.Trim().Length != 10)
                {
                    MessageBox.Show("لطفا تاریخ ابطال برگشتی را صحیح وارد نمایید");
                    return;
                }
                if (textBox18.Text.Trim() == "")
                {
                    MessageBox.Show("لطفا شماره فاکتور برگشتی جهت ابطال را صحیح وارد نمایید");
                    return;
                }
            }
            // The send button is disabled before the grid is refilled, and the previous result
            // text is cleared afterwards.
            BootSendOkEbtal.Enabled = false;
            FillGridMasterEbtal();
            txtresultEbtal.Text = "";
        }
    }
}
