/*
 * Loads invoice data from SQL Server into the form's grids and lets the user edit the stored send
 * status and action log of a single invoice. The detail loader fills
 * GridDetailFactorBargashtiBargashti with the return-invoice lines for one page, date and
 * customer, and the Func…Bargashti helpers total columns of GridDetailFactorBargashti. Pressing
 * Enter in txtNumberpageAction reloads GridActionMaster and GridActionDetaill for the typed
 * number. Every menu and textbox edit handler follows the same sequence: it checks that the grid
 * has rows, asks for confirmation, runs one UPDATE or DELETE keyed on the selected row, then
 * reloads both grids by calling that Enter handler directly. The radioButton17/radioButton18 pair
 * chooses between the OutSale and InputBackAsSale master and detail tables in most of these
 * queries.
 */
using BLLMelveto.DAL;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace ValreTro
{
    public partial class Send : Form
    {
        /// <summary>
        /// Clears GridDetailFactorBargashtiBargashti and refills it with one row per line of
        /// SaleTbl_InputBackAsSale_Detail that matches NumberPage, StrDateFactor and StrCoustCode,
        /// joined to product_info and Tbl_Unit_Item. If any line's unit has no CodeItemTax (NULL or
        /// 0), it shows a message and stops at that line. Rows already added stay in the grid: with
        /// a bad third line, the first two rows remain.
        /// </summary>
        private void FuncFellGridDetaillDataBarGashti(Int64 NumberPage, string StrDateFactor, string StrCoustCode)
        {
            BLLMelveto.DAL.DAL ObjDAL = new BLLMelveto.DAL.DAL();
            BLLMelveto.Time Tarikh = new BLLMelveto.Time();
            string StrSql = "";
            // StrControlNameKala picks the column used as Name_Item: 0 takes
            // product_info.Name_Item and 1 takes Des1Product. Any other value leaves StrSql empty.
            if (StrControlNameKala == 0)
            {
                // The joins need matching code_product/ItemId and Code_Stock, plus a unit row for
                // FLAG_UNIT. A detail line without a matching product or unit is dropped by the
                // inner joins rather than reported.
                StrSql =
                    "SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_InputBackAsSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + NumberPage.ToString() + "' and a.date_Factore='" + StrDateFactor + "' and a.coustcode='" + StrCoustCode + "'  ";
            }
            if (StrControlNameKala == 1)
            {
                StrSql =
              "SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_InputBackAsSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + NumberPage.ToString() + "' and a.date_Factore='" + StrDateFactor + "' and a.coustcode='" + StrCoustCode + "'  ";
            }
            // Cleared before the reader opens, so the grid never mixes rows from a previous
            // invoice with the new ones.
            GridDetailFactorBargashtiBargashti.Rows.Clear();
            using Microsoft.Data.SqlClient.SqlDataReader dr = ObjDAL.ExecuteReader(StrSql);
            bool chk = false;
            int J = 0;
            while (dr.Read())
            {
                chk = false;
                // NULL is checked first because Convert.ToInt32 on DBNull would throw instead of
                // reaching the zero check below.
                if (dr["CodeItemTax"] == DBNull.Value)
                {
                    MessageBox.Show(" برای کالای" + dr["Name_Item"] + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                    chk = true;
                    // Closes the reader explicitly before the early return; the using declaration
                    // also disposes it when the method exits.
                    dr.Close();
                    return;
                }
                if (Convert.ToInt32(dr["CodeItemTax"]) == 0)
                {
                    MessageBox.Show(" برای کالای" + dr["Name_Item"] + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                    chk = true;
                    dr.Close();
                    return;
                }
                if (chk == false)
                {
                    // Rows.Add returns the index of the new row, and every cell write below goes
                    // through that index J.
                    J = GridDetailFactorBargashtiBargashti.Rows.Add();
                    // The column mapping is not one to one: the ItemId cell gets code_product, the
                    // code_product cell gets Barcode3, and the FLAG_UNIT cell further down gets
                    // CodeItemTax rather than FLAG_UNIT.
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["ItemId"].Value = dr["code_product"].ToString();
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["code_product"].Value = dr["Barcode3"].ToString();
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["des_item"].Value = dr["Name_Item"].ToString();
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["qty"].Value = dr["qty"].ToString();
                    // rate is stored as an Int64, so the cell keeps no fractional part, while
                    // kol_pric and the other money columns are stored as strings.
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["rate"].Value = Convert.ToInt64(dr["rate"]);
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["kol_pric"].Value = dr["kol_pric"].ToString();
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["MonyTakhfif"].Value = dr["MonyTakhfif"].ToString();
                    // Net amount after discount, e.g. kol_pric 1,000,000 minus MonyTakhfif 50,000
                    // gives 950,000.
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["kolMonyWithTakhfif"].Value = (Convert.ToDecimal(dr["kol_pric"])) - Convert.ToDecimal(dr["MonyTakhfif"]);
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["MonyAvarez"].Value = dr["MonyAvarez"].ToString();
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["MonyTax"].Value = dr["MonyTax"].ToString();
                    // Other levies are always set to 0 for these lines instead of being read from
                    // the row.
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["OtherAvarez"].Value = 0;
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["NerkhArzeshAfzodeh"].Value = dr["ZaribArzshAfzodeh"].ToString();
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["FLAG_UNIT"].Value = dr["CodeItemTax"].ToString();
                    // Gets the combined levy and tax from
                    // MathArzeshAfzodehFormDetailCATERForDetailGridBargashti, passing the line's
                    // NumberPage, rate, qty, code_product and NumberBach, and stores the result as
                    // a string. This must run before the MonyPay line, which reads this cell back.
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGridBargashti(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                    // Payable amount = net after discount + MonyAvarezAndTax just written, e.g.
                    // 950,000 + 85,500 = 1,035,500, computed in decimal.
                    GridDetailFactorBargashtiBargashti.Rows[J].Cells["MonyPay"].Value = (Convert.ToDecimal(dr["kol_pric"])) - Convert.ToDecimal(dr["MonyTakhfif"]) + (Convert.ToDecimal(GridDetailFactorBargashtiBargashti.Rows[J].Cells["MonyAvarezAndTax"].Value));

                }
            }
            dr.Close();
        }

        private double Funckol_pricBargashti()
        {
            double Sum = 0;
            for (int i = 0; i < GridDetailFactorBargashti.Rows.Count; i++)
            {
                Sum += Convert.ToDouble(GridDetailFactorBargashti.Rows[i].Cells["kol_pric"].Value);
            }
            return Sum;
        }

        /// <summary>
        /// Total discount: adds the MonyTakhfif cell of each row of GridDetailFactorBargashti.
        /// </summary>
        private double FuncMonyTakhfifBargashti()
        {
            double Sum = 0;
            for (int i = 0; i < GridDetailFactorBargashti.Rows.Count; i++)
            {
                Sum += Convert.ToDouble(GridDetailFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value);
            }
            return Sum;
        }

        /// <summary>
        /// Total after discount: adds the kolMonyWithTakhfif cell of each row, so it should equal
        /// the kol_pric total minus the MonyTakhfif total when the rows were filled that way.
        /// </summary>
        private double FunckolMonyWithTakhfifBargashti()
        {
            double Sum = 0;
            for (int i = 0; i < GridDetailFactorBargashti.Rows.Count; i++)
            {
                Sum += Convert.ToDouble(GridDetailFactorBargashti.Rows[i].Cells["kolMonyWithTakhfif"].Value);
            }
            return Sum;
        }

        /// <summary>
        /// Total tax: adds the MonyTax cell of each row of GridDetailFactorBargashti.
        /// </summary>
        private double FuncMonyTaxBargashti()
        {
            double Sum = 0;
            for (int i = 0; i < GridDetailFactorBargashti.Rows.Count; i++)
            {
                Sum += Convert.ToDouble(GridDetailFactorBargashti.Rows[i].Cells["MonyTax"].Value);
            }
            return Sum;
        }

        /// <summary>
        /// Total of the combined levy and tax column MonyAvarezAndTax over all rows.
        /// </summary>
        private double FuncMonyAvarezAndTaxBargashti()
        {
            double Sum = 0;
            for (int i = 0; i < GridDetailFactorBargashti.Rows.Count; i++)
            {
                Sum += Convert.ToDouble(GridDetailFactorBargashti.Rows[i].Cells["MonyAvarezAndTax"].Value);
            }
            return Sum;
        }

        /// <summary>
        /// Total payable: adds the MonyPay cell of each row, i.e. net after discount plus levy and
        /// tax per row.
        /// </summary>
        private double FuncMonyPayBargashti()
        {
            double Sum = 0;
            for (int i = 0; i < GridDetailFactorBargashti.Rows.Count; i++)
            {
                Sum += Convert.ToDouble(GridDetailFactorBargashti.Rows[i].Cells["MonyPay"].Value);
            }
            return Sum;
        }

        /// <summary>
        /// Total of the OtherAvarez cell, which is 0 in every row the detail loader above writes.
        /// </summary>
        private double FuncOtherAvarezBargashti()
        {
            double Sum = 0;
            for (int i = 0; i < GridDetailFactorBargashti.Rows.Count; i++)
            {
                Sum += Convert.ToDouble(GridDetailFactorBargashti.Rows[i].Cells["OtherAvarez"].Value);
            }
            return Sum;
        }

        /// <summary>
        /// Only shows the detail panel. Which editors inside it are visible is left to the other
        /// menu handlers.
        /// </summary>
        private void MenuDetaillAction_Click(object sender, EventArgs e)
        {
            panelDetaill.Visible = true;
        }
        /// <summary>
        /// Fills GridActionMaster with one summary row for the invoice typed in
        /// txtNumberpageAction. The query filters on that trimmed text, not on the NumberPage
        /// parameter. radioButton17 reads the OutSale tables and radioButton18 the InputBackAsSale
        /// tables; with neither checked StrSql stays empty.
        /// </summary>
        private void FuncF1llGridActionMaster(Int64 NumberPage)
        {
            GridActionMaster.Rows.Clear();
            BLLMelveto.DAL.DAL ObjDAL = new BLLMelveto.DAL.DAL();
            BLLMelveto.Time Tarikh = new BLLMelveto.Time();
            Microsoft.Data.SqlClient.SqlDataReader dr;
            string StrSql = "";
            if (radioButton17.Checked == true)
            {
                // Detail lines are joined on both NumberPage and DateSysExe and grouped per master
                // row, so MonyPay and MonyAvarezAndTax are per-invoice sums, e.g. two lines paying
                // 500 and 700 give one row with 1200.
                StrSql = "    SELECT a.NumberPage, a.date_Factore,  sum(b.MonyPay) as MonyPay , a.TaxId, a.SendDataToTax, a.DateEbtal, c.CustName,sum(b.MonyAvarezAndTax) as MonyAvarezAndTax  FROM dbo.SaleTbl_OutSale_Master AS a INNER JOIN                       dbo.SaleTbl_OutSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN                      dbo.Sale_Customer AS c ON a.coustcode = c.coustcode  where a.numberpage='" + txtNumberpageAction.Text.Trim() + "'  group by a.NumberPage, a.date_Factore , a.TaxId, a.SendDataToTax, a.DateEbtal, c.CustName ";
            }
            if (radioButton18.Checked == true)
            {
                // The return tables have no cancellation date here, so DateEbtal is returned as an
                // empty string to keep the same column set as the OutSale query.
                StrSql = "    SELECT a.NumberPage, a.date_Factore,  sum(b.MonyPay) as MonyPay , a.TaxId, a.SendDataToTax, '' as DateEbtal, c.CustName,sum(b.MonyAvarezAndTax) as MonyAvarezAndTax  FROM dbo.SaleTbl_InputBackAsSale_Master AS a INNER JOIN                       dbo.SaleTbl_InputBackAsSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN                      dbo.Sale_Customer AS c ON a.coustcode = c.coustcode  where a.numberpage='" + txtNumberpageAction.Text.Trim() + "'  group by a.NumberPage, a.date_Factore , a.TaxId, a.SendDataToTax, c.CustName ";
            }
            dr = ObjDAL.ExecuteReader(StrSql);
            int J = 0;
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    J = GridActionMaster.Rows.Add();
                    GridActionMaster.Rows[J].Cells["NumberPage"].Value = dr["NumberPage"].ToString();
                    GridActionMaster.Rows[J].Cells["date_Factore"].Value = dr["date_Factore"].ToString();
                    GridActionMaster.Rows[J].Cells["MonyPay"].Value = dr["MonyPay"];
                    GridActionMaster.Rows[J].Cells["TaxId"].Value = dr["TaxId"].ToString();
                    // SendDataToTax is shown as a boolean so the grid column can display it as a
                    // flag.
                    GridActionMaster.Rows[J].Cells["SendDataToTax"].Value = Convert.ToBoolean(dr["SendDataToTax"]);
                    // A NULL cancellation date is shown as an empty string instead of DBNull.
                    if (dr["DateEbtal"] == DBNull.Value)
                    {
                        GridActionMaster.Rows[J].Cells["DateEbtal"].Value = "";
                    }
                    else
                    {
                        GridActionMaster.Rows[J].Cells["DateEbtal"].Value = dr["DateEbtal"].ToString();
                    }
                    GridActionMaster.Rows[J].Cells["CustName"].Value = dr["CustName"].ToString();
                    GridActionMaster.Rows[J].Cells["MonyAvarezAndTax"].Value = dr["MonyAvarezAndTax"];
                }
            }
            dr.Close();
        }

        /// <summary>
        /// On Enter, refuses text that does not parse as a long, otherwise reloads the master grid
        /// and then the action grid. Edit handlers call this method with a synthetic Enter
        /// KeyEventArgs to refresh both grids after they write to the database.
        /// </summary>
        private void txtNumberpageAction_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!long.TryParse(txtNumberpageAction.Text.Trim(), out _))
                {
                    MessageBox.Show("لطفا شماره فاکتور مورد نظر را مشخص فرمایید");
                }
                else
                {
                    FuncF1llGridActionMaster(Convert.ToInt64(txtNumberpageAction.Text));
                    FuncF1llGridActionDetail(Convert.ToInt64(txtNumberpageAction.Text));
                }
            }
        }
        /// <summary>
        /// Fills GridActionDetaill with the rows of SaleTbl_TaxSamaneh for the number in
        /// txtNumberpageAction, ordered by CounterLine. As in the master loader, the NumberPage
        /// parameter is not used in the query.
        /// </summary>
        private void FuncF1llGridActionDetail(Int64 NumberPage)
        {
            BLLMelveto.DAL.DAL ObjDAL = new BLLMelveto.DAL.DAL();
            BLLMelveto.Time Tarikh = new BLLMelveto.Time();
            Microsoft.Data.SqlClient.SqlDataReader dr;
            string StrSql = "";
            StrSql = "select * from SaleTbl_TaxSamaneh where numberpage='" + txtNumberpageAction.Text.Trim() + "' order by CounterLine ";
            GridActionDetaill.Rows.Clear();
            dr = ObjDAL.ExecuteReader(StrSql);
            int J = 0;
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    J = GridActionDetaill.Rows.Add();
                    GridActionDetaill.Rows[J].Cells["NumberPage"].Value = dr["NumberPage"].ToString();
                    GridActionDetaill.Rows[J].Cells["KindAction"].Value = dr["KindAction"].ToString();
                    // KindAction values 1 to 4 each get a fixed Persian label in DesKindAction.
                    // Any other value leaves that cell empty, and a non-numeric or NULL value
                    // makes Convert.ToInt16 throw.
                    if (Convert.ToInt16(dr["KindAction"]) == 1)
                    {
                        GridActionDetaill.Rows[J].Cells["DesKindAction"].Value = "صورتحساب اصلی";
                    }
                    if (Convert.ToInt16(dr["KindAction"]) == 2)
                    {
                        GridActionDetaill.Rows[J].Cells["DesKindAction"].Value = "صورتحساب اصلاحی";
                    }
                    if (Convert.ToInt16(dr["KindAction"]) == 3)
                    {
                        GridActionDetaill.Rows[J].Cells["DesKindAction"].Value = "صورتحساب ابطالی";
                    }
                    if (Convert.ToInt16(dr["KindAction"]) == 4)
                    {
                        GridActionDetaill.Rows[J].Cells["DesKindAction"].Value = "صورتحساب برگشتی";
                    }
                    GridActionDetaill.Rows[J].Cells["TaxId"].Value = dr["TaxId"].ToString();
                    GridActionDetaill.Rows[J].Cells["DesSuccessOrFailed"].Value = dr["DesSuccessOrFailed"].ToString();
                    GridActionDetaill.Rows[J].Cells["FlagSuccessOrFailed"].Value = dr["FlagSuccessOrFailed"].ToString();
                    // DateAction, DesErorr and CounterLine keep their raw database values, DBNull
                    // included, while the columns above are converted to strings.
                    GridActionDetaill.Rows[J].Cells["DateAction"].Value = dr["DateAction"];
                    GridActionDetaill.Rows[J].Cells["DesErorr"].Value = dr["DesErorr"];
                    // CounterLine, together with NumberPage, identifies the row that the delete
                    // and edit handlers below target.
                    GridActionDetaill.Rows[J].Cells["CounterLine"].Value = dr["CounterLine"];
                }
            }
            dr.Close();
        }

        /// <summary>
        /// Hides the detail panel without clearing its editors or grids.
        /// </summary>
        private void button3Action_Click(object sender, EventArgs e)
        {
            panelDetaill.Visible = false;
        }

        /// <summary>
        /// Shows the panel with every master-level editor hidden: the reference textbox, the
        /// cancellation date box, and the description and code editors.
        /// </summary>
        private void DeleteAction_Click(object sender, EventArgs e)
        {
            panelDetaill.Visible = true;
            label47.Visible = false;
            textBox20.Visible = false;
            label48.Visible = false;
            textBox21.Visible = false;
            label49.Visible = false;
            textBox22.Visible = false;
            maskedTextBox13.Visible = false;
            label50.Visible = false;
        }

        /// <summary>
        /// Deletes the SaleTbl_TaxSamaneh row selected in GridActionDetaill after an OK/Cancel
        /// confirmation, then reloads both grids. The editors are hidden first so no stale input
        /// stays on screen.
        /// </summary>
        private void MenuDeleteAction_Click(object sender, EventArgs e)
        {
            label47.Visible = false;
            textBox20.Visible = false;
            label48.Visible = false;
            textBox21.Visible = false;
            label52.Visible = false;
            textBox23.Visible = false;
            if (GridActionDetaill.Rows.Count == 0)
            {
                return;
            }
            if (MessageBox.Show("آیا مایل به حذف این اقدام میباشد", "حذف اقدام ", MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
            {
                return;
            }
            // The target row is the one holding the grid's current cell, not the set of selected
            // rows, so only one action is deleted per call.
            string NumberPage = GridActionDetaill.Rows[GridActionDetaill.CurrentCell.RowIndex].Cells["NumberPage"].Value.ToString();
            string CounterLine = GridActionDetaill.Rows[GridActionDetaill.CurrentCell.RowIndex].Cells["CounterLine"].Value.ToString();
            BLLMelveto.DAL.DAL ObjDAL = new BLLMelveto.DAL.DAL();
            // A blank NumberPage skips the DELETE, but the reload and the completion message below
            // still run.
            if (NumberPage.Trim() != "")
            {
                // NumberPage and CounterLine together remove exactly the chosen action line; other
                // lines of the same invoice are kept.
                string StrSql = " delete from SaleTbl_TaxSamaneh  where NumberPage='" + NumberPage + "' and CounterLine='" + CounterLine + "'  ";
                ObjDAL.Execute(StrSql);
            }
            txtNumberpageAction_KeyDown(txtNumberpageAction, new KeyEventArgs(Keys.Enter));
            MessageBox.Show("عملیات حذف اقدام انجام شد");
        }

        /// <summary>
        /// Shows only the description editor textBox20 and hides the code and textBox23 editors, so
        /// a single edit field is visible at a time.
        /// </summary>
        private void MenuEditDesAction_Click(object sender, EventArgs e)
        {
            label47.Visible = true;
            textBox20.Visible = true;
            label48.Visible = false;
            textBox21.Visible = false;
            label52.Visible = false;
            textBox23.Visible = false;
        }

        /// <summary>
        /// On Enter, writes textBox20's trimmed text into DesSuccessOrFailed of the current
        /// GridActionDetaill row after confirmation, then reloads. Single quotes are doubled so
        /// they are stored literally inside the SQL string literal.
        /// </summary>
        private void textBox20_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (GridActionDetaill.Rows.Count == 0)
                {
                    return;
                }
                if (MessageBox.Show("آیا مایل به اصلاح شرح این اقدام میباشد", "اصلاح اقدام ", MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    return;
                }
                string NumberPage = GridActionDetaill.Rows[GridActionDetaill.CurrentCell.RowIndex].Cells["NumberPage"].Value.ToString();
                string CounterLine = GridActionDetaill.Rows[GridActionDetaill.CurrentCell.RowIndex].Cells["CounterLine"].Value.ToString();
                BLLMelveto.DAL.DAL ObjDAL = new BLLMelveto.DAL.DAL();
                if (NumberPage.Trim() != "")
                {
                    string StrSql = " UPDATE SaleTbl_TaxSamaneh SET DesSuccessOrFailed='" + textBox20.Text.Trim().Replace("'", "''") + "' where NumberPage='" + NumberPage + "' and CounterLine='" + CounterLine + "'  ";
                    ObjDAL.Execute(StrSql);
                }
                txtNumberpageAction_KeyDown(txtNumberpageAction, new KeyEventArgs(Keys.Enter));
                MessageBox.Show("عملیات اصلاح اقدام انجام شد");
            }
        }

        /// <summary>
        /// Shows only the code editor textBox21 and hides the other detail editors.
        /// </summary>
        private void MenuEditCodeAction_Click(object sender, EventArgs e)
        {
            label47.Visible = false;
            textBox20.Visible = false;
            label48.Visible = true;
            textBox21.Visible = true;
            label52.Visible = false;
            textBox23.Visible = false;
        }

        /// <summary>
        /// Hides the description and code editors when the context menu itself is clicked. It
        /// leaves the reference and date editors as they are.
        /// </summary>
        private void contextMenuStrip3_Click(object sender, EventArgs e)
        {
            label47.Visible = false;
            textBox20.Visible = false;
            label48.Visible = false;
            textBox21.Visible = false;
        }

        /// <summary>
        /// On Enter, stores textBox21's trimmed text in FlagSuccessOrFailed of the current action
        /// row, keyed by NumberPage and CounterLine, then reloads both grids.
        /// </summary>
        private void textBox21_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (GridActionDetaill.Rows.Count == 0)
                {
                    return;
                }
                if (MessageBox.Show("آیا مایل به اصلاح کد این اقدام میباشد", "اصلاح اقدام ", MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    return;
                }
                string NumberPage = GridActionDetaill.Rows[GridActionDetaill.CurrentCell.RowIndex].Cells["NumberPage"].Value.ToString();
                string CounterLine = GridActionDetaill.Rows[GridActionDetaill.CurrentCell.RowIndex].Cells["CounterLine"].Value.ToString();
                BLLMelveto.DAL.DAL ObjDAL = new BLLMelveto.DAL.DAL();
                if (NumberPage.Trim() != "")
                {
                    string StrSql = " UPDATE SaleTbl_TaxSamaneh SET FlagSuccessOrFailed='" + textBox21.Text.Trim().Replace("'", "''") + "' where NumberPage='" + NumberPage + "' and CounterLine='" + CounterLine + "'  ";
                    ObjDAL.Execute(StrSql);
                }
                txtNumberpageAction_KeyDown(txtNumberpageAction, new KeyEventArgs(Keys.Enter));
                MessageBox.Show("عملیات اصلاح اقدام انجام شد");
            }
        }

        /// <summary>
        /// Marks the current master invoice as sent (SendDataToTax=1) after confirmation. The table
        /// is InputBackAsSale when radioButton18 is checked and OutSale otherwise, including when
        /// neither radio button is checked.
        /// </summary>
        private void MenuMasterSetSend_Click(object sender, EventArgs e)
        {
            if (GridActionMaster.Rows.Count == 0)
            {
                return;
            }
            if (MessageBox.Show("آیا مایل به اصلاح این صورتحساب میباشد", "اصلاح اقدام ", MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
            {
                return;
            }
            string NumberPage = GridActionMaster.Rows[GridActionMaster.CurrentCell.RowIndex].Cells["NumberPage"].Value.ToString();
            BLLMelveto.DAL.DAL ObjDAL = new BLLMelveto.DAL.DAL();
            if (NumberPage.Trim() != "")
            {
                // The WHERE clause matches on NumberPage alone, so every master row with that
                // number in the chosen table is updated.
                string StrSql = " UPDATE " + (radioButton18.Checked ? "SaleTbl_InputBackAsSale_Master" : "SaleTbl_OutSale_Master") + " SET SendDataToTax=1 where NumberPage='" + NumberPage + "'   ";
                ObjDAL.Execute(StrSql);
            }
            txtNumberpageAction_KeyDown(txtNumberpageAction, new KeyEventArgs(Keys.Enter));
            MessageBox.Show("عملیات اصلاح اقدام انجام شد");
        }

        /// <summary>
        /// Marks the current master invoice as not sent and clears its TaxId, in the same table
        /// choice as the send handler, then reloads both grids.
        /// </summary>
        private void MenuMasterSetUnSend_Click(object sender, EventArgs e)
        {
            if (GridActionMaster.Rows.Count == 0)
            {
                return;
            }
            if (MessageBox.Show("آیا مایل به اصلاح این صورتحساب میباشد", "اصلاح اقدام ", MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
            {
                return;
            }
            string NumberPage = GridActionMaster.Rows[GridActionMaster.CurrentCell.RowIndex].Cells["NumberPage"].Value.ToString();
            BLLMelveto.DAL.DAL ObjDAL = new BLLMelveto.DAL.DAL();
            if (NumberPage.Trim() != "")
            {
                string StrSql = " UPDATE " + (radioButton18.Checked ? "SaleTbl_InputBackAsSale_Master" : "SaleTbl_OutSale_Master") + " SET SendDataToTax=0,TaxId='' where NumberPage='" + NumberPage + "'   ";
                ObjDAL.Execute(StrSql);
            }
            txtNumberpageAction_KeyDown(txtNumberpageAction, new KeyEventArgs(Keys.Enter));
            MessageBox.Show("عملیات اصلاح اقدام انجام شد");
        }

        /// <summary>
        /// Shows only the reference editor textBox22, hiding all others, and selects its text so
        /// typing replaces the current value.
        /// </summary>
        private void MenuMasterEditRefrenc_Click(object sender, EventArgs e)
        {
            label52.Visible = false;
            textBox23.Visible = false;
            label47.Visible = false;
            textBox20.Visible = false;
            label48.Visible = false;
            textBox21.Visible = false;
            maskedTextBox13.Visible = false;
            label50.Visible = false;
            label49.Visible = true;
            textBox22.Visible = true;
            textBox22.SelectAll();
        }

        /// <summary>
        /// Hides every editor in the panel when this context menu is clicked.
        /// </summary>
        private void contextMenuStrip4_Click(object sender, EventArgs e)
        {
            label47.Visible = false;
            textBox20.Visible = false;
            label48.Visible = false;
            textBox21.Visible = false;
            label49.Visible = false;
            textBox22.Visible = false;
            maskedTextBox13.Visible = false;
            label50.Visible = false;
        }

        /// <summary>
        /// On Enter, writes textBox22's text as the TaxId of the current master invoice, in the
        /// table chosen by the checked radio button. The update only applies where SendDataToTax=1,
        /// so an invoice not marked sent stays unchanged, yet the completion message is still
        /// shown.
        /// </summary>
        private void textBox22_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (GridActionMaster.Rows.Count == 0)
                {
                    return;
                }
                if (MessageBox.Show("آیا مایل به اصلاح این صورتحساب میباشد", "اصلاح اقدام ", MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    return;
                }
                string NumberPage = GridActionMaster.Rows[GridActionMaster.CurrentCell.RowIndex].Cells["NumberPage"].Value.ToString();
                BLLMelveto.DAL.DAL ObjDAL = new BLLMelveto.DAL.DAL();
                // Two separate if blocks are used, so with neither radio button checked no UPDATE
                // runs at all.
                if (radioButton17.Checked == true)
                {
                    if (NumberPage.Trim() != "")
                    {
                        string StrSql = " UPDATE SaleTbl_OutSale_Master SET TaxId='" + textBox22.Text.Trim().Replace("'", "''") + "' where SendDataToTax=1 and NumberPage='" + NumberPage + "'   ";
                        ObjDAL.Execute(StrSql);
                    }
                }
                if (radioButton18.Checked == true)
                {
                    if (NumberPage.Trim() != "")
                    {
                        string StrSql = " UPDATE SaleTbl_InputBackAsSale_Master SET TaxId='" + textBox22.Text.Trim().Replace("'", "''") + "' where SendDataToTax=1 and NumberPage='" + NumberPage + "'   ";
                        ObjDAL.Execute(StrSql);
                    }
                }
                txtNumberpageAction_KeyDown(txtNumberpageAction, new KeyEventArgs(Keys.Enter));
                MessageBox.Show("عملیات اصلاح اقدام انجام شد");
            }
        }

        /// <summary>
        /// Shows the cancellation date editor maskedTextBox13 and hides the reference and textBox23
        /// editors.
        /// </summary>
        private void MenuMasterDateEbtal_Click(object sender, EventArgs e)
        {
            label49.Visible = false;
            textBox22.Visible = false;
            maskedTextBox13.Visible = true;
            label50.Visible = true;
            label52.Visible = false;
            textBox23.Visible = false;
        }

        /// <summary>
        /// On Enter, stores maskedTextBox13's text as DateEbtal of the current invoice after
        /// confirmation. It always targets SaleTbl_OutSale_Master regardless of the radio buttons,
        /// only for rows with SendDataToTax=1.
        /// </summary>
        private void maskedTextBox13_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (GridActionMaster.Rows.Count == 0)
                {
                    return;
                }
                if (MessageBox.Show("آیا مایل به اصلاح تاریخ ابطال این صورتحساب میباشد", "اصلاح اقدام ", MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    return;
                }
                string NumberPage = GridActionMaster.Rows[GridActionMaster.CurrentCell.RowIndex].Cells["NumberPage"].Value.ToString();
                BLLMelveto.DAL.DAL ObjDAL = new BLLMelveto.DAL.DAL();
                if (NumberPage.Trim() != "")
                {
                    // The masked text is taken untrimmed, with quotes doubled, so any literal
                    // characters of the mask are stored as typed.
                    string StrSql = " UPDATE SaleTbl_OutSale_Master SET DateEbtal='" + maskedTextBox13.Text.Replace("'", "''") + "' where SendDataToTax=1 and NumberPage='" + NumberPage + "'   ";
                    ObjDAL.Execute(StrSql);
                }
                txtNumberpageAction_KeyDown(txtNumberpageAction, new KeyEventArgs(Keys.Enter));
                MessageBox.Show("عملیات اصلاح اقدام انجام شد");
            }
        }

        private void label51_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// maskedTextBox15 is editable only while checkBox1 is checked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                maskedTextBox15.Enabled = true;
            }
            else
            {
                maskedTextBox15.Enabled = false;
            }
        }
    }
}
