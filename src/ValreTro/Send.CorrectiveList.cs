/*
 * Loads invoices that are flagged for sending to the tax system into GridMasterFactorEdit,
 * filtered either by a date range or by a NumberPage range. FillGridMasterEdit runs one grouped
 * query and checks each returned row for the contract number, the payment split and the customer
 * ID and postal code lengths, showing a message for every failed check. Rows that pass are written
 * to the grid, with several amounts recomputed per NumberPage by helper methods rather than taken
 * from the query. button10_Click enables button9 only when the grid has rows and shows a message
 * otherwise.
 */
using BLLMelveto;
using BLLMelveto.DAL;
using Microsoft.Data.SqlClient;
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

#nullable disable
namespace ValreTro
{
  public partial class Send : Form
  {
    private void FillGridMasterEdit()
    {
      // Clearing first means each call rebuilds the grid from scratch, so Radif numbering restarts
      // at 1 and rows from an earlier filter never remain.
      this.GridMasterFactorEdit.Rows.Clear();
      string strSelect = "";
      // radioButton3 filters on date_Factore between maskedTextBox3 and maskedTextBox4, while
      // radioButton4 filters on NumberPage between textBox3 and textBox4. If both were checked,
      // the later assignment would win.
      if (this.radioButton3.Checked)
      {
        // Both queries keep only rows with SendDataToTax=1 and FLAG_EBTAL=0 for the current
        // GlobalDateExe, and they sum the detail amounts per master row. DateFactorMiladi comes
        // from the single maskedTextBox15 value, so every row gets the same converted date. Single
        // quotes in the typed text are doubled so that they stay inside the SQL string literals.
        strSelect = "SELECT     a.NumberPage, a.date_Factore, a.coustcode,dbo.ShamsiToMiladi('" + this.maskedTextBox15.Text.Replace("'", "''") + "') as DateFactorMiladi, a.date_Save, a.Time_Save,sum(b.kol_pric) as kol_pric,sum(b.MonyTakhfif) as MonyTakhfif,sum(MonyAvarezAndTax) as MonyAvarezAndTax, SUM(b.MonyPay) AS MonyPay, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost,   k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,k.CodeShbehCoust,a.FlagKindSaleInOrOut  FROM  dbo.SaleTbl_OutSale_Master AS a INNER JOIN  dbo.SaleTbl_OutSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.Pass_Info AS c ON a.code_user = c.code_user INNER JOIN  dbo.Sale_Customer AS k ON a.coustcode = k.coustcode  WHERE a.SendDataToTax=1 and (a.FLAG_EBTAL = 0) and a.date_Factore>='" + this.maskedTextBox3.Text.Replace("'", "''") + "' and a.date_Factore<='" + this.maskedTextBox4.Text.Replace("'", "''") + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "'  GROUP BY a.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost, k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,k.CodeShbehCoust,a.FlagKindSaleInOrOut  ";
      }
      if (this.radioButton4.Checked)
      {
        strSelect = "SELECT     a.NumberPage, a.date_Factore, a.coustcode, a.date_Save,dbo.ShamsiToMiladi('" + this.maskedTextBox15.Text.Replace("'", "''") + "') as DateFactorMiladi, a.Time_Save,sum(b.kol_pric) as kol_pric,sum(b.MonyTakhfif) as MonyTakhfif,sum(MonyAvarezAndTax) as MonyAvarezAndTax, SUM(b.MonyPay) AS MonyPay, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost,   k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,k.CodeShbehCoust,a.FlagKindSaleInOrOut  FROM  dbo.SaleTbl_OutSale_Master AS a INNER JOIN  dbo.SaleTbl_OutSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.Pass_Info AS c ON a.code_user = c.code_user INNER JOIN  dbo.Sale_Customer AS k ON a.coustcode = k.coustcode  WHERE  a.SendDataToTax=1 and (a.FLAG_EBTAL = 0) and a.NumberPage>='" + this.textBox3.Text.Replace("'", "''") + "' and a.NumberPage<='" + this.textBox4.Text.Replace("'", "''") + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "'  GROUP BY a.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost, k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,k.CodeShbehCoust,a.FlagKindSaleInOrOut ";
      }
      DAL dal = new DAL();
      using SqlDataReader sqlDataReader = dal.ExecuteReader(strSelect);
      bool chk = false;
      while (sqlDataReader.Read())
      {
        // chk is reset for each invoice. Every check still runs after one fails, so one
        // invoice can raise several messages, and any failure keeps it out of the grid.
        chk = false;
        // MathPriceAll is the total that the payment columns are checked against in the
        // KindSettlement 2 and 3 checks below. The query's own kol_pric sum is not used for this.
        long MathPriceAll = Convert.ToInt64(this.MathKol_PricSumMonyFirstMath(Convert.ToInt64(sqlDataReader["NumberPage"])));
        // Only in mode 4 must NumberFixPaymanKari be set. A row fails if the value is NULL, empty
        // text, or converts to zero. Non-numeric text would make Convert.ToInt64 throw.
        if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
        {
          if (sqlDataReader["NumberFixPaymanKari"] == DBNull.Value)
          {
            MessageBox.Show(" برای صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
            chk = true;
          }
          else
          {
            if (sqlDataReader["NumberFixPaymanKari"].ToString() == "")
            {
              MessageBox.Show(" برای صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
              chk = true;
            }
            else if (Convert.ToInt64(sqlDataReader["NumberFixPaymanKari"]) == 0)
            {
              MessageBox.Show(" برای صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
              chk = true;
            }
          }
        }
        // KindSettlement 2 allows LoanPay to differ from MathPriceAll by up to 20 either way. With
        // MathPriceAll = 1000, any LoanPay from 980 to 1020 passes, 1021 fails with the "more"
        // message and 979 fails with the "less" message.
        if (Convert.ToInt16(sqlDataReader["KindSettlement"]) == 2)
        {
          if (Convert.ToInt64(sqlDataReader["LoanPay"]) > MathPriceAll)
          {
            if (Convert.ToInt64(sqlDataReader["LoanPay"]) - 20 > MathPriceAll)
            {
              MessageBox.Show("مبلغ پرداختی نسیه از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
              chk = true;
            }
          }
          if (Convert.ToInt64(sqlDataReader["LoanPay"]) < MathPriceAll)
          {
            if (Convert.ToInt64(sqlDataReader["LoanPay"]) < MathPriceAll - 20)
            {
              MessageBox.Show(" مبلغ پرداختی نسیه از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
              chk = true;
            }
          }
        }
        // KindSettlement 3 has no tolerance: LoanPay + CashPay must equal MathPriceAll exactly.
        // With a total of 1000, a split of 600 + 400 passes but 600 + 401 fails. The message
        // includes both sums.
        if (Convert.ToInt16(sqlDataReader["KindSettlement"]) == 3)
        {
          if (Convert.ToInt64(sqlDataReader["LoanPay"]) + Convert.ToInt64(sqlDataReader["CashPay"]) > MathPriceAll)
          {
            MessageBox.Show("مبلغ پرداختی نقد ونسیه " + (Convert.ToInt64(sqlDataReader["LoanPay"]) + Convert.ToInt64(sqlDataReader["CashPay"])).ToString() + "تعیین شده از کل مبلغ صورتحساب " + MathPriceAll.ToString() + " تعیین  شده باتوجه به عملیات برش اعشار در سامانه مودیان امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
            chk = true;
          }
          if (Convert.ToInt64(sqlDataReader["LoanPay"]) + Convert.ToInt64(sqlDataReader["CashPay"]) < MathPriceAll)
          {
            MessageBox.Show("مبلغ پرداختی نقد ونسیه " + (Convert.ToInt64(sqlDataReader["LoanPay"]) + Convert.ToInt64(sqlDataReader["CashPay"])).ToString() + "تعیین شده از کل مبلغ صورتحساب " + MathPriceAll.ToString() + " تعیین  شده باتوجه به عملیات برش اعشار در سامانه مودیان امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
            chk = true;
          }
        }
        // For HCKharidarTypeCode 0 with Type1Code 5, a trimmed NationalCodeCust of 9 characters or
        // fewer fails, so any longer value is accepted. CodePost must trim to exactly 10
        // characters. The messages show coustcode, not the customer name.
        if (Convert.ToInt16(sqlDataReader["HCKharidarTypeCode"]) == 0 && Convert.ToInt16(sqlDataReader["HCKharidarType1Code"]) == 5)
        {
          if (sqlDataReader["NationalCodeCust"].ToString().Trim().Length <= 9)
          {
            MessageBox.Show("مشتری با نام " + sqlDataReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
            chk = true;
          }
          if (sqlDataReader["CodePost"].ToString().Trim().Length != 10)
          {
            MessageBox.Show("مشتری با نام " + sqlDataReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول کد پستی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
            chk = true;
          }
        }
        // With Type1Code 8 the rule is stricter: NationalCodeCust must trim to exactly 10
        // characters, and CodePost must also trim to exactly 10.
        if (Convert.ToInt16(sqlDataReader["HCKharidarTypeCode"]) == 0 && Convert.ToInt16(sqlDataReader["HCKharidarType1Code"]) == 8)
        {
          if (sqlDataReader["NationalCodeCust"].ToString().Trim().Length != 10)
          {
            MessageBox.Show("مشتری با نام " + sqlDataReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
            chk = true;
          }
          if (sqlDataReader["CodePost"].ToString().Trim().Length != 10)
          {
            MessageBox.Show("مشتری با نام " + sqlDataReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول کد پستی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
            chk = true;
          }
        }
        // HCKharidarTypeCode 1 needs a trimmed NationalCodeCust of exactly 11 characters. This
        // check runs whatever Type1Code is.
        if (Convert.ToInt16(sqlDataReader["HCKharidarTypeCode"]) == 1 && sqlDataReader["NationalCodeCust"].ToString().Trim().Length != 11)
        {
          MessageBox.Show("مشتری با نام " + sqlDataReader["coustcode"].ToString() + " حقوقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
          chk = true;
        }
        if (!chk)
        {
          // Radif is the 1-based position in the grid, so it counts only rows that passed. It is
          // not related to NumberPage.
          int index = this.GridMasterFactorEdit.Rows.Add();
          this.GridMasterFactorEdit.Rows[index].Cells["Radif"].Value = (index + 1);
          this.GridMasterFactorEdit.Rows[index].Cells["NumberPage"].Value = sqlDataReader["NumberPage"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["date_Factore"].Value = sqlDataReader["date_Factore"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["coustcode"].Value = sqlDataReader["coustcode"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["CustName"].Value = sqlDataReader["CustName"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["date_Save"].Value = sqlDataReader["date_Save"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["Time_Save"].Value = sqlDataReader["Time_Save"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["fname_lname"].Value = sqlDataReader["fname_lname"].ToString();
          // The cell named CodeEgtesadi receives NationalCodeCust and the cell named
          // NumberEgtesadi receives CodeEgtesadi, so cells and columns must be matched by this
          // mapping and not by name.
          this.GridMasterFactorEdit.Rows[index].Cells["CodeEgtesadi"].Value = sqlDataReader["NationalCodeCust"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["NumberEgtesadi"].Value = sqlDataReader["CodeEgtesadi"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["tel"].Value = sqlDataReader["tel"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["Mobil"].Value = sqlDataReader["Mobil"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["CodePost"].Value = sqlDataReader["CodePost"].ToString();
          // kol_pric is recomputed per NumberPage instead of taken from the query's summed
          // kol_pric. MonyPay and the settlement steps below read this cell value.
          this.GridMasterFactorEdit.Rows[index].Cells["kol_pric"].Value = this.MathKol_PricFormDetailCATER(Convert.ToInt64(sqlDataReader["NumberPage"])).ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["MonyTakhfif"].Value = sqlDataReader["MonyTakhfif"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["KindSettlement"].Value = sqlDataReader["KindSettlement"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["CashPay"].Value = sqlDataReader["CashPay"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["LoanPay"].Value = sqlDataReader["LoanPay"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["FlagKindSaleInOrOut"].Value = sqlDataReader["FlagKindSaleInOrOut"].ToString();
          // The MonyAvarezAndTax cell is recomputed per NumberPage, while the KindSettlement 1
          // branch further down uses the query's summed MonyAvarezAndTax.
          this.GridMasterFactorEdit.Rows[index].Cells["MonyAvarezAndTax"].Value = this.MathArzeshAfzodehFormDetailCATER(Convert.ToInt64(sqlDataReader["NumberPage"]));
          this.GridMasterFactorEdit.Rows[index].Cells["OtherAvarez"].Value = this.FuncMasterSumOtherAvarez(Convert.ToInt64(sqlDataReader["NumberPage"]));
          // MonyPay is computed in decimal as kol_pric minus the query's MonyTakhfif plus the two
          // levy cells. For example, 1000 - 100 + 90 + 10 gives 1000.
          this.GridMasterFactorEdit.Rows[index].Cells["MonyPay"].Value = (Convert.ToDecimal(this.GridMasterFactorEdit.Rows[index].Cells["kol_pric"].Value) - Convert.ToDecimal(sqlDataReader["MonyTakhfif"]) + Convert.ToDecimal(this.GridMasterFactorEdit.Rows[index].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(this.GridMasterFactorEdit.Rows[index].Cells["OtherAvarez"].Value));
          this.GridMasterFactorEdit.Rows[index].Cells["HCKharidarTypeCode"].Value = sqlDataReader["HCKharidarTypeCode"].ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["HCKharidarType1Code"].Value = sqlDataReader["HCKharidarType1Code"].ToString();
          // Outside mode 4 the contract number is always 0. In mode 4, rows with NULL, empty or
          // zero values were already kept out by the checks above, so the stored number is
          // nonzero.
          if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
          {
            if (sqlDataReader["NumberFixPaymanKari"] == DBNull.Value)
              this.GridMasterFactorEdit.Rows[index].Cells["NumberFixPaymanKari"].Value = 0;
            else
              this.GridMasterFactorEdit.Rows[index].Cells["NumberFixPaymanKari"].Value = Convert.ToInt64(sqlDataReader["NumberFixPaymanKari"]);
          }
          else
            this.GridMasterFactorEdit.Rows[index].Cells["NumberFixPaymanKari"].Value = 0;
          // CodeShbehCoust falls back to "0000" when it is NULL, blank, or not 4 characters after
          // trimming. For example, "12" becomes "0000". A value such as " 1234 " passes the length
          // check and keeps its surrounding spaces.
          if (sqlDataReader["CodeShbehCoust"] == DBNull.Value)
          {
            this.GridMasterFactorEdit.Rows[index].Cells["CodeShbehCoust"].Value = "0000";
          }
          else
          {
            this.GridMasterFactorEdit.Rows[index].Cells["CodeShbehCoust"].Value = sqlDataReader["CodeShbehCoust"].ToString();
            if (this.GridMasterFactorEdit.Rows[index].Cells["CodeShbehCoust"].Value.ToString().Trim() == "")
              this.GridMasterFactorEdit.Rows[index].Cells["CodeShbehCoust"].Value = "0000";
            if (this.GridMasterFactorEdit.Rows[index].Cells["CodeShbehCoust"].Value.ToString().Trim().Length != 4)
              this.GridMasterFactorEdit.Rows[index].Cells["CodeShbehCoust"].Value = "0000";
          }
          // With checkBox1 checked, every row gets the same DateSave taken from maskedTextBox15.
          // Otherwise each row's DateSave is looked up by its NumberPage.
          if (this.checkBox1.Checked)
          {
            this.GridMasterFactorEdit.Rows[index].Cells["DateSave"].Value = Convert.ToDateTime(sqlDataReader["DateFactorMiladi"]).ToString("yyyy-MM-dd HH:mm:ss");
          }
          else
            this.GridMasterFactorEdit.Rows[index].Cells["DateSave"].Value = this.FuncFindDateAction(Convert.ToInt64(this.GridMasterFactorEdit.Rows[index].Cells["NumberPage"].Value)).ToString();
          this.GridMasterFactorEdit.Rows[index].Cells["Taxid"].Value = this.FuncFindTaxIdSazmanMabna(Convert.ToInt64(this.GridMasterFactorEdit.Rows[index].Cells["NumberPage"].Value));
          // For KindSettlement 1, MonyCashOrLoan is kol_pric minus MonyTakhfif. For example, 1000
          // - 100 gives 900. The kol_pric cell text must parse as a whole number for
          // Convert.ToInt64.
          if (Convert.ToInt16(sqlDataReader["KindSettlement"]) == 1)
          {
            this.GridMasterFactorEdit.Rows[index].Cells["MonyCashOrLoan"].Value = (Convert.ToInt64(this.GridMasterFactorEdit.Rows[index].Cells["kol_pric"].Value) - Convert.ToInt64(sqlDataReader["MonyTakhfif"])).ToString();
            this.GridMasterFactorEdit.Rows[index].Cells["sahmeArzeshAfzodehAsNagdi"].Value = sqlDataReader["MonyAvarezAndTax"].ToString();
          }
          // These KindSettlement 2 checks compare LoanPay to the recomputed kol_pric cell with no
          // tolerance. They only show a message: the row is already in the grid and stays there.
          // Both cash-related cells are set to 0.
          if (Convert.ToInt16(sqlDataReader["KindSettlement"]) == 2)
          {
            if (Convert.ToInt64(sqlDataReader["LoanPay"]) > Convert.ToInt64(this.GridMasterFactorEdit.Rows[index].Cells["kol_pric"].Value))
            {
              MessageBox.Show("مبلغ پرداختی نسیه از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
            }
            if (Convert.ToInt64(sqlDataReader["LoanPay"]) < Convert.ToInt64(this.GridMasterFactorEdit.Rows[index].Cells["kol_pric"].Value))
            {
              MessageBox.Show(" مبلغ پرداختی نسیه از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
            }
            this.GridMasterFactorEdit.Rows[index].Cells["MonyCashOrLoan"].Value = 0;
            this.GridMasterFactorEdit.Rows[index].Cells["sahmeArzeshAfzodehAsNagdi"].Value = 0;
          }
          // As with KindSettlement 2, a mismatch against the kol_pric cell here only raises a
          // message and does not remove the row.
          if (Convert.ToInt16(sqlDataReader["KindSettlement"]) == 3)
          {
            if (Convert.ToInt64(sqlDataReader["LoanPay"]) + Convert.ToInt64(sqlDataReader["CashPay"]) > Convert.ToInt64(this.GridMasterFactorEdit.Rows[index].Cells["kol_pric"].Value))
            {
              MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
            }
            if (Convert.ToInt64(sqlDataReader["LoanPay"]) + Convert.ToInt64(sqlDataReader["CashPay"]) < Convert.ToInt64(this.GridMasterFactorEdit.Rows[index].Cells["kol_pric"].Value))
            {
              MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
            }
            // The cash share is kol_pric minus LoanPay. For example, with kol_pric 1000 and
            // LoanPay 600 it is 400, and sahmeArzeshAfzodehAsNagdi receives NumberPage, 400 and
            // 1000.
            this.GridMasterFactorEdit.Rows[index].Cells["MonyCashOrLoan"].Value = (Convert.ToInt64(this.GridMasterFactorEdit.Rows[index].Cells["kol_pric"].Value) - Convert.ToInt64(sqlDataReader["LoanPay"])).ToString();
            this.GridMasterFactorEdit.Rows[index].Cells["sahmeArzeshAfzodehAsNagdi"].Value = this.sahmeArzeshAfzodehAsNagdi(Convert.ToInt64(sqlDataReader["NumberPage"]), Convert.ToInt64(this.GridMasterFactorEdit.Rows[index].Cells["MonyCashOrLoan"].Value), Convert.ToInt64(this.GridMasterFactorEdit.Rows[index].Cells["kol_pric"].Value));
          }
        }
      }
      // The reader is closed before the edit text boxes are cleared and hidden. The using
      // declaration disposes it again when the method returns.
      sqlDataReader.Close();
      this.txtErrorEdit.Text = "";
      this.txtHederEdit.Text = "";
      this.txtErrorEdit.Visible = false;
      this.txtHederEdit.Visible = false;
    }

    /// <summary>
    /// When the grid is empty this handler only shows a message and leaves button9 as it was. The
    /// grid can be empty even after a fill if every returned row failed a check.
    /// </summary>
    private void button10_Click(object sender, EventArgs e)
    {
      if (this.GridMasterFactorEdit.Rows.Count == 0)
      {
        MessageBox.Show("لطفا ابتدا فاکتور های درخواستی را تعیین کنید");
      }
      else
        this.button9.Enabled = true;
    }
  }
}
