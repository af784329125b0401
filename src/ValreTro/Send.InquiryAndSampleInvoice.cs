/*
 * Sends one fixed sample invoice to the tax service and then checks it by its reference number.
 * button4_Click_1 sends the invoice and puts the returned reference number in txtsend.
 * button5_Click and FindErorrMaster both read txtsend, so an invoice must be sent first or the
 * number typed in. FindErorrMaster gathers the status, error codes or raw inquiry text into
 * txtError, while txtresult holds the status string that its branches compare against. The
 * remaining handlers move focus between input boxes on Enter, copy one box into its partner on
 * Down, and check a date before refilling the edit grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TaxCollectData.Library;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Transfer;
using BLLMelveto;
namespace ValreTro
{
    public partial class Send : Form
    {
        /// <summary>
        /// Asks the tax service for the inquiry result of the reference number in txtsend and
        /// builds one text in myResult that starts with "Resultis: ". StrNumberPage only labels the
        /// messages. Items are handled in order and their text accumulates, so with several items
        /// txtError can show text from all of them while txtresult keeps only the last status.
        /// Nothing happens when txtsend is blank.
        /// </summary>
        void FindErorrMaster(string StrNumberPage)
        {
            if (txtsend.Text.Trim() != "")
            {

                System.Text.StringBuilder myResult = new System.Text.StringBuilder("Resultis: ");
                string referenceNumberString = txtsend.Text.Trim();

                // Ensure the string is not null or empty
                if (string.IsNullOrEmpty(referenceNumberString))
                {
                    MessageBox.Show("Reference Number textbox is empty or null!");

                }
                // Each call is a fresh request, and the list passed holds only this one reference
                // number.
                List<InquiryResultModel> resultList = TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString });

                if (resultList != null)
                {
                    if (resultList.Count > 0)
                    {
                        foreach (var item in resultList)
                        {
                            var stauts = item.Status;

                            // txtresult is overwritten for each item, and its trimmed text is what
                            // every status check below compares against.
                            txtresult.Text = stauts.ToString();
                            try
                            {
                                // With no Data, each of the five listed statuses appends the
                                // ToString of the first result of a new inquiry. The continue
                                // still runs the finally block, which then writes myResult to
                                // txtError, but it skips the assignment after finally. A status
                                // outside the five appends nothing, so for that item neither the
                                // finally block nor the later line updates txtError.
                                if (item.Data == null)
                                {
                                    if (txtresult.Text.Trim() == "FAILED")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    if (txtresult.Text.Trim() == "PENDING")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    if (txtresult.Text.Trim() == "IN_PROGRESS")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    if (txtresult.Text.Trim() == "SUCCESS")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    if (txtresult.Text.Trim() == "NOT_FOUND")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    continue;
                                }
                                var options = new System.Text.Json.JsonSerializerOptions
                                {
                                    PropertyNamingPolicy = System.Text.Json.JsonNamingPolicy.CamelCase,
                                };
                                // Data is parsed as JSON with Newtonsoft into a dynamic object,
                                // and confirmationReferenceId and error are read from it by name.
                                // If parsing or this member access fails, the catch block handles
                                // it.
                                dynamic resultextended = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(item.Data.ToString() ?? string.Empty);
                                dynamic confirmationReferenceId = resultextended.confirmationReferenceId;
                                dynamic error = resultextended.error;

                                // A result without an error value takes the same status-based path
                                // as missing Data, including the continue.
                                if (error is null)
                                {
                                    if (txtresult.Text.Trim() == "FAILED")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    if (txtresult.Text.Trim() == "PENDING")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    if (txtresult.Text.Trim() == "IN_PROGRESS")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    if (txtresult.Text.Trim() == "SUCCESS")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    if (txtresult.Text.Trim() == "NOT_FOUND")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    continue;
                                }
                                // Because error is dynamic, the deserialize call and the loop over
                                // its elements bind at run time. Each element must expose code,
                                // message and detail, or the catch block runs. The formatted lines
                                // are appended with no separator between them.
                                var errorList = Newtonsoft.Json.JsonConvert.DeserializeObject<object>(error.ToString());
                                foreach (var errorItem in errorList)
                                {
                                    string errorLine = string.Format("code: {0}, msg: {1}, detail: {2}", errorItem.code, errorItem.message, errorItem.detail);

                                    myResult.Append(errorLine);
                                }
                                // The invoice number note is appended after all error lines, even
                                // when the error list has no elements.
                                string invoiceNote = " مربوط به صورتحساب شماره " + StrNumberPage;
                                myResult.Append(invoiceNote);
                            }
                            catch (Exception err)
                            {
                                // Any failure in the try block shows its message and appends a
                                // fixed note. myResult is then no longer only the prefix, so
                                // finally writes it to txtError.
                                MessageBox.Show(err.Message);
                                myResult.Append("درفیلد Date مقداری وجود نداشت");
                            }
                            finally
                            {
                                // Comparing trimmed text detects that nothing has been appended
                                // yet, because "Resultis: " trims to "Resultis:". The status-based
                                // inquiry text is then appended but not written to txtError here.
                                // The line after finally writes it only when the item did not
                                // continue.
                                if (myResult.ToString().Trim() == "Resultis:")
                                {
                                    if (txtresult.Text.Trim() == "FAILED")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    if (txtresult.Text.Trim() == "PENDING")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    if (txtresult.Text.Trim() == "IN_PROGRESS")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    if (txtresult.Text.Trim() == "SUCCESS")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                    if (txtresult.Text.Trim() == "NOT_FOUND")
                                    {
                                        myResult.Append(TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].ToString());
                                    }
                                }
                                else
                                {
                                    txtError.Text = myResult.ToString();
                                }
                            }
                            // This is reached only when the item did not continue, that is after
                            // error lines were appended or an exception was caught.
                            txtError.Text = myResult.ToString();
                        }
                    }
                    else
                    {
                        // A non-null but empty result list only shows a message.
                        MessageBox.Show("تعداد آیتم های لیست صفر هست");
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("مقدار نتیجه ارسال صورتحساب شماره" + StrNumberPage + "خالی بوده لطفا کنترل فرمایید");
                    // A null result shows a message and then throws, so the exception passes to
                    // the caller.
                    throw new ArgumentNullException(nameof(resultList));
                }

            }
        }
        /// <summary>
        /// Sends one hard-coded sample invoice and stores the returned reference number in txtsend
        /// for the inquiry handlers. Server information and a token are requested first, in that
        /// order, before the send.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            // The amounts agree with each other. Am 2 times Fee 500000 gives 1000000 (Tinn1), and
            // 9 percent (Vra) of that is 90000 (Vat). Tbill1 is 1000000 + 90000 = 1090000. The
            // header totals and the body line reuse these same values.
            int Tinn1 = 1000000;
            int Vat = 90000;
            int Tbill1 = 1090000;
            int Amonut = 2;
            int Fee = 500000;
            int Vra = 9;

            txtresult.Text = "";

            ServerInformationModel ServerInformationResponse = TaxApiService.Instance.TaxApis.GetServerInformation();

            TokenModel tokenResponse = TaxApiService.Instance.TaxApis.RequestToken();


            Random rnd = new Random();
            // Random.Next(999999999) yields a value from 0 to 999999998. This number, the current
            // time and StaticVariable.fiscalid are passed to GenerateTaxId to build Taxid.
            long internalInvoiceReference = rnd.Next(999999999);
            // A DateTimeOffset built from local DateTime.Now carries the local offset, so the
            // milliseconds are counted from the Unix epoch in UTC. Indatim and Indati2m both
            // receive this one value.
            long unixNowMilliseconds = new DateTimeOffset(DateTime.Now).ToUnixTimeMilliseconds();
            String taxId = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, internalInvoiceReference, DateTime.Now);

            //invoice
            InvoiceHeaderDto header = new InvoiceHeaderDto
            {
                Inty = 1,
                Inp = GlobalParameter.GlobalStrKindOLgoFactorToTax,
                Inno = "124",
                Ins = 1,
                Tins = "10320316360",
                Tinb = "10101716439",
                Tob = 2,
                Tprdis = Tinn1,
                Tdis = 0,
                Tadis = Tinn1,
                Tvam = Vat,
                Todam = 0,
                Tbill = Tbill1,
                Setm = 1,
                Cap = Tinn1,
                Tvop = Vat,
                Tax17 = 0,
                Indatim = unixNowMilliseconds,
                Indati2m = unixNowMilliseconds,
                Taxid = taxId,
                Scln = "0"
            };
            InvoiceBodyDto body = new InvoiceBodyDto
            {
                Sstid = "1111111111",
                Sstt = "شیر کم چرب پاستوریزه",

                Mu = "025",
                Am = Amonut,
                Fee = Fee,
                Prdis = Tinn1,
                Dis = 0,
                Adis = Tinn1,
                Vra = Vra,
                Vam = Vat,
                Tsstam = Tbill1
            };
            // Every payment field is null, yet the invoice still carries this one PaymentDto in
            // its Payments list.
            PaymentDto payments = new PaymentDto
            {
                Iinn = null,
                Acn = null,
                Trmn = null,
                Trn = null
            };
            List<InvoiceDto> newInvoice = new List<InvoiceDto>()
            {
                    new InvoiceDto
                    {
                        Body=new List<InvoiceBodyDto>(){body},
                        Header = header,
                        Payments= new List<PaymentDto>() { payments }
                           
                    }
            };

            // The send result is read only after the Sleep, which blocks the UI thread for ten
            // seconds.
            HttpResponse<AsyncResponseModel> sendInvoiceResponse = TaxApiService.Instance.TaxApis.SendInvoices(newInvoice.ToList());
            Thread.Sleep(10000);

            // Only the first element's ReferenceNumber is used, and an empty Result makes the
            // index throw.
            var PacketResponse = sendInvoiceResponse.Body.Result.ToList();


            txtsend.Text = PacketResponse[0].ReferenceNumber.ToString();
            txtshow.Text = "صورتحساب ارسال شد.";
        }

        /// <summary>
        /// Shows the status of the first inquiry result for the reference number in txtsend. An
        /// empty result list makes the index throw, and a blank txtsend does nothing.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (txtsend.Text.Trim() != "")
            {

                string referenceNumberString = txtsend.Text.Trim();
                string stauts;

                stauts = TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { referenceNumberString })[0].Status;

                txtresult.Text = stauts.ToString();
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            Application.Exit();

        }


        /// <summary>
        /// Pressing Enter moves focus from textBox1 to textBox2 and then to buttonOk. In textBox2,
        /// the Down key copies textBox1's text into it.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                textBox2.Focus();
            }

        }

        private void textBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                buttonOk.Focus();
            }
            if (e.KeyCode == Keys.Down)
            {
                textBox2.Text = textBox1.Text;
            }
        }

        /// <summary>
        /// The masked pair works the same way: Enter moves from maskedTextBox1 to maskedTextBox2
        /// and then to buttonOk, and Down in maskedTextBox2 copies maskedTextBox1's text.
        /// </summary>
        private void maskedTextBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                buttonOk.Focus();
            }
            if (e.KeyCode == Keys.Down)
            {
                maskedTextBox2.Text = maskedTextBox1.Text;
            }
        }

        private void maskedTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                maskedTextBox2.Focus();
            }
        }

        /// <summary>
        /// Each radio button, when it becomes checked, moves focus to the first box of its pair:
        /// radioButton1 to maskedTextBox1, radioButton2 to textBox1.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                maskedTextBox1.Focus();
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                textBox1.Focus();
            }
        }

        /// <summary>
        /// When checkBox1 is checked, maskedTextBox15 must have four non-blank leading characters
        /// and a trimmed length of exactly 10. Otherwise a message is shown and nothing else runs.
        /// Substring(0, 4) throws if the text is shorter than four characters.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                if (maskedTextBox15.Text.Substring(0, 4).Trim() == "")
                {
                    MessageBox.Show("لطفا تاریخ اصلاح فاکتور را صحیح وارد نمایید");
                    return;
                }
                if (maskedTextBox15.Text.Substring(0, 4).Trim() == "")
                {
                    MessageBox.Show("لطفا تاریخ اصلاح فاکتور را صحیح وارد نمایید");
                    return;
                }
                if (maskedTextBox15.Text.Trim().Length != 10)
                {
                    MessageBox.Show("لطفا تاریخ اصلاح فاکتور را صحیح وارد نمایید");
                    return;
                }

            }
            // After FillGridMasterEdit the edit view is reset. button9 is disabled, txtresultEdit
            // is cleared, GridPENDING is hidden and emptied, and the edit error and header boxes
            // are hidden.
            FillGridMasterEdit();
            button9.Enabled = false;
            txtresultEdit.Text = "";
            GridPENDING.Visible = false;
            GridPENDING.Rows.Clear();
            txtErrorEdit.Visible = false;
            txtHederEdit.Visible = false;
        }
    }
}
