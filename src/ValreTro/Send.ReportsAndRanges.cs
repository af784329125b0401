/*
 * Serves the Send form's report and range controls. Every SQL text here runs through
 * ExecuteReaderWithParameters, which opens its own connection on
 * GlobalParameter.StrConnctionString and hands ownership to the returned reader, so each caller
 * closes the reader to free the connection. funcfindfactor and FuncFindSendEbtal only test whether
 * a matching row exists in the send log SaleTbl_TaxSamaneh, and FuncFindDateAction reads the
 * newest row. The two listing handlers fill a grid for the start-up year (GlobalDateExe) and for a
 * range taken from whichever radio button is checked. After rows are loaded or deleted,
 * FuncRenumberRadif and FuncSumGrid keep the Radif column and the total boxes in step with the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BLLMelveto;
using Microsoft.Data.SqlClient;
using TaxCollectData.Library.Business;
using Excel = Microsoft.Office.Interop.Excel;

namespace ValreTro
{
    public partial class Send : Form
    {
        // Parameter 63: 1 when the goods' names are checked before sending.
        private short StrControlNameKala;

        #region پرس و جو با پارامتر

        /// <summary>
        /// Opens a new connection on every call and returns the reader with
        /// CommandBehavior.CloseConnection, so the caller owns the reader, and closing or disposing
        /// it is what closes the connection. Parameter names must match the @ names in the SQL
        /// text; a name used in the SQL but not passed makes the command fail on the server.
        /// </summary>
        private static SqlDataReader ExecuteReaderWithParameters(string sql, params (string Name, object Value)[] values)
        {
            SqlConnection connection = new SqlConnection(GlobalParameter.StrConnctionString);
            SqlCommand command = new SqlCommand(sql, connection);
            foreach (var value in values)
            {
                // AddWithValue infers the SQL type from the .NET value, so text from a box is sent
                // as a string, and any conversion to a number or date happens on the server, as in
                // the range queries.
                command.Parameters.AddWithValue(value.Name, value.Value);
            }
            connection.Open();
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Used for statements that return no rows: the reader is opened and closed at once, and
        /// closing it also closes the connection through CommandBehavior.CloseConnection.
        /// </summary>
        private static void ExecuteWithParameters(string sql, params (string Name, object Value)[] values)
        {
            using (SqlDataReader reader = ExecuteReaderWithParameters(sql, values))
            {
                reader.Close();
            }
        }

        #endregion

        #region شماره سریال و کنترل ارسال

        /// <summary>
        /// The next free serial for a corrective, cancellation or return tax id.
        /// </summary>
        private long FuncMaxNumberPageCreateTaxEditOrEbtal()
        {
            // The result is one more than FuncMaxNumberPageCreateTaxEditOrEbtalEDIT gives: 41
            // yields 42.
            return FuncMaxNumberPageCreateTaxEditOrEbtalEDIT() + 1;
        }

        /// <summary>
        /// True when the main invoice was already sent successfully this year.
        /// </summary>
        private bool funcfindfactor(long NumberPage)
        {
            // Filters on the start-up year through DateSysExe. Only whether a row exists matters;
            // the CounterLine values are never read.
            SqlDataReader dr = ExecuteReaderWithParameters("SELECT CounterLine FROM SaleTbl_TaxSamaneh WHERE NumberPage=@NumberPage and DateSysExe=@DateSysExe and KindAction=1 and FlagSuccessOrFailed=1",
                ("@NumberPage", NumberPage), ("@DateSysExe", GlobalParameter.GlobalDateExe));
            bool found = dr.HasRows;
            dr.Close();
            return found;
        }

        /// <summary>
        /// True when a cancellation of the invoice is sent or still queued.
        /// </summary>
        private bool FuncFindSendEbtal(long NumberPage)
        {
            // Unlike funcfindfactor, this query has no DateSysExe filter, so a matching row from
            // any year counts. The ORDER BY does not change the result because only HasRows is
            // used.
            SqlDataReader dr = ExecuteReaderWithParameters("SELECT Taxid FROM SaleTbl_TaxSamaneh WHERE NumberPage=@NumberPage and KindAction=3 and FlagSuccessOrFailed<3 order by CounterLine desc",
                ("@NumberPage", NumberPage));
            bool found = dr.HasRows;
            dr.Close();
            return found;
        }

        /// <summary>
        /// True when the return is sent or still queued.
        /// </summary>
        private bool FuncFindSendBargashti(long NumberPage)
        {
            // Depends on FuncFindTaxIdSazmanMabnaBarGashti returning exactly "" when nothing is
            // found; any other value, whatever it holds, gives true.
            return FuncFindTaxIdSazmanMabnaBarGashti(NumberPage) != "";
        }

        /// <summary>
        /// The action date of the send whose tax id FuncFindTaxIdSazmanMabna gives; "" when none.
        /// </summary>
        private string FuncFindDateAction(long NumberPage)
        {
            string StrDateAction = "";
            // Rows come newest first by CounterLine and only the first is read. The result is
            // therefore the latest row of any year and any KindAction with FlagSuccessOrFailed
            // below 3. If that row's DateAction is null, the result is "" even when older rows
            // have a date.
            SqlDataReader dr = ExecuteReaderWithParameters("SELECT DateAction FROM SaleTbl_TaxSamaneh WHERE NumberPage=@NumberPage and FlagSuccessOrFailed<3 order by CounterLine desc",
                ("@NumberPage", NumberPage));
            if (dr.Read() && dr["DateAction"] != DBNull.Value)
            {
                StrDateAction = dr["DateAction"].ToString();
            }
            dr.Close();
            return StrDateAction;
        }

        #endregion

        #region جمع ستونها

        /// <summary>
        /// Sums four named columns over every grid row and writes each total to its box.
        /// Convert.ToDecimal turns a null cell into 0 but throws on text that is not a number. The
        /// format has no 0 placeholder, so a total of 0 shows as an empty box and 1234567 shows as
        /// 1,234,567 with the culture's group separator. Fractions are rounded away, so 12.6 shows
        /// as 13.
        /// </summary>
        private static void FuncSumGrid(DataGridView Grid, TextBox kol_pric, TextBox MonyTakhfif, TextBox MonyAvarezAndTax, TextBox MonyPay)
        {
            decimal SumKol = 0, SumTakhfif = 0, SumAvarez = 0, SumPay = 0;
            foreach (DataGridViewRow row in Grid.Rows)
            {
                SumKol += Convert.ToDecimal(row.Cells["kol_pric"].Value);
                SumTakhfif += Convert.ToDecimal(row.Cells["MonyTakhfif"].Value);
                SumAvarez += Convert.ToDecimal(row.Cells["MonyAvarezAndTax"].Value);
                SumPay += Convert.ToDecimal(row.Cells["MonyPay"].Value);
            }
            kol_pric.Text = SumKol.ToString("###,###,###,###,###");
            MonyTakhfif.Text = SumTakhfif.ToString("###,###,###,###,###");
            MonyAvarezAndTax.Text = SumAvarez.ToString("###,###,###,###,###");
            MonyPay.Text = SumPay.ToString("###,###,###,###,###");
        }

        /// <summary>
        /// GridMasterFactor's totals go to its own Master boxes, apart from the boxes GridAllFactor
        /// uses.
        /// </summary>
        private void FuncSumGridMasterFactor()
        {
            FuncSumGrid(GridMasterFactor, txtSumkol_pricMaster, txtSumMonyTakhfifMaster, txtMonyAvarezAndTaxMaster, txtMonyPayMaster);
        }

        /// <summary>
        /// Rewrites Radif as 1 to n in the current row order, so after the second of four rows is
        /// deleted the other three read 1, 2, 3.
        /// </summary>
        private static void FuncRenumberRadif(DataGridView Grid)
        {
            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                Grid.Rows[i].Cells["Radif"].Value = i + 1;
            }
        }

        /// <summary>
        /// UserDeletedRow is raised after the row is removed, so renumbering and totals see only
        /// the rows that remain.
        /// </summary>
        private void GridMasterFactor_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            FuncRenumberRadif(GridMasterFactor);
            FuncSumGridMasterFactor();
        }

        private void GridAllFactor_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            FuncRenumberRadif(GridAllFactor);
            FuncSumGrid(GridAllFactor, txtSumkol_pric, txtSumMonyTakhfif, txtMonyAvarezAndTax, txtMonyPay);
        }

        #endregion

        #region صورتحسابهای در صف

        private void button14_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Lists this year's sends of main invoices, or of returns with radioButton15, in the chosen
        /// range: only those still queued (radioButton11) or all of them (radioButton12).
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            // Cleared first so that each click shows only this query's rows.
            GridMasterFactorPENDING.Rows.Clear();
            string StrMaster = radioButton15.Checked ? "SaleTbl_InputBackAsSale_Master" : "SaleTbl_OutSale_Master";
            string StrDetail = radioButton15.Checked ? "SaleTbl_InputBackAsSale_Detail" : "SaleTbl_OutSale_Detail";
            // radioButton15 selects the return tables with KindAction 4 and a number range.
            // Otherwise radioButton9 selects a range on date_Factore and anything else a range on
            // NumberPage, both limited to KindAction below 4.
            string StrWhere = radioButton15.Checked ? " and t.KindAction=4 and a.NumberPage>=@From and a.NumberPage<=@To"
                : radioButton9.Checked ? " and t.KindAction<4 and a.date_Factore>=@From and a.date_Factore<=@To"
                : " and t.KindAction<4 and a.NumberPage>=@From and a.NumberPage<=@To";
            // The from and to values come from the box pair that matches the same radio choice, so
            // the boxes and the WHERE clause change together.
            string From = radioButton15.Checked ? textBox16.Text : radioButton9.Checked ? maskedTextBox9.Text : textBox9.Text;
            string To = radioButton15.Checked ? textBox17.Text : radioButton9.Checked ? maskedTextBox10.Text : textBox10.Text;
            // Appended after the range, so the status filter is ANDed with it.
            if (radioButton11.Checked)
            {
                StrWhere += " and t.FlagSuccessOrFailed in (2,6)";
            }
            // Only table names are concatenated, taken from the fixed strings above; the year and
            // the range go in as parameters. MonyPay is a correlated sum of the detail lines with
            // the same NumberPage and DateSysExe. The LEFT JOIN keeps a send whose customer is
            // missing, leaving its customer cells empty. A page logged several times gives one
            // grid row per log row, ordered by CounterLine.
            string StrSql = "SELECT t.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, k.CustName, k.NationalCodeCust AS CodeEgtesadi, k.tel, k.Mobil, k.CodePost, " +
                " (SELECT sum(b.MonyPay) FROM " + StrDetail + " AS b WHERE b.NumberPage = a.NumberPage AND b.DateSysExe = a.DateSysExe) AS MonyPay, " +
                " t.RefrencNumber, t.DesSuccessOrFailed, t.DesErorr, t.TaxId, t.KindAction " +
                " FROM SaleTbl_TaxSamaneh AS t INNER JOIN " + StrMaster + " AS a ON t.NumberPage = a.NumberPage AND t.DateSysExe = a.DateSysExe " +
                " LEFT JOIN Sale_Customer AS k ON a.coustcode = k.coustcode WHERE t.DateSysExe=@DateSysExe" + StrWhere + " order by t.NumberPage, t.CounterLine";
            SqlDataReader dr = ExecuteReaderWithParameters(StrSql, ("@DateSysExe", GlobalParameter.GlobalDateExe), ("@From", From), ("@To", To));
            while (dr.Read())
            {
                // Radif is the grid index plus one, so rows read 1, 2, 3 in load order.
                int i = GridMasterFactorPENDING.Rows.Add();
                DataGridViewCellCollection Cells = GridMasterFactorPENDING.Rows[i].Cells;
                Cells["Radif"].Value = i + 1;
                foreach (string Name in new[] { "NumberPage", "date_Factore", "coustcode", "date_Save", "Time_Save", "CustName", "CodeEgtesadi", "tel", "Mobil", "CodePost", "MonyPay", "RefrencNumber", "DesSuccessOrFailed", "TaxId" })
                {
                    // DBNull.ToString() is an empty string, so null columns, such as those of a
                    // missing customer, give blank cells.
                    Cells[Name].Value = dr[Name].ToString();
                }
                Cells["DesSuccessOrFailedNew"].Value = "";
                Cells["StrErorr"].Value = dr["DesErorr"].ToString();
                Cells["AsliAndBargashti"].Value = dr["KindAction"].ToString();
            }
            dr.Close();
        }

        #endregion

        #region کلیه صورتحسابها

        /// <summary>
        /// Lists this year's invoices in the chosen range with their newest send-log row and their own
        /// tax id, which a return for sending again clears.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            GridAllFactor.Rows.Clear();
            string StrWhere = radioButton13.Checked ? " and a.date_Factore>=@From and a.date_Factore<=@To" : " and a.NumberPage>=@From and a.NumberPage<=@To";
            string From = radioButton13.Checked ? maskedTextBox11.Text : textBox13.Text;
            string To = radioButton13.Checked ? maskedTextBox12.Text : textBox14.Text;
            // Groups each invoice's detail lines into one row of sums. For each invoice, the log
            // join picks the log row with the largest CounterLine among KindAction below 4. Only
            // the newest send shows, and an invoice never sent still appears with null log fields.
            // That log row is matched by CounterLine alone, so CounterLine has to be unique across
            // the whole log table.
            string StrSql = "SELECT a.NumberPage, a.date_Factore, a.coustcode, k.CustName, k.NationalCodeCust, k.CodePost, sum(b.kol_pric) AS kol_pric, sum(b.MonyTakhfif) AS MonyTakhfif, " +
                " sum(b.MonyAvarezAndTax) AS MonyAvarezAndTax, sum(b.MonyPay) AS MonyPay, sum(b.OtherAvarez) AS OtherAvarez, a.KindSettlement, a.CashPay, a.LoanPay, a.DateSave, " +
                " k.HCKharidarTypeCode, k.HCKharidarType1Code, a.NumberFixPaymanKari, t.DesSuccessOrFailed, t.KindAction, t.RefrencNumber, t.DesErorr, a.TaxId " +
                " FROM SaleTbl_OutSale_Master AS a INNER JOIN SaleTbl_OutSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe " +
                " LEFT JOIN Sale_Customer AS k ON a.coustcode = k.coustcode " +
                " LEFT JOIN SaleTbl_TaxSamaneh AS t ON t.CounterLine = (SELECT max(s.CounterLine) FROM SaleTbl_TaxSamaneh AS s WHERE s.NumberPage = a.NumberPage AND s.DateSysExe = a.DateSysExe AND s.KindAction<4) " +
                " WHERE a.DateSysExe=@DateSysExe" + StrWhere +
                " GROUP BY a.NumberPage, a.date_Factore, a.coustcode, k.CustName, k.NationalCodeCust, k.CodePost, a.KindSettlement, a.CashPay, a.LoanPay, a.DateSave, " +
                " k.HCKharidarTypeCode, k.HCKharidarType1Code, a.NumberFixPaymanKari, t.DesSuccessOrFailed, t.KindAction, t.RefrencNumber, t.DesErorr, a.TaxId order by a.NumberPage";
            SqlDataReader dr = ExecuteReaderWithParameters(StrSql, ("@DateSysExe", GlobalParameter.GlobalDateExe), ("@From", From), ("@To", To));
            while (dr.Read())
            {
                int i = GridAllFactor.Rows.Add();
                DataGridViewCellCollection Cells = GridAllFactor.Rows[i].Cells;
                Cells["Radif"].Value = i + 1;
                foreach (string Name in new[] { "NumberPage", "date_Factore", "coustcode", "CustName", "CodePost", "DesSuccessOrFailed", "KindSettlement", "DateSave", "HCKharidarTypeCode", "HCKharidarType1Code", "NumberFixPaymanKari", "RefrencNumber", "DesErorr", "TaxId" })
                {
                    Cells[Name].Value = dr[Name].ToString();
                }
                foreach (string Name in new[] { "kol_pric", "MonyTakhfif", "MonyAvarezAndTax", "MonyPay", "OtherAvarez", "CashPay", "LoanPay" })
                {
                    // A null sum or amount becomes 0, so the arithmetic below and FuncSumGrid
                    // never meet DBNull.
                    Cells[Name].Value = dr[Name] == DBNull.Value ? 0 : Convert.ToDecimal(dr[Name]);
                }
                Cells["CodeEgtesadi"].Value = dr["NationalCodeCust"].ToString();
                Cells["KindFactor"].Value = dr["KindAction"].ToString();
                // KindAction feeds both columns; an invoice with no log row gets an empty string
                // in each.
                Cells["AsliAndBargashti"].Value = dr["KindAction"].ToString();
                // Net of discount: kol_pric 800 with MonyTakhfif 30 gives 770.
                Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(Cells["kol_pric"].Value) - Convert.ToDecimal(Cells["MonyTakhfif"].Value);
                // The cash amount and its share of the VAT, as tab 1 (Send.SalesList.cs) works them out.
                long NumberPage = Convert.ToInt64(dr["NumberPage"]);
                // GlobalStrKindOLgoFactorToTax comes from TaxSetting in loginMelveto.xml; the
                // value 3 switches every amount below to the Tala variants.
                bool Tala = GlobalParameter.GlobalStrKindOLgoFactorToTax == 3;
                long Kol = Tala ? MathKol_PricFormDetailCATERTala(NumberPage) : MathKol_PricFormDetailCATER(NumberPage);
                // KindSettlement picks the cash amount and its VAT share. Case 1 takes Kol, plus
                // the Tala extra, less the discount; case 2 sets both to 0; case 3 takes the
                // stored CashPay and works out its share through sahmeArzeshAfzodehAsNagdi. Any
                // other value leaves both cells empty, and a null KindSettlement makes
                // Convert.ToInt16 throw.
                switch (Convert.ToInt16(dr["KindSettlement"]))
                {
                    case 1:
                        // Without Tala, a Kol of 1,000,000 and a discount of 50,000 give 950,000.
                        // Convert.ToInt64 rounds a fractional discount to the nearest whole
                        // number, with ties going to even.
                        Cells["MonyCashOrLoan"].Value = Kol + (Tala ? MathOjratOrSoodHagalamalFormDetailCATERTala(NumberPage) : 0) - Convert.ToInt64(Cells["MonyTakhfif"].Value);
                        Cells["sahmeArzeshAfzodehAsNagdi"].Value = Tala ? SumMathArzeshAfzodehFormDetailCATERTala(NumberPage) : MathArzeshAfzodehFormDetailCATER(NumberPage);
                        break;
                    case 2:
                        Cells["MonyCashOrLoan"].Value = 0;
                        Cells["sahmeArzeshAfzodehAsNagdi"].Value = 0;
                        break;
                    case 3:
                        Cells["MonyCashOrLoan"].Value = Convert.ToInt64(Cells["CashPay"].Value);
                        Cells["sahmeArzeshAfzodehAsNagdi"].Value = sahmeArzeshAfzodehAsNagdi(NumberPage, Convert.ToInt64(Cells["CashPay"].Value), Kol);
                        break;
                }
            }
            dr.Close();
            // Totals are computed once, after every row is in.
            FuncSumGrid(GridAllFactor, txtSumkol_pric, txtSumMonyTakhfif, txtMonyAvarezAndTax, txtMonyPay);
        }

        private void GridAllFactor_Click(object sender, EventArgs e)
        {
            if (GridAllFactor.CurrentRow == null)
            {
                return;
            }
            // Convert.ToString turns a null cell into an empty string, which clears the box.
            txtErroeAllFactor.Text = Convert.ToString(GridAllFactor.CurrentRow.Cells["DesErorr"].Value);
        }

        /// <summary>
        /// Returns the current invoice for sending again: it becomes unsent, with no tax id.
        /// </summary>
        private void UnDoEdit_Click(object sender, EventArgs e)
        {
            if (GridAllFactor.CurrentRow == null)
            {
                return;
            }
            // Cancel leaves the invoice untouched.
            if (MessageBox.Show("آیا مایل به برگشت این صورتحساب جهت ارسال مجدد میباشید", "برگشت صورتحساب", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }
            // Only the master row changes; its SaleTbl_TaxSamaneh rows stay. After the reload the
            // row still shows its last send status, but with an empty TaxId. The number is matched
            // together with the start-up year.
            ExecuteWithParameters("UPDATE SaleTbl_OutSale_Master SET SendDataToTax=0, TaxId='' WHERE NumberPage=@NumberPage and DateSysExe=@DateSysExe",
                ("@NumberPage", GridAllFactor.CurrentRow.Cells["NumberPage"].Value.ToString()), ("@DateSysExe", GlobalParameter.GlobalDateExe));
            // The handler ignores the null arguments; the reload uses the current range boxes and
            // radio choice.
            button19_Click(null, null);
        }

        private void butExcel_Click(object sender, EventArgs e)
        {
            // An empty grid stops here with a message, before Excel is started.
            if (GridAllFactor.Rows.Count == 0)
            {
                MessageBox.Show("اطلاعاتی جهت تهیه خروجی اکسل وجود ندارد");
                return;
            }
            saveFileDialog1.Filter = "Excel (*.xls)|*.xls";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Excel.Application ExcelApp = new Excel.Application();
            Excel.Workbook Workbook = ExcelApp.Workbooks.Add(Type.Missing);
            Excel.Worksheet Sheet = (Excel.Worksheet)Workbook.ActiveSheet;
            // Row 1 takes the headers and grid row r goes to sheet row r + 2, with columns shifted
            // by one because Excel cells start at 1. Every column is written, hidden ones
            // included, and each value is first turned into text by Convert.ToString.
            for (int c = 0; c < GridAllFactor.Columns.Count; c++)
            {
                Sheet.Cells[1, c + 1] = GridAllFactor.Columns[c].HeaderText;
                for (int r = 0; r < GridAllFactor.Rows.Count; r++)
                {
                    Sheet.Cells[r + 2, c + 1] = Convert.ToString(GridAllFactor.Rows[r].Cells[c].Value);
                }
            }
            Workbook.SaveAs(saveFileDialog1.FileName);
            ExcelApp.Quit();
            MessageBox.Show("خروجی اکسل ذخیره شد");
        }

        #endregion

        #region برگشت از فروش

        private void buttonOkSendBargasht_Click(object sender, EventArgs e)
        {
            // A blank reference number does nothing.
            if (txtsendBargasht.Text.Trim() == "") return;
            List<string> keys = new List<string>();
            keys.Add(txtsendBargasht.Text.Trim());
            // InquiryByReferenceId takes a list of reference ids, and the first answer is used.
            // The service is called again on the next line, once for the status and once for the
            // text of the whole answer.
            string xx = TaxApiService.Instance.TaxApis.InquiryByReferenceId(keys)[0].Status.ToString();
            txtresultBargasht.Text = xx.ToString();
            txtErrorBargasht.Text = TaxApiService.Instance.TaxApis.InquiryByReferenceId(keys)[0].ToString();
            // Only a status whose name is FAILED makes the error boxes visible; nothing here hides
            // them again.
            if (xx.ToString() == "FAILED")
            {
                txtHederBargasht.Visible = true;
                txtErrorBargasht.Visible = true;
            }
        }

        #endregion

        #region کلیدها

        // A "from" box: Enter moves to its "to" box.
        private void textBox3_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) textBox4.Focus(); }
        private void maskedTextBox3_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) maskedTextBox4.Focus(); }
        private void maskedTextBox5_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) maskedTextBox6.Focus(); }
        /// <summary>
        /// In the return range, maskedTextBox7 and textBox7 jump straight to buttonOkBargashti
        /// rather than to their "to" boxes.
        /// </summary>
        private void maskedTextBox7_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) buttonOkBargashti.Focus(); }
        private void textBox7_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) buttonOkBargashti.Focus(); }
        private void maskedTextBox9_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) maskedTextBox10.Focus(); }
        private void textBox9_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) textBox10.Focus(); }
        private void textBox16_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) textBox17.Focus(); }
        private void maskedTextBox11_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) maskedTextBox12.Focus(); }
        private void textBox13_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) textBox14.Focus(); }

        /// <summary>
        /// Shared handler: textBox5 moves to textBox6, and any other box wired to it moves to
        /// button12.
        /// </summary>
        private void textBox5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            if (sender == textBox5) textBox6.Focus();
            else button12.Focus();
        }

        // A "to" box: Enter moves to OK, Down (or a double click) copies the "from" box into it.
        private static void FuncRangeToKey(KeyEventArgs e, Control From, Control To, Control Ok)
        {
            // The two checks are independent. Down overwrites whatever the "to" box holds, so from
            // 100 and to 250 become 100 and 100. Other keys pass through untouched.
            if (e.KeyCode == Keys.Enter) Ok.Focus();
            if (e.KeyCode == Keys.Down) To.Text = From.Text;
        }

        /// <summary>
        /// Double-click copies the "from" value, just as Down does.
        /// </summary>
        private void maskedTextBox2_DoubleClick(object sender, EventArgs e) { maskedTextBox2.Text = maskedTextBox1.Text; }
        private void textBox2_DoubleClick(object sender, EventArgs e) { textBox2.Text = textBox1.Text; }
        private void maskedTextBox4_KeyDown(object sender, KeyEventArgs e) { FuncRangeToKey(e, maskedTextBox3, maskedTextBox4, button7); }
        private void maskedTextBox4_DoubleClick(object sender, EventArgs e) { maskedTextBox4.Text = maskedTextBox3.Text; }
        private void textBox4_KeyDown(object sender, KeyEventArgs e) { FuncRangeToKey(e, textBox3, textBox4, button7); }
        private void textBox4_DoubleClick(object sender, EventArgs e) { textBox4.Text = textBox3.Text; }
        private void maskedTextBox8_KeyDown(object sender, KeyEventArgs e) { FuncRangeToKey(e, maskedTextBox7, maskedTextBox8, buttonOkBargashti); }
        private void maskedTextBox8_DoubleClick(object sender, EventArgs e) { maskedTextBox8.Text = maskedTextBox7.Text; }
        private void textBox8_KeyDown(object sender, KeyEventArgs e) { FuncRangeToKey(e, textBox7, textBox8, buttonOkBargashti); }
        private void textBox8_DoubleClick(object sender, EventArgs e) { textBox8.Text = textBox7.Text; }
        private void maskedTextBox10_KeyDown(object sender, KeyEventArgs e) { FuncRangeToKey(e, maskedTextBox9, maskedTextBox10, button15); }
        private void maskedTextBox10_DoubleClick(object sender, EventArgs e) { maskedTextBox10.Text = maskedTextBox9.Text; }
        private void textBox10_KeyDown(object sender, KeyEventArgs e) { FuncRangeToKey(e, textBox9, textBox10, button15); }
        private void textBox10_DoubleClick(object sender, EventArgs e) { textBox10.Text = textBox9.Text; }
        private void textBox17_KeyDown(object sender, KeyEventArgs e) { FuncRangeToKey(e, textBox16, textBox17, button15); }
        private void textBox17_DoubleClick(object sender, EventArgs e) { textBox17.Text = textBox16.Text; }
        private void maskedTextBox12_KeyDown(object sender, KeyEventArgs e) { FuncRangeToKey(e, maskedTextBox11, maskedTextBox12, button19); }
        private void maskedTextBox12_DoubleClick(object sender, EventArgs e) { maskedTextBox12.Text = maskedTextBox11.Text; }
        private void textBox14_KeyDown(object sender, KeyEventArgs e) { FuncRangeToKey(e, textBox13, textBox14, button19); }
        private void textBox14_DoubleClick(object sender, EventArgs e) { textBox14.Text = textBox13.Text; }

        // textBox18 (a return's number) shares textBox6's handlers, maskedTextBox14 (its
        // cancellation date) maskedTextBox6's.
        private void textBox6_KeyDown(object sender, KeyEventArgs e)
        {
            // For any other sender only Enter acts, moving focus to maskedTextBox14; Down copies
            // nothing.
            if (sender == textBox6) FuncRangeToKey(e, textBox5, textBox6, button12);
            else if (e.KeyCode == Keys.Enter) maskedTextBox14.Focus();
        }

        private void textBox6_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking any other box that shares this handler does nothing.
            if (sender == textBox6) textBox6.Text = textBox5.Text;
        }

        private void maskedTextBox6_KeyDown(object sender, KeyEventArgs e)
        {
            // For other senders, Enter goes to button12 and Down copies nothing.
            if (sender == maskedTextBox6) FuncRangeToKey(e, maskedTextBox5, maskedTextBox6, button12);
            else if (e.KeyCode == Keys.Enter) button12.Focus();
        }

        private void maskedTextBox6_DoubleClick(object sender, EventArgs e)
        {
            if (sender == maskedTextBox6) maskedTextBox6.Text = maskedTextBox5.Text;
        }

        // A mode radio: when checked, focus its "from" box.
        private void radioButton3_CheckedChanged(object sender, EventArgs e) { if (radioButton3.Checked) maskedTextBox3.Focus(); }
        /// <summary>
        /// CheckedChanged fires for the radio that turns off as well as the one turning on, so the
        /// Checked test lets only the newly chosen one move focus.
        /// </summary>
        private void radioButton4_CheckedChanged(object sender, EventArgs e) { if (radioButton4.Checked) textBox3.Focus(); }
        private void radioButton5_CheckedChanged(object sender, EventArgs e) { if (radioButton5.Checked) maskedTextBox5.Focus(); }
        private void radioButton6_CheckedChanged(object sender, EventArgs e) { if (radioButton6.Checked) textBox5.Focus(); }
        private void radioButton7_CheckedChanged(object sender, EventArgs e) { if (radioButton7.Checked) maskedTextBox7.Focus(); }
        private void radioButton8_CheckedChanged(object sender, EventArgs e) { if (radioButton8.Checked) textBox7.Focus(); }
        private void radioButton13_CheckedChanged(object sender, EventArgs e) { if (radioButton13.Checked) maskedTextBox11.Focus(); }
        private void radioButton14_CheckedChanged(object sender, EventArgs e) { if (radioButton14.Checked) textBox13.Focus(); }

        private void radioButton8_Click(object sender, EventArgs e)
        {

        }

        private void radioButton13_Click(object sender, EventArgs e)
        {

        }

        private void textBox17_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void maskedTextBox10_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void textBox6_TextChanged(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
