/*
 * Loads query results into Windows Forms combo boxes and answers single-value lookups on
 * GanjTbl_Cardex, mostly for one LabeIid and SubLabelId pair. The two fillers run a query through
 * DAL.DAL or DALNextDataBase and bind its first result table. Each lookup builds its SQL as text
 * and reads at most one row from a DAL.DAL SqlDataReader. A missing row or NULL becomes a default
 * value, and the reader is closed before each return. The two mask checks only test the shape of
 * date text.
 */
using System;
using System.Windows.Forms;
using BLLMelveto.DAL;
using Microsoft.Data.SqlClient;



namespace BLLMelveto
{
    public class FillCompoBox
    {
        /// <summary>
        /// The query's first result table becomes the data source; SelectedIndex is set back to 0
        /// only when an item is already selected, so an empty table leaves it at -1.
        /// </summary>
        public void FillDataComboBox(ComboBox Co, string StrSql, string StrMemberDisplay, string StrMemberValue)
        {
            DAL.DAL MyDal = new DAL.DAL();
            System.Data.DataSet MyDataSet = new System.Data.DataSet();
            MyDal.ExecuteDataadapter(StrSql).Fill(MyDataSet);
            Co.DataSource = MyDataSet.Tables[0];
            Co.DisplayMember = StrMemberDisplay;
            Co.ValueMember = StrMemberValue;
            if (Co.SelectedIndex >= 0)
                Co.SelectedIndex = 0;
        }
        public void FillDataComboBoxNextDatabase(ComboBox Co, string StrSql, string StrMemberDisplay, string StrMemberValue,string StrConnectionNextDatabase)
        {
            // A blank or all-space connection string leaves the combo box untouched.
            if (StrConnectionNextDatabase.Trim() == "")
                return;

            DALNextDataBase MyDal = new DALNextDataBase();
            System.Data.DataSet MyDataSet = new System.Data.DataSet();
            MyDal.ExecuteDataadapter(StrSql, StrConnectionNextDatabase).Fill(MyDataSet);
            Co.DataSource = MyDataSet.Tables[0];
            Co.DisplayMember = StrMemberDisplay;
            Co.ValueMember = StrMemberValue;
            if (Co.SelectedIndex >= 0)
                Co.SelectedIndex = 0;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. ab'c
        /// becomes ab''c; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public bool  FuncControllFillMaskTextBox(string StrDate)
        {
            bool rutern = false;

            // Accepts only ten characters whose slices at 0-3, 5-6 and 8-9 hold no spaces, with no
            // space after the first character: "1402/05/09" passes, "1402/5 /09" fails; characters
            // 4 and 7 are not examined.
            if (StrDate.Trim().Length != 10)
                return rutern = false;

            if (StrDate.Substring(0, 4).Trim().Length != 4)
                return rutern = false;

            if (StrDate.Substring(5, 2).Trim().Length != 2)
                return rutern = false;

            if (StrDate.Substring(8, 2).Trim().Length != 2)
                return rutern = false;
            if (StrDate.IndexOf(" ", 0) > 0)
                return rutern = false;

            return rutern = true ;
        }

        public bool FuncControllFillMaskTextMonthDay(string StrDate)
        {
            bool rutern = false;

            // Same rule for seven characters such as "1402/05": a four-character slice at 0 and a
            // two-character slice at 5.
            if (StrDate.Trim().Length != 7)
                return rutern = false;

            if (StrDate.Substring(0, 4).Trim().Length != 4)
                return rutern = false;

            if (StrDate.Substring(5, 2).Trim().Length != 2)
                return rutern = false;

          
            if (StrDate.IndexOf(" ", 0) > 0)
                return rutern = false;

            return rutern = true;
        }
        public double FuncEstehlakLastCourentYears(string StrLabeIid, string StrSubLabelId)
        {
            double rutern = 0.0;

            DAL.DAL MyDal = new DAL.DAL();


            // FlagKindDocument 22 rows are sorted by MonthMath descending, so the one row read is
            // the latest; a NULL there gives 0.0, as does no row.
            string strSql = "select EstehlakState as EstehlakState from GanjTbl_Cardex " +
            " where  LabeIid='" + EscapeSql(StrLabeIid.Trim()) + "'  and SubLabelId='" + EscapeSql(StrSubLabelId.Trim()) + "' and FlagKindDocument=22 " +
            "order by MonthMath desc ";

            SqlDataReader MyReader = MyDal.ExecuteReader(strSql);

            if (MyReader.HasRows == false)
            {
                MyReader.Close();
                return rutern;
            }


            MyReader.Read();

            if (MyReader["EstehlakState"] == System.DBNull.Value)
            {
                rutern = 0.0;
            }
            else
            {
                rutern = Convert.ToDouble(MyReader["EstehlakState"]);
            }

            MyReader.Close();

            return rutern;
        }

        public string FuncDayLastMathCourentYears(string StrLabeIid, string StrSubLabelId)
        {
            string rutern = "";

            DAL.DAL MyDal = new DAL.DAL();


            // No document-kind filter: the row read carries the highest DateEndMath, returned as
            // text, with "" for no rows or NULL.
            string strSql = "select DateEndMath from GanjTbl_Cardex " +
            " where  LabeIid='" + EscapeSql(StrLabeIid.Trim()) + "'  and SubLabelId='" + EscapeSql(StrSubLabelId.Trim()) + "' " +
            "order by DateEndMath desc ";

            SqlDataReader MyReader = MyDal.ExecuteReader(strSql);

            if (MyReader.HasRows == false)
            {
                MyReader.Close();
                return rutern;
            }


            MyReader.Read();

            if (MyReader["DateEndMath"] == System.DBNull.Value)
            {
                rutern = "";
            }
            else
            {
                rutern = Convert.ToString(MyReader["DateEndMath"]);
            }

            MyReader.Close();

            return rutern;
        }

        public int  FuncConterCycleCardexGanj(string StrLabeIid, string StrSubLabelId )
        {
            int rutern = 0;

            DAL.DAL Mydal = new DAL.DAL();


            // Returns the row count plus one: 3 rows give 4, none gives 1.
            string strSql = "select count(*) as count1 from GanjTbl_Cardex " +
            " where  LabeIid='" + EscapeSql(StrLabeIid.Trim()) + "'  and SubLabelId='" + EscapeSql(StrSubLabelId.Trim())  + "'  " ;

            SqlDataReader MyReader = Mydal.ExecuteReader(strSql);

            if (MyReader.HasRows == false)
            {
                MyReader.Close();
                return rutern;
            }


            MyReader.Read();

            if (MyReader["count1"] == System.DBNull.Value)
            {
                rutern = 1;
            }
            else
            {
                // Convert.ToInt16 throws OverflowException once the count passes 32767.
                rutern = Convert.ToInt16(MyReader["count1"]);
                rutern++;
            }

            MyReader.Close();

            return rutern;
        
        }

        public double FuncReternEstehlakCorentYearsFormDocument(string StrLabeIid, string StrSubLabelId,string StrMonthMath)
        {
            double rutern = 0.0;

            DAL.DAL MyDal = new DAL.DAL();


            // Sums EstehlakState over the pair's rows with DateEndMath up to and including
            // StrMonthMath; SUM over no rows yields NULL, mapped to 0.0. StrMonthMath, unlike the
            // ids, is not trimmed.
            string strSql = "select sum(EstehlakState) as EstehlakState from GanjTbl_Cardex " +
            " where  LabeIid='" + EscapeSql(StrLabeIid.Trim()) + "'  and SubLabelId='" + EscapeSql(StrSubLabelId.Trim()) + "' and DateEndMath<='" + EscapeSql(StrMonthMath) + "' ";

            SqlDataReader MyReader = MyDal.ExecuteReader(strSql);

            if (MyReader.HasRows == false)
            {
                MyReader.Close();
                return rutern;
            }


            MyReader.Read();

            if (MyReader["EstehlakState"] == System.DBNull.Value)
            {
                rutern = 0.0;
            }
            else
            {
                rutern = Convert.ToDouble(MyReader["EstehlakState"]);
            }

            MyReader.Close();

            return rutern;
        }

        public int FuncConterCycleCardexStrDocumentGanj(int  StrDocument)
        {
            int rutern = 0;

            DAL.DAL Mydal = new DAL.DAL();


            // Returns the highest ConterDocument among rows whose FlagKindDocumentNew matches,
            // plus one: a max of 7 gives 8, and no match gives a NULL max and so 1.
            string strSql = "select max(ConterDocument) as count1 from GanjTbl_Cardex " +
            " where  FlagKindDocumentNew='" + StrDocument.ToString()  + "'   ";

            SqlDataReader MyReader = Mydal.ExecuteReader(strSql);

            if (MyReader.HasRows == false)
            {
                MyReader.Close();
                return rutern;
            }


            MyReader.Read();

            if (MyReader["count1"] == System.DBNull.Value)
            {
                rutern = 1;
            }
            else
            {
                rutern = Convert.ToInt32(MyReader["count1"]);
                rutern++;
            }

            MyReader.Close();

            return rutern;

        }

        public bool  FuncControlSaveItemToDatePardazesh(string  StrDate)
        {
            bool rutern = false;

            // Only existence matters: true when any FlagKindDocument 20 row has MonthMath on or
            // after StrDate; no row is read.
            string strsql = "select * from GanjTbl_Cardex where MonthMath>='" + EscapeSql(StrDate) + "' and  FlagKindDocument =20 ";

            DAL.DAL Mydal = new DAL.DAL();

            SqlDataReader MyReder = Mydal.ExecuteReader(strsql);
            if (MyReder.HasRows == false)
            {
                MyReder.Close();
                rutern = false ;
                return rutern;
            }

            MyReder.Close();

            rutern = true;
            return rutern;
        
        }
  

    }
}
