/*
 * Computes per-line money figures for a sales form from detail rows of the out-sale table
 * (SaleTbl_OutSale_Detail) or the sales-return table (SaleTbl_InputBackAsSale_Detail), returning
 * one long per call. Each method builds its own SQL text from the item code, rate, quantity, page
 * number and batch, opens a reader through a new DAL, and for each row derives a net amount (rate
 * times qty less MonyTakhfif) and a tax (net times ZaribArzshAfzodeh over 100). Fractions are
 * dropped by cutting the invariant-culture text of a value at its last dot. The whole parts are
 * then either summed directly or scaled by a cash amount over a total before summing. Out-sale
 * queries also filter on the shared BLLMelveto.GlobalParameter.GlobalDateExe, so the rows they
 * match depend on its current value; return-table queries do not use it. The methods read no
 * fields of the form and do not depend on one another, so they can be called in any order.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ValreTro
{
    public partial class Send : Form
    {
        /// <summary>
        /// Returns the cash-paid share of value-added tax for the out-sale rows matching one item
        /// line. For each row the tax is truncated, multiplied by StrMonyNagdi and divided by
        /// StrMonyKol in ulong arithmetic, and the quotients are summed. Example: rate 1000, qty 3,
        /// MonyTakhfif 500 and ZaribArzshAfzodeh 9 give net 2500 and tax 225; with StrMonyNagdi
        /// 40000 and StrMonyKol 100000 the row adds 225*40000/100000 = 90. With no matching row the
        /// result is 0.
        /// </summary>
        private long FuncSahmeArzeshAfzodehNagdiAsPayDetail(long StrNumberPage, double StrMony, double StrQty, string StrItemId, ulong StrMonyNagdi, ulong StrMonyKol, string StrNumberBach)
        {
            long RetVal = 0;
            string sql = "";

            // A new DAL is created on every call; the reader it returns is disposed by the using
            // declaration when the method exits.
            BLLMelveto.DAL.DAL cDAl = new BLLMelveto.DAL.DAL();

            // Values go inside quoted SQL literals, with single quotes in the item id and batch
            // doubled so they stay inside their literal. Rate and qty are formatted with the
            // invariant culture so a dot, not a local separator, reaches the query.
            sql = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE code_product=" + "'" + StrItemId.Replace("'", "''") + "'" + " and rate=" + "'" + StrMony.ToString(CultureInfo.InvariantCulture) + "' " + " and qty=" + "'" + StrQty.ToString(CultureInfo.InvariantCulture) + "' and  NumberPage=" + "'" + StrNumberPage + "' and NumberBach='" + StrNumberBach.Replace("'", "''") + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";


            using Microsoft.Data.SqlClient.SqlDataReader sqldr2 = cDAl.ExecuteReader(sql);
            string STR_2 = "";
            ulong ZaribArzshAfzodeh2 = 0;
            long ARZESH_AFZODE_FORTAL = 0;
            // Several rows can match when the same item, rate, qty and batch repeat on a page and
            // date, and each adds its own floored share.
            while (sqldr2.Read())
            {
                // Reading as decimal means the multiply and divide below add no binary rounding of
                // their own.
                decimal STR_ZaribArzshAfzodeh = Convert.ToDecimal(sqldr2["ZaribArzshAfzodeh"]);
                decimal STR_rate = Convert.ToDecimal(sqldr2["rate"]);
                decimal STR_qty = Convert.ToDecimal(sqldr2["qty"]);
                decimal STR_MonyTakhfif = Convert.ToDecimal(sqldr2["MonyTakhfif"]);

                decimal EndMony2 = (STR_rate * STR_qty) - STR_MonyTakhfif;

                decimal ArzeshAfzodeh;
                ArzeshAfzodeh = 0;

                ulong arezeshafzodehAsNagdijozeye = 0;

                // Both branches give 0 for a zero rate; the check only skips the arithmetic.
                if (STR_ZaribArzshAfzodeh == 0)
                {
                    ArzeshAfzodeh = 0;
                }
                else
                {
                    ArzeshAfzodeh = EndMony2 * STR_ZaribArzshAfzodeh / 100;
                }



                // Truncation toward zero by text: a tax printed as 225.4500 is cut before its last
                // dot to "225", and a value with no dot is parsed whole. A truncated tax of -1 or
                // less, which happens when MonyTakhfif exceeds rate times qty, makes
                // Convert.ToUInt64 throw OverflowException.
                string str_to = ArzeshAfzodeh.ToString(CultureInfo.InvariantCulture);
                int intT_2 = str_to.Trim().LastIndexOf(".");
                if (intT_2 > 0)
                {
                    STR_2 = str_to.Substring(0, intT_2);

                    ZaribArzshAfzodeh2 = Convert.ToUInt64(STR_2);
                }
                else
                {
                    ZaribArzshAfzodeh2 = Convert.ToUInt64(str_to);
                }



                ulong ArzeshAfzodehZarbNagdi = 0;
                // The unchecked product keeps the low 64 bits of the 128-bit product. ArzeshAfzodehZarbNagdi equals
                // the true product only while that product fits in 64 bits.
                ArzeshAfzodehZarbNagdi = unchecked(ZaribArzshAfzodeh2 * StrMonyNagdi);

                // Integer division drops the remainder, so each row's share is floored before it
                // is summed; a StrMonyKol of 0 throws DivideByZeroException.
                arezeshafzodehAsNagdijozeye = System.Convert.ToUInt64(ArzeshAfzodehZarbNagdi / StrMonyKol);

                string str3_2 = arezeshafzodehAsNagdijozeye.ToString();
                int intT_3 = str3_2.Trim().LastIndexOf(".");
                if (intT_3 > 0)
                {
                    string STR3_2 = str3_2.Substring(0, intT_3);

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToInt64(STR3_2);
                    ;
                }
                else
                {

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToInt64(str3_2);
                }


            }
            sqldr2.Close();


            RetVal = ARZESH_AFZODE_FORTAL;

            return RetVal;

        }

        /// <summary>
        /// Same cash share as FuncSahmeArzeshAfzodehNagdiAsPayDetail, but computed in double and
        /// with a second tax added per row: 10 percent of that row's MonyOjrat, MonyHagalaml and
        /// MonySood together. The two truncated taxes are added, scaled by StrMonyNagdi over
        /// StrMonyKol, floored, and summed across rows.
        /// </summary>
        private long FuncSahmeArzeshAfzodehNagdiAsPayDetailTala(long StrNumberPage, double StrMony, double StrQty, string StrItemId, ulong StrMonyNagdi, ulong StrMonyKol, string StrNumberBach)
        {
            long RetVal = 0;
            string sql = "";

            BLLMelveto.DAL.DAL cDAl = new BLLMelveto.DAL.DAL();

            sql = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE code_product=" + "'" + StrItemId.Replace("'", "''") + "'" + " and rate=" + "'" + StrMony.ToString(CultureInfo.InvariantCulture) + "' " + " and qty=" + "'" + StrQty.ToString(CultureInfo.InvariantCulture) + "' and  NumberPage=" + "'" + StrNumberPage + "' and NumberBach='" + StrNumberBach.Replace("'", "''") + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";


            using Microsoft.Data.SqlClient.SqlDataReader sqldr2 = cDAl.ExecuteReader(sql);
            string STR_2 = "";
            string str_4 = "";


            // ZaribArzshAfzodeh5 holds the charge tax of the current row only.
            ulong ZaribArzshAfzodeh5 = 0;
            ulong ZaribArzshAfzodeh2 = 0;
            long ARZESH_AFZODE_FORTAL = 0;
            while (sqldr2.Read())
            {
                double STR_ZaribArzshAfzodeh = Convert.ToDouble(sqldr2["ZaribArzshAfzodeh"]);
                double STR_rate = Convert.ToDouble(sqldr2["rate"]);
                double STR_qty = Convert.ToDouble(sqldr2["qty"]);
                double STR_MonyTakhfif = Convert.ToDouble(sqldr2["MonyTakhfif"]);

                double EndMony2 = (STR_rate * STR_qty) - STR_MonyTakhfif;

                double ArzeshAfzodeh4 = 0;
                ulong arezeshafzodehAsNagdijozeye = 0;

                if (STR_ZaribArzshAfzodeh == 0)
                {
                    ArzeshAfzodeh4 = 0;
                }
                else
                {
                    ArzeshAfzodeh4 = EndMony2 * STR_ZaribArzshAfzodeh / 100;
                }



                // Same text truncation as the decimal variant, but the printed digits are those of
                // the binary double, so a tax that comes out as 224.99999999999997 is cut to 224.
                string str_to = ArzeshAfzodeh4.ToString(CultureInfo.InvariantCulture);
                int intT_2 = str_to.Trim().LastIndexOf(".");
                if (intT_2 > 0)
                {
                    STR_2 = str_to.Substring(0, intT_2);

                    ZaribArzshAfzodeh2 = Convert.ToUInt64(STR_2);
                }
                else
                {
                    ZaribArzshAfzodeh2 = Convert.ToUInt64(str_to);
                }


                double MonyOjrat;
                double MonyHagalaml;
                double MonySood;

                // These sums are declared inside the loop and start at 0 on each row, so each
                // holds only the current row's value, not a running total.
                long Sum_MonyOjrat4 = 0;
                long Sum_MonyHagalaml4 = 0;
                long Sum_MonySood4 = 0;


                long sum_MonyOjrat_andht = 0;


                MonyOjrat = Convert.ToDouble(sqldr2["MonyOjrat"]);
                // Convert.ToInt64 of a double rounds to the nearest whole number with ties to
                // even, so each component is rounded rather than truncated: 1234.5 becomes 1234,
                // 1234.6 becomes 1235, and 1235.5 becomes 1236.
                Sum_MonyOjrat4 = Convert.ToInt64(Sum_MonyOjrat4 + MonyOjrat);



                MonyHagalaml = Convert.ToDouble(sqldr2["MonyHagalaml"]);
                Sum_MonyHagalaml4 = Convert.ToInt64(Sum_MonyHagalaml4 + MonyHagalaml);


                MonySood = Convert.ToDouble(sqldr2["MonySood"]);
                Sum_MonySood4 = Convert.ToInt64(Sum_MonySood4 + MonySood);

                sum_MonyOjrat_andht = Convert.ToInt64(Sum_MonyOjrat4 + Sum_MonyHagalaml4 + Sum_MonySood4);
                ///============saheme arzesh afzodeh az ojrat aendht sood



                long saheme_mali_arzesh_afzodeh_ojrathaendhsood = sum_MonyOjrat_andht * 10 / 100;

                // The 10 percent rate is fixed and does not use the row's ZaribArzshAfzodeh. Long
                // division truncates toward zero: components 1235, 500 and 300 sum to 2035, and
                // 2035*10/100 = 203.
                string str_res25 = saheme_mali_arzesh_afzodeh_ojrathaendhsood.ToString();
                int intT_25 = str_res25.Trim().LastIndexOf(".");
                if (intT_25 > 0)
                {
                    STR_2 = str_res25.Substring(0, intT_25);
                    ZaribArzshAfzodeh5 = Convert.ToUInt64(STR_2);
                }
                else
                {
                    ZaribArzshAfzodeh5 = Convert.ToUInt64(str_res25);
                }




                ///============saheme arzesh afzodeh az ojrat aendht sood




                ZaribArzshAfzodeh2 = ZaribArzshAfzodeh2 + ZaribArzshAfzodeh5;





                ulong ArzeshAfzodehZarbNagdi = 0;
                ArzeshAfzodehZarbNagdi = unchecked(ZaribArzshAfzodeh2 * StrMonyNagdi);
                // Both taxes are now in ZaribArzshAfzodeh2, so the cash scaling applies to their
                // sum: taxes 225 and 203 give 428, and with StrMonyNagdi 40000 and StrMonyKol
                // 100000 the row adds 17120000/100000 = 171 after flooring. A StrMonyKol of 0
                // throws DivideByZeroException.
                arezeshafzodehAsNagdijozeye = ArzeshAfzodehZarbNagdi / StrMonyKol;


                string str3_2 = arezeshafzodehAsNagdijozeye.ToString();
                int intT_3 = str3_2.Trim().LastIndexOf(".");
                if (intT_3 > 0)
                {
                    str_4 = str3_2.Substring(0, intT_3);

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToInt64(str_4);
                    ;
                }
                else
                {

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToInt64(str3_2);
                }


            }
            sqldr2.Close();


            RetVal = ARZESH_AFZODE_FORTAL;

            return RetVal;

        }





        /// <summary>
        /// Returns the cash share of value-added tax over the rows of one return page. Each row's
        /// tax is truncated, multiplied by StrMonyNagdi and divided by StrMonyKol in long
        /// arithmetic, and the results are summed.
        /// </summary>
        private long sahmeArzeshAfzodehAsNagdiBargashti(long StrNumberPage, long StrMonyNagdi, long StrMonyKol)
        {

            long RetVal = 0;
            string sql = "";

            BLLMelveto.DAL.DAL cDAl = new BLLMelveto.DAL.DAL();

            // Only NumberPage is matched, with no item, batch or date filter, so every line of the
            // page contributes to the one total.
            sql = "SELECT   * FROM  dbo.SaleTbl_InputBackAsSale_Detail  WHERE NumberPage=" + "'" + StrNumberPage + "'  ";


            using Microsoft.Data.SqlClient.SqlDataReader sqldr2 = cDAl.ExecuteReader(sql);
            string STR_2 = "";
            long ZaribArzshAfzodeh2 = 0;
            long ARZESH_AFZODE_FORTAL = 0;

            while (sqldr2.Read())
            {
                double STR_ZaribArzshAfzodeh = Convert.ToDouble(sqldr2["ZaribArzshAfzodeh"]);
                double STR_rate = Convert.ToDouble(sqldr2["rate"]);
                double STR_qty = Convert.ToDouble(sqldr2["qty"]);
                double STR_MonyTakhfif = Convert.ToDouble(sqldr2["MonyTakhfif"]);

                double EndMony2 = (STR_rate * STR_qty) - STR_MonyTakhfif;

                double ArzeshAfzodeh = 0;
                double arezeshafzodehAsNagdijozeye = 0;

                if (STR_ZaribArzshAfzodeh == 0)
                {
                    ArzeshAfzodeh = 0;
                }
                else
                {
                    ArzeshAfzodeh = EndMony2 * STR_ZaribArzshAfzodeh / 100;
                }



                string str_to = ArzeshAfzodeh.ToString(CultureInfo.InvariantCulture);
                int intT_2 = str_to.Trim().LastIndexOf(".");
                if (intT_2 > 0)
                {
                    STR_2 = str_to.Substring(0, intT_2);

                    // Unlike the ulong variants, a negative tax converts without error here and
                    // lowers the total.
                    ZaribArzshAfzodeh2 = Convert.ToInt64(STR_2);
                }
                else
                {
                    ZaribArzshAfzodeh2 = Convert.ToInt64(str_to);
                }

                // All three operands are long, so this is integer division and the quotient is
                // already whole before it is stored in the double; a StrMonyKol of 0 throws
                // DivideByZeroException. Example: tax 225, StrMonyNagdi 40000 and StrMonyKol
                // 100000 give 90.
                arezeshafzodehAsNagdijozeye = ZaribArzshAfzodeh2 * StrMonyNagdi / StrMonyKol;

                string str3_2 = arezeshafzodehAsNagdijozeye.ToString(CultureInfo.InvariantCulture);
                int intT_3 = str3_2.Trim().LastIndexOf(".");
                if (intT_3 > 0)
                {
                    string STR3_2 = str3_2.Substring(0, intT_2);

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToInt64(STR3_2);
                    ;
                }
                else
                {

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToInt64(str3_2);
                }


            }
            sqldr2.Close();


            RetVal = ARZESH_AFZODE_FORTAL;

            return RetVal;

        }





        /// <summary>
        /// Returns a per-row sum for one return line in which the truncated tax is scaled by
        /// StrMonyNagdi over the row's own net amount EndMony2, not over a total passed in by the
        /// caller.
        /// </summary>
        private long FuncSahmeArzeshAfzodehNagdiAsPayDetailBargashti(long StrNumberPage, double StrMony, double StrQty, string StrItemId, long StrMonyNagdi, string StrNumberBach)
        {

            long RetVal = 0;
            string sql = "";


            BLLMelveto.DAL.DAL cDAl = new BLLMelveto.DAL.DAL();

            // Return rows are matched on item, rate, qty, page and batch; unlike the out-sale
            // queries there is no datesysexe filter.
            sql = "SELECT   * FROM  dbo.SaleTbl_InputBackAsSale_Detail  WHERE code_product=" + "'" + StrItemId.Replace("'", "''") + "'" + " and rate=" + "'" + StrMony.ToString(CultureInfo.InvariantCulture) + "' " + " and qty=" + "'" + StrQty.ToString(CultureInfo.InvariantCulture) + "' and  NumberPage=" + "'" + StrNumberPage + "' and NumberBach='" + StrNumberBach.Replace("'", "''") + "'  ";


            using Microsoft.Data.SqlClient.SqlDataReader sqldr2 = cDAl.ExecuteReader(sql);
            string STR_2 = "";
            long ZaribArzshAfzodeh2 = 0;
            long ARZESH_AFZODE_FORTAL = 0;

            while (sqldr2.Read())
            {
                double STR_ZaribArzshAfzodeh = Convert.ToDouble(sqldr2["ZaribArzshAfzodeh"]);
                double STR_rate = Convert.ToDouble(sqldr2["rate"]);
                double STR_qty = Convert.ToDouble(sqldr2["qty"]);
                double STR_MonyTakhfif = Convert.ToDouble(sqldr2["MonyTakhfif"]);

                double EndMony2 = (STR_rate * STR_qty) - STR_MonyTakhfif;

                double ArzeshAfzodeh = 0;
                double arezeshafzodehAsNagdijozeye = 0;

                if (STR_ZaribArzshAfzodeh == 0)
                {
                    ArzeshAfzodeh = 0;
                }
                else
                {
                    ArzeshAfzodeh = EndMony2 * STR_ZaribArzshAfzodeh / 100;
                }



                string str_to = ArzeshAfzodeh.ToString(CultureInfo.InvariantCulture);
                int intT_2 = str_to.Trim().LastIndexOf(".");
                if (intT_2 > 0)
                {
                    STR_2 = str_to.Substring(0, intT_2);

                    ZaribArzshAfzodeh2 = Convert.ToInt64(STR_2);
                }
                else
                {
                    ZaribArzshAfzodeh2 = Convert.ToInt64(str_to);
                }

                // The long product ZaribArzshAfzodeh2 * StrMonyNagdi is divided by the double
                // EndMony2, giving a double quotient. Example: tax 225, StrMonyNagdi 40000 and net
                // 2500 give 3600. A net of 0 yields an infinity or NaN whose text Convert.ToInt64
                // cannot parse, so it throws.
                arezeshafzodehAsNagdijozeye = ZaribArzshAfzodeh2 * StrMonyNagdi / EndMony2;

                // The double quotient is truncated toward zero by cutting its text at the last
                // dot, the same way as the tax.
                string str3_2 = arezeshafzodehAsNagdijozeye.ToString(CultureInfo.InvariantCulture);
                int intT_3 = str3_2.Trim().LastIndexOf(".");
                if (intT_3 > 0)
                {
                    string STR3_2 = str3_2.Substring(0, intT_3);

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToInt64(STR3_2);
                    ;
                }
                else
                {

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToInt64(str3_2);
                }


            }
            sqldr2.Close();


            RetVal = ARZESH_AFZODE_FORTAL;

            return RetVal;

        }


        /// <summary>
        /// Returns the cash share of the tax-inclusive amount for one return line: per row, net
        /// amount plus truncated tax, times StrMonyNagdi, divided by StrSumMonyKol, truncated, then
        /// summed.
        /// </summary>
        private long FuncSahmeNagdiAsPayDetailBargashti(long StrNumberPage, double StrMony, double StrQty, string StrItemId, long StrMonyNagdi, long StrSumMonyKol, string StrNumberBach)
        {

            long RetVal = 0;
            string sql = "";
            BLLMelveto.DAL.DAL cDAl = new BLLMelveto.DAL.DAL();

            sql = "SELECT   * FROM  dbo.SaleTbl_InputBackAsSale_Detail  WHERE code_product=" + "'" + StrItemId.Replace("'", "''") + "'" + " and rate=" + "'" + StrMony.ToString(CultureInfo.InvariantCulture) + "' " + " and qty=" + "'" + StrQty.ToString(CultureInfo.InvariantCulture) + "' and  NumberPage=" + "'" + StrNumberPage + "' and NumberBach='" + StrNumberBach.Replace("'", "''") + "'  ";
            using Microsoft.Data.SqlClient.SqlDataReader sqldr2 = cDAl.ExecuteReader(sql);
            string STR_2 = "";
            long ZaribArzshAfzodeh2 = 0;
            long ARZESH_AFZODE_FORTAL = 0;

            while (sqldr2.Read())
            {
                double STR_ZaribArzshAfzodeh = Convert.ToDouble(sqldr2["ZaribArzshAfzodeh"]);
                double STR_rate = Convert.ToDouble(sqldr2["rate"]);
                double STR_qty = Convert.ToDouble(sqldr2["qty"]);
                double STR_MonyTakhfif = Convert.ToDouble(sqldr2["MonyTakhfif"]);

                double EndMony2 = (STR_rate * STR_qty) - STR_MonyTakhfif;

                double ArzeshAfzodeh = 0;

                if (STR_ZaribArzshAfzodeh == 0)
                {
                    ArzeshAfzodeh = 0;
                }
                else
                {
                    ArzeshAfzodeh = EndMony2 * STR_ZaribArzshAfzodeh / 100;
                }



                string str_to = ArzeshAfzodeh.ToString(CultureInfo.InvariantCulture);
                int intT_2 = str_to.Trim().LastIndexOf(".");
                if (intT_2 > 0)
                {
                    STR_2 = str_to.Substring(0, intT_2);

                    // ZaribArzshAfzodeh2 holds this row's tax only.
                    ZaribArzshAfzodeh2 = Convert.ToInt64(STR_2);
                }
                else
                {
                    ZaribArzshAfzodeh2 = Convert.ToInt64(str_to);
                }

                // EndMony2 is double, so this is floating division with no integer flooring before
                // the text truncation below. Example: net 2500 plus tax 225 is 2725, and
                // 2725*40000/100000 = 1090. A StrSumMonyKol of 0 gives an infinity here rather
                // than DivideByZeroException, and the Convert.ToInt64 below throws on its text.
                double SahemNagdiAsEndMony = ((EndMony2 + ZaribArzshAfzodeh2) * StrMonyNagdi / StrSumMonyKol);

                string SahemNagdiAsEndMonyTo = SahemNagdiAsEndMony.ToString(CultureInfo.InvariantCulture);
                int intT_3 = SahemNagdiAsEndMonyTo.Trim().LastIndexOf(".");
                if (intT_3 > 0)
                {
                    string STR3_2 = SahemNagdiAsEndMonyTo.Substring(0, intT_3);

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToInt64(STR3_2);
                    ;
                }
                else
                {

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToInt64(SahemNagdiAsEndMonyTo);
                }
            }
            sqldr2.Close();


            RetVal = ARZESH_AFZODE_FORTAL;

            return RetVal;

        }


        /// <summary>
        /// Out-sale counterpart of FuncSahmeNagdiAsPayDetailBargashti, worked in unsigned integers:
        /// the net amount is rounded to a ulong, the truncated tax is added, and the sum is scaled
        /// by StrMonyNagdi over StrSumMonyKol with ulong flooring.
        /// </summary>
        private long FuncSahmeNagdiAsPayDetailTala(long StrNumberPage, double StrMony, double StrQty, string StrItemId, ulong StrMonyNagdi, ulong StrSumMonyKol, string StrNumberBach)
        {

            long RetVal = 0;
            string sql = "";

            BLLMelveto.DAL.DAL cDAl = new BLLMelveto.DAL.DAL();

            sql = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE code_product=" + "'" + StrItemId.Replace("'", "''") + "'" + " and rate=" + "'" + StrMony.ToString(CultureInfo.InvariantCulture) + "' " + " and qty=" + "'" + StrQty.ToString(CultureInfo.InvariantCulture) + "' and  NumberPage=" + "'" + StrNumberPage + "' and NumberBach='" + StrNumberBach.Replace("'", "''") + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";


            using Microsoft.Data.SqlClient.SqlDataReader sqldr2 = cDAl.ExecuteReader(sql);
            string STR_2 = "";
            ulong ZaribArzshAfzodeh2 = 0;
            ulong ARZESH_AFZODE_FORTAL = 0;

            while (sqldr2.Read())
            {
                double STR_ZaribArzshAfzodeh = Convert.ToDouble(sqldr2["ZaribArzshAfzodeh"]);
                double STR_rate = Convert.ToDouble(sqldr2["rate"]);
                double STR_qty = Convert.ToDouble(sqldr2["qty"]);
                double STR_MonyTakhfif = Convert.ToDouble(sqldr2["MonyTakhfif"]);

                double EndMony2 = (STR_rate * STR_qty) - STR_MonyTakhfif;

                double ArzeshAfzodeh = 0;

                if (STR_ZaribArzshAfzodeh == 0)
                {
                    ArzeshAfzodeh = 0;
                }
                else
                {
                    ArzeshAfzodeh = EndMony2 * STR_ZaribArzshAfzodeh / 100;
                }



                string str_to = ArzeshAfzodeh.ToString(CultureInfo.InvariantCulture);
                int intT_2 = str_to.Trim().LastIndexOf(".");
                if (intT_2 > 0)
                {
                    STR_2 = str_to.Substring(0, intT_2);

                    // This row's tax only, as in the return variant.
                    ZaribArzshAfzodeh2 = Convert.ToUInt64(STR_2);
                }
                else
                {
                    ZaribArzshAfzodeh2 = Convert.ToUInt64(str_to);
                }


                // Convert.ToUInt64 rounds the double net to the nearest whole with ties to even,
                // while the tax above was truncated: a net of 2500.5 becomes 2500 and 2501.5
                // becomes 2502. A net below -0.5 throws OverflowException.
                ulong SahemNagdiAsEndMony = (Convert.ToUInt64(EndMony2) + ZaribArzshAfzodeh2);
                ulong SahemNagdiAsEndMony2 = 0;
                SahemNagdiAsEndMony2 = unchecked(SahemNagdiAsEndMony * StrMonyNagdi);

                // Integer division floors the share, and a StrSumMonyKol of 0 throws
                // DivideByZeroException. Example: 2725*40000/100000 = 1090.
                ulong SahemNagdiAsEndMony3 = (SahemNagdiAsEndMony2 / StrSumMonyKol);


                string SahemNagdiAsEndMonyTo = SahemNagdiAsEndMony3.ToString();
                int intT_3 = SahemNagdiAsEndMonyTo.Trim().LastIndexOf(".");
                if (intT_3 > 0)
                {
                    string STR3_2 = SahemNagdiAsEndMonyTo.Substring(0, intT_3);

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToUInt64(STR3_2);
                    ;
                }
                else
                {

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToUInt64(SahemNagdiAsEndMonyTo);
                }
            }
            sqldr2.Close();


            // Convert.ToInt64 checks the range, so a ulong total above long.MaxValue throws
            // OverflowException instead of turning negative.
            RetVal = Convert.ToInt64(ARZESH_AFZODE_FORTAL);


            return RetVal;

        }

        /// <summary>
        /// Same calculation as FuncSahmeNagdiAsPayDetailTala, but the row values are read and
        /// combined as decimal, so the net and tax come from decimal arithmetic before the ulong
        /// steps.
        /// </summary>
        private long FuncSahmeNagdiAsPayDetail(long StrNumberPage, double StrMony, double StrQty, string StrItemId, ulong StrMonyNagdi, ulong StrSumMonyKol, string StrNumberBach)
        {

            long RetVal = 0;
            string sql = "";

            BLLMelveto.DAL.DAL cDAl = new BLLMelveto.DAL.DAL();

            sql = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE code_product=" + "'" + StrItemId.Replace("'", "''") + "'" + " and rate=" + "'" + StrMony.ToString(CultureInfo.InvariantCulture) + "' " + " and qty=" + "'" + StrQty.ToString(CultureInfo.InvariantCulture) + "' and  NumberPage=" + "'" + StrNumberPage + "' and NumberBach='" + StrNumberBach.Replace("'", "''") + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";


            using Microsoft.Data.SqlClient.SqlDataReader sqldr2 = cDAl.ExecuteReader(sql);
            string STR_2 = "";
            ulong ZaribArzshAfzodeh2 = 0;
            ulong ARZESH_AFZODE_FORTAL = 0;

            while (sqldr2.Read())
            {
                decimal STR_ZaribArzshAfzodeh = Convert.ToDecimal(sqldr2["ZaribArzshAfzodeh"]);
                decimal STR_rate = Convert.ToDecimal(sqldr2["rate"]);
                decimal STR_qty = Convert.ToDecimal(sqldr2["qty"]);
                decimal STR_MonyTakhfif = Convert.ToDecimal(sqldr2["MonyTakhfif"]);

                decimal EndMony2 = (STR_rate * STR_qty) - STR_MonyTakhfif;

                decimal ArzeshAfzodeh = 0;

                if (STR_ZaribArzshAfzodeh == 0)
                {
                    ArzeshAfzodeh = 0;
                }
                else
                {
                    ArzeshAfzodeh = EndMony2 * STR_ZaribArzshAfzodeh / 100;
                }



                string str_to = ArzeshAfzodeh.ToString(CultureInfo.InvariantCulture);
                int intT_2 = str_to.Trim().LastIndexOf(".");
                if (intT_2 > 0)
                {
                    STR_2 = str_to.Substring(0, intT_2);

                    ZaribArzshAfzodeh2 = Convert.ToUInt64(STR_2);
                }
                else
                {
                    ZaribArzshAfzodeh2 = Convert.ToUInt64(str_to);
                }


                // Convert.ToUInt64 of a decimal also rounds to nearest with ties to even, so
                // 2500.5 gives 2500; a net that rounds to a negative number throws
                // OverflowException.
                ulong SahemNagdiAsEndMony = (Convert.ToUInt64(EndMony2) + ZaribArzshAfzodeh2);
                ulong SahemNagdiAsEndMony2 = 0;
                SahemNagdiAsEndMony2 = unchecked(SahemNagdiAsEndMony * StrMonyNagdi);

                ulong SahemNagdiAsEndMony3 = (SahemNagdiAsEndMony2 / StrSumMonyKol);


                string SahemNagdiAsEndMonyTo = SahemNagdiAsEndMony3.ToString();
                int intT_3 = SahemNagdiAsEndMonyTo.Trim().LastIndexOf(".");
                if (intT_3 > 0)
                {
                    string STR3_2 = SahemNagdiAsEndMonyTo.Substring(0, intT_3);

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToUInt64(STR3_2);
                    ;
                }
                else
                {

                    ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToUInt64(SahemNagdiAsEndMonyTo);
                }
            }
            sqldr2.Close();


            RetVal = Convert.ToInt64(ARZESH_AFZODE_FORTAL);


            return RetVal;

        }






        //===========حساب تکچی قیمت در گرید جزئیات 1401/04/25 ============================
        private long MathKol_PriceFormDetailCATERForDetailGrid(long StrNumberPage, double StrMony, double StrQty, string StrItemId, string StrNumberBach)
        {

            // Returns the gross amount, rate times qty without discount or tax, for the matching
            // out-sale rows, each product truncated to a whole number and then summed.
            long RetVal = 0;
            string sql = "";


            BLLMelveto.DAL.DAL cDAl = new BLLMelveto.DAL.DAL();

            sql = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE code_product=" + "'" + StrItemId.Replace("'", "''") + "'" + " and rate=" + "'" + StrMony.ToString(CultureInfo.InvariantCulture) + "' " + " and qty=" + "'" + StrQty.ToString(CultureInfo.InvariantCulture) + "' and  NumberPage=" + "'" + StrNumberPage + "' and NumberBach='" + StrNumberBach.Replace("'", "''") + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";
            using Microsoft.Data.SqlClient.SqlDataReader sqldr2 = cDAl.ExecuteReader(sql);
            string STR_2 = "";
            // This variable holds the running total of truncated gross amounts across rows.
            long ZaribArzshAfzodeh2 = 0;
            while (sqldr2.Read())
            {
                decimal STR_ZaribArzshAfzodeh = Convert.ToDecimal(sqldr2["ZaribArzshAfzodeh"]);
                decimal STR_rate = Convert.ToDecimal(sqldr2["rate"]);
                decimal STR_qty = Convert.ToDecimal(sqldr2["qty"]);
                // Decimal keeps the product exact: rate 1250.5 and qty 3 give 3751.5, whose text
                // is cut at the dot to 3751.
                decimal start_cost = STR_rate * STR_qty;

                string STR3 = start_cost.ToString(CultureInfo.InvariantCulture);
                int intT_3 = STR3.Trim().LastIndexOf(".");
                if (intT_3 > 0)
                {
                    STR_2 = STR3.Substring(0, intT_3);

                    ZaribArzshAfzodeh2 = ZaribArzshAfzodeh2 + Convert.ToInt64(STR_2);
                }
                else
                {

                    ZaribArzshAfzodeh2 = ZaribArzshAfzodeh2 + Convert.ToInt64(STR3);
                }


            }
            sqldr2.Close();


            RetVal = Convert.ToInt64(ZaribArzshAfzodeh2);


            return RetVal;

        }


        //===========حساب تکچی قیمت در گرید جزئیات  تالا1401/04/25 ============================
        private long MathKol_PriceFormDetailCATERForDetailGridTala(long StrNumberPage, double StrMony, double StrQty, string StrItemId, string StrNumberBach)
        {

            // Double version of MathKol_PriceFormDetailCATERForDetailGrid: sums the truncated rate
            // times qty of the matching out-sale rows.
            long RetVal = 0;
            string sql = "";


            BLLMelveto.DAL.DAL cDAl = new BLLMelveto.DAL.DAL();

            sql = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE code_product=" + "'" + StrItemId.Replace("'", "''") + "'" + " and rate=" + "'" + StrMony.ToString(CultureInfo.InvariantCulture) + "' " + " and qty=" + "'" + StrQty.ToString(CultureInfo.InvariantCulture) + "' and  NumberPage=" + "'" + StrNumberPage + "' and NumberBach='" + StrNumberBach.Replace("'", "''") + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";
            using Microsoft.Data.SqlClient.SqlDataReader sqldr2 = cDAl.ExecuteReader(sql);
            string STR_2 = "";
            long ZaribArzshAfzodeh2 = 0;
            while (sqldr2.Read())
            {
                double STR_ZaribArzshAfzodeh = Convert.ToDouble(sqldr2["ZaribArzshAfzodeh"]);
                double STR_rate = Convert.ToDouble(sqldr2["rate"]);
                double STR_qty = Convert.ToDouble(sqldr2["qty"]);
                // Rounding to 4 places before the text truncation keeps a binary result just under
                // a whole number from losing one: a product of 2.9999999999999996 becomes 3 and
                // adds 3, not 2. Math.Round here rounds ties to even at the fourth place.
                double start_cost = Math.Round(STR_rate * STR_qty, 4);

                string STR3 = start_cost.ToString(CultureInfo.InvariantCulture);
                int intT_3 = STR3.Trim().LastIndexOf(".");
                if (intT_3 > 0)
                {
                    STR_2 = STR3.Substring(0, intT_3);

                    ZaribArzshAfzodeh2 = ZaribArzshAfzodeh2 + Convert.ToInt64(STR_2);
                }
                else
                {

                    ZaribArzshAfzodeh2 = ZaribArzshAfzodeh2 + Convert.ToInt64(STR3);
                }


            }
            sqldr2.Close();


            RetVal = Convert.ToInt64(ZaribArzshAfzodeh2);


            return RetVal;

        }


        //===========حساب تکچی محاسبه ارزش افزوده در گرید جزئیات 1401/04/25 ============================
        private long MathArzeshAfzodehFormDetailCATERForDetailGrid(long StrNumberPage, double StrMony, double StrQty, string StrItemId, string StrNumberBach)
        {

            // Returns the value-added tax of the matching out-sale rows, each row's net times
            // ZaribArzshAfzodeh over 100 truncated toward zero and then summed, with no cash
            // scaling.
            long RetVal = 0;
            string sql = "";


            BLLMelveto.DAL.DAL cDAl = new BLLMelveto.DAL.DAL();

            sql = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE code_product=" + "'" + StrItemId.Replace("'", "''") + "'" + " and rate=" + "'" + StrMony.ToString(CultureInfo.InvariantCulture) + "' " + " and qty=" + "'" + StrQty.ToString(CultureInfo.InvariantCulture) + "' and  NumberPage=" + "'" + StrNumberPage + "' and NumberBach='" + StrNumberBach.Replace("'", "''") + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";
            using Microsoft.Data.SqlClient.SqlDataReader sqldr2 = cDAl.ExecuteReader(sql);
            string STR_2 = "";
            // This variable holds the running sum of truncated row taxes.
            long ZaribArzshAfzodeh2 = 0;
            while (sqldr2.Read())
            {
                decimal STR_ZaribArzshAfzodeh = Convert.ToDecimal(sqldr2["ZaribArzshAfzodeh"]);
                decimal STR_rate = Convert.ToDecimal(sqldr2["rate"]);
                decimal STR_qty = Convert.ToDecimal(sqldr2["qty"]);
                decimal STR_MonyTakhfif = Convert.ToDecimal(sqldr2["MonyTakhfif"]);

                decimal EndMony2 = (STR_rate * STR_qty) - STR_MonyTakhfif;

                decimal ArzeshAfzodeh;
                ArzeshAfzodeh = 0;

                if (STR_ZaribArzshAfzodeh == 0)
                {
                    ArzeshAfzodeh = 0;
                }
                else
                {
                    // Example: net 2500 at rate 9 gives 225, and a net of 1234 gives 111.06, cut
                    // to 111. Because the sum is a long, a negative row tax from a discount above
                    // the gross lowers the total rather than throwing.
                    ArzeshAfzodeh = EndMony2 * STR_ZaribArzshAfzodeh / 100;
                }



                string str_to = ArzeshAfzodeh.ToString(CultureInfo.InvariantCulture);
                int intT_2 = str_to.Trim().LastIndexOf(".");
                if (intT_2 > 0)
                {
                    STR_2 = str_to.Substring(0, intT_2);

                    ZaribArzshAfzodeh2 = ZaribArzshAfzodeh2 + Convert.ToInt64(STR_2);
                }
                else
                {


                    ZaribArzshAfzodeh2 = ZaribArzshAfzodeh2 + Convert.ToInt64(str_to);
                }


            }
            sqldr2.Close();


            RetVal = ZaribArzshAfzodeh2;


            return RetVal;

        }
        /// <summary>
        /// Instead of recomputing net times rate, this reads the stored MonyAvarezAndTax column.
        /// Convert.ToInt64 rounds a fractional stored value to the nearest whole with ties to even,
        /// and a DBNull value throws InvalidCastException.
        /// </summary>
        private long MathArzeshAfzodehFormDetailCATERForDetailGridTala(long StrNumberPage, double StrMony, double StrQty, string StrItemId, string StrNumberBach)
        {

            long RetVal = 0;
            string sql = "";


            BLLMelveto.DAL.DAL cDAl = new BLLMelveto.DAL.DAL();

            sql = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE code_product=" + "'" + StrItemId.Replace("'", "''") + "'" + " and rate=" + "'" + StrMony.ToString(CultureInfo.InvariantCulture) + "' " + " and qty=" + "'" + StrQty.ToString(CultureInfo.InvariantCulture) + "' and  NumberPage=" + "'" + StrNumberPage + "' and NumberBach='" + StrNumberBach.Replace("'", "''") + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";
            using Microsoft.Data.SqlClient.SqlDataReader sqldr2 = cDAl.ExecuteReader(sql);
            long ARZESH_AFZODE_FORTAL = 0;


            while (sqldr2.Read())
            {

                // The matching rows are summed, as in the sibling functions. With no rows, 0 is
                // returned.
                ARZESH_AFZODE_FORTAL = ARZESH_AFZODE_FORTAL + Convert.ToInt64(sqldr2["MonyAvarezAndTax"]);

            }
            sqldr2.Close();


            RetVal = ARZESH_AFZODE_FORTAL;


            return RetVal;

        }
        /// <summary>
        /// Return-table version of MathArzeshAfzodehFormDetailCATERForDetailGrid, in double and
        /// without the datesysexe filter: sums each matching return row's truncated tax.
        /// </summary>
        private long MathArzeshAfzodehFormDetailCATERForDetailGridBargashti(long StrNumberPage, double StrMony, double StrQty, string StrItemId, string StrNumberBach)
        {

            long RetVal = 0;
            string sql = "";


            BLLMelveto.DAL.DAL cDAl = new BLLMelveto.DAL.DAL();

            sql = "SELECT   * FROM  dbo.SaleTbl_InputBackAsSale_Detail  WHERE code_product=" + "'" + StrItemId.Replace("'", "''") + "'" + " and rate=" + "'" + StrMony.ToString(CultureInfo.InvariantCulture) + "' " + " and qty=" + "'" + StrQty.ToString(CultureInfo.InvariantCulture) + "' and  NumberPage=" + "'" + StrNumberPage + "' and NumberBach='" + StrNumberBach.Replace("'", "''") + "'  ";
            using Microsoft.Data.SqlClient.SqlDataReader sqldr2 = cDAl.ExecuteReader(sql);
            string STR_2 = "";
            long ZaribArzshAfzodeh2 = 0;
            while (sqldr2.Read())
            {
                double STR_ZaribArzshAfzodeh = Convert.ToDouble(sqldr2["ZaribArzshAfzodeh"]);
                double STR_rate = Convert.ToDouble(sqldr2["rate"]);
                double STR_qty = Convert.ToDouble(sqldr2["qty"]);
                double STR_MonyTakhfif = Convert.ToDouble(sqldr2["MonyTakhfif"]);

                double EndMony2 = (STR_rate * STR_qty) - STR_MonyTakhfif;

                double ArzeshAfzodeh;
                ArzeshAfzodeh = 0;

                if (STR_ZaribArzshAfzodeh == 0)
                {
                    ArzeshAfzodeh = 0;
                }
                else
                {
                    ArzeshAfzodeh = EndMony2 * STR_ZaribArzshAfzodeh / 100;
                }



                // Truncation is toward zero for both signs: 111.06 gives 111 and -3.7 gives -3,
                // which is added to the long total.
                string str_to = ArzeshAfzodeh.ToString(CultureInfo.InvariantCulture);
                int intT_2 = str_to.Trim().LastIndexOf(".");
                if (intT_2 > 0)
                {
                    STR_2 = str_to.Substring(0, intT_2);

                    ZaribArzshAfzodeh2 = ZaribArzshAfzodeh2 + Convert.ToInt64(STR_2);
                }
                else
                {


                    ZaribArzshAfzodeh2 = ZaribArzshAfzodeh2 + Convert.ToInt64(str_to);
                }


            }
            sqldr2.Close();


            RetVal = ZaribArzshAfzodeh2;


            return RetVal;

        }


    }


}
