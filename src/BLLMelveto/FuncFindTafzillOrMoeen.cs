/*
 * Answers small lookup and check questions for an inventory, accounting and payroll program by
 * building SQL text, running it and reading back one value. Most methods follow the same path:
 * format the arguments into a query (text arguments pass through SqlSafe first), open a reader
 * through BLLMelveto.DAL.DAL or DALNextDataBase, read the first row only, close the reader and
 * return the column value. When no row comes back they return an empty string, zero or false. No
 * instance state is shared between calls, but several queries read static values from
 * GlobalParameter, such as the execution-year date, the current user and the payroll and document
 * connection strings. The last three methods convert Solar Hijri date strings with PersianCalendar
 * and do not touch the database.
 */
using System;
using System.Data;
using System.Linq;
using BLLMelveto.DAL;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using System.Globalization;
namespace BLLMelveto
{
    /// <summary>
    /// Groups the lookups and validations as instance methods, so callers create an object, call
    /// one or more methods and drop it. The methods keep no data between calls, so a single
    /// instance can be reused for any number of calls.
    /// </summary>
    public class FuncFindTafzillOrMoeen
    {
        #region IDisposable Support
        /// <summary>
        /// Becomes true on the first Dispose call so that later calls, or the finalizer, skip the
        /// cleanup branch.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Runs the cleanup with disposing set to true, then calls GC.SuppressFinalize so the
        /// finalizer below does not run later for an object that is already disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Standard dispose pattern. The disposing argument tells an explicit Dispose call apart
        /// from a finalizer run, and the disposed flag makes a repeated call do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                }

