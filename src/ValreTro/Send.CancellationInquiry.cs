/*
 * Handlers on a Windows form: one checks the status of a tax submission by reference id and shows
 * it, one exits the application, and one prepares the sales-return view. The return handler clears
 * three grids and disables the send button. Unless the global pattern kind is 3, it then fills the
 * master grid and copies two source boxes into two pairs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TaxCollectData.Library.Business;
using BLLMelveto;

namespace ValreTro
{
    public partial class Send : Form
    {
        #region ایجاد عمومی

        private void buttonOkSend_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input returns before any inquiry is made.
            if (txtsendEbtal.Text.Trim() == "") return;
            List<string> keys = new List<string>();
            keys.Add(txtsendEbtal.Text.Trim());
            // The key list holds one id, so element 0 is that id's result.
            string status = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(keys)[0].Status.ToString();
            txtresultEbtal.Text = status;
            // Runs the inquiry again and shows the whole result's text.
            txtErrorEbtal.Text = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(keys)[0].ToString();
            // Error fields are revealed only for "FAILED"; otherwise their visibility is left as
            // it was.
            if (status == "FAILED")
            {
                txtHederEbtal.Visible = true;
                txtErrorEbtal.Visible = true;
            }
            return;
        }








        #endregion
        private void button13_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void tabPage4_Click(object sender, EventArgs e)
        {

        }





        #region بازگشت از فروش







        private void buttonOkBargashti_Click(object sender, EventArgs e)
        {
            GridDetailFactorBargashtiMaster.Rows.Clear();
            GridDetailFactorBargashti.Rows.Clear();
            GridDetailFactorBargashtiBargashti.Rows.Clear();
            BootSendOkBargasht.Enabled = false;
            // For pattern kind 3 the cleared grids stay empty and only a message is shown.
            if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 3)
            {
                MessageBox.Show("برای این الگو لطفا از ابطال استفاده بفرمایید");
            }
            else
            {
                FillGridMasterBargasht();
                txtresultBargasht.Text = "";
                // Copies textBox7 and textBox8 into both textBox16/17 and textBox13/14.
                textBox16.Text = textBox7.Text;
                textBox17.Text = textBox8.Text;
                textBox13.Text = textBox7.Text;
                textBox14.Text = textBox8.Text;
                radioButton15.Checked = true;
            }
        }


        #endregion
    }
}
