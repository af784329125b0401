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
      // Clearing first stops a repeated fill from appending to the previous results.
      this.GridMasterFactorEdit.Rows.Clear();
      string strSelect = "";
      if (this.radioButton3.Checked)
      {
        // Selects by invoice date range. Dates are compared as stored text, so the masked inputs
        // must use the same fixed-width format. Doubling single quotes keeps each input inside its
        // string literal.
        strSelect = "SELECT     a.NumberPage, a.date_Factore, a.coustcode,dbo.ShamsiToMiladi('" + this.maskedTextBox15.Text.Replace("'", "''") + "') as DateFactorMiladi, a.date_Save, a.Time_Save,sum(b.kol_pric) as kol_pric,sum(b.MonyTakhfif) as MonyTakhfif,sum(MonyAvarezAndTax) as MonyAvarezAndTax, SUM(b.MonyPay) AS MonyPay, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost,   k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,k.CodeShbehCoust,a.FlagKindSaleInOrOut  FROM  dbo.SaleTbl_OutSale_Master AS a INNER JOIN  dbo.SaleTbl_OutSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.Pass_Info AS c ON a.code_user = c.code_user INNER JOIN  dbo.Sale_Customer AS k ON a.coustcode = k.coustcode  WHERE a.SendDataToTax=1 and (a.FLAG_EBTAL = 0) and a.date_Factore>='" + this.maskedTextBox3.Text.Replace("'", "''") + "' and a.date_Factore<='" + this.maskedTextBox4.Text.Replace("'", "''") + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "'  GROUP BY a.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost, k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,k.CodeShbehCoust,a.FlagKindSaleInOrOut  ";
      }
      if (this.radioButton4.Checked)
      {
        // Selects by invoice-number range, with the same quoting as the date query.
        strSelect = "SELECT     a.NumberPage, a.date_Factore, a.coustcode, a.date_Save,dbo.ShamsiToMiladi('" + this.maskedTextBox15.Text.Replace("'", "''") + "') as DateFactorMiladi, a.Time_Save,sum(b.kol_pric) as kol_pric,sum(b.MonyTakhfif) as MonyTakhfif,sum(MonyAvarezAndTax) as MonyAvarezAndTax, SUM(b.MonyPay) AS MonyPay, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost,   k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,k.CodeShbehCoust,a.FlagKindSaleInOrOut  FROM  dbo.SaleTbl_OutSale_Master AS a INNER JOIN  dbo.SaleTbl_OutSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.Pass_Info AS c ON a.code_user = c.code_user INNER JOIN  dbo.Sale_Customer AS k ON a.coustcode = k.coustcode  WHERE  a.SendDataToTax=1 and (a.FLAG_EBTAL = 0) and a.NumberPage>='" + this.textBox3.Text.Replace("'", "''") + "' and a.NumberPage<='" + this.textBox4.Text.Replace("'", "''") + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "'  GROUP BY a.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost, k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,k.CodeShbehCoust,a.FlagKindSaleInOrOut ";
      }
      DAL dal = new DAL();
      using SqlDataReader sqlDataReader = dal.ExecuteReader(strSelect);
      bool flag = false;
      while (sqlDataReader.Read())
      {
        // The flag is reset for each invoice. Every check still runs after one fails, so one
        // invoice can raise several messages, and any failure keeps it out of the grid.
        flag = false;
        // This total is the reference for the payment checks below. It is computed per invoice
        // number and is kept separate from the kol_pric shown in the grid.
        long num2 = Convert.ToInt64(this.MathKol_PricSumMonyFirstMath(Convert.ToInt64(sqlDataReader["NumberPage"])));
        if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
        {
          // In mode 4 a contract number must be present. Null is tested first because it cannot be
          // compared as text.
          if (sqlDataReader["NumberFixPaymanKari"] == DBNull.Value)
          {
            int num3 = (int) MessageBox.Show(" برای صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
            flag = true;
          }
          else
          {
            // The empty-string test must come before Convert.ToInt64, which would throw on "".
            if (sqlDataReader["NumberFixPaymanKari"].ToString() == "")
            {
              int num4 = (int) MessageBox.Show(" برای صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
              flag = true;
            }
            else if (Convert.ToInt64(sqlDataReader["NumberFixPaymanKari"]) == 0L)
            {
              int num5 = (int) MessageBox.Show(" برای صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
              flag = true;
            }
          }
        }
        if (Convert.ToInt16(sqlDataReader["KindSettlement"]) == (short) 2)
        {
          if (Convert.ToInt64(sqlDataReader["LoanPay"]) > num2)
          {
            // Credit sales get a 20-unit tolerance either side of the total. With a total of 1000,
            // a LoanPay of 1015 or 985 passes, while 1021 or 979 is rejected.
            long num6 = 20;
            long num7 = num2;
            if (Convert.ToInt64(sqlDataReader["LoanPay"]) - num6 > num7)
            {
              int num8 = (int) MessageBox.Show("مبلغ پرداختی نسیه از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
              flag = true;
            }
          }
          if (Convert.ToInt64(sqlDataReader["LoanPay"]) < num2)
          {
            long num9 = num2 - 20L;
            if (Convert.ToInt64(sqlDataReader["LoanPay"]) < num9)
            {
              int num10 = (int) MessageBox.Show(" مبلغ پرداختی نسیه از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
              flag = true;
            }
          }
        }
        if (Convert.ToInt16(sqlDataReader["KindSettlement"]) == (short) 3)
        {
          // Mixed cash-and-credit sales get no tolerance. LoanPay plus CashPay must equal the
          // total exactly, or the invoice is rejected.
          if (Convert.ToInt64(sqlDataReader["LoanPay"]) + Convert.ToInt64(sqlDataReader["CashPay"]) > num2)
          {
            int num11 = (int) MessageBox.Show("مبلغ پرداختی نقد ونسیه " + (Convert.ToInt64(sqlDataReader["LoanPay"]) + Convert.ToInt64(sqlDataReader["CashPay"])).ToString() + "تعیین شده از کل مبلغ صورتحساب " + num2.ToString() + " تعیین  شده باتوجه به عملیات برش اعشار در سامانه مودیان امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
            flag = true;
          }
          if (Convert.ToInt64(sqlDataReader["LoanPay"]) + Convert.ToInt64(sqlDataReader["CashPay"]) < num2)
          {
            int num12 = (int) MessageBox.Show("مبلغ پرداختی نقد ونسیه " + (Convert.ToInt64(sqlDataReader["LoanPay"]) + Convert.ToInt64(sqlDataReader["CashPay"])).ToString() + "تعیین شده از کل مبلغ صورتحساب " + num2.ToString() + " تعیین  شده باتوجه به عملیات برش اعشار در سامانه مودیان امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
            flag = true;
          }
        }
        // Type 0 with subtype 5 needs a trimmed national ID of at least 10 characters. The
        // postcode must be exactly 10.
        if (Convert.ToInt16(sqlDataReader["HCKharidarTypeCode"]) == (short) 0 && Convert.ToInt16(sqlDataReader["HCKharidarType1Code"]) == (short) 5)
        {
          if (sqlDataReader["NationalCodeCust"].ToString().Trim().Length <= 9)
          {
            // The message names the customer by coustcode, not by CustName.
            int num13 = (int) MessageBox.Show("مشتری با نام " + sqlDataReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
            flag = true;
          }
          if (sqlDataReader["CodePost"].ToString().Trim().Length != 10)
          {
            int num14 = (int) MessageBox.Show("مشتری با نام " + sqlDataReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول کد پستی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
            flag = true;
          }
        }
        // Type 0 with subtype 8 needs a national ID of exactly 10 characters and a postcode of
        // exactly 10.
        if (Convert.ToInt16(sqlDataReader["HCKharidarTypeCode"]) == (short) 0 && Convert.ToInt16(sqlDataReader["HCKharidarType1Code"]) == (short) 8)
        {
          if (sqlDataReader["NationalCodeCust"].ToString().Trim().Length != 10)
          {
            int num15 = (int) MessageBox.Show("مشتری با نام " + sqlDataReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
            flag = true;
          }
          if (sqlDataReader["CodePost"].ToString().Trim().Length != 10)
          {
            int num16 = (int) MessageBox.Show("مشتری با نام " + sqlDataReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول کد پستی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
            flag = true;
          }
        }
        // Type 1 needs a national ID of exactly 11 characters. No postcode length is checked for
        // it.
        if (Convert.ToInt16(sqlDataReader["HCKharidarTypeCode"]) == (short) 1 && sqlDataReader["NationalCodeCust"].ToString().Trim().Length != 11)
        {
          int num17 = (int) MessageBox.Show("مشتری با نام " + sqlDataReader["coustcode"].ToString() + " حقوقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
          flag = true;
        }
        if (!flag)
        {
          // Radif is 1-based: the first added row gets 1.
          int index2 = this.GridMasterFactorEdit.Rows.Add();
          this.GridMasterFactorEdit.Rows[index2].Cells["Radif"].Value = (object) (index2 + 1);
          this.GridMasterFactorEdit.Rows[index2].Cells["NumberPage"].Value = (object) sqlDataReader["NumberPage"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["date_Factore"].Value = (object) sqlDataReader["date_Factore"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["coustcode"].Value = (object) sqlDataReader["coustcode"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["CustName"].Value = (object) sqlDataReader["CustName"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["date_Save"].Value = (object) sqlDataReader["date_Save"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["Time_Save"].Value = (object) sqlDataReader["Time_Save"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["fname_lname"].Value = (object) sqlDataReader["fname_lname"].ToString();
          // The CodeEgtesadi cell is filled from NationalCodeCust, and NumberEgtesadi from
          // CodeEgtesadi. Code that reads these cells by name depends on this mapping.
          this.GridMasterFactorEdit.Rows[index2].Cells["CodeEgtesadi"].Value = (object) sqlDataReader["NationalCodeCust"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["NumberEgtesadi"].Value = (object) sqlDataReader["CodeEgtesadi"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["tel"].Value = (object) sqlDataReader["tel"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["Mobil"].Value = (object) sqlDataReader["Mobil"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["CodePost"].Value = (object) sqlDataReader["CodePost"].ToString();
          // The grid's kol_pric comes from a different helper than the total used in the checks
          // above. The settlement blocks further down compare against this grid value.
          this.GridMasterFactorEdit.Rows[index2].Cells["kol_pric"].Value = (object) this.MathKol_PricFormDetailCATER(Convert.ToInt64(sqlDataReader["NumberPage"])).ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["MonyTakhfif"].Value = (object) sqlDataReader["MonyTakhfif"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["KindSettlement"].Value = (object) sqlDataReader["KindSettlement"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["CashPay"].Value = (object) sqlDataReader["CashPay"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["LoanPay"].Value = (object) sqlDataReader["LoanPay"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["FlagKindSaleInOrOut"].Value = (object) sqlDataReader["FlagKindSaleInOrOut"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["MonyAvarezAndTax"].Value = (object) this.MathArzeshAfzodehFormDetailCATER(Convert.ToInt64(sqlDataReader["NumberPage"]));
          this.GridMasterFactorEdit.Rows[index2].Cells["OtherAvarez"].Value = (object) this.FuncMasterSumOtherAvarez(Convert.ToInt64(sqlDataReader["NumberPage"]));
          // Payable = kol_pric − discount + VAT + other levies, taken from the cells set just
          // above, so those must be filled first. Example: 1000 − 100 + 90 + 10 = 1000.
          this.GridMasterFactorEdit.Rows[index2].Cells["MonyPay"].Value = (object) (Convert.ToDecimal(this.GridMasterFactorEdit.Rows[index2].Cells["kol_pric"].Value) - Convert.ToDecimal(sqlDataReader["MonyTakhfif"]) + Convert.ToDecimal(this.GridMasterFactorEdit.Rows[index2].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(this.GridMasterFactorEdit.Rows[index2].Cells["OtherAvarez"].Value));
          this.GridMasterFactorEdit.Rows[index2].Cells["HCKharidarTypeCode"].Value = (object) sqlDataReader["HCKharidarTypeCode"].ToString();
          this.GridMasterFactorEdit.Rows[index2].Cells["HCKharidarType1Code"].Value = (object) sqlDataReader["HCKharidarType1Code"].ToString();
          if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
          {
            // Outside mode 4, or when no contract number is stored, the cell holds 0.
            if (sqlDataReader["NumberFixPaymanKari"] == DBNull.Value)
              this.GridMasterFactorEdit.Rows[index2].Cells["NumberFixPaymanKari"].Value = (object) 0;
            else
              this.GridMasterFactorEdit.Rows[index2].Cells["NumberFixPaymanKari"].Value = (object) Convert.ToInt64(sqlDataReader["NumberFixPaymanKari"]);
          }
          else
            this.GridMasterFactorEdit.Rows[index2].Cells["NumberFixPaymanKari"].Value = (object) 0;
          // CodeShbehCoust falls back to "0000" when it is null, blank, or not 4 characters after
          // trimming. A value that trims to 4 characters is stored as read.
          if (sqlDataReader["CodeShbehCoust"] == DBNull.Value)
          {
            this.GridMasterFactorEdit.Rows[index2].Cells["CodeShbehCoust"].Value = (object) "0000";
          }
          else
          {
            this.GridMasterFactorEdit.Rows[index2].Cells["CodeShbehCoust"].Value = (object) sqlDataReader["CodeShbehCoust"].ToString();
            if (this.GridMasterFactorEdit.Rows[index2].Cells["CodeShbehCoust"].Value.ToString().Trim() == "")
              this.GridMasterFactorEdit.Rows[index2].Cells["CodeShbehCoust"].Value = (object) "0000";
            if (this.GridMasterFactorEdit.Rows[index2].Cells["CodeShbehCoust"].Value.ToString().Trim().Length != 4)
              this.GridMasterFactorEdit.Rows[index2].Cells["CodeShbehCoust"].Value = (object) "0000";
          }
          // With checkBox1 ticked, every row gets the converted date from maskedTextBox15.
          // Otherwise each invoice's own action date is looked up.
          if (this.checkBox1.Checked)
          {
            string str = Convert.ToDateTime(sqlDataReader["DateFactorMiladi"]).ToString("yyyy-MM-dd HH:mm:ss");
            this.GridMasterFactorEdit.Rows[index2].Cells["DateSave"].Value = (object) str;
          }
          else
            this.GridMasterFactorEdit.Rows[index2].Cells["DateSave"].Value = (object) this.FuncFindDateAction(Convert.ToInt64(this.GridMasterFactorEdit.Rows[index2].Cells["NumberPage"].Value)).ToString();
          // The tax ID is looked up per invoice number after the row is added.
          string str1 = this.FuncFindTaxIdSazmanMabna(Convert.ToInt64(this.GridMasterFactorEdit.Rows[index2].Cells["NumberPage"].Value));
          this.GridMasterFactorEdit.Rows[index2].Cells["Taxid"].Value = (object) str1;
          if (Convert.ToInt16(sqlDataReader["KindSettlement"]) == (short) 1)
          {
            // Settlement 1: the cash amount is kol_pric minus the discount, and the whole VAT sum
            // counts as cash.
            this.GridMasterFactorEdit.Rows[index2].Cells["MonyCashOrLoan"].Value = (object) (Convert.ToInt64(this.GridMasterFactorEdit.Rows[index2].Cells["kol_pric"].Value) - Convert.ToInt64(sqlDataReader["MonyTakhfif"])).ToString();
            this.GridMasterFactorEdit.Rows[index2].Cells["sahmeArzeshAfzodehAsNagdi"].Value = (object) sqlDataReader["MonyAvarezAndTax"].ToString();
          }
          if (Convert.ToInt16(sqlDataReader["KindSettlement"]) == (short) 2)
          {
            // These messages only warn, with no tolerance. The row has already been added and
            // stays in the grid.
            if (Convert.ToInt64(sqlDataReader["LoanPay"]) > Convert.ToInt64(this.GridMasterFactorEdit.Rows[index2].Cells["kol_pric"].Value))
            {
              int num18 = (int) MessageBox.Show("مبلغ پرداختی نسیه از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
            }
            if (Convert.ToInt64(sqlDataReader["LoanPay"]) < Convert.ToInt64(this.GridMasterFactorEdit.Rows[index2].Cells["kol_pric"].Value))
            {
              int num19 = (int) MessageBox.Show(" مبلغ پرداختی نسیه از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
            }
            // Settlement 2: nothing is paid in cash, so the cash amount and its VAT share are both
            // 0.
            this.GridMasterFactorEdit.Rows[index2].Cells["MonyCashOrLoan"].Value = (object) 0;
            this.GridMasterFactorEdit.Rows[index2].Cells["sahmeArzeshAfzodehAsNagdi"].Value = (object) 0;
          }
          if (Convert.ToInt16(sqlDataReader["KindSettlement"]) == (short) 3)
          {
            if (Convert.ToInt64(sqlDataReader["LoanPay"]) + Convert.ToInt64(sqlDataReader["CashPay"]) > Convert.ToInt64(this.GridMasterFactorEdit.Rows[index2].Cells["kol_pric"].Value))
            {
              int num20 = (int) MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
            }
            if (Convert.ToInt64(sqlDataReader["LoanPay"]) + Convert.ToInt64(sqlDataReader["CashPay"]) < Convert.ToInt64(this.GridMasterFactorEdit.Rows[index2].Cells["kol_pric"].Value))
            {
              int num21 = (int) MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + sqlDataReader["NumberPage"].ToString() + " نمی باشد ");
            }
            // Settlement 3: the cash part is kol_pric minus LoanPay. For example, 1000 − 600 gives
            // 400. The VAT share is then computed from this cash part and the total.
            this.GridMasterFactorEdit.Rows[index2].Cells["MonyCashOrLoan"].Value = (object) (Convert.ToInt64(this.GridMasterFactorEdit.Rows[index2].Cells["kol_pric"].Value) - Convert.ToInt64(sqlDataReader["LoanPay"])).ToString();
            this.GridMasterFactorEdit.Rows[index2].Cells["sahmeArzeshAfzodehAsNagdi"].Value = (object) this.sahmeArzeshAfzodehAsNagdi(Convert.ToInt64(sqlDataReader["NumberPage"]), Convert.ToInt64(this.GridMasterFactorEdit.Rows[index2].Cells["MonyCashOrLoan"].Value), Convert.ToInt64(this.GridMasterFactorEdit.Rows[index2].Cells["kol_pric"].Value));
          }
        }
      }
      sqlDataReader.Close();
      // The error and header boxes are emptied and hidden after every fill.
      this.txtErrorEdit.Text = "";
      this.txtHederEdit.Text = "";
      this.txtErrorEdit.Visible = false;
      this.txtHederEdit.Visible = false;
    }

    /// <summary>
    /// button9 becomes enabled only once the grid holds at least one invoice.
    /// </summary>
    private void button10_Click(object sender, EventArgs e)
    {
      if (this.GridMasterFactorEdit.Rows.Count == 0)
      {
        int num = (int) MessageBox.Show("لطفا ابتدا فاکتور های درخواستی را تعیین کنید");
      }
      else
        this.button9.Enabled = true;
    }
  }
}