                this.disposed = true;
            }
        }

        /// <summary>
        /// Finalizer path. It passes false, so only the part that must not touch other managed
        /// objects would run.
        /// </summary>
        ~FuncFindTafzillOrMoeen()
        {
            Dispose(false);
        }
        #endregion
        public FuncFindTafzillOrMoeen()
        {
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal: null becomes an empty string and
        /// each single quote is doubled, so an input of ab'c ends up in the query as 'ab''c'.
        /// Integers and GlobalParameter values are concatenated into the queries without passing
        /// through here.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns product_info.CodeTafzill for one item in one stock, or an empty string when no
        /// row matches. Both codes are trimmed before quoting, so callers may pass padded values.
        /// </summary>
        public string FuncFindTafzilSaleItem(string StrCodeStock,string StrCodeItem ) 
        {
            string StrFindTafzill="";

            // Filters on both ItemId and code_stock. The same item can exist under several stocks,
            // and the Tafzill code is taken per stock.
            string StrSqlText = "SELECT CodeTafzill from product_info where ItemId='" + SqlSafe(StrCodeItem.Trim()) + "' and  code_stock='" + SqlSafe(StrCodeStock.Trim()) + "'  ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            // An empty result closes the reader and returns "" rather than calling Read, so
            // callers treat an empty string as "not found".
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindTafzill;
            }
            // Only the first row is read. If several rows match, which one wins depends on the
            // order in which the server returns them.
            StrDataFindTafzill.Read();
            StrFindTafzill = StrDataFindTafzill["CodeTafzill"].ToString();
            StrDataFindTafzill.Close();
            return StrFindTafzill;
           
        }

        /// <summary>
        /// Same lookup as FuncFindTafzilSaleItem, but on ItemId alone. When the item is defined
        /// under more than one stock, the first row returned decides the answer.
        /// </summary>
        public string FuncFindTafzilSaleItemMelvetoB(string StrCodeItem)
        {
            string StrFindTafzill = "";

            // The missing stock filter is the only difference from the per-stock variant. The
            // reader handling and the empty-string default are the same.
            string StrSqlText = "SELECT CodeTafzill from product_info where ItemId='" + SqlSafe(StrCodeItem.Trim()) + "' ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindTafzill;
            }
            StrDataFindTafzill.Read();
            StrFindTafzill = StrDataFindTafzill["CodeTafzill"].ToString();
            StrDataFindTafzill.Close();
            return StrFindTafzill;

        }


        /// <summary>
        /// Returns the flag_moeen_bes column (the Bestan-side Moeen code stored on the product) for
        /// an item in a stock, or "" when the product row is missing. Unlike the item code, the
        /// stock code is not trimmed here, so trailing spaces take part in the match.
        /// </summary>
        public string FuncFindMoeenBestanSaleItem(string StrCodeItem, string StrCode_stock)
        {
            string StrFindMoeen = "";

            string StrSqlText = "SELECT flag_moeen_bes from product_info where ItemId='" + SqlSafe(StrCodeItem.Trim()) + "' and Code_stock='" + SqlSafe(StrCode_stock) + "'  ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindMoeen;
            }
            StrDataFindTafzill.Read();
            StrFindMoeen = StrDataFindTafzill["flag_moeen_bes"].ToString();
            StrDataFindTafzill.Close();
            return StrFindMoeen;
        }


        /// <summary>
        /// Stock-independent form of FuncFindMoeenBestanSaleItem, keyed on the trimmed ItemId only.
        /// The first returned row gives the result.
        /// </summary>
        public string FuncFindMoeenBestanSaleItemMelvetoB(string StrCodeItem)
        {
            string StrFindMoeen = "";

            string StrSqlText = "SELECT flag_moeen_bes from product_info where ItemId='" + SqlSafe(StrCodeItem.Trim()) + "'  ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindMoeen;
            }
            StrDataFindTafzill.Read();
            StrFindMoeen = StrDataFindTafzill["flag_moeen_bes"].ToString();
            StrDataFindTafzill.Close();
            return StrFindMoeen;
        }

        /// <summary>
        /// Picks the Bedeh-side Moeen code in two steps. A default relation for the Tafzill code
        /// takes precedence, and the product's own flag_moeen_bed is the fallback. The result is ""
        /// only when both lookups find nothing.
        /// </summary>
        public string FuncFindMoeenBedehSaleItem(string StrCodeItem,string StrTafzill,string StrCodeStock)
        {
            #region

            string StrFindMoeen = "";

            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            string StrSqlText = "";

            // The first step looks in Tbl_RelationTafzillMoeen for the row marked FlagDefult=1 for
            // this Tafzill. The item and stock play no part in this step.
            StrSqlText = "SELECT flag_moeen from Tbl_RelationTafzillMoeen where CodeTafzill='" + SqlSafe(StrTafzill.Trim()) + "' and FlagDefult=1   ";

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            // With no default relation the reader is closed and execution falls through to the
            // product lookup. With a match the method returns straight away, so the product column
            // is never consulted.
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();
            }
            else
            {

                StrDataFindTafzill.Read();
                StrFindMoeen = StrDataFindTafzill["flag_moeen"].ToString();
                StrDataFindTafzill.Close();                
                return StrFindMoeen;
            }

            // The fallback query reuses the same DAL object. This works because the first reader
            // has already been closed on every path that reaches this point.
            StrSqlText = "SELECT flag_moeen_bed from product_info where ItemId='" + SqlSafe(StrCodeItem.Trim()) + "' and code_stock='" + SqlSafe(StrCodeStock) + "'  ";
            StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindMoeen;
            }
            StrDataFindTafzill.Read();
            StrFindMoeen = StrDataFindTafzill["flag_moeen_bed"].ToString();
            StrDataFindTafzill.Close();
            return StrFindMoeen;
            #endregion

        }

        /// <summary>
        /// Same two-step rule as FuncFindMoeenBedehSaleItem: the default Tafzill relation first,
        /// then product_info.flag_moeen_bed. The fallback matches on ItemId only, without a stock
        /// filter.
        /// </summary>
        public string FuncFindMoeenBedehSaleItemMelvetoB(string StrCodeItem, string StrTafzill)
        {
            #region

            string StrFindMoeen = "";

            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            string StrSqlText = "";

            // The relation lookup is identical to the stock-aware variant, so both versions agree
            // whenever a default relation exists.
            StrSqlText = "SELECT flag_moeen from Tbl_RelationTafzillMoeen where CodeTafzill='" + SqlSafe(StrTafzill.Trim()) + "' and FlagDefult=1   ";

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();
            }
            else
            {

                StrDataFindTafzill.Read();
                StrFindMoeen = StrDataFindTafzill["flag_moeen"].ToString();
                StrDataFindTafzill.Close();
                return StrFindMoeen;
            }

            // The fallback drops the code_stock condition, so when the item exists under several
            // stocks the first returned row supplies the code.
            StrSqlText = "SELECT flag_moeen_bed from product_info where ItemId='" + SqlSafe(StrCodeItem.Trim()) + "'  ";
            StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindMoeen;
            }
            StrDataFindTafzill.Read();
            StrFindMoeen = StrDataFindTafzill["flag_moeen_bed"].ToString();
            StrDataFindTafzill.Close();
            return StrFindMoeen;
            #endregion

        }

        /// <summary>
        /// Reads flag_moeen_besSadrati, the Bestan Moeen column kept separately for the Saderati
        /// case, for one item and stock. It returns "" when the product row is absent, and there is
        /// no relation-table step here.
        /// </summary>
        public string FuncFindMoeenBestanSaleItemSaderati(string StrCodeItem, string StrCode_stock)
        {
            string StrFindMoeen = "";

            string StrSqlText = "SELECT flag_moeen_besSadrati from product_info where ItemId='" + SqlSafe(StrCodeItem.Trim()) + "' and Code_stock='" + SqlSafe(StrCode_stock) + "'  ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindMoeen;
            }
            StrDataFindTafzill.Read();
            StrFindMoeen = StrDataFindTafzill["flag_moeen_besSadrati"].ToString();
            StrDataFindTafzill.Close();
            return StrFindMoeen;
        }

        /// <summary>
        /// Counterpart of FuncFindMoeenBestanSaleItemSaderati for the Bedeh side, reading
        /// flag_moeen_bedSadrati. Unlike FuncFindMoeenBedehSaleItem, it does not look for a default
        /// Tafzill relation first.
        /// </summary>
        public string FuncFindMoeenBedehSaleItemSaderati(string StrCodeItem, string StrCode_stock)
        {
            string StrFindMoeen = "";

            string StrSqlText = "SELECT flag_moeen_bedSadrati from product_info where ItemId='" + SqlSafe(StrCodeItem.Trim()) + "' and Code_stock='" + SqlSafe(StrCode_stock) + "'  ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindMoeen;
            }
            StrDataFindTafzill.Read();
            StrFindMoeen = StrDataFindTafzill["flag_moeen_bedSadrati"].ToString();
            StrDataFindTafzill.Close();
            return StrFindMoeen;
        }

        #region FuncFindMoeenHesabBank
        /// <summary>
        /// Returns the MOEEN code of the bank detail row whose RADIF equals the given number, or ""
        /// when there is no such row.
        /// </summary>
        public string FuncFindMoeenHesabBank(int StrRADIF)
        {
            string StrFindCodeMoeen = "";

            // The integer is written inside quotes, so the server compares RADIF against a string
            // literal. With RADIF 12 the condition reads RADIF='12'.
            string StrSqlfindMoeen = "SELECT MOEEN from CashTbl_Bank_Detail where RADIF='" + StrRADIF.ToString() + "'   ";
            BLLMelveto.DAL.DAL Obll08 = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindMoeen = Obll08.ExecuteReader(StrSqlfindMoeen);
            if (StrDataFindMoeen.HasRows == false)
            {
                StrDataFindMoeen.Close();

                return StrFindCodeMoeen;
            }
            StrDataFindMoeen.Read();
            StrFindCodeMoeen = StrDataFindMoeen["MOEEN"].ToString();
            StrDataFindMoeen.Close();
            return StrFindCodeMoeen;
        }
        #endregion
        #region FuncFindMoeenEntezamiHesabBank
        /// <summary>
        /// Same lookup by RADIF as FuncFindMoeenHesabBank, but returns the MoeenEntezami column of
        /// the bank detail row.
        /// </summary>
        public string FuncFindMoeenEntezamiHesabBank(int StrRADIF)
        {
            string StrFindCodeMoeenEntezami = "";

            string StrSqlfindMoeen = "SELECT MoeenEntezami from CashTbl_Bank_Detail where RADIF='" + StrRADIF.ToString() + "'   ";
            BLLMelveto.DAL.DAL Obll08 = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindMoeen = Obll08.ExecuteReader(StrSqlfindMoeen);
            if (StrDataFindMoeen.HasRows == false)
            {
                StrDataFindMoeen.Close();

                return StrFindCodeMoeenEntezami;
            }
            StrDataFindMoeen.Read();
            StrFindCodeMoeenEntezami = StrDataFindMoeen["MoeenEntezami"].ToString();
            StrDataFindMoeen.Close();
            return StrFindCodeMoeenEntezami;
        }
        #endregion

        #region FuncFindTafzillHesabBank
        /// <summary>
        /// Same RADIF lookup again, returning the TAFZILL column. Together with the two methods
        /// above, it lets a caller assemble the full account path of a bank row with three round
        /// trips.
        /// </summary>
        public string FuncFindTafzillHesabBank(int StrRADIF)
        {
            string StrFindCodeTafzill = "";

            string StrSqlfindMoeen = "SELECT TAFZILL from CashTbl_Bank_Detail where RADIF='" + StrRADIF.ToString() + "'   ";
            BLLMelveto.DAL.DAL Obll08 = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindMoeen = Obll08.ExecuteReader(StrSqlfindMoeen);
            if (StrDataFindMoeen.HasRows == false)
            {
                StrDataFindMoeen.Close();

                return StrFindCodeTafzill;
            }
            StrDataFindMoeen.Read();
            StrFindCodeTafzill = StrDataFindMoeen["TAFZILL"].ToString();
            StrDataFindMoeen.Close();
            return StrFindCodeTafzill;
        }
        #endregion

        /// <summary>
        /// Looks up the description text of a Tafzill code in tafzzil_hesab, matching on
        /// flag_tafzzil, and returns "" for an unknown code. The code is trimmed first.
        /// </summary>
        public string FuncFindDesTafzil(String StrCodeTafzill)
        {
            string StrFindTafzill = "";

            string StrSqlText = "SELECT des_tafzzil from tafzzil_hesab where flag_tafzzil='" + SqlSafe(StrCodeTafzill.Trim()) + "'   ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindTafzill;
            }
            StrDataFindTafzill.Read();
            StrFindTafzill = StrDataFindTafzill["des_tafzzil"].ToString();
            StrDataFindTafzill.Close();
            return StrFindTafzill;


        }

        /// <summary>
        /// Description lookup for the second Tafzill level: it reads desTafzilSecond from
        /// tafzilSecond_hesab by CodeTafzilSecond. The empty-string default and first-row rule are
        /// the same as in FuncFindDesTafzil.
        /// </summary>
        public string FuncFindDesTafzil2(String StrCodeTafzill)
        {
            string StrFindTafzill = "";

            string StrSqlText = "SELECT desTafzilSecond from tafzilSecond_hesab where CodeTafzilSecond='" + SqlSafe(StrCodeTafzill.Trim()) + "'   ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindTafzill;
            }
            StrDataFindTafzill.Read();
            StrFindTafzill = StrDataFindTafzill["desTafzilSecond"].ToString();
            StrDataFindTafzill.Close();
            return StrFindTafzill;


        }

        /// <summary>
        /// Description lookup for the third Tafzill level, reading desTafzilThree from
        /// tafzilThree_hesab by CodeTafzilThree.
        /// </summary>
        public string FuncFindDesTafzil3(String StrCodeTafzill)
        {
            string StrFindTafzill = "";

            string StrSqlText = "SELECT desTafzilThree from tafzilThree_hesab where CodeTafzilThree='" + SqlSafe(StrCodeTafzill.Trim()) + "'   ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindTafzill;
            }
            StrDataFindTafzill.Read();
            StrFindTafzill = StrDataFindTafzill["desTafzilThree"].ToString();
            StrDataFindTafzill.Close();
            return StrFindTafzill;


        }

        /// <summary>
        /// Returns des_moeen for a Moeen code from moeen_hesab, or "" when the code is not defined.
        /// </summary>
        public string FuncFindDesMoeen(String StrCodeMoeen)
        {
            string StrFindMoeen = "";

            string StrSqlText = "SELECT des_moeen from moeen_hesab where flag_moeen='" + SqlSafe(StrCodeMoeen.Trim()) + "'   ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindMoeen;
            }
            StrDataFindTafzill.Read();
            StrFindMoeen = StrDataFindTafzill["des_moeen"].ToString();
            StrDataFindTafzill.Close();
            return StrFindMoeen;


        }

        /// <summary>
        /// Returns des_kol for a Kol code from kol_hesab. This completes the description lookups
        /// for Kol, Moeen and the three Tafzill levels.
        /// </summary>
        public string FuncFindDesKol(String StrCodeKol)
        {
            string StrFindKol = "";

            string StrSqlText = "SELECT des_kol from kol_hesab where flag_kol='" + SqlSafe(StrCodeKol.Trim()) + "'   ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindKol;
            }
            StrDataFindTafzill.Read();
            StrFindKol = StrDataFindTafzill["des_kol"].ToString();
            StrDataFindTafzill.Close();
            return StrFindKol;


        }
        #region FuncFindSeriallSanadToAccFirstOk

        /// <summary>
        /// Reports whether the document header with this serial number and execution date may be
        /// edited. It returns true when no header row exists yet, or when flag_edit reads as "1".
        /// Any other stored value returns false.
        /// </summary>
        public Boolean FuncFindSeriallSanadToAccFirstOk(int ValSerialNo , string StrDateSysExe)
        {
            Boolean FlagEdit = false;

            string StrSqlSelectSanadAccFirst;
            StrSqlSelectSanadAccFirst = "SELECT flag_edit from t_sanad_m  WHERE serial_no_m ='" + ValSerialNo.ToString () + "' and DateSysExe='" + SqlSafe(StrDateSysExe) + "' ";
            BLLMelveto.DAL.DAL OBLLMelvetoSelectSanad = new BLLMelveto.DAL.DAL();
            SqlDataReader DataSanadAccFirst = OBLLMelvetoSelectSanad.ExecuteReader(StrSqlSelectSanadAccFirst);
            // A missing header counts as editable, so a document that has not been saved yet can
            // still be entered.
            if (DataSanadAccFirst.HasRows == false)
            {
                DataSanadAccFirst.Close();
                FlagEdit = true;
                return FlagEdit;
            }
            DataSanadAccFirst.Read();
            // The comparison is on the column's string form. Only the exact text "1" allows
            // editing; a null or any other value falls through to false.
            if (DataSanadAccFirst["flag_edit"].ToString() == "1")
            {
                FlagEdit = true;
                DataSanadAccFirst.Close();
                return FlagEdit;
            }
            FlagEdit = false;
            DataSanadAccFirst.Close();
            return FlagEdit;

        }


        #endregion
        #region FuncFindTafzillStock
        /// <summary>
        /// Returns the CodeTafzill assigned to a stock in InvTbl_Info_Stock, or "" when the stock
        /// code is unknown. The stock code is passed as given, without trimming.
        /// </summary>
        public string FuncFindTafzillStock(string StrCodeStock)
        {
            string StrCodeTafzillStock = "";
            string StrSqlfindStock = "SELECT CodeTafzill from InvTbl_Info_Stock where CODE_STOCK='" + SqlSafe(StrCodeStock) + "'   ";
            BLLMelveto.DAL.DAL Obll08 = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindStock = Obll08.ExecuteReader(StrSqlfindStock);
            if (StrDataFindStock.HasRows == false)
            {
                StrDataFindStock.Close();
                StrCodeTafzillStock = "";
                return StrCodeTafzillStock;
            }
            StrDataFindStock.Read();
            StrCodeTafzillStock = StrDataFindStock["CodeTafzill"].ToString();
            StrDataFindStock.Close();
            return StrCodeTafzillStock;
        }
        #endregion
        #region FuncFindRemaindItem
        /// <summary>
        /// Computes the on-hand quantity of one item in one stock up to a date. It is the sum of
        /// Tbl_Cardex.QTY1 over incoming rows (FlagDocument=1) minus the sum over outgoing rows
        /// (FlagDocument=0). Only rows with datesave at or before the date, DateSysExe equal to the
        /// global execution date and FlagEbtall=0 count. It returns 0 when the item/stock pair has
        /// no product_info row.
        /// </summary>
        public decimal FuncFindRemaindItem(string StrCodeStock, string StrItemId, string StrDate)
        {
            decimal decStockAlive;
            decStockAlive = 0;

            // Each half is wrapped in ISNULL(...,0), so a side with no Cardex rows contributes
            // zero and SUM_ITEM is never null. For example, receipts of 30 and 20 and one issue of
            // 15 give 50 - 15 = 35. No issues at all gives 50 - 0 = 50. The COLLATE clauses force
            // both sides of the ItemId and Code_Stock joins to the same Arabic-script collation,
            // so the string comparisons do not fail on mixed collations.
            string StrSqlFindItemQty1 = "SELECT     ItemId, ISNULL((SELECT  SUM(Tbl_Cardex.QTY1)FROM Tbl_Cardex WHERE Tbl_Cardex.ItemId COLLATE SQL_Latin1_General_CP1256_CI_AS= product_info.ItemId COLLATE SQL_Latin1_General_CP1256_CI_AS and Tbl_Cardex.Code_Stock COLLATE SQL_Latin1_General_CP1256_CI_AS= product_info.Code_Stock COLLATE SQL_Latin1_General_CP1256_CI_AS AND Tbl_Cardex.FlagDocument = 1 and datesave<= '" + SqlSafe(StrDate) + "' and ITEMID = '" + SqlSafe(StrItemId) + "' and code_stock='" + SqlSafe(StrCodeStock) + "'  and DateSysExe='" + GlobalParameter.GlobalDateExe + "' AND FlagEbtall=0 ), 0) - ISNULL((SELECT  SUM(Tbl_Cardex.QTY1)FROM Tbl_Cardex WHERE Tbl_Cardex.ItemId COLLATE SQL_Latin1_General_CP1256_CI_AS = product_info.ItemId COLLATE SQL_Latin1_General_CP1256_CI_AS AND Tbl_Cardex.FlagDocument = 0 and Tbl_Cardex.FlagEbtall=0 and datesave<= '" + SqlSafe(StrDate) + "' and ITEMID = '" + SqlSafe(StrItemId) + "' and code_stock='" + SqlSafe(StrCodeStock) + "'  and DateSysExe='" + GlobalParameter.GlobalDateExe + "'  AND FlagEbtall=0 ), 0) AS SUM_ITEM " +
" From dbo.product_info   where itemid = '" + SqlSafe(StrItemId) + "' and code_stock='" + SqlSafe(StrCodeStock) + "'  ";

        
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataQty1 = OBLLMelveto.ExecuteReader(StrSqlFindItemQty1);
            // The outer query selects from product_info filtered by item and stock. No row
            // therefore means the item is not defined in that stock, and the method answers 0
            // rather than reading.
            if (StrDataQty1.HasRows == false)
            {
                StrDataQty1.Close();
                decStockAlive = 0;
                StrDataQty1.Dispose();
                return decStockAlive;
            }
            else
            {
                StrDataQty1.Read();
                // SUM_ITEM is never null because of the ISNULL wrappers, so Convert.ToDecimal does
                // not receive DBNull here. A negative result means more was issued than received
                // up to the date.
                decStockAlive = Convert.ToDecimal(StrDataQty1["SUM_ITEM"]);
                StrDataQty1.Close();
                StrDataQty1.Dispose();
                return decStockAlive;

            }

        }
        #endregion
        /// <summary>
        /// Variant of FuncFindRemaindItem with two differences. Cancelled rows (FlagEbtall) are not
        /// excluded, and the outer product_info query is filtered by item only.
        /// </summary>
        public decimal FuncFindRemaindItemMelvetoB(string StrCodeStock, string StrItemId, string StrDate)
        {
            decimal decStockAlive;
            decStockAlive = 0;

            // The inner sums still filter on code_stock, so the quantity is per stock. The outer
            // query, however, may return one row for each stock that holds the item; each such row
            // carries the same SUM_ITEM, and only the first is read.
            string StrSqlFindItemQty1 = "SELECT     ItemId, ISNULL((SELECT  SUM(Tbl_Cardex.QTY1)FROM Tbl_Cardex WHERE Tbl_Cardex.ItemId COLLATE SQL_Latin1_General_CP1256_CI_AS= product_info.ItemId COLLATE SQL_Latin1_General_CP1256_CI_AS AND Tbl_Cardex.FlagDocument = 1 and datesave<= '" + SqlSafe(StrDate) + "' and ITEMID = '" + SqlSafe(StrItemId) + "' and code_stock='" + SqlSafe(StrCodeStock) + "'  and DateSysExe='" + GlobalParameter.GlobalDateExe + "' ), 0) - ISNULL((SELECT  SUM(Tbl_Cardex.QTY1)FROM Tbl_Cardex WHERE Tbl_Cardex.ItemId COLLATE SQL_Latin1_General_CP1256_CI_AS = product_info.ItemId COLLATE SQL_Latin1_General_CP1256_CI_AS AND Tbl_Cardex.FlagDocument = 0 and datesave<= '" + SqlSafe(StrDate) + "' and ITEMID = '" + SqlSafe(StrItemId) + "' and code_stock='" + SqlSafe(StrCodeStock) + "'  and DateSysExe='" + GlobalParameter.GlobalDateExe + "'  ), 0) AS SUM_ITEM  From dbo.product_info   where itemid = '" + SqlSafe(StrItemId) + "'   ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataQty1 = OBLLMelveto.ExecuteReader(StrSqlFindItemQty1);
            if (StrDataQty1.HasRows == false)
            {
                StrDataQty1.Close();
                decStockAlive = 0;
                StrDataQty1.Dispose();
                return decStockAlive;
            }
            else
            {
                StrDataQty1.Read();
                decStockAlive = Convert.ToDecimal(StrDataQty1["SUM_ITEM"]);
                StrDataQty1.Close();
                StrDataQty1.Dispose();
                return decStockAlive;

            }
        }
        #region FuncFindRemaindItemBronz
        /// <summary>
        /// Same in-minus-out balance as FuncFindRemaindItemMelvetoB, without the DateSysExe filter.
        /// Cardex rows from every execution year up to the date are included, and cancelled rows
        /// are not excluded.
        /// </summary>
        public decimal FuncFindRemaindItemBronz(string StrCodeStock, string StrItemId, string StrDate)
        {
            decimal decStockAlive;
            decStockAlive = 0;

           
            // Because no year filter applies, the result is a running balance across years. With
            // receipts of 100 in an earlier year and issues of 40 in the current one, the answer
            // is 60 regardless of GlobalDateExe.
            string StrSqlFindItemQty1 = "SELECT     ItemId, ISNULL((SELECT  SUM(Tbl_Cardex.QTY1)FROM Tbl_Cardex WHERE Tbl_Cardex.ItemId COLLATE SQL_Latin1_General_CP1256_CI_AS= product_info.ItemId COLLATE SQL_Latin1_General_CP1256_CI_AS AND Tbl_Cardex.FlagDocument = 1 and datesave<= '" + SqlSafe(StrDate) + "' and ITEMID = '" + SqlSafe(StrItemId) + "' and code_stock='" + SqlSafe(StrCodeStock) + "'   ), 0) - ISNULL((SELECT  SUM(Tbl_Cardex.QTY1)FROM Tbl_Cardex WHERE Tbl_Cardex.ItemId COLLATE SQL_Latin1_General_CP1256_CI_AS = product_info.ItemId COLLATE SQL_Latin1_General_CP1256_CI_AS AND Tbl_Cardex.FlagDocument = 0 and datesave<= '" + SqlSafe(StrDate) + "' and ITEMID = '" + SqlSafe(StrItemId) + "' and code_stock='" + SqlSafe(StrCodeStock) + "'  ), 0) AS SUM_ITEM  From dbo.product_info   where itemid = '" + SqlSafe(StrItemId) + "'   ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataQty1 = OBLLMelveto.ExecuteReader(StrSqlFindItemQty1);
            if (StrDataQty1.HasRows == false)
            {
                StrDataQty1.Close();
                decStockAlive = 0;
                StrDataQty1.Dispose();
                return decStockAlive;
            }
            else
            {
                StrDataQty1.Read();
                decStockAlive = Convert.ToDecimal(StrDataQty1["SUM_ITEM"]);
                StrDataQty1.Close();
                StrDataQty1.Dispose();
                return decStockAlive;

            }

        }
        #endregion

        /// <summary>
        /// Returns the product's Operation1_2 factor as a decimal, or 0 when the item is unknown or
        /// the column is null. All columns are selected, but only Operation1_2 is read.
        /// </summary>
        public decimal FindChangZaribItem(string strItem)
        {
            string StrFindOperation = "SELECT     * FROM product_info where ItemId='" + SqlSafe(strItem.Trim()) + "'   ";

            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataOperation = OBLLMelveto.ExecuteReader(StrFindOperation);
            if (StrDataOperation.HasRows == false)
            {
                StrDataOperation.Close();
                return 0;

            }
            else
            {
                StrDataOperation.Read();
                decimal StrOperation1_2;

                // The DBNull check comes before the conversion, because Convert.ToDecimal throws
                // on DBNull.Value.
                if (StrDataOperation["Operation1_2"] == DBNull.Value)
                    StrOperation1_2 = 0;
                else
                    StrOperation1_2 = Convert.ToDecimal(StrDataOperation["Operation1_2"]);

                StrDataOperation.Close();
                return StrOperation1_2;
            }

        }
        #region FuncMaxNumberPageIn
        /// <summary>
        /// Returns the next page number for an incoming document (FlagDocument=1) in a stock: the
        /// highest numberpage so far plus one.
        /// </summary>
        public int FuncMaxNumberPageIn(string CodeStock)
        {
            // isnull(max(...),0) turns "no incoming documents yet" into 0, so the first page
            // becomes 1. An aggregate without GROUP BY always yields exactly one row, which is why
            // the result is read without a HasRows check.
            string StringMaxNumberPageIn = "Select isnull(max(numberpage),0) as Strnumberpage from Tbl_Cardex " +
                " where code_stock='" + SqlSafe(CodeStock) + "' and FlagDocument=1 ";
            BLLMelveto.DAL.DAL Obll = new BLLMelveto.DAL.DAL();
            SqlDataReader strManMaxNpageIn = Obll.ExecuteReader(StringMaxNumberPageIn);
            // The single aggregate row is read by position, and int.Parse converts its text. A
            // maximum of 57 becomes 58.
            strManMaxNpageIn.Read();
            string StrMaxNumberPage = strManMaxNpageIn[0].ToString();
            int NewNumberPage = int.Parse(StrMaxNumberPage);
            // Wrapping the addition in Convert.ToInt32 does not change the value; the result is
            // just max plus one.
            NewNumberPage = Convert.ToInt32(NewNumberPage + 1);

            strManMaxNpageIn.Close();


            return NewNumberPage;
        }
        #endregion
        #region FuncMaxNumberPageOut
        /// <summary>
        /// Outgoing counterpart of FuncMaxNumberPageIn: it uses FlagDocument=0, so incoming and
        /// outgoing documents in the same stock are numbered independently, each starting at 1.
        /// </summary>
        public int FuncMaxNumberPageOut(string CodeStock)
        {
            string StringMaxNumberPageOut = "Select isnull(max(numberpage),0) as Strnumberpage from Tbl_Cardex " +
                "  where code_stock='" + SqlSafe(CodeStock) + "' and FlagDocument=0  ";
            BLLMelveto.DAL.DAL Obll = new BLLMelveto.DAL.DAL();
            SqlDataReader strManMaxNpageOut = Obll.ExecuteReader(StringMaxNumberPageOut);
            strManMaxNpageOut.Read();
            string StrMaxNumberPage = strManMaxNpageOut[0].ToString();
            int NewNumberPage = int.Parse(StrMaxNumberPage);
            NewNumberPage = Convert.ToInt32(NewNumberPage + 1);

            strManMaxNpageOut.Close();


            return NewNumberPage;
        }
        #endregion
        #region FuncFindFormPrintInOrOut
        /// <summary>
        /// Returns the print form file name (the NameFile column) configured for a stock and
        /// document type, or "" when none is defined. The caller decides what to do with an empty
        /// name.
        /// </summary>
        public string FuncFindFormPrintInOrOut(string CodeStock,int StrTypeDoc)
        {
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();
            string StrFindFormPrintInOrOut="";


            // The integer document type is written as a quoted literal, in the same way as the
            // RADIF lookups. Only the first matching configuration row is used.
            string StrSqlText = "select * from InvTbl_DefineInputOutputFormDesinePrint WHERE Code_Stock='" + SqlSafe(CodeStock) + "' and TypeDocument='" + StrTypeDoc.ToString() + "' ";  

                SqlDataReader StrDataFindFormPrintInOrOut = OBLLMelveto.ExecuteReader(StrSqlText);
                if (StrDataFindFormPrintInOrOut.HasRows == false)
                {
                    StrFindFormPrintInOrOut = "";
                    StrDataFindFormPrintInOrOut.Close();
                    return StrFindFormPrintInOrOut;
                }
                StrDataFindFormPrintInOrOut.Read();
                StrFindFormPrintInOrOut = StrDataFindFormPrintInOrOut["NameFile"].ToString();
                StrDataFindFormPrintInOrOut.Close();
                return StrFindFormPrintInOrOut;
           
           
        }
        #endregion

        /// <summary>
        /// Returns the Name_Item of an item as defined in one stock, or "" when the pair has no
        /// product_info row. Neither code is trimmed.
        /// </summary>
        public string FuncFindDesItemStock(string StrCodeStock,string ItemId)
        {
            string StrFindNameItem = "";

            string StrSqlText = "SELECT Name_Item from product_info where CODE_STOCK='" + SqlSafe(StrCodeStock) + "' and ItemId='" + SqlSafe(ItemId) + "'   ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindItem = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindItem.HasRows == false)
            {
                StrDataFindItem.Close();
               
                StrFindNameItem = "";
                return StrFindNameItem;
            }
            StrDataFindItem.Read();
            StrFindNameItem = StrDataFindItem["Name_Item"].ToString();
            StrDataFindItem.Close();
            return StrFindNameItem;


        }

        #region FuncFindNameCoustomer
        /// <summary>
        /// Looks up a customer's CustName in Sale_Customer by coustcode and returns "" when the
        /// code is not found.
        /// </summary>
        public string FuncFindNameCoustomer(string StrCodeCoust)
        {
            string StrFindNameCoust="";

            string StrSqlText = "SELECT CustName from Sale_Customer where coustcode='" + SqlSafe(StrCodeCoust) + "'  ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindCoust = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindCoust.HasRows == false)
            {
                StrDataFindCoust.Close();
                
                StrFindNameCoust = "";
                return StrFindNameCoust;
            }
            StrDataFindCoust.Read();
            StrFindNameCoust = StrDataFindCoust["CustName"].ToString();
            StrDataFindCoust.Close();
            return StrFindNameCoust;

           
        }

        #endregion

        #region CashControlZaribMonyArzi
        /// <summary>
        /// Returns the ValChange rate for a currency flag whose validity range Fdate..Ldate covers
        /// the given date. It returns 0 when no range matches or the rate is null, so a zero result
        /// means "no rate for that day".
        /// </summary>
        public double CashControlZaribMonyArzi(string StrDate, int StrFlagArze)
        {
            double valzaribArz;

            // The date sits between the inclusive bounds on both sides, so a range that starts or
            // ends on the given day still matches. When ranges overlap, the first row returned
            // decides the rate.
            string StrSqlzaribArz = "select * FROM CashTbl_MonyChangeArze  WHERE FlagArze='" + StrFlagArze.ToString() + "' and Fdate<='" + SqlSafe(StrDate) + "' and Ldate>='" + SqlSafe(StrDate) + "' ";
            BLLMelveto.DAL.DAL OBLL00002 = new BLLMelveto.DAL.DAL();

            SqlDataReader valzaribarzv = OBLL00002.ExecuteReader(StrSqlzaribArz);
            if (valzaribarzv.HasRows == false)
            {
                valzaribarzv.Close();
                return 0;

            }
            else
            {
                valzaribarzv.Read();

                if (valzaribarzv["ValChange"] == DBNull.Value)
                    valzaribArz = 0;
                else
                    valzaribArz = Convert.ToDouble(valzaribarzv["ValChange"]);

                valzaribarzv.Close();
                return valzaribArz;
            }
        }
        #endregion

        #region FindPersNoWithFL_Name
        /// <summary>
        /// Returns a person's name as f_name + "/" + l_name from the personal table of the payroll
        /// database, limited to the selected company. It returns "" when no row passes the filters.
        /// </summary>
        public string FindPersNoWithFL_Name(string StrPersNo)
        {
            string StrSqlTextFindPersName = "";
            string StrPersName = "";
            #region NewRow
            // GlobalFlagControlShowAllPersNo picks the filter. For value 2, a non-empty
            // GlobalFlagControlShowMhPersNo is inserted into the WHERE clause as raw condition
            // text; otherwise only rows with flag_vazeyat=5 match.
            if (GlobalParameter.GlobalFlagControlShowAllPersNo == 2)
            {
                if (GlobalParameter.GlobalFlagControlShowMhPersNo != "")
                {
                    StrSqlTextFindPersName = " SELECT  * from personal as a Where a.Pers_No='" + SqlSafe(StrPersNo.Trim()) + "'  and " + GlobalParameter.GlobalFlagControlShowMhPersNo + "  and a.code_company='" + GlobalParameter.GlobalCodeSelectCompany.ToString() + "'  ";

                }
                else
                {
                    StrSqlTextFindPersName = " SELECT  * from personal as a Where a.Pers_No='" + SqlSafe(StrPersNo.Trim()) + "'  and a.flag_vazeyat=5   and a.code_company='" + GlobalParameter.GlobalCodeSelectCompany.ToString() + "'  ";

                }


            }
            // Value 0 adds no flag_vazeyat condition, so any person of the company is found.
            if (GlobalParameter.GlobalFlagControlShowAllPersNo == 0)
            {
                StrSqlTextFindPersName = " SELECT  * from personal as a Where a.Pers_No='" + SqlSafe(StrPersNo.Trim()) + "'  and a.code_company='" + GlobalParameter.GlobalCodeSelectCompany.ToString() + "' ";

            }
            // Value 1 restricts the lookup to people with flag_vazeyat=0. The three if blocks test
            // distinct values, so at most one of them sets the query.
            if (GlobalParameter.GlobalFlagControlShowAllPersNo == 1)
            {
                StrSqlTextFindPersName = " SELECT  * from personal as a Where a.Pers_No='" + SqlSafe(StrPersNo.Trim()) + "' and a.flag_vazeyat=0  and a.code_company='" + GlobalParameter.GlobalCodeSelectCompany.ToString() + "'  ";

            }
            #endregion
           
            BLLMelveto.DAL.DALNextDataBase OBindingDataTableDataSent; ;
            OBindingDataTableDataSent = new BLLMelveto.DAL.DALNextDataBase();

            // The query runs against GlobalParameter.StrConnctionStringPayroll through
            // DALNextDataBase, not against the main database used by the stock and accounting
            // lookups.
            SqlDataReader StrDataFindPersName = OBindingDataTableDataSent.ExecuteReader(StrSqlTextFindPersName, GlobalParameter.StrConnctionStringPayroll);
            if (StrDataFindPersName.HasRows == false)
            {
                StrDataFindPersName.Close();
               
                StrPersName = "";
                return StrPersName;
            }
            StrDataFindPersName.Read();
            // The two parts are joined with a slash. An empty first or last name still leaves the
            // slash, as in "/Smith".
            StrPersName = StrDataFindPersName["f_name"].ToString() + "/" + StrDataFindPersName["l_name"].ToString();
            StrDataFindPersName.Close();
            return StrPersName;

           
        }
        #endregion
        #region FindPersNoWithFL_NameNoSlash
        /// <summary>
        /// Identical filter selection and payroll query as FindPersNoWithFL_Name. Only the
        /// separator between first and last name differs.
        /// </summary>
        public string FindPersNoWithFL_NameNoSlash(string StrPersNo)
        {
            string StrSqlTextFindPersName = "";
            string StrPersName = "";
            #region NewRow
            if (GlobalParameter.GlobalFlagControlShowAllPersNo == 2)
            {
                if (GlobalParameter.GlobalFlagControlShowMhPersNo != "")
                {
                    StrSqlTextFindPersName = " SELECT  * from personal as a Where a.Pers_No='" + SqlSafe(StrPersNo.Trim()) + "'  and " + GlobalParameter.GlobalFlagControlShowMhPersNo + "  and a.code_company='" + GlobalParameter.GlobalCodeSelectCompany.ToString() + "'  ";

                }
                else
                {
                    StrSqlTextFindPersName = " SELECT  * from personal as a Where a.Pers_No='" + SqlSafe(StrPersNo.Trim()) + "'  and a.flag_vazeyat=5   and a.code_company='" + GlobalParameter.GlobalCodeSelectCompany.ToString() + "'  ";

                }


            }
            if (GlobalParameter.GlobalFlagControlShowAllPersNo == 0)
            {
                StrSqlTextFindPersName = " SELECT  * from personal as a Where a.Pers_No='" + SqlSafe(StrPersNo.Trim()) + "'  and a.code_company='" + GlobalParameter.GlobalCodeSelectCompany.ToString() + "' ";

            }
            if (GlobalParameter.GlobalFlagControlShowAllPersNo == 1)
            {
                StrSqlTextFindPersName = " SELECT  * from personal as a Where a.Pers_No='" + SqlSafe(StrPersNo.Trim()) + "' and a.flag_vazeyat=0  and a.code_company='" + GlobalParameter.GlobalCodeSelectCompany.ToString() + "'  ";

            }

            #endregion

            BLLMelveto.DAL.DALNextDataBase OBindingDataTableDataSent; ;
            OBindingDataTableDataSent = new BLLMelveto.DAL.DALNextDataBase();

            SqlDataReader StrDataFindPersName = OBindingDataTableDataSent.ExecuteReader(StrSqlTextFindPersName, GlobalParameter.StrConnctionStringPayroll);
            if (StrDataFindPersName.HasRows == false)
            {
                StrDataFindPersName.Close();

                StrPersName = "";
                return StrPersName;
            }
            StrDataFindPersName.Read();
            // A single space joins the names here, so the result can be shown directly as a full
            // name.
            StrPersName = StrDataFindPersName["f_name"].ToString() + " " + StrDataFindPersName["l_name"].ToString();
            StrDataFindPersName.Close();
            return StrPersName;


        }
        #endregion
        #region FuncFindNumberHesabParameterSalary
        /// <summary>
        /// Returns the CODE_MOEEN linked to a payroll parameter in INFO_PARAMETER_BASE, read from
        /// the payroll database. It returns "" when the parameter code is unknown.
        /// </summary>
        public string FuncFindNumberHesabParameterSalary(string StrCodeParaMeter)
        {
            string StrSqlTextFindPersName = "";
            string StrHesabwageEmployed = "";
            StrSqlTextFindPersName = " SELECT  CODE_MOEEN from INFO_PARAMETER_BASE  where CODE_PARAMETR='" + SqlSafe(StrCodeParaMeter) + "' ";
           
            BLLMelveto.DAL.DALNextDataBase OBindingDataTableDataSent; ;
            OBindingDataTableDataSent = new BLLMelveto.DAL.DALNextDataBase();

            SqlDataReader StrDataHesabCode_Moeen = OBindingDataTableDataSent.ExecuteReader(StrSqlTextFindPersName, GlobalParameter.StrConnctionStringPayroll);
            if (StrDataHesabCode_Moeen.HasRows == false)
            {
                StrDataHesabCode_Moeen.Close();

                StrHesabwageEmployed = "";
                return StrHesabwageEmployed;
            }
            StrDataHesabCode_Moeen.Read();
            StrHesabwageEmployed = StrDataHesabCode_Moeen["CODE_MOEEN"].ToString();
            StrDataHesabCode_Moeen.Close();
            return StrHesabwageEmployed;


        }
        #endregion
        #region findactualday

        /// <summary>
        /// Sums the F_DAY values for one person and execution period over parameter codes 1 and
        /// 610, and returns the total as an int.
        /// </summary>
        public int FindKarkardPersMonth(string StrPersNo, string StrDateExe)
        {
            string StrSqlTextFindPersName = "";
            int StrActualWorkDay=0;


            // SUM without GROUP BY always returns one row, even when nothing matches. In that case
            // the value is null, which is why the DBNull check below matters more than the HasRows
            // check.
            StrSqlTextFindPersName = " SELECT sum(F_DAY) as F_DAY  FROM TbL_Karkard  where (code_parameter=1 or code_parameter=610) and pers_no ='" + SqlSafe(StrPersNo) + "'  and date_exe ='" + SqlSafe(StrDateExe) + "'  ";

            BLLMelveto.DAL.DALNextDataBase OBindingDataTableDataSent; ;
            OBindingDataTableDataSent = new BLLMelveto.DAL.DALNextDataBase();

            SqlDataReader StrDataFindPersName = OBindingDataTableDataSent.ExecuteReader(StrSqlTextFindPersName, GlobalParameter.StrConnctionStringPayroll);
            if (StrDataFindPersName.HasRows == false)
            {
                StrDataFindPersName.Close();

                StrActualWorkDay = 0;
                return StrActualWorkDay;
            }
            StrDataFindPersName.Read();
            // A null sum means there are no matching rows, and it maps to 0 days.
            if (StrDataFindPersName["F_DAY"] == DBNull.Value)
            {
                StrActualWorkDay = 0;
            }
            else
            {
                // The total goes through Convert.ToInt16, so a fractional F_DAY sum is rounded to
                // the nearest whole number, with halves going to the even neighbour (for example
                // 22.5 becomes 22).
                StrActualWorkDay = Convert.ToInt16(StrDataFindPersName["F_DAY"]);
            }
            StrDataFindPersName.Close();
            return StrActualWorkDay;


        }
        #endregion
        #region findFixMony
        /// <summary>
        /// Returns, as a long, the sum of OTHERS_CHANGE.addition for one person and period. Only
        /// parameters flagged FLAG_MOSTAMAR=0, FLAG_MAZAYA=1 and FLAG_COMPUT=0 count. It returns 0
        /// when none match.
        /// </summary>
        public long FindFixMonyPersMonth(string StrPersNo, string StrDateExe)
        {
            string StrSqlTextFindPersName = "";
            long StrValFix = 0;

            // The WHERE clause fixes all three flags and the person, so grouping by them yields at
            // most one row. No matching rows means no row at all, which HasRows turns into 0.
            StrSqlTextFindPersName = "  SELECT     SUM(dbo.OTHERS_CHANGE.addition) AS addition, dbo.OTHERS_CHANGE.pers_no, dbo.INFO_PARAMETER_BASE.FLAG_COMPUT, " +
                       " dbo.INFO_PARAMETER_BASE.FLAG_MOSTAMAR , dbo.INFO_PARAMETER_BASE.FLAG_MAZAYA " +
                        " FROM         dbo.INFO_PARAMETER_BASE INNER JOIN " +
                       " dbo.OTHERS_CHANGE ON dbo.INFO_PARAMETER_BASE.CODE_PARAMETR = dbo.OTHERS_CHANGE.code_parametr  " +
                        " WHERE     (dbo.INFO_PARAMETER_BASE.FLAG_MOSTAMAR = 0) AND (dbo.INFO_PARAMETER_BASE.FLAG_MAZAYA = 1) AND " +
                       " (dbo.INFO_PARAMETER_BASE.FLAG_COMPUT = 0) AND (date_exe ='" + SqlSafe(StrDateExe) + "' ) and pers_no ='" + SqlSafe(StrPersNo) + "'    " +
                         " GROUP BY dbo.OTHERS_CHANGE.pers_no, dbo.INFO_PARAMETER_BASE.FLAG_COMPUT, " +
                       " dbo.INFO_PARAMETER_BASE.FLAG_MOSTAMAR , dbo.INFO_PARAMETER_BASE.FLAG_MAZAYA  ";

            BLLMelveto.DAL.DALNextDataBase OBindingDataTableDataSent; ;
            OBindingDataTableDataSent = new BLLMelveto.DAL.DALNextDataBase();

            SqlDataReader StrDataFindPersName = OBindingDataTableDataSent.ExecuteReader(StrSqlTextFindPersName, GlobalParameter.StrConnctionStringPayroll);
            if (StrDataFindPersName.HasRows == false)
            {
                StrDataFindPersName.Close();

                StrValFix = 0;
                return StrValFix;
            }
            StrDataFindPersName.Read();
            // The addition column can only come from a group that has rows, so it is read without
            // a DBNull check. Convert.ToInt64 rounds any fractional sum to a whole number.
            StrValFix = Convert.ToInt64(StrDataFindPersName["addition"]);
           
            StrDataFindPersName.Close();
            return StrValFix;


        }
        #endregion
        #region FindKindEstekhdanForMathDayBazkharid
        /// <summary>
        /// Returns day_save_bazkhareid for an employment kind code from the payroll database, or 0
        /// when the kind is not defined.
        /// </summary>
        public int FindKindEstekhdanForMathDayBazkharid(int StrKindEstekhdam)
        {
            string StrSqlTextFindKindEsteghdam = "";
            int StrDayKindEstekhdam = 0;


            // The kind code is an int and is written without quotes, so the comparison on
            // flag_kind_estekhdam is numeric.
            StrSqlTextFindKindEsteghdam = " select day_save_bazkhareid from Tbl_Kind_Estekhdam where flag_kind_estekhdam=" + StrKindEstekhdam.ToString() + "  ";

            BLLMelveto.DAL.DALNextDataBase OBindingDataTableDataSent; ;
            OBindingDataTableDataSent = new BLLMelveto.DAL.DALNextDataBase();

            SqlDataReader StrDataFindPersName = OBindingDataTableDataSent.ExecuteReader(StrSqlTextFindKindEsteghdam, GlobalParameter.StrConnctionStringPayroll);
            if (StrDataFindPersName.HasRows == false)
            {
                StrDataFindPersName.Close();

                StrDayKindEstekhdam = 0;
                return StrDayKindEstekhdam;
            }
            StrDataFindPersName.Read();
            StrDayKindEstekhdam = Convert.ToInt16(StrDataFindPersName["day_save_bazkhareid"]);
            StrDataFindPersName.Close();
            return StrDayKindEstekhdam;


        }
        #endregion
        #region FuncFindCycleDatePriodMathSanati

        /// <summary>
        /// Returns the FDate and LDate of a cycle row joined with no separator, or "" when the
        /// RadifCycle is unknown.
        /// </summary>
        public string FuncFindCycleDatePriodMathSanati(int  StrCodeCycle)
        {
            string StrFindCycleMath = "";

            string StrSqlfindDate = "SELECT FDate,LDate from AccManagerTbl_DefileCycleMath where RadifCycle='" + StrCodeCycle.ToString() + "'   ";
            BLLMelveto.DAL.DAL Obll = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindDate = Obll.ExecuteReader(StrSqlfindDate);
            if (StrDataFindDate.HasRows == false)
            {
                StrDataFindDate.Close();

                return StrFindCycleMath;
            }
            StrDataFindDate.Read();
            // Because the two dates are simply joined, a caller has to know each part's length to
            // split them. Two ten-character values, for example, give a twenty-character string
            // whose first ten characters are FDate.
            StrFindCycleMath = StrDataFindDate["FDate"].ToString() + StrDataFindDate["LDate"].ToString();
            StrDataFindDate.Close();
            return StrFindCycleMath;
        }


        #endregion

        #region FuncControlAnbarGardani
        /// <summary>
        /// Returns true when the stock exists and has FlagAnbarGardani=1. A missing stock and an
        /// unset flag both give false.
        /// </summary>
        public bool FuncControlAnbarGardani( string  StrCodeStock)
        {
            bool valAnbarg;

            string StrSqlfind = "select * FROM InvTbl_Info_Stock where CODE_STOCK ='" + SqlSafe(StrCodeStock) + "' and FlagAnbarGardani=1 ";
            BLLMelveto.DAL.DAL Obll = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDatafind = Obll.ExecuteReader(StrSqlfind);
            if (StrDatafind.HasRows == false)
            {
                StrDatafind.Close();
                valAnbarg = false;
                return valAnbarg;
            }
            else
            {
                StrDatafind.Close();
                valAnbarg = true;
                return valAnbarg;
            }
        }
        #endregion

        #region FuncControlBehengamResani
        /// <summary>
        /// Returns true when the stock has any active Cardex row (FlagEbtall=0) dated on or after
        /// the given date with FlagUpdate greater than 1. Only the presence of rows matters;
        /// nothing is read.
        /// </summary>
        public bool FuncControlBehengamResani(string StrCodeStock, string StrDate)
        {
            bool valBehengam;
                
            // DateSave is compared with >=, so rows dated on the given day itself count.
            string StrSqlfind = "select * FROM Tbl_Cardex where CODE_STOCK ='" + SqlSafe(StrCodeStock) + "' and DateSave >='" + SqlSafe(StrDate) + "' and FlagUpdate>1 and FlagEbtall=0 ";
            BLLMelveto.DAL.DAL Obll = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDatafind = Obll.ExecuteReader(StrSqlfind);
            if (StrDatafind.HasRows == false)
            {
                StrDatafind.Close();
                valBehengam = false;
                return valBehengam;
            }
            else
            {
                StrDatafind.Close();
                valBehengam = true;
                return valBehengam;
            }
     }
        #endregion

        #region FuncControlSaveDate
        /// <summary>
        /// Returns true when the stock already has a Cardex row of the given document direction
        /// dated strictly after the given date. Callers can use this to detect a date that falls
        /// before later documents.
        /// </summary>
        public bool FuncControlSaveDate(string StrCodeStock, string StrDate, int StrFlagDocument)
        {
            bool ValControlChange;

            // The strict > means a row on the same day does not count, unlike the >= used in
            // FuncControlBehengamResani. FlagDocument is passed as an int written inside quotes.
            string StrSqlfind = "select * FROM Tbl_Cardex where CODE_STOCK ='" + SqlSafe(StrCodeStock) + "' and DateSave >'" + SqlSafe(StrDate) + "' and FlagDocument='" + StrFlagDocument.ToString() + "' ";
            BLLMelveto.DAL.DAL Obll = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDatafind = Obll.ExecuteReader(StrSqlfind);
            if (StrDatafind.HasRows == false)
            {
                StrDatafind.Close();
                ValControlChange = false;
                return ValControlChange;
            }
            else
            {
                StrDatafind.Close();
                ValControlChange = true;
                return ValControlChange;
            }
        }
        #endregion
        #region FuncFindMoeenGroupZakherehAnbashtGanj
        /// <summary>
        /// Returns CodeMoeenEsAnbasht for a Ganj group. Both an unknown group and a null column
        /// come back as "".
        /// </summary>
        public string FuncFindMoeenGroupZakherehAnbashtGanj(int StrCodeGroupGanj)
        {
            string StrSqlTextFindhesabMoeenGanjAnbasht = "";
            string StrHesabNumberMoeenEsAnbasht = "";
            StrSqlTextFindhesabMoeenGanjAnbasht = " SELECT  CodeMoeenEsAnbasht from GanjTbl_group_ganj  where flag_group='" + StrCodeGroupGanj.ToString() + "' ";

            BLLMelveto.DAL.DAL OBindingDataTableDataSent; ;
            OBindingDataTableDataSent = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataHesabMoeenGanjAnbasht = OBindingDataTableDataSent.ExecuteReader(StrSqlTextFindhesabMoeenGanjAnbasht);
            if (StrDataHesabMoeenGanjAnbasht.HasRows == false)
            {
                StrDataHesabMoeenGanjAnbasht.Close();

                StrHesabNumberMoeenEsAnbasht = "";
                return StrHesabNumberMoeenEsAnbasht;
            }
            StrDataHesabMoeenGanjAnbasht.Read();
            // The explicit DBNull test makes the null case return "" on purpose, instead of
            // relying on what ToString returns for a database null.
            if (StrDataHesabMoeenGanjAnbasht["CodeMoeenEsAnbasht"] == DBNull.Value)
            {
                StrHesabNumberMoeenEsAnbasht = "";
            }
            else
            {
                StrHesabNumberMoeenEsAnbasht = StrDataHesabMoeenGanjAnbasht["CodeMoeenEsAnbasht"].ToString();
            }
            StrDataHesabMoeenGanjAnbasht.Close();
            return StrHesabNumberMoeenEsAnbasht;
        }

        #endregion
        #region FuncFindMoeenGroupHazenehEstehlakGanj
        /// <summary>
        /// Same group lookup as FuncFindMoeenGroupZakherehAnbashtGanj, returning the CodeMoeenHazEs
        /// column with the same "" for a missing group or a null value.
        /// </summary>
        public string FuncFindMoeenGroupHazenehEstehlakGanj(int StrCodeGroupGanj)
        {
            string StrSqlTextFindhesabMoeenGanjHazenehEsetehlak = "";
            string StrHesabNumberMoeenHazEs = "";
            StrSqlTextFindhesabMoeenGanjHazenehEsetehlak = " SELECT  CodeMoeenHazEs from GanjTbl_group_ganj  where flag_group='" + StrCodeGroupGanj.ToString() + "' ";

            BLLMelveto.DAL.DAL OBindingDataTableDataSent; ;
            OBindingDataTableDataSent = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataHesabMoeenGanjHazenehEsetehlak = OBindingDataTableDataSent.ExecuteReader(StrSqlTextFindhesabMoeenGanjHazenehEsetehlak);
            if (StrDataHesabMoeenGanjHazenehEsetehlak.HasRows == false)
            {
                StrDataHesabMoeenGanjHazenehEsetehlak.Close();

                StrHesabNumberMoeenHazEs = "";
                return StrHesabNumberMoeenHazEs;
            }
            StrDataHesabMoeenGanjHazenehEsetehlak.Read();
            if (StrDataHesabMoeenGanjHazenehEsetehlak["CodeMoeenHazEs"] == DBNull.Value)
            {
                StrHesabNumberMoeenHazEs = "";
            }
            else
            {
                StrHesabNumberMoeenHazEs = StrDataHesabMoeenGanjHazenehEsetehlak["CodeMoeenHazEs"].ToString();
            }
            StrDataHesabMoeenGanjHazenehEsetehlak.Close();
            return StrHesabNumberMoeenHazEs;
        }

        #endregion

        #region FuncFindMoeenfinishMonySaleItem
        /// <summary>
        /// Returns product_info.CodeMoeenFineshItemBed for an item, matched on the trimmed ItemId
        /// only. When the item exists under several stocks, the first row returned decides.
        /// </summary>
        public string FuncFindMoeenfinishMonySaleItem(string StrCodeItem)
        {
            string StrFindMoeen = "";

            string StrSqlText = "SELECT CodeMoeenFineshItemBed from product_info where ItemId='" + SqlSafe(StrCodeItem.Trim()) + "'   ";
            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataFindTafzill = OBLLMelveto.ExecuteReader(StrSqlText);
            if (StrDataFindTafzill.HasRows == false)
            {
                StrDataFindTafzill.Close();

                return StrFindMoeen;
            }
            StrDataFindTafzill.Read();
            StrFindMoeen = StrDataFindTafzill["CodeMoeenFineshItemBed"].ToString();
            StrDataFindTafzill.Close();
            return StrFindMoeen;

           
       }
        #endregion
        #region FindCodeMoeenStock
        /// <summary>
        /// Returns the CodeMoeen of a stock. Unlike the other lookups, it shows a message box to
        /// the user when the stock is missing or has no Moeen code, and returns "" in both cases.
        /// </summary>
        public string FindCodeMoeenStock(string StrCodeStock)
        {
            string StrFindCodeMoen="";

            // An empty code, or the text that DataRowView.ToString yields, returns "" at once
            // without a query or a message. This covers the case where a bound list's row object
            // is passed in place of a stock code.
            if (StrCodeStock.Trim() == "" || StrCodeStock.Trim() == "System.Data.DataRowView")
                return "";
            
            string StrSqlFindCodeMoen = "SELECT CodeMoeen FROM InvTbl_Info_Stock  where  CODE_STOCK='" + SqlSafe(StrCodeStock) + "' ";

            BLLMelveto.DAL.DAL OBLLMelveto = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataCodeMoenStock = OBLLMelveto.ExecuteReader(StrSqlFindCodeMoen);
            // An unknown stock code shows the first warning and returns "", so callers should stop
            // on an empty result rather than warn again.
            if (StrDataCodeMoenStock.HasRows == false)
            {
                MessageBox.Show("انبار مورد نظر پیدا نشد");
                StrDataCodeMoenStock.Close();
              
                return "";
            }
            StrDataCodeMoenStock.Read();
            // A null CodeMoeen becomes "" here, so the next check handles null, empty and blank
            // codes the same way.
            if (StrDataCodeMoenStock["CodeMoeen"] == DBNull.Value)
            {
                StrFindCodeMoen = "";
            }
            else
            {
                StrFindCodeMoen = StrDataCodeMoenStock["CodeMoeen"].ToString();
            }

            // A stock row with no Moeen code shows the second warning. The reader is closed before
            // returning on this path too.
            if (StrFindCodeMoen.Trim() == "")
            {
                MessageBox.Show("تعریف حسابهای معین  برای این انبار ثبت نشده امکان ادامه نمی باشد");
                StrDataCodeMoenStock.Close();
                return "";
            }

            StrDataCodeMoenStock.Close();
            return StrFindCodeMoen;
        }
        #endregion
        #region FuncAverageMony
        /// <summary>
        /// Returns the weighted average incoming unit cost of an item in a stock up to a date: the
        /// total of MonyFixTotalItem divided by the total QTY1 over receipts of the current
        /// execution year. For 1,000,000 over 40 units the result is 25,000.
        /// </summary>
        public double FuncAverageMony(string StrCodeStock, string StrItemId, string StrDate)
        {
            double StrAverageMony = 0;

            BLLMelveto.DAL.DAL Obll08 = new BLLMelveto.DAL.DAL();
            // NULLIF turns a zero quantity total into null, so the division yields null instead of
            // a divide-by-zero error. Null is then read as 0 below.
            string StrSqlfind = "" +
                "  SELECT sum(MonyFixTotalItem)/NULLIF(sum(qty1),0) as TotalPrice1   FROM Tbl_Cardex " +
                "   where FlagDocument=1 and code_stock='" + SqlSafe(StrCodeStock) + "' and itemid='" + SqlSafe(StrItemId) + "' and DateSysExe='" + GlobalParameter.GlobalDateExe + "' and datesave<='" + SqlSafe(StrDate) + "' ";

            SqlDataReader StrDataFind2 = Obll08.ExecuteReader(StrSqlfind);
            if (StrDataFind2.HasRows == false)
            {
                StrAverageMony = 0;
            }
            else
            {
                StrDataFind2.Read();
                if (StrDataFind2["TotalPrice1"] == DBNull.Value)
                {
                    StrAverageMony = 0;
                }
                else
                {
                    StrAverageMony = Convert.ToDouble(StrDataFind2["TotalPrice1"]);
                }
            }
            StrDataFind2.Close();
            // A zero average, whether from no receipts, zero quantity or zero cost, shows a
            // warning to the user but is still returned, so callers receive 0 as the price.
            if (StrAverageMony == 0)
            {
                System.Windows.Forms.MessageBox.Show("لطفا دقت فرمائید قیمت میانگین کالای فروخته شده صفر میباشد . این به منزله اشکال میباشد ");
            }
            return StrAverageMony;
        }
        #endregion
        #region ControlDateSystem
        /// <summary>
        /// Accepts a date only when it falls inside a period of Tbl_DateExeSystem for the current
        /// execution year and its month and day are in range. It expects a fixed yyyy/MM/dd layout.
        /// </summary>
        public bool ControlDateSystem(string StrDate)
        {
            bool ControlDateIsOk=false;

            #region ControlDateFlag
            string StrSqlfindTarakonesh;

            // The period check runs first. When no period covers the date, the method returns
            // false without looking at the day and month fields.
            StrSqlfindTarakonesh = "select * FROM Tbl_DateExeSystem  WHERE FDateSystem<='" + SqlSafe(StrDate) + "' and LDateSystem>='" + SqlSafe(StrDate) + "' and DateExe='" + GlobalParameter.GlobalDateExe + "' ";
            
            BLLMelveto.DAL.DAL OBllfindTarakonesh = new BLLMelveto.DAL.DAL();


            SqlDataReader StrfindTarakonesh = OBllfindTarakonesh.ExecuteReader(StrSqlfindTarakonesh);
            if (StrfindTarakonesh.HasRows == false)
            {
                StrfindTarakonesh.Close();
                ControlDateIsOk = false;
                return ControlDateIsOk;
            }
            else
            {
                // Month and day are taken from fixed offsets, so the input must be zero-padded:
                // characters 5-6 are the month and 8-9 are the day. Convert.ToInt16 throws if
                // those characters are not digits.
                string stryMounth = StrDate.Substring(5, 2);

                string stryRoooz = StrDate.Substring(8, 2);

                // Months outside 1..12 are rejected before the day check.
                if (Convert.ToInt16(stryMounth) < 1 || Convert.ToInt16(stryMounth) > 12)
                {
                    StrfindTarakonesh.Close();
                    ControlDateIsOk = false;
                    return ControlDateIsOk;
                }

                // Months 1 to 6 allow days 1 to 31. A day of 00 or 32 fails here.
                if (Convert.ToInt16(stryMounth) <= 6)
                {
                    if (Convert.ToInt16(stryRoooz) < 1 || Convert.ToInt16(stryRoooz) > 31)
                    {
                        StrfindTarakonesh.Close();
                        ControlDateIsOk = false;
                        return ControlDateIsOk;
                    }
                }
                // Months 7 to 12 allow days 1 to 30, so a value with month 07 and day 31 is
                // rejected. The method does not handle the shorter last month separately.
                if (Convert.ToInt16(stryMounth) > 6 && Convert.ToInt16(stryMounth) < 13)
                {
                    if (Convert.ToInt16(stryRoooz) < 1 || Convert.ToInt16(stryRoooz) > 30)
                    {
                        StrfindTarakonesh.Close();
                        ControlDateIsOk = false;
                        return ControlDateIsOk;
                    }
                }


                ControlDateIsOk = true;

                StrfindTarakonesh.Close();
                return ControlDateIsOk;
            }
            #endregion
        }
        #endregion

        #region FuncControlRelationTafzill2_tafzill1
        /// <summary>
        /// Returns true when Tbl_RelationTafzzil1_2 has a row linking this first-level Tafzill to
        /// this second-level Tafzill, and false when it does not. Only the existence of the row
        /// matters.
        /// </summary>
        public bool FuncControlRelationTafzill2_tafzill1(string StrTafzill1,string StrTafzill2)
        {
            bool StrRelation;

            string StrSqlfindRelation = "select * from Tbl_RelationTafzzil1_2 where flag_tafzzil='" + SqlSafe(StrTafzill1) + "' and CodeTafzilSecond='" + SqlSafe(StrTafzill2) + "' ";
           
            BLLMelveto.DAL.DAL OBLL0009 = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataRelation = OBLL0009.ExecuteReader(StrSqlfindRelation);
            if (StrDataRelation.HasRows == false)
            {
                StrDataRelation.Close();

                StrRelation = false;
                return StrRelation;
            }
            else
            {
                StrRelation = true;
                StrDataRelation.Close();
                return StrRelation;

            }


        }
        #endregion

        #region FuncControlCycleMaheyat
        /// <summary>
        /// Checks whether posting the given Bedeh and Bestan amounts to a Moeen account would push
        /// its balance to the side its group does not allow. It returns true when the new balance
        /// would be negative in the group's direction. False means no conflict, and also covers an
        /// unknown group, a code of one character or less, and groups of kind 2.
        /// </summary>
        public bool FuncControlCycleMaheyatMoeen(string StrCodeMoeen, long StrcourentBed, long StrcourentBes, string StrDateSave)
        {
            bool valcontrolCycle;

            // The first character of the code identifies the group, so a code of zero or one
            // character cannot be checked and counts as no conflict.
            if (StrCodeMoeen.Trim().Length <= 1)
            {
                return false;
            }

            Int16 valFlagControlSizeGroupKol = 0;

            // The group is looked up by the first character of the Moeen code. For example, a code
            // starting with 3 reads flag_mahyat_group of group 3.
            string StrSqlfind = "select flag_mahyat_group from group_hesab where flag_group='" + SqlSafe(StrCodeMoeen.Substring(0, 1)) + "' ";
            BLLMelveto.DAL.DAL Obll = new BLLMelveto.DAL.DAL();
            
            SqlDataReader StrDataFind = Obll.ExecuteReader(StrSqlfind);
            if (StrDataFind.Read() == false)
            {
                StrDataFind.Close();
                return false;
            }


            valFlagControlSizeGroupKol = Convert.ToInt16(StrDataFind["flag_mahyat_group"]);
            StrDataFind.Close();
            
            Int16 valflag = 0;

            // Only 1 and 2 change valflag. Any value other than 1 or 2, including 0, leaves it at
            // 0 and is treated as a Bedeh-direction group.
            switch (valFlagControlSizeGroupKol)
            {

                case 0:
                  valflag = 0;
                  break;
                case 1:
                  valflag = 1;
                  break;
                case 2:
                  valflag = 2;
                  break;
            }
            

            valcontrolCycle = false;
                       
            // Kind 2 groups are not checked at all, so no balance query is run for them.
            if (valflag == 2)
            {
                
                return false;
            }


            string StrSqlSelect = "";

            // Direction 0 measures the stored balance as Bedeh minus Bestan; direction 1 measures
            // it as Bestan minus Bedeh. Both are summed over rows dated up to the save date in the
            // current execution year.
            if (valflag == 0)
            {

                StrSqlSelect = "SELECT sum(bedeh-bestan) as SumMath FROM t_sanad where number_hesab='" + SqlSafe(StrCodeMoeen) + "' and date_sanad<='" + SqlSafe(StrDateSave) + "' and DateSysExe='" + GlobalParameter.GlobalDateExe + "'  ";

            }
            if (valflag == 1)
            {
                StrSqlSelect = "SELECT sum(bestan-bedeh) as SumMath FROM t_sanad where number_hesab='" + SqlSafe(StrCodeMoeen) + "' and date_sanad<='" + SqlSafe(StrDateSave) + "' and DateSysExe='" + GlobalParameter.GlobalDateExe + "'  ";
            }
            long valbedeh = 0;
            SqlDataReader StrDataFind1 = Obll.ExecuteReader(StrSqlSelect);
            if (StrDataFind1.Read() == false)
            {
                StrDataFind1.Close();
                return false;
            }

            // A null sum, meaning no earlier rows, leaves the balance at 0. In that case only the
            // current amounts decide the result.
            if (StrDataFind1["SumMath"] == DBNull.Value)
            {
            }
            else
            {
                valbedeh = Convert.ToInt64(StrDataFind1["SumMath"]);
            }

            StrDataFind1.Close();
            
            

            // In a Bedeh-direction group, a stored balance of 100 plus a new Bedeh of 20 minus a
            // new Bestan of 150 gives -30, which is below zero and returns true. A new Bestan of
            // 100 gives 20 and returns false.
            if (valflag == 0)
            {
                if (valbedeh + StrcourentBed - StrcourentBes < 0)
                {
                    valcontrolCycle = true;
                }
                if (valbedeh + StrcourentBed - StrcourentBes >= 0)
                {
                    valcontrolCycle = false;
                }
                
                return valcontrolCycle;
            }
            // In a Bestan-direction group the signs swap. A balance of 50 plus a new Bestan of 10
            // minus a new Bedeh of 70 gives -10, which returns true.
            if (valflag == 1)
            {
                if (valbedeh + StrcourentBes - StrcourentBed < 0)
                {
                    valcontrolCycle = true;
                }
                if (valbedeh + StrcourentBes - StrcourentBed >= 0)
                {
                    valcontrolCycle = false;
                }
                
                return valcontrolCycle;
            }
            
            return valcontrolCycle;
        }
        #endregion
        #region FuncControlFindRelationTafzil1_2
        /// <summary>
        /// Returns the FlagRelationTafzzilTafzzil2 flag of a first-level Tafzill, meaning whether
        /// that Tafzill takes part in second-level relations. An unknown code and a null flag both
        /// return false.
        /// </summary>
        public bool FuncControlFindRelationTafzil1_2(string StrTafzil1)
        {
            bool StrRelation;


            string StrSqlfindRelation = "select * from tafzzil_hesab where flag_tafzzil='" + SqlSafe(StrTafzil1) + "' ";

            BLLMelveto.DAL.DAL OBLL0009 = new BLLMelveto.DAL.DAL();

            SqlDataReader StrDataRelation = OBLL0009.ExecuteReader(StrSqlfindRelation);
            if (StrDataRelation.Read() == false)
            {
                StrDataRelation.Close();

                StrRelation = false;
                return StrRelation;
            }
            else
            {
                // Convert.ToBoolean accepts a bit or numeric column; a null value is checked first
                // so it becomes false instead of throwing.
                if (StrDataRelation["FlagRelationTafzzilTafzzil2"] == DBNull.Value)
                    StrRelation = false;
                else
                    StrRelation = Convert.ToBoolean(StrDataRelation["FlagRelationTafzzilTafzzil2"]);

                StrDataRelation.Close();
                return StrRelation;

            }


        }
        #endregion
        #region FuncFindLastRowToSanad
        /// <summary>
        /// Returns the highest radif already used in the document with this serial number for the
        /// current execution year, or 0 when the document has no rows. The caller adds one for the
        /// next row.
        /// </summary>
        public int FuncFindLastRowToSanad(long StrSerialNo)
        {
            int StrRowsVal = 0;

            string StrSqlFind = "";
            // isnull(max(radif),0) always yields one row, so an empty document is reported as 0
            // through this value rather than through the HasRows branch.
            StrSqlFind = "SELECT isnull(max(radif),0) as StrRows from t_sanad where serial_no= '" + StrSerialNo.ToString() + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' ";

            BLLMelveto.DAL.DAL OBLL = new BLLMelveto.DAL.DAL();

            SqlDataReader StrData = OBLL.ExecuteReader(StrSqlFind);
            if (StrData.HasRows == false)
            {
                StrData.Close();
                StrRowsVal = 0;
                return StrRowsVal;
            }
            else
            {
                StrData.Read();
                if (StrData["StrRows"] == DBNull.Value)
                {
                    StrRowsVal = 0;
                }
                else
                {
                    StrRowsVal = Convert.ToInt32(StrData["StrRows"]);

                }
                StrData.Close();
                return StrRowsVal;
            }
        }
        #endregion
        #region FuncControlLastSaleFromFactor
        /// <summary>
        /// Returns the rate on the most recent sale line of an item in the current execution year,
        /// as a whole number. It returns 0 when the item has no sale lines or the rate is null.
        /// </summary>
        public Int64 FuncControlLastSaleFromFactor(string StrItemId)
        {
            Int64 StrFindPrice = 0;

            string StrSqlFind = "";
            // Sorting by date_Factore and then numberpage, both descending, puts the latest
            // invoice line first. Only that first row is read.
            StrSqlFind = "SELECT rate from SaleTbl_OutSale_Detail where code_product= '" + SqlSafe(StrItemId) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' order by date_Factore desc ,numberpage desc ";

            BLLMelveto.DAL.DAL OBLL = new BLLMelveto.DAL.DAL();

            SqlDataReader StrData = OBLL.ExecuteReader(StrSqlFind);
            if (StrData.HasRows == false)
            {
                StrData.Close();
                StrFindPrice = 0;
                return StrFindPrice;
            }
            else
            {
                StrData.Read();
                if (StrData["rate"] == DBNull.Value)
                {
                    StrFindPrice = 0;
                }
                else
                {
                    StrFindPrice = Convert.ToInt64(StrData["rate"]);

                }
                StrData.Close();
                return StrFindPrice;
            }
        }
        #endregion
        #region FuncControlLastBuyFromInv
        /// <summary>
        /// Returns the UnitPrice from the most recent Cardex row of an item whose TypeDocument is
        /// 110 or 1 in the current execution year. It returns 0 when there is none or the price is
        /// null.
        /// </summary>
        public Int64 FuncControlLastBuyFromInv(string StrItemId)
        {
            Int64 StrFindPrice = 0;

            string StrSqlFind = "";
            // The DateSave and numberpage descending order picks the newest matching row. Any
            // fractional price is rounded by Convert.ToInt64.
            StrSqlFind = "SELECT UnitPrice from Tbl_cardex where ItemId= '" + SqlSafe(StrItemId) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and  (TypeDocument = 110 or TypeDocument = 1) order by DateSave desc ,numberpage desc ";

            BLLMelveto.DAL.DAL OBLL = new BLLMelveto.DAL.DAL();

            SqlDataReader StrData = OBLL.ExecuteReader(StrSqlFind);
            if (StrData.HasRows == false)
            {
                StrData.Close();
                StrFindPrice = 0;
                return StrFindPrice;
            }
            else
            {
                StrData.Read();
                if (StrData["UnitPrice"] == DBNull.Value)
                {
                    StrFindPrice = 0;
                }
                else
                {
                    StrFindPrice = Convert.ToInt64(StrData["UnitPrice"]);

                }
                StrData.Close();
                return StrFindPrice;
            }
        }
        #endregion
        #region findSerialCardexCounterLine
        /// <summary>
        /// Returns the highest CounterLine among the Cardex rows that match one sender, receiver,
        /// document id, save date and save time, or 0 when none match. The query runs against the
        /// document database connection string.
        /// </summary>
        public Int64 findSerialCardexCounterLine(int StrCodeUser, Int64 StrSerialDoc, int StrCodeUserRecive, string StrDateSave, string StrTimeSave)
        {
            Int64 StrSerialCounterLineVal = 0;
            BLLMelveto.DAL.DALNextDataBase OBindingDataTableDataSent; ;
            OBindingDataTableDataSent = new BLLMelveto.DAL.DALNextDataBase();
            // All five values must match exactly, including the time string. The descending order
            // puts the largest CounterLine first.
            string StrSqlText =
                "SELECT  CounterLine from Tbl_Cardex " +
                " Where IdNotes='" + StrSerialDoc.ToString() + "' and CodeUserSend='" + StrCodeUser.ToString() + "' and CodeUserRecive='" + StrCodeUserRecive.ToString() + "' " +
                " and DateSave= '" + SqlSafe(StrDateSave) + "' and TimeSave= '" + SqlSafe(StrTimeSave) + "' order by CounterLine desc ";

            // DALNextDataBase receives GlobalParameter.StrConnctionStringDoc here, unlike the
            // payroll lookups, which pass the payroll connection string.
            SqlDataReader StrDataFind = OBindingDataTableDataSent.ExecuteReader(StrSqlText, GlobalParameter.StrConnctionStringDoc);
            if (StrDataFind.HasRows == false)
            {
                StrDataFind.Close();

            }
            else
            {
                StrDataFind.Read();
                StrSerialCounterLineVal = Convert.ToInt64(StrDataFind["CounterLine"]);
                StrDataFind.Close();

            }
            return StrSerialCounterLineVal;
        }
        #endregion
        #region FuncUpdateUserBuyInv
        /// <summary>
        /// Stamps the current GlobalUserId as Code_User on the master row of an inventory document.
        /// The row is identified by page number, stock and the current execution year, and the
        /// parameter code selects which master table is updated.
        /// </summary>
        public void FuncUpdateUserBuyInv(Int64 StrNumberPage, string StrCodeStock, string StrCodeParameter)
        {
            string Sqlstr = "";

            BLLMelveto.DAL.DAL Obll08 = new BLLMelveto.DAL.DAL();
            
            // Each known code maps to one master table: the 11x codes to the input tables and the
            // 2xx codes to the output tables. A code not listed matches no case, and nothing is
            // executed.
            switch (StrCodeParameter)
            {
                case "110":
                    Sqlstr = "update InvTbl_InputAppeal_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;

                case "111":
                    Sqlstr = "update InvTbl_InputProduct_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;
                case "113":
                    Sqlstr = "update InvTbl_InputBackAsSale_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;
                case "114":
                    Sqlstr = "update InvTbl_InputBarrow_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;
                case "115":
                    Sqlstr = "update InvTbl_InputBackAsOutItem_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;
                case "116":
                    Sqlstr = "update InvTbl_InputGift_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;
                case "117":
                    Sqlstr = "update InvTbl_InputZayeat_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;
                
                case "220":
                    Sqlstr = "update InvTbl_OutItem_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;
                case "222":
                    Sqlstr = "update InvTbl_OutSale_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;
                case "223":
                    Sqlstr = "update InvTbl_OutBarrow_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;
               
                case "225":
                    Sqlstr = "update InvTbl_OutBackAsBuy_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;

                case "226":
                    Sqlstr = "update InvTbl_OutZayeat_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;


                case "228":
                    Sqlstr = "update InvTbl_OutKasreEzafe_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;

                case "230":
                    Sqlstr = "update InvTbl_OutChangeInvItem_Master set Code_User='" + GlobalParameter.GlobalUserId.ToString() + "' " +
                             "where Numberpage= '" + StrNumberPage.ToString() + "' and code_stock='" + SqlSafe(StrCodeStock) + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    Obll08.Execute(Sqlstr);
                    break;

            }




        }
        #endregion

        /// <summary>
        /// Converts a Solar Hijri "year/month/day" string to a DateTime at midnight. Split('/') is
        /// used, so the parts need not be zero-padded.
        /// </summary>
        public DateTime PersianDateStringToDateTime(string persianDate)
        {
            PersianCalendar pcalender = new PersianCalendar();
            string[] spearator = persianDate.Split('/');
            // Passing the PersianCalendar to the DateTime constructor interprets the three numbers
            // as Solar Hijri values. int.Parse throws on a non-numeric part, and fewer than three
            // parts cause an index error.
            var pDate = new DateTime(int.Parse(spearator[0]), int.Parse(spearator[1]), int.Parse(spearator[2]), pcalender);
            // The value is formatted and parsed again with the same en-US culture, which gives
            // back the same date and time. The result is the Gregorian equivalent of the input
            // day.
            return DateTime.Parse(pDate.ToString(CultureInfo.CreateSpecificCulture("en-US")), CultureInfo.CreateSpecificCulture("en-US"));
        }
        /// <summary>
        /// Same conversion as PersianDateStringToDateTime, but stamped with the current local time
        /// and returned as text in the yyyy-MM-dd HH:mm:ss layout, which SQL Server can parse.
        /// </summary>
        public string PersianDateStringToDateTimeString(string persianDate)
        {
            PersianCalendar pcalender = new PersianCalendar();
            string[] spearator = persianDate.Split('/');
            // The hour, minute and second come from three separate reads of DateTime.Now, so a
            // call made right at a second or minute boundary can mix values from two moments.
            var pDate = new DateTime(int.Parse(spearator[0]), int.Parse(spearator[1]), int.Parse(spearator[2]), DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, pcalender);
            // The en-US round trip keeps the value, and the final ToString fixes the output format
            // regardless of the machine's culture.
            return DateTime.Parse(pDate.ToString(CultureInfo.CreateSpecificCulture("en-US")), CultureInfo.CreateSpecificCulture("en-US")).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Converts a Solar Hijri date to a Gregorian DateTime by fixed character positions rather
        /// than by splitting on a separator. The input must be zero-padded yyyy?MM?dd, with any
        /// single character as the separator.
        /// </summary>
        public DateTime GetMiladiFromShamsi(string solarDate)
        {
            PersianCalendar pc = new PersianCalendar();
            // Characters 0-3 are the year, 5-6 the month and 8-9 the day. An unpadded month such
            // as 7 shifts the positions and makes int.Parse or the constructor fail.
            int year = int.Parse(solarDate.Substring(0, 4));
            int month = int.Parse(solarDate.Substring(5, 2));
            int day = int.Parse(solarDate.Substring(8, 2));
            return new DateTime(year, month, day, pc);
        }
    }
}
