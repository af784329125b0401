/*
 * Turns numeric text into a grouped string such as "1,234,567/89", with "/" as the decimal mark
 * and the fraction cut, not rounded, to a set number of digits. format stores its input in Text,
 * splits off the digits after the last point, and reads the integer part back through N_IntValue,
 * which parses Text. The properties therefore reflect whatever format last left in that field.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace BLLMelveto
{
    public class FormatReternText
    {
        int curentlocation = 0;

        bool N_allowSpace = false;
        int  N_number_back_Decimal = 0;


        private string Text = "";

        public long N_IntValue
        {
            get
            {
                // Convert.ToInt64 rounds a fractional decimal to the nearest integer, ties to
                // even; format strips the fraction before reading this.
                return Convert.ToInt64(N_DecimalValue);
            }
        }

        public decimal N_DecimalValue
        {
            get
            {
                // Empty Text reads as zero, so empty input to format returns the empty "#,#"
                // rendering.
                if (Text == "") 
                {
                    return decimal.Zero;
                }
                else
                {
                    return decimal.Parse(Text);
                }
            }
        }

        public  bool  N_AllowSpace 
        {
            get 
            {
                return N_allowSpace;
            }

            set 
            {
                N_allowSpace = value;
            }
        }

        public int  N_num_back_Decimal
        {
            get
            {
                return N_number_back_Decimal ;
            }

            set
            {
                N_number_back_Decimal  = value;
            }
        }
        public string format(string  inputtext,int  number_after_point)
        {
            // When the text has a point, a negative number_after_point makes the Substring calls
            // below throw.
            N_number_back_Decimal = number_after_point;
            
            Text = inputtext;

            string back_a_point = "";

            int index_point = Text.LastIndexOf(".");

            // A point at index 0, as in ".5", is a decimal point before an empty integer part.
            if (index_point >= 0)
            {
                // Digits after the last point: "1234567.891" with 2 keeps "89", while "12.5" with
                // 2 keeps only "5", giving "12/5" without padding.
                int number_point = Text.Length - (Text.LastIndexOf(".") + 1);

                if (number_point >= N_number_back_Decimal )
                {
                    back_a_point = Text.Substring(Text.LastIndexOf(".") + 1, N_number_back_Decimal);
                }

                if (number_point < N_number_back_Decimal)
                {
                    back_a_point = Text.Substring(Text.LastIndexOf(".") + 1, number_point );

                }
                
                Text = Text.Substring(0, Text.LastIndexOf("."));

                string forat_befor_Point = N_IntValue.ToString("#,#", CultureInfo.InvariantCulture);

                // The "#,#" format renders zero as an empty string, so "0" is put in front of the
                // fraction, with the sign of a negative such as "-0.5".
                if (forat_befor_Point == "")
                {
                    forat_befor_Point = Text.Trim().StartsWith("-") ? "-0" : "0";

                }
                return forat_befor_Point + "/" + back_a_point;
                
            }
            else
            {
                return N_IntValue.ToString("#,#", CultureInfo.InvariantCulture);
            }
        }
    }
}
