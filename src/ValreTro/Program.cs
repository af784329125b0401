/*
 * Starts the application. Main loads settings from loginMelveto.xml in the working directory into
 * the static GlobalParameter and StaticVariable fields, then runs the Send form, whose handlers
 * read them. LoadSettings picks the DateExe element with the largest DateNew and decrypts the
 * stored user and password with Hashing. It then builds three connection strings that share the
 * server and credentials and differ only in catalog. A missing file, a missing DateExe or a
 * missing required element throws before the form opens.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using BLLMelveto;

namespace ValreTro
{
    /// <summary>
    /// The start: reads the company's current entry from loginMelveto.xml in the current folder,
    /// sets the settings the form reads, then shows the form.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Environment.CurrentDirectory is the working directory, which need not be the
            // executable's folder.
            LoadSettings(Environment.CurrentDirectory + "\\loginMelveto.xml");
            Application.EnableVisualStyles();
            // This must run before any window is created, so it stays ahead of new Send().
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Send());
        }

        /// <summary>
        /// The current entry is the DateExe element of the newest year (DateNew); the tax settings
        /// stand in the root's TaxSetting element, apart from the yearly entries that
        /// CreateNewYears copies.
        /// </summary>
        public static void LoadSettings(string PathFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(PathFile);
            XmlElement root = xmlDoc["RaldalioSystem"];
            XmlNode Current = null;
            foreach (XmlNode xmlNode in root.ChildNodes)
            {
                // With >=, an equal DateNew replaces the earlier match, so the last tie in the
                // file wins: DateNew values 5, 7, 7 pick the third element. A DateNew that is not
                // a number throws FormatException.
                if (xmlNode.Name == "DateExe" && (Current == null || Convert.ToInt32(xmlNode["DateNew"].InnerText) >= Convert.ToInt32(Current["DateNew"].InnerText)))
                {
                    Current = xmlNode;
                }
            }

            Hashing hashing = new Hashing();
            GlobalParameter.GlobalNameServer = Current["NameServer"].InnerText.Trim();
            GlobalParameter.GlobalNameDataBase = Current["NameDatabase"].InnerText.Trim();
            // If the element is missing, ?. yields null and ?? gives an empty name, which becomes
            // an empty catalog in its connection string.
            GlobalParameter.GlobalNameDataBasePayroll = Current["NameDatabasePay"]?.InnerText.Trim() ?? "";
            GlobalParameter.GlobalNameDataBaseDoc = Current["NameDatabaseDoc"]?.InnerText.Trim() ?? "";
            GlobalParameter.GlobalNameCompany = Current["NameCompany"].InnerText.Trim();
            GlobalParameter.GlobalDateExe = Current["DateNew"].InnerText.Trim();
            GlobalParameter.GlobalNameUser = Current["NameUser"].InnerText.Trim();
            GlobalParameter.StrUserSa = hashing.DecryptString(Current["UserIdServer"].InnerText.Trim(), "ENCRYPTION_KEY_PLACEHOLDER");
            GlobalParameter.StrPassSa = hashing.DecryptString(Current["Pass"].InnerText.Trim(), "ENCRYPTION_KEY_PLACEHOLDER");
            GlobalParameter.StrIntegratedSecuretyConnction = Convert.ToInt32(Current["WinIntegreted"]?.InnerText ?? "0");
            GlobalParameter.GlobalFlagSoftMultiCompany = Convert.ToInt16(Current["FlagSoftMultiCompany"]?.InnerText ?? "0");
            // ConnectionString reads GlobalNameServer, StrUserSa and StrPassSa, so these three
            // calls must stay after those lines.
            GlobalParameter.StrConnctionString = ConnectionString(GlobalParameter.GlobalNameDataBase);
            GlobalParameter.StrConnctionStringPayroll = ConnectionString(GlobalParameter.GlobalNameDataBasePayroll);
            GlobalParameter.StrConnctionStringDoc = ConnectionString(GlobalParameter.GlobalNameDataBaseDoc);

            // TaxSetting is read from the root, so every year shares these values, and each
            // element in it is required.
            XmlElement Tax = root["TaxSetting"];
            StaticVariable.fiscalid = Tax["FiscalId"].InnerText.Trim();
            StaticVariable.taxpayeid = Tax["TaxpayerId"].InnerText.Trim();
            StaticVariable.StrDesOtherAvarez = Tax["DesOtherAvarez"].InnerText.Trim();
            GlobalParameter.GlobalStrAddressSiteTax = Tax["AddressSiteTax"].InnerText.Trim();
            GlobalParameter.GlobalStrCompanyShobeh = Tax["CompanyShobeh"].InnerText.Trim();
            GlobalParameter.GlobalStrKindOLgoFactorToTax = Convert.ToInt16(Tax["KindOLgoFactorToTax"].InnerText);
        }

        private static string ConnectionString(string NameDataBase)
        {
            return "Data Source=" + GlobalParameter.GlobalNameServer + ";Initial Catalog=" + NameDataBase + ";User ID=" + GlobalParameter.StrUserSa + ";Password=" + GlobalParameter.StrPassSa;
        }
    }
}
