/*
 * Checks the invoices listed in GridMasterFactor before they go to the tax service, and enables
 * BootSendData only when no blocking check fails. The click handler makes two passes over the grid
 * rows. The first pass checks export-specific fields and asks the tax API whether each invoice's
 * reference numbers from dbo.SaleTbl_TaxSamaneh were already accepted. The second pass looks up
 * buyer economic codes through the API and checks each sold item's CodeItemTax and Barcode3 in the
 * sale detail tables. All database queries are filtered by
 * BLLMelveto.GlobalParameter.GlobalDateExe.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using System.IO;//use for Memory , string , file
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Text.Json.Serialization;
using TaxCollectData.Library;
namespace ValreTro
{
    public partial class Send : System.Windows.Forms.Form
    {

        /// <summary>
        /// Every failing check that returns early leaves BootSendData in whatever state it already
        /// had, because the only line that enables it is the last one.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // With no rows there is nothing to check, so the handler stops before making any API
            // call.
            if (GridMasterFactor.Rows.Count == 0)
            {
                MessageBox.Show("لطفا ابتدا فاکتور های درخواستی را تعیین کنید");
                return;
            }
            TaxCollectData.Library.Dto.Content.ServerInformationModel ServerInformationModel = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.GetServerInformation();

            for (int i = 0; i < GridMasterFactor.Rows.Count; i++)
            {
                // Rows whose FlagKindSaleInOrOut is 2 get two extra checks. FuncControlMonyArzi,
                // given the row's NumberPage, must return true, and DateDocGomroki must not be
                // blank.
                short FlagKindSaleInOrOut = System.Convert.ToInt16(GridMasterFactor.Rows[i].Cells["FlagKindSaleInOrOut"].Value);
                if (FlagKindSaleInOrOut == 2)
                {
                    bool MonyArziOk = FuncControlMonyArzi(System.Convert.ToInt64(GridMasterFactor.Rows[i].Cells["NumberPage"].Value));
                    if (MonyArziOk == false)
                    {
                        MessageBox.Show("کد مخفف واحد ارز انتخاب شده در فاکتورهای صادرتی صحیح تعیین نشده لطفا کنترل بفرمایید ");
                        return;
                    }
                    // Because of Trim, a date cell that holds only spaces counts as blank and
                    // stops the handler.
                    if (GridMasterFactor.Rows[i].Cells["DateDocGomroki"].Value.ToString().Trim() == "")
                    {
                        MessageBox.Show("لطفا تاریخ کوتاز صورتحساب را تعیین بفرمایید");
                        return;
                    }
                }
                long  NumberPage = System.Convert.ToInt64(GridMasterFactor.Rows[i].Cells["NumberPage"].Value);

                // Only KindAction=1 rows for this NumberPage and the current execution date are
                // read, in CounterLine order.
                string sqlSaleTbl_TaxSamaneh = " SELECT * FROM  dbo.SaleTbl_TaxSamaneh WHERE  NumberPage='" + NumberPage.ToString() + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' and KindAction=1 order by CounterLine ";

                BLLMelveto.DAL.DAL objSql = new BLLMelveto.DAL.DAL();
                SqlDataReader SqlDataReaderSaleTbl_TaxSamaneh = objSql.ExecuteReader(sqlSaleTbl_TaxSamaneh);
                string RowRef = "";

                // Every stored line with a non-blank RefrencNumber is sent to InquiryByReferenceId
                // on its own. The invoice blocks sending only when the call returns exactly one
                // result and that result's Status is "SUCCESS".
                while (SqlDataReaderSaleTbl_TaxSamaneh.Read())
                {
                    RowRef = SqlDataReaderSaleTbl_TaxSamaneh["RefrencNumber"].ToString();

                    if (RowRef.Trim() != "")
                    {
                        // Any exception from the inquiry is caught and ignored, so the loop goes
                        // on to the next stored line.
                        try
                        {
                            IReadOnlyList<TaxCollectData.Library.Dto.Content.InquiryResultModel> inquiryResultList = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { RowRef.Trim() });
                            if (inquiryResultList != null)
                            {

                                if (inquiryResultList.Count == 1)
                                {
                                    if (inquiryResultList[0].Status == "SUCCESS")
                                    {
                                        // Adding 1 to i turns the zero-based grid index into the
                                        // row number shown to the user, so index 0 is reported as
                                        // row 1.
                                        MessageBox.Show("صورتحساب شماره " + NumberPage.ToString() + "توسط سازمان امور مالیاتی ارسال و ثبت شده امکان ارسال مجدد نمیباشد لطفا کنترل فرمایید مربوط به ردیف " + (i + 1).ToString());
                                        // The reader is closed here, before the early return,
                                        // because this exit skips the Close that follows the loop.
                                        SqlDataReaderSaleTbl_TaxSamaneh.Close();
                                        return;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                SqlDataReaderSaleTbl_TaxSamaneh.Close();

            }
            for (int i = 0; i < GridMasterFactor.Rows.Count; i++)
            {
                // When HCKharidarTypeCode is positive, CodeEgtesadi is looked up with
                // GetEconomicCodeInformation. A null result and an exception show the same
                // message, but neither one returns, so this check warns without stopping the
                // handler.
                if (System.Convert.ToInt16(GridMasterFactor.Rows[i].Cells["HCKharidarTypeCode"].Value) > 0)
                {
                    string CodeEgtesadi = System.Convert.ToString(GridMasterFactor.Rows[i].Cells["CodeEgtesadi"].Value);
                    try
                    {
                        TaxCollectData.Library.Dto.Content.EconomicCodeModel EconomicCodeModel = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.GetEconomicCodeInformation(CodeEgtesadi);
                        if (EconomicCodeModel == null)
                        {
                            MessageBox.Show("شناسه ملی " + GridMasterFactor.Rows[i].Cells["CodeEgtesadi"].Value.ToString() + "توسط سازمان امور مالیاتی تایید نشده لطفا کنترل فرمایید مربوط به ردیف " + (i + 1).ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("شناسه ملی " + GridMasterFactor.Rows[i].Cells["CodeEgtesadi"].Value.ToString() + "توسط سازمان امور مالیاتی تایید نشده لطفا کنترل فرمایید مربوط به ردیف " + (i + 1).ToString());
                        string message = ex.ToString();
                    }
                }
                // When HCKharidarTypeCode is 0 and HCKharidarType1Code is 5, the same lookup runs
                // only if the trimmed CodeEgtesadi is exactly 14 characters long. Any other length
                // skips the lookup without a message.
                if (System.Convert.ToInt16(GridMasterFactor.Rows[i].Cells["HCKharidarTypeCode"].Value) == 0 && System.Convert.ToInt16(GridMasterFactor.Rows[i].Cells["HCKharidarType1Code"].Value) == 5)
                {
                    if (System.Convert.ToString(GridMasterFactor.Rows[i].Cells["CodeEgtesadi"].Value).Trim().Length == 14)
                    {
                        string CodeEgtesadi = System.Convert.ToString(GridMasterFactor.Rows[i].Cells["CodeEgtesadi"].Value);
                        try
                        {
                            TaxCollectData.Library.Dto.Content.EconomicCodeModel EconomicCodeModel = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.GetEconomicCodeInformation(CodeEgtesadi);
                            if (EconomicCodeModel == null)
                            {
                                MessageBox.Show("شناسه ملی " + GridMasterFactor.Rows[i].Cells["CodeEgtesadi"].Value.ToString() + "توسط سازمان امور مالیاتی تایید نشده لطفا کنترل فرمایید مربوط به ردیف " + (i + 1).ToString());

                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("شناسه ملی " + GridMasterFactor.Rows[i].Cells["CodeEgtesadi"].Value.ToString() + "توسط سازمان امور مالیاتی تایید نشده لطفا کنترل فرمایید مربوط به ردیف " + (i + 1).ToString());
                            string message = ex.ToString();
                        }
                    }
                }
                // A single DAL object is created for each outer row and is reused by every item
                // query in the inner loop.
                BLLMelveto.DAL.DAL objDataMas = new BLLMelveto.DAL.DAL();
                // The inner loop walks every grid row by j, not only row i. With 3 rows the item
                // queries therefore run 3 × 3 = 9 times, and a failure found for any row stops the
                // whole handler.
                for (int j = 0; j < GridMasterFactor.Rows.Count; j++)
                {
                    string sqlPda = "";
                    // StrControlNameKala decides which product text appears as Name_Item in the
                    // messages: 0 uses Name_Item and 1 uses Des1Product. For any other value
                    // sqlPda stays an empty string.
                    if (StrControlNameKala == 0)
                    {
                        // The query joins sale detail lines to product_info on item id and stock
                        // code, then to Tbl_Unit_Item on the product's FLAG_UNIT. Each sold line
                        // then comes back with its Barcode3 and its unit's CodeItemTax.
                        sqlPda = " SELECT   b.Barcode3, k.CodeItemTax,b.Name_Item FROM  dbo.SaleTbl_OutSale_Detail AS a INNER JOIN " +
                " dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN " +
                " dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + System.Convert.ToInt64(GridMasterFactor.Rows[j].Cells["NumberPage"].Value).ToString() + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";
                    }
                    if (StrControlNameKala == 1)
                    {
                        sqlPda = " SELECT   b.Barcode3, k.CodeItemTax,b.Des1Product as Name_Item FROM  dbo.SaleTbl_OutSale_Detail AS a INNER JOIN " +
                " dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN " +
                " dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + System.Convert.ToInt64(GridMasterFactor.Rows[j].Cells["NumberPage"].Value).ToString() + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";
                    }
                    SqlDataReader SqlDataReaderDataMas = objDataMas.ExecuteReader(sqlPda);
                    while (SqlDataReaderDataMas.Read())
                    {
                        // CodeItemTax is tested for DBNull first, because a null value and blank
                        // text are separate cases. Either one closes the reader and stops the
                        // handler.
                        if (SqlDataReaderDataMas["CodeItemTax"] == System.DBNull.Value)
                        {
                            MessageBox.Show(" برای کالای " + SqlDataReaderDataMas["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                            SqlDataReaderDataMas.Close();
                            return;
                        }
                        if (SqlDataReaderDataMas["CodeItemTax"].ToString().Trim() == "")
                        {
                            MessageBox.Show(" برای کالای " + SqlDataReaderDataMas["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                            SqlDataReaderDataMas.Close();
                            return;
                        }
                        // Barcode3 must be present and exactly 13 characters long after trimming.
                        // For example, a 12-character value shows a message and returns.
                        if (SqlDataReaderDataMas["Barcode3"] == System.DBNull.Value)
                        {
                            MessageBox.Show(" برای کالای " + SqlDataReaderDataMas["Name_Item"].ToString() + " قبلا در سیستم تندیس کد کالای وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                            SqlDataReaderDataMas.Close();
                            return;
                        }
                        else
                        {
                            string strBarcode = SqlDataReaderDataMas["Barcode3"].ToString();
                            if (strBarcode.Trim().Length != 13)
                            {
                                MessageBox.Show(" برای کالای " + SqlDataReaderDataMas["Name_Item"].ToString() + " قبلا در سیستم تندیس کد کالای وزارت سمت صحیح تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                SqlDataReaderDataMas.Close();
                                return;
                            }
                        }
                    }
                    // The reader is closed after each invoice's lines, so the next j iteration
                    // runs a new query on the same DAL object.
                    SqlDataReaderDataMas.Close();
                }
            }
            // This line is reached only when no check has returned early, including the currency,
            // date, prior-acceptance, unit-code and barcode checks.
            BootSendData.Enabled = true;
        }
    }
}
