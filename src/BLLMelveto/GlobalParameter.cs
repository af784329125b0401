/*
 * Keeps process-wide settings and session values in static fields. Each field is exposed through a
 * public static property whose getter returns the field and whose setter overwrites it, with no
 * check, conversion or event. Nothing here loads or saves them: each value stays at its declared
 * initializer, or at the type default where there is none, until some caller assigns it, and from
 * then on readers anywhere in the process get the value last written. Many backing fields are
 * public as well, so a field and its property are two names for one storage slot. The accessors
 * take no lock, so callers that share values across threads must order their own reads and writes.
 */
namespace BLLMelveto
{

    /// <summary>
    /// A plain, non-static class, so new GlobalParameter() compiles, but the object it makes holds
    /// nothing because every field and property at this level is static. Callers reach the values
    /// as GlobalParameter.Member and all share one copy. The nested MorrorHesabSysAcc is the one
    /// place where per-object data lives.
    /// </summary>
    public class GlobalParameter
    {
        /// <summary>
        /// Forwards to StrKindFactorToTax below: the getter returns the field and the setter stores
        /// the value unchanged. Static field initializers run before any static field of the class
        /// is read, so a read before any assignment already returns 1. The property is a short, so
        /// an int needs a cast: an int holding 40000, cast unchecked, becomes 40000 - 65536 =
        /// -25536 before it is stored.
        /// </summary>
        public static short GlobalStrKindFactorToTax { get { return StrKindFactorToTax; } set { StrKindFactorToTax = value; } }
        /// <summary>
        /// Reads and writes StrKindOLgoFactorToTax, which is a different field from the one behind
        /// GlobalStrKindFactorToTax. Both start at 1, and changing one leaves the other as it was.
        /// </summary>
        public static short GlobalStrKindOLgoFactorToTax { get { return StrKindOLgoFactorToTax; } set { StrKindOLgoFactorToTax = value; } }
        /// <summary>
        /// Backed by StrAddressSiteTax. The setter accepts any string reference, including null, so
        /// code reading this after an assignment cannot count on the declared initializer still
        /// being there.
        /// </summary>
        public static string GlobalStrAddressSiteTax { get { return StrAddressSiteTax; } set { StrAddressSiteTax = value; } }
        /// <summary>
        /// Holds StrCompanyShobeh exactly as given. This class does not relate it to the company
        /// name kept in StrNameCompany further down.
        /// </summary>
        public static string GlobalStrCompanyShobeh { get { return StrCompanyShobeh; } set { StrCompanyShobeh = value; } }
        /// <summary>
        /// Initialized to 1 instead of the short default of 0, as is StrKindOLgoFactorToTax on the
        /// next line.
        /// </summary>
        private static short StrKindFactorToTax = 1;
        private static short StrKindOLgoFactorToTax = 1;
        private static string StrAddressSiteTax = "";
        private static string StrCompanyShobeh = "";

        /// <summary>
        /// Has no initializer, so this ArrayList reference is null until a caller assigns one;
        /// reading GlobalDataListArrayRep.Count before then throws NullReferenceException. The
        /// getter returns the stored reference itself, so an Add, Remove or Clear done through what
        /// one caller read changes the list that every other caller reads.
        /// </summary>
        private static System.Collections.ArrayList StrDataListArrayRep;
        /// <summary>
        /// Assigning a new ArrayList through this setter replaces the shared reference. Callers
        /// still holding the old list keep working on that old object, which is no longer what the
        /// property returns.
        /// </summary>
        public static System.Collections.ArrayList GlobalDataListArrayRep { get { return StrDataListArrayRep; } set { StrDataListArrayRep = value; } }

        /// <summary>
        /// StrCodeAccessSystemToMelvetoBronzi and StrSystemCodeMelvetoBronziOrSilver are two
        /// independent strings; setting one neither sets nor clears the other.
        /// </summary>
        private static string StrCodeAccessSystemToMelvetoBronzi = "";
        /// <summary>
        /// Stores the string reference it receives. Strings are immutable, so reassigning the
        /// caller's variable afterwards does not change what this property returns.
        /// </summary>
        public static string GlobalCodeAccessSystemToMelvetoBronzi { get { return StrCodeAccessSystemToMelvetoBronzi; } set { StrCodeAccessSystemToMelvetoBronzi = value; } }

        private static string StrSystemCodeMelvetoBronziOrSilver = "";
        public static string GlobalSystemCodeMelvetoBronziOrSilver { get { return StrSystemCodeMelvetoBronziOrSilver; } set { StrSystemCodeMelvetoBronziOrSilver = value; } }

        /// <summary>
        /// Starts at 1. Like every short here, it stores any value from -32768 to 32767 unchanged,
        /// and this class keeps no list of allowed values.
        /// </summary>
        private static short StrSoftControlDemo = 1;
        public static short GlobalSoftControlDemo { get { return StrSoftControlDemo; } set { StrSoftControlDemo = value; } }

        /// <summary>
        /// Starts at 0, while StrFlagSoftMultiCompanyGofl below starts at 5. The two are separate
        /// shorts, each with its own property.
        /// </summary>
        private static short StrFlagSoftMultiCompany = 0;
        public static short GlobalFlagSoftMultiCompany { get { return StrFlagSoftMultiCompany; } set { StrFlagSoftMultiCompany = value; } }

        /// <summary>
        /// Declared public, so it can be reached directly or through
        /// GlobalIntegratedSecuretyConnction, which is declared much further down; both routes
        /// write the same int.
        /// </summary>
        public static int StrIntegratedSecuretyConnction = 0;

        /// <summary>
        /// Starts at 5, one of the few non-zero short defaults, so GlobalFlagSoftMultiCompanyGofl
        /// returns 5 until a caller assigns something else.
        /// </summary>
        private static short StrFlagSoftMultiCompanyGofl = 5;
        public static short GlobalFlagSoftMultiCompanyGofl { get { return StrFlagSoftMultiCompanyGofl; } set { StrFlagSoftMultiCompanyGofl = value; } }

        /// <summary>
        /// A short starting at 0. Despite Flag in its name it is not a bool, so it is compared with
        /// numbers, not with true or false.
        /// </summary>
        private static short StrFlagKindAccManager = 0;
        public static short GlobalFlagKindAccManager { get { return StrFlagKindAccManager; } set { StrFlagKindAccManager = value; } }

        /// <summary>
        /// Starts at 1 rather than 0, so a reader that runs before any setter gets 1.
        /// </summary>
        private static short StrControlNumberUserActive = 1;
        public static short GlobalControlNumberUserActive { get { return StrControlNumberUserActive; } set { StrControlNumberUserActive = value; } }

        /// <summary>
        /// ValText1 and ValInt64 are general slots with no stated owner. Each is read and written
        /// only through its own Global property and is not tied to any other field.
        /// </summary>
        private static string ValText1 = "";
        public static string GlobalText1 { get { return ValText1; } set { ValText1 = value; } }
        /// <summary>
        /// A long, so the property accepts an int without a cast, but reading it into an int needs
        /// one: a long holding 5000000000, cast to int unchecked, keeps only the low 32 bits and
        /// gives 705032704.
        /// </summary>
        private static long ValInt64 = 0;
        public static long GlobalInt64 { get { return ValInt64; } set { ValInt64 = value; } }

        /// <summary>
        /// Name_User, pass_User and Code_User are three separate fields. Assigning one leaves the
        /// other two untouched, so code that changes one but not the rest leaves a mixed set
        /// behind.
        /// </summary>
        private static string Name_User = "";
        private static string pass_User = "";
        private static int Code_User = 0;

        public static string GlobalNameUser { get { return Name_User; } set { Name_User = value; } }
        /// <summary>
        /// The password is an ordinary static string, so it stays in memory for the life of the
        /// process and any code in it can read it through this getter.
        /// </summary>
        public static string GlobalPassUser { get { return pass_User; } set { pass_User = value; } }
        /// <summary>
        /// GlobalUserId maps to Code_User. The property and field names differ, so a text search
        /// for one name does not find the other.
        /// </summary>
        public static int GlobalUserId { get { return Code_User; } set { Code_User = value; } }

        /// <summary>
        /// A bool starting false. Nothing here resets it after it is read, so a true value lasts
        /// until some caller assigns false.
        /// </summary>
        private static bool StrFlagChengeUserSysGroupOrYear = false;
        public static bool GlobalFlagChengeUserSysGroupOrYear { get { return StrFlagChengeUserSysGroupOrYear; } set { StrFlagChengeUserSysGroupOrYear = value; } }
        /// <summary>
        /// An int starting at 1. It is distinct from CodeSelectCompany further down, which is a
        /// separate int starting at 0.
        /// </summary>
        private static int StrCodeSelectCompanyOrBranchAcc = 1;
        public static int GlobalCodeSelectCompanyOrBranchAcc { get { return StrCodeSelectCompanyOrBranchAcc; } set { StrCodeSelectCompanyOrBranchAcc = value; } }

        /// <summary>
        /// The Moeen code and its description are two unrelated strings, and nothing here keeps
        /// them in step. A caller that assigns GlobalCodeMoeen but not GlobalDesMoeen leaves behind
        /// whatever description was stored before.
        /// </summary>
        private static string StrCode_moeen = "";
        private static string StrDes_Moeen = "";
        public static string GlobalCodeMoeen { get { return StrCode_moeen; } set { StrCode_moeen = value; } }
        public static string GlobalDesMoeen { get { return StrDes_Moeen; } set { StrDes_Moeen = value; } }

        /// <summary>
        /// The Tafzill1, Tafzill2 and Tafzill3 groups repeat the Moeen layout: one code string and
        /// one description string per level, each starting as a literal, with no link between
        /// levels or between a code and its description.
        /// </summary>
        private static string StrCode_Tafzill1 = "";
        private static string StrDes_Tafzill1 = "";
        public static string GlobalCodeTafzill1 { get { return StrCode_Tafzill1; } set { StrCode_Tafzill1 = value; } }
        public static string GlobalDesTafzill1 { get { return StrDes_Tafzill1; } set { StrDes_Tafzill1 = value; } }

        private static string StrCode_Tafzill2 = "";
        private static string StrDes_Tafzill2 = "";
        public static string GlobalCodeTafzill2 { get { return StrCode_Tafzill2; } set { StrCode_Tafzill2 = value; } }
        public static string GlobalDesTafzill2 { get { return StrDes_Tafzill2; } set { StrDes_Tafzill2 = value; } }

        private static string StrCode_Tafzill3 = "";
        private static string StrDes_Tafzill3 = "";
        public static string GlobalCodeTafzill3 { get { return StrCode_Tafzill3; } set { StrCode_Tafzill3 = value; } }
        public static string GlobalDesTafzill3 { get { return StrDes_Tafzill3; } set { StrDes_Tafzill3 = value; } }

        /// <summary>
        /// GlobalCodeSerial_No wraps SerialFind and GlobalRadifSerialFind wraps RadifFind. The
        /// property names do not match the field names, and both ints start at 0.
        /// </summary>
        private static int SerialFind = 0;
        public static int GlobalCodeSerial_No { get { return SerialFind; } set { SerialFind = value; } }
        private static int RadifFind = 0;
        public static int GlobalRadifSerialFind { get { return RadifFind; } set { RadifFind = value; } }

        //stting database
        public static string StrNameServer = "";
        /// <summary>
        /// The server and database names are public fields, and the wrappers below give a second
        /// route to them. The connection strings declared later are separate fields, so changing a
        /// name here does not change any connection string.
        /// </summary>
        public static string StrNameDataBase = "";
        public static string StrNameDataBasePayroll = "";
        public static string StrNameDataBaseDoc = "";

        /// <summary>
        /// Each wrapper returns exactly the public field it names, so GlobalNameServer and
        /// StrNameServer give the same string at any moment.
        /// </summary>
        public static string GlobalNameServer { get { return StrNameServer; } set { StrNameServer = value; } }
        public static string GlobalNameDataBase { get { return StrNameDataBase; } set { StrNameDataBase = value; } }
        public static string GlobalNameDataBasePayroll { get { return StrNameDataBasePayroll; } set { StrNameDataBasePayroll = value; } }
        public static string GlobalNameDataBaseDoc { get { return StrNameDataBaseDoc; } set { StrNameDataBaseDoc = value; } }

        /// <summary>
        /// Held as a string, not a DateTime. Nothing here parses or checks it, so its format is
        /// whatever the last setter wrote.
        /// </summary>
        public static string StrDateExe = "";
        public static string GlobalDateExe { get { return StrDateExe; } set { StrDateExe = value; } }

        //string name company
        public static string StrNameCompany = "";
        /// <summary>
        /// StrNameCompany is public, so it can also be set without this property; both routes store
        /// into the same field.
        /// </summary>
        public static string GlobalNameCompany { get { return StrNameCompany; } set { StrNameCompany = value; } }

        //setting connction persian accounting
        public static string StrConnctionString = "";
        /// <summary>
        /// The main, payroll and doc connection strings are three separate public fields. Setting
        /// StrConnctionString leaves the payroll and doc strings as they were, and none of the
        /// three is built from the server or database names above.
        /// </summary>
        public static string StrConnctionStringPayroll = "";
        public static string StrConnctionStringDoc = "";


        public static string GlobalConnctionString { get { return StrConnctionString; } set { StrConnctionString = value; } }
        public static string GlobalConnctionStringPayroll { get { return StrConnctionStringPayroll; } set { StrConnctionStringPayroll = value; } }
        /// <summary>
        /// Its name has a Str infix that GlobalConnctionString and GlobalConnctionStringPayroll
        /// lack, but it wraps StrConnctionStringDoc in the same way.
        /// </summary>
        public static string GlobalStrConnctionStringDoc { get { return StrConnctionStringDoc; } set { StrConnctionStringDoc = value; } }

        /// <summary>
        /// StrUserSa and StrPassSa are public, so any code in the process can read or replace these
        /// credential strings directly, as well as through GlobalUserSa and GlobalPassSa.
        /// </summary>
        public static string StrUserSa = "";
        public static string StrPassSa = "";
        public static string GlobalUserSa { get { return StrUserSa; } set { StrUserSa = value; } }
        public static string GlobalPassSa { get { return StrPassSa; } set { StrPassSa = value; } }

        /// <summary>
        /// Forwards to the public int declared near the top of the class. The type is int, so any
        /// integer, not just 0 or 1, is stored as given.
        /// </summary>
        public static int GlobalIntegratedSecuretyConnction { get { return StrIntegratedSecuretyConnction; } set { StrIntegratedSecuretyConnction = value; } }

        /// <summary>
        /// StrDes_Articl is a single string with no matching code field beside it, unlike the Moeen
        /// and Tafzill pairs above.
        /// </summary>
        private static string StrDes_Articl = "";
        public static string GlobalDes_Articl { get { return StrDes_Articl; } set { StrDes_Articl = value; } }

        /// <summary>
        /// The start time is stored as text and no DateTime is kept here, so comparing or
        /// subtracting times means parsing this string in whatever format the setter used.
        /// </summary>
        private static string StrTime_Start = "";
        public static string GlobalStartAppTime { get { return StrTime_Start; } set { StrTime_Start = value; } }

        /// <summary>
        /// Most fields from here to the customer code are private bools initialized to false, each
        /// with a forwarding property. The exceptions are FlagKinkFormSanadForPrint, which is an
        /// int, and StrFlagShowPriViewSanadAcc, which starts true.
        /// </summary>
        private static bool StrFlagShowSerialToPrintSanad = false;
        public static bool GlobalShowSerialToPrintSanad { get { return StrFlagShowSerialToPrintSanad; } set { StrFlagShowSerialToPrintSanad = value; } }

        private static bool FlagControlYearSaveSanad = false;
        public static bool GlobalControlYearSaveSanad { get { return FlagControlYearSaveSanad; } set { FlagControlYearSaveSanad = value; } }

        private static bool FlagControlPrintYaddisht = false;
        public static bool GlobalControlPrintYaddisht { get { return FlagControlPrintYaddisht; } set { FlagControlPrintYaddisht = value; } }

        /// <summary>
        /// The name says Flag, but this is an int starting at 1. It can hold any int value, and no
        /// range is checked when a caller assigns it.
        /// </summary>
        private static int FlagKinkFormSanadForPrint = 1;
        public static int GlobalKinkFormSanadForPrint { get { return FlagKinkFormSanadForPrint; } set { FlagKinkFormSanadForPrint = value; } }

        /// <summary>
        /// StrFlagControlMoeenTafzill and the Tafzill2 and Tafzill3 insert flags after it are three
        /// bools set one at a time; none of them forces another.
        /// </summary>
        private static bool StrFlagControlMoeenTafzill = false;
        public static bool GlobalStrFlagControlMoeenTafzill { get { return StrFlagControlMoeenTafzill; } set { StrFlagControlMoeenTafzill = value; } }

        private static bool StrFlagControlInsertTafzill2 = false;
        public static bool GlobalFlagControlInsertTafzill2 { get { return StrFlagControlInsertTafzill2; } set { StrFlagControlInsertTafzill2 = value; } }

        private static bool StrFlagControlInsertTafzill3 = false;
        public static bool GlobalFlagControlInsertTafzill3 { get { return StrFlagControlInsertTafzill3; } set { StrFlagControlInsertTafzill3 = value; } }

        private static bool StrShowArtic = false;
        public static bool GlobalStrShowArtic { get { return StrShowArtic; } set { StrShowArtic = value; } }

        /// <summary>
        /// Starts true, so code reading it before any assignment gets true, unlike the
        /// false-initialized bools around it.
        /// </summary>
        private static bool StrFlagShowPriViewSanadAcc = true;
        public static bool GlobalStrFlagShowPriViewSanadAcc { get { return StrFlagShowPriViewSanadAcc; } set { StrFlagShowPriViewSanadAcc = value; } }

        private static bool StrFlagControlInsertPaygeriAndMore = false;
        public static bool GlobalStrFlagControlInsertPaygeriAndMore { get { return StrFlagControlInsertPaygeriAndMore; } set { StrFlagControlInsertPaygeriAndMore = value; } }

        private static bool StrSaleGenerateCoustCode = false;
        public static bool GlobalStrSaleGenerateCoustCode { get { return StrSaleGenerateCoustCode; } set { StrSaleGenerateCoustCode = value; } }

        private static bool StrSaleGenerateItemIdCode = false;
        public static bool GlobalStrSaleGenerateItemIdCode { get { return StrSaleGenerateItemIdCode; } set { StrSaleGenerateItemIdCode = value; } }

        /// <summary>
        /// The customer code, item code and description, factor number, and stock code and name
        /// below are independent slots. Setting an item code does not fetch or clear its
        /// description.
        /// </summary>
        private static string StrCodeCustomer = "";
        public static string GlobalStrCodeCustomer { get { return StrCodeCustomer; } set { StrCodeCustomer = value; } }

        private static string StrCodeItem = "";
        private static string StrDesCodeItem = "";
        public static string GlobalStrCodeItem { get { return StrCodeItem; } set { StrCodeItem = value; } }
        public static string GlobalStrDesCodeItem { get { return StrDesCodeItem; } set { StrDesCodeItem = value; } }

        /// <summary>
        /// An int starting at 0. Int holds up to 2147483647, and GlobalValFactorNo++ past that
        /// wraps to -2147483648 in an unchecked context.
        /// </summary>
        private static int ValFactorNo = 0;
        public static int GlobalValFactorNo { get { return ValFactorNo; } set { ValFactorNo = value; } }

        /// <summary>
        /// The stock code and stock name are kept as two strings with no link between them in this
        /// class.
        /// </summary>
        private static string StrCodeStock = "";
        private static string StrNameStock = "";
        public static string GlobalStrCodeStock { get { return StrCodeStock; } set { StrCodeStock = value; } }
        public static string GlobalStrNameStock { get { return StrNameStock; } set { StrNameStock = value; } }

        /// <summary>
        /// Each print form in this run has a bool show flag and a path string in separate fields.
        /// They are set one at a time, so a true flag can sit beside a path that was never
        /// assigned. Here the path property is declared before the flag property, the reverse of
        /// the field order.
        /// </summary>
        private static bool StrFlagShowFormFactor = false;
        private static string StrPathFileFormFactor = "";
        public static string GlobalStrPathFileFormFactor { get { return StrPathFileFormFactor; } set { StrPathFileFormFactor = value; } }
        public static bool GlobalStrFlagShowFormFactor { get { return StrFlagShowFormFactor; } set { StrFlagShowFormFactor = value; } }

        /// <summary>
        /// The same flag-and-path pairing for the export form. These two fields are distinct from
        /// StrFlagShowFormFactor and StrPathFileFormFactor above.
        /// </summary>
        private static bool StrFlagShowFormFactorExport = false;
        private static string StrPathFileFormFactorExport = "";
        public static string GlobalStrPathFileFormFactorExport { get { return StrPathFileFormFactorExport; } set { StrPathFileFormFactorExport = value; } }
        public static bool GlobalStrFlagShowFormFactorExport { get { return StrFlagShowFormFactorExport; } set { StrFlagShowFormFactorExport = value; } }

        /// <summary>
        /// The PishFactor, RepAllMaster, RepAllDetail and BackAsSale blocks below repeat the same
        /// four-line shape, each with its own pair of fields.
        /// </summary>
        private static bool StrFlagShowFormPishFactor = false;
        private static string StrPathFileFormPishFactor = "";
        public static string GlobalStrPathFileFormPishFactor { get { return StrPathFileFormPishFactor; } set { StrPathFileFormPishFactor = value; } }
        public static bool GlobalStrFlagShowFormPishFactor { get { return StrFlagShowFormPishFactor; } set { StrFlagShowFormPishFactor = value; } }

        private static bool StrFlagShowRepAllMaster = false;
        private static string StrPathFileRepAllMaster = "";
        public static string GlobalStrPathFileRepAllMaster { get { return StrPathFileRepAllMaster; } set { StrPathFileRepAllMaster = value; } }
        public static bool GlobalStrFlagShowRepAllMaster { get { return StrFlagShowRepAllMaster; } set { StrFlagShowRepAllMaster = value; } }

        private static bool StrFlagShowRepAllDetail = false;
        private static string StrPathFileRepAllDetail = "";
        public static string GlobalStrPathFileRepAllDetail { get { return StrPathFileRepAllDetail; } set { StrPathFileRepAllDetail = value; } }
        public static bool GlobalStrFlagShowRepAllDetail { get { return StrFlagShowRepAllDetail; } set { StrFlagShowRepAllDetail = value; } }

        private static bool StrFlagShowFormBackAsSale = false;
        private static string StrPathFileFormBackAsSale = "";
        public static string GlobalStrPathFileFormBackAsSale { get { return StrPathFileFormBackAsSale; } set { StrPathFileFormBackAsSale = value; } }
        public static bool GlobalStrFlagShowFormBackAsSale { get { return StrFlagShowFormBackAsSale; } set { StrFlagShowFormBackAsSale = value; } }

        /// <summary>
        /// Stands alone with no path field paired to it, unlike the form blocks just above, and
        /// starts false.
        /// </summary>
        private static bool StrFlagUpdateFactorSale = false;
        public static bool GlobalFlagUpdateFactorSale { get { return StrFlagUpdateFactorSale; } set { StrFlagUpdateFactorSale = value; } }

        //from factor form
        private static string StrAddressCompany = "";
        /// <summary>
        /// The company address, tel, CodeEgtesadi and CodePosti are four independent strings;
        /// nothing here formats or validates any of them.
        /// </summary>
        private static string StrTelCompany = "";
        private static string StrCodeEgtesadiCompany = "";
        private static string StrCodePostiCompany = "";
        /// <summary>
        /// Each property in this run reads and writes the field with the same stem, so
        /// GlobalStrTelCompany touches StrTelCompany and nothing else.
        /// </summary>
        public static string GlobalStrAddressCompany { get { return StrAddressCompany; } set { StrAddressCompany = value; } }
        public static string GlobalStrTelCompany { get { return StrTelCompany; } set { StrTelCompany = value; } }
        public static string GlobalStrCodeEgtesadiCompany { get { return StrCodeEgtesadiCompany; } set { StrCodeEgtesadiCompany = value; } }
        public static string GlobalStrCodePostiCompany { get { return StrCodePostiCompany; } set { StrCodePostiCompany = value; } }

        /// <summary>
        /// A short starting at 0. An int assigned through the property needs a cast, and the stored
        /// value is whatever that cast produced.
        /// </summary>
        private static short ValCodeParameterInOrDecreaseToFactor = 0;
        public static short GlobalValCodeParameterInOrDecreaseToFactor { get { return ValCodeParameterInOrDecreaseToFactor; } set { ValCodeParameterInOrDecreaseToFactor = value; } }

        /// <summary>
        /// ValPishFactorNo and ValSerialPishFactorNo are separate ints, both starting at 0; neither
        /// is derived from the other here.
        /// </summary>
        private static int ValPishFactorNo = 0;
        public static int GlobalValPishFactorNo { get { return ValPishFactorNo; } set { ValPishFactorNo = value; } }

        private static int ValSerialPishFactorNo = 0;
        public static int GlobalValSerialPishFactorNo { get { return ValSerialPishFactorNo; } set { ValSerialPishFactorNo = value; } }

        /// <summary>
        /// Has no initializer, but a static int defaults to 0 under the language rules, the same
        /// value the explicit = 0 gives its neighbours.
        /// </summary>
        private static int StrCodeUserPurcanti;
        public static int GlobalStrCodeUserPurcanti { get { return StrCodeUserPurcanti; } set { StrCodeUserPurcanti = value; } }

        /// <summary>
        /// The flag and path for the customer report are set independently, like the form pairs
        /// above.
        /// </summary>
        private static bool StrFlagShowRepCustomer = false;
        private static string StrPathFileRepCustomer = "";
        public static string GlobalStrPathFileRepCustomer { get { return StrPathFileRepCustomer; } set { StrPathFileRepCustomer = value; } }
        public static bool GlobalStrFlagShowRepCustomer { get { return StrFlagShowRepCustomer; } set { StrFlagShowRepCustomer = value; } }

        /// <summary>
        /// Most S_ prefixed fields from here on are private and reachable only through their
        /// GlobalS_ properties; S_CodeMoeenHesabHayPardakhtani is the exception. The First and
        /// Finall bools for sale are separate, and nothing here prevents both being true or both
        /// being false.
        /// </summary>
        private static bool S_FlagSendSanadSaleToAccFirst = false;
        public static bool GlobalS_FlagSendSanadSaleToAccFirst { get { return S_FlagSendSanadSaleToAccFirst; } set { S_FlagSendSanadSaleToAccFirst = value; } }

        private static bool S_FlagSendSanadSaleToAccFinall = false;
        public static bool GlobalS_FlagSendSanadSaleToAccFinall { get { return S_FlagSendSanadSaleToAccFinall; } set { S_FlagSendSanadSaleToAccFinall = value; } }

        /// <summary>
        /// The Moeen and Tafzill codes for Avarez, Maliat and Takhfif are six independent strings,
        /// each starting as a literal and stored as given. Nothing here ties a Tafzill code to its
        /// Moeen code.
        /// </summary>
        private static string S_CodeMoeenAvarezArzeshAfzodeh = "";
        public static string GlobalS_CodeMoeenAvarezArzeshAfzodeh { get { return S_CodeMoeenAvarezArzeshAfzodeh; } set { S_CodeMoeenAvarezArzeshAfzodeh = value; } }

        private static string S_CodeTafzillAvarezArzeshAfzodeh = "";
        public static string GlobalS_CodeTafzillAvarezArzeshAfzodeh { get { return S_CodeTafzillAvarezArzeshAfzodeh; } set { S_CodeTafzillAvarezArzeshAfzodeh = value; } }

        private static string S_CodeMoeenMaliatArzeshAfzodeh = "";
        public static string GlobalS_CodeMoeenMaliatArzeshAfzodeh { get { return S_CodeMoeenMaliatArzeshAfzodeh; } set { S_CodeMoeenMaliatArzeshAfzodeh = value; } }

        private static string S_CodeTafzillMaliatArzeshAfzodeh = "";
        public static string GlobalS_CodeTafzillMaliatArzeshAfzodeh { get { return S_CodeTafzillMaliatArzeshAfzodeh; } set { S_CodeTafzillMaliatArzeshAfzodeh = value; } }

        private static string S_CodeMoeenTakhfif = "";
        public static string GlobalS_CodeMoeenTakhfif { get { return S_CodeMoeenTakhfif; } set { S_CodeMoeenTakhfif = value; } }

        private static string S_CodeTafzillTakhfif = "";
        public static string GlobalS_CodeTafzillTakhfif { get { return S_CodeTafzillTakhfif; } set { S_CodeTafzillTakhfif = value; } }

        private static bool S_FlagControlSumMonySanadArzeshAfzodeh = false;
        public static bool GlobalS_FlagControlSumMonySanadArzeshAfzodeh { get { return S_FlagControlSumMonySanadArzeshAfzodeh; } set { S_FlagControlSumMonySanadArzeshAfzodeh = value; } }

        /// <summary>
        /// S_IPAdressJmodemSale, read through GlobalS_IPAdressJmodemSale, is a separate field from
        /// the public StrIPAdressJmodemSale declared later, which has its own
        /// GlobalStrIPAdressJmodemSale property. A value written through one of the two properties
        /// is not seen through the other.
        /// </summary>
        private static string S_IPAdressJmodemSale = "";
        public static string GlobalS_IPAdressJmodemSale { get { return S_IPAdressJmodemSale; } set { S_IPAdressJmodemSale = value; } }

        /// <summary>
        /// The sale control bools from here through StrFlagActiveNumberPageBatchItemFactor, apart
        /// from the int counter among them, each start false and are independent of one another.
        /// </summary>
        private static bool StrFlagSaveMoreSaleForPercent = false;
        public static bool GlobalFlagSaveMoreSaleForPercent { get { return StrFlagSaveMoreSaleForPercent; } set { StrFlagSaveMoreSaleForPercent = value; } }

        private static bool StrFlagControlOutMoreKolSysSale = false;
        public static bool GlobalFlagControlOutMoreKolSysSale { get { return StrFlagControlOutMoreKolSysSale; } set { StrFlagControlOutMoreKolSysSale = value; } }

        private static bool StrFlagControlMoreSaleWithRemaind = false;
        public static bool GlobalFlagControlMoreSaleWithRemaind { get { return StrFlagControlMoreSaleWithRemaind; } set { StrFlagControlMoreSaleWithRemaind = value; } }

        private static bool StrFlagRemaindMonyFactor = false;
        public static bool GlobalFlagRemaindMonyFactor { get { return StrFlagRemaindMonyFactor; } set { StrFlagRemaindMonyFactor = value; } }

        private static bool StrFlagControlRemaindMonyFactor = false;
        public static bool GlobalFlagControlRemaindMonyFactor { get { return StrFlagControlRemaindMonyFactor; } set { StrFlagControlRemaindMonyFactor = value; } }

        private static bool StrFlagRemaindItemFactor = false;
        public static bool GlobalFlagRemaindItemFactor { get { return StrFlagRemaindItemFactor; } set { StrFlagRemaindItemFactor = value; } }

        private static bool StrFlagViewFormPrintFactor = false;
        public static bool GlobalStrFlagViewFormPrintFactor { get { return StrFlagViewFormPrintFactor; } set { StrFlagViewFormPrintFactor = value; } }

        /// <summary>
        /// Despite Flag in its name, this is an int counter starting at 0.
        /// GlobalStrFlagCounterPrintFactor++ calls the getter, adds 1 and calls the setter, so from
        /// 0 it stores 1.
        /// </summary>
        private static int StrFlagCounterPrintFactor = 0;
        public static int GlobalStrFlagCounterPrintFactor { get { return StrFlagCounterPrintFactor; } set { StrFlagCounterPrintFactor = value; } }

        private static bool StrFlagActiveInfoCostomerFactor = false;
        public static bool GlobalStrFlagActiveInfoCostomerFactor { get { return StrFlagActiveInfoCostomerFactor; } set { StrFlagActiveInfoCostomerFactor = value; } }

        private static bool StrFlagActiveUserPourcantFactor = false;
        public static bool GlobalStrFlagActiveUserPourcantFactor { get { return StrFlagActiveUserPourcantFactor; } set { StrFlagActiveUserPourcantFactor = value; } }

        private static bool StrFlagActiveNumberPageInOrOutPutItemFactor = false;
        public static bool GlobalStrFlagActiveNumberPageInOrOutPutItemFactor { get { return StrFlagActiveNumberPageInOrOutPutItemFactor; } set { StrFlagActiveNumberPageInOrOutPutItemFactor = value; } }

        private static bool StrFlagActiveNumberPageBatchItemFactor = false;
        public static bool GlobalStrFlagActiveNumberPageBatchItemFactor { get { return StrFlagActiveNumberPageBatchItemFactor; } set { StrFlagActiveNumberPageBatchItemFactor = value; } }

        /// <summary>
        /// A single default stock code string; no list of stocks is kept here.
        /// </summary>
        private static string StrCodeStockDefulteUserSystemSale = "";
        public static string GlobalStrCodeStockDefulteUserSystemSale { get { return StrCodeStockDefulteUserSystemSale; } set { StrCodeStockDefulteUserSystemSale = value; } }

        /// <summary>
        /// StrNameUserSale and StrCodeUserSale are separate from Name_User and Code_User near the
        /// top, so setting the general user leaves these two as they were.
        /// </summary>
        private static string StrNameUserSale = "";
        public static string GlobalStrNameUserSale { get { return StrNameUserSale; } set { StrNameUserSale = value; } }

        private static int StrCodeUserSale = 0;
        public static int GlobalStrCodeUserSale { get { return StrCodeUserSale; } set { StrCodeUserSale = value; } }

        private static bool StrFlagSerialBackAsSale = false;
        public static bool GlobalFlagSerialBackAsSale { get { return StrFlagSerialBackAsSale; } set { StrFlagSerialBackAsSale = value; } }

        /// <summary>
        /// The COM port is stored as text; it is not opened or checked here.
        /// </summary>
        private static string StrComPortModem = "";
        public static string GlobalStrComPortModem { get { return StrComPortModem; } set { StrComPortModem = value; } }


        /// <summary>
        /// The First and Finall bools for cash mirror the sale pair above but are separate fields.
        /// The two access bools after them are also independent of each other.
        /// </summary>
        private static bool S_FlagSendSanadCashToAccFirst = false;
        public static bool GlobalS_FlagSendSanadCashToAccFirst { get { return S_FlagSendSanadCashToAccFirst; } set { S_FlagSendSanadCashToAccFirst = value; } }

        private static bool S_FlagSendSanadCashToAccFinall = false;
        public static bool GlobalS_FlagSendSanadCashToAccFinall { get { return S_FlagSendSanadCashToAccFinall; } set { S_FlagSendSanadCashToAccFinall = value; } }

        /// <summary>
        /// S_FlagAccessSaleDoc and S_FlagAccessCashDoc are separate bools; setting one leaves the
        /// other as it was.
        /// </summary>
        private static bool S_FlagAccessSaleDoc = false;
        public static bool GlobalS_FlagAccessSaleDoc { get { return S_FlagAccessSaleDoc; } set { S_FlagAccessSaleDoc = value; } }

        private static bool S_FlagAccessCashDoc = false;
        public static bool GlobalS_FlagAccessCashDoc { get { return S_FlagAccessCashDoc; } set { S_FlagAccessCashDoc = value; } }

        private static string S_CodeMoeenAsnadDaryaftany = "";
        public static string GlobalS_CodeMoeenAsnadDaryaftany { get { return S_CodeMoeenAsnadDaryaftany; } set { S_CodeMoeenAsnadDaryaftany = value; } }

        private static string S_CodeMoeenHesabDaryaftany = "";
        public static string GlobalS_CodeMoeenHesabDaryaftany { get { return S_CodeMoeenHesabDaryaftany; } set { S_CodeMoeenHesabDaryaftany = value; } }

        private static string S_CodeMoeenAsnadPardakhdi = "";
        public static string GlobalS_CodeMoeenAsnadPardakhdi { get { return S_CodeMoeenAsnadPardakhdi; } set { S_CodeMoeenAsnadPardakhdi = value; } }

        /// <summary>
        /// Because it is public, this field can be assigned directly without
        /// GlobalS_CodeMoeenHesabHayPardakhtani, and both routes hit the same string.
        /// </summary>
        public static string S_CodeMoeenHesabHayPardakhtani = "";
        public static string GlobalS_CodeMoeenHesabHayPardakhtani { get { return S_CodeMoeenHesabHayPardakhtani; } set { S_CodeMoeenHesabHayPardakhtani = value; } }

        private static bool S_FlagCreateCheckCashDoc = false;
        public static bool GlobalS_FlagCreateCheckCashDoc { get { return S_FlagCreateCheckCashDoc; } set { S_FlagCreateCheckCashDoc = value; } }

        /// <summary>
        /// An int starting at 0. No range is checked, so any int, including negative ones, is
        /// stored as given.
        /// </summary>
        private static int S_RadifHesab = 0;
        public static int GlobalS_RadifHesab { get { return S_RadifHesab; } set { S_RadifHesab = value; } }

        /// <summary>
        /// The bools from here to the Nagdi form path each start false and are set independently.
        /// </summary>
        private static bool S_FlagSanadTaeedVosoolCheckSadereh = false;
        public static bool GlobalS_FlagSanadTaeedVosoolCheckSadereh { get { return S_FlagSanadTaeedVosoolCheckSadereh; } set { S_FlagSanadTaeedVosoolCheckSadereh = value; } }

        private static bool S_FlagControlDarkhastVahejFinall = false;
        public static bool GlobalS_FlagControlDarkhastVahejFinall { get { return S_FlagControlDarkhastVahejFinall; } set { S_FlagControlDarkhastVahejFinall = value; } }

        private static bool StrFlagControlMabnaNagdi = false;
        public static bool GlobalFlagControlMabnaNagdi { get { return StrFlagControlMabnaNagdi; } set { StrFlagControlMabnaNagdi = value; } }

        private static bool StrFlagFormPayNagdi = false;
        public static bool GlobalStrFlagFormPayNagdi { get { return StrFlagFormPayNagdi; } set { StrFlagFormPayNagdi = value; } }

        /// <summary>
        /// Path strings for the Nagdi, Recive, Appeal, Bardasht, Varez and Entegal forms follow
        /// their paired flags. Path and flag are separate fields, so one can be set without the
        /// other.
        /// </summary>
        private static string StrPathFileFormPayNagdi = "";
        public static string GlobalStrPathFileFormPayNagdi { get { return StrPathFileFormPayNagdi; } set { StrPathFileFormPayNagdi = value; } }

        private static bool StrFlagFormReciveNagdi = false;
        public static bool GlobalStrFlagFormReciveNagdi { get { return StrFlagFormReciveNagdi; } set { StrFlagFormReciveNagdi = value; } }

        private static string StrPathFileFormReciveNagdi = "";
        public static string GlobalStrPathFileFormReciveNagdi { get { return StrPathFileFormReciveNagdi; } set { StrPathFileFormReciveNagdi = value; } }

        private static bool StrFlagFormAppealNo = false;
        public static bool GlobalStrFlagFormAppealNo { get { return StrFlagFormAppealNo; } set { StrFlagFormAppealNo = value; } }

        private static string StrPathFileFormAppealNo = "";
        public static string GlobalStrPathFileFormAppealNo { get { return StrPathFileFormAppealNo; } set { StrPathFileFormAppealNo = value; } }

        private static bool StrFlagViewAppealMonyCashOtherUser = false;
        public static bool GlobalStrFlagViewAppealMonyCashOtherUser { get { return StrFlagViewAppealMonyCashOtherUser; } set { StrFlagViewAppealMonyCashOtherUser = value; } }

        private static bool StrFlagBardashtAzHesab = false;
        public static bool GlobalStrFlagBardashtAzHesab { get { return StrFlagBardashtAzHesab; } set { StrFlagBardashtAzHesab = value; } }

        private static string StrPathFileFormBardashtAzHesab = "";
        public static string GlobalStrPathFileFormBardashtAzHesab { get { return StrPathFileFormBardashtAzHesab; } set { StrPathFileFormBardashtAzHesab = value; } }

        private static bool StrFlagVarezBeHesab = false;
        public static bool GlobalStrFlagVarezBeHesab { get { return StrFlagVarezBeHesab; } set { StrFlagVarezBeHesab = value; } }

        private static string StrPathFileFormVarezBeHesab = "";
        public static string GlobalStrPathFileFormVarezBeHesab { get { return StrPathFileFormVarezBeHesab; } set { StrPathFileFormVarezBeHesab = value; } }

        private static bool StrFlagEntegalHesab = false;
        public static bool GlobalStrFlagEntegalHesab { get { return StrFlagEntegalHesab; } set { StrFlagEntegalHesab = value; } }

        private static string StrPathFileFormEntegalHesab = "";
        public static string GlobalStrPathFileFormEntegalHesab { get { return StrPathFileFormEntegalHesab; } set { StrPathFileFormEntegalHesab = value; } }

        /// <summary>
        /// The bools from here to FlagControlMeargSanadOtherSystem, apart from the SeasonMonth int
        /// among them, are private, start false and have one forwarding property each.
        /// </summary>
        private static bool StrFlagShowDateCheckEntezami = false;
        public static bool GlobalFlagShowDateCheckEntezami { get { return StrFlagShowDateCheckEntezami; } set { StrFlagShowDateCheckEntezami = value; } }

        private static bool StrFlagCheckDayAlarm = false;
        public static bool GlobalStrFlagCheckDayAlarm { get { return StrFlagCheckDayAlarm; } set { StrFlagCheckDayAlarm = value; } }

        private static bool StrFlagCashChangeZaribAzriInOrOutput = false;
        public static bool GlobalStrFlagCashChangeZaribAzriInOrOutput { get { return StrFlagCashChangeZaribAzriInOrOutput; } set { StrFlagCashChangeZaribAzriInOrOutput = value; } }

        private static bool StrFlagViewAllUserToFactor = false;
        public static bool GlobalStrFlagViewAllUserToFactor { get { return StrFlagViewAllUserToFactor; } set { StrFlagViewAllUserToFactor = value; } }

        private static bool StrFlagSaveMonyToFactorFrosh = false;
        public static bool GlobalStrFlagSaveMonyToFactorFrosh { get { return StrFlagSaveMonyToFactorFrosh; } set { StrFlagSaveMonyToFactorFrosh = value; } }

        private static bool FlagDesControl = false;
        public static bool GlobalFlagDesControl { get { return FlagDesControl; } set { FlagDesControl = value; } }

        /// <summary>
        /// An int starting at 0. No range is enforced, so 0, 13 or a negative number are all stored
        /// as given.
        /// </summary>
        private static int SeasonMonth = 0;
        public static int GlobalSeasonMonth { get { return SeasonMonth; } set { SeasonMonth = value; } }

        private static bool FlagCreateBackUpUser = false;
        public static bool GlobalFlagCreateBackUpUser { get { return FlagCreateBackUpUser; } set { FlagCreateBackUpUser = value; } }

        private static bool StrFlagControlEditSanadOtherSystem = false;
        public static bool GlobalFlagControlEditSanadOtherSystem { get { return StrFlagControlEditSanadOtherSystem; } set { StrFlagControlEditSanadOtherSystem = value; } }

        private static bool StrFlagCreateUserTafzillBetweenReng = false;
        public static bool GlobalFlagCreateUserTafzillBetweenReng { get { return StrFlagCreateUserTafzillBetweenReng; } set { StrFlagCreateUserTafzillBetweenReng = value; } }

        private static bool FlagControlSaveMoreToInvOrSale = false;
        public static bool GlobalFlagControlSaveMoreToInvOrSale { get { return FlagControlSaveMoreToInvOrSale; } set { FlagControlSaveMoreToInvOrSale = value; } }

        private static bool FlagControlCreateFactorWithInvOutPageSale = false;
        public static bool GlobalFlagControlCreateFactorWithInvOutPageSale { get { return FlagControlCreateFactorWithInvOutPageSale; } set { FlagControlCreateFactorWithInvOutPageSale = value; } }

        private static bool FlagControlEditDesCodeItemInv = false;
        public static bool GlobalFlagControlEditDesCodeItemInv { get { return FlagControlEditDesCodeItemInv; } set { FlagControlEditDesCodeItemInv = value; } }

        private static bool FlagControlEditDesCoustCodeSale = false;
        public static bool GlobalFlagControlEditDesCoustCodeSale { get { return FlagControlEditDesCoustCodeSale; } set { FlagControlEditDesCoustCodeSale = value; } }

        private static bool FlagControlDataCheckDaryaftiFromCash = false;
        public static bool GlobalFlagControlDataCheckDaryaftiFromCash { get { return FlagControlDataCheckDaryaftiFromCash; } set { FlagControlDataCheckDaryaftiFromCash = value; } }

        private static bool FlagControlMeargSanadOtherSystem = false;
        public static bool GlobalFlagControlMeargSanadOtherSystem { get { return FlagControlMeargSanadOtherSystem; } set { FlagControlMeargSanadOtherSystem = value; } }

        /// <summary>
        /// This block declares five public fields first and their five properties after, so each
        /// value here can be read or written either way. StrIPAdressJmodemSale here is not the same
        /// field as S_IPAdressJmodemSale above.
        /// </summary>
        public static string StrIPAdressJmodemSale = "";
        public static bool StrFlagControlPrintFactor = false;
        public static bool StrFlagUserControlOkPrintFactor = false;
        public static bool StrFlagSendDesFactorToSanad = false;
        /// <summary>
        /// A short named Flag; it holds any value from -32768 to 32767, not only 0 and 1.
        /// </summary>
        public static short StrFlagShowAccBestanSale = 0;
        public static string GlobalStrIPAdressJmodemSale { get { return StrIPAdressJmodemSale; } set { StrIPAdressJmodemSale = value; } }
        public static bool GlobalStrFlagControlPrintFactor { get { return StrFlagControlPrintFactor; } set { StrFlagControlPrintFactor = value; } }
        public static bool GlobalStrFlagUserControlOkPrintFactor { get { return StrFlagUserControlOkPrintFactor; } set { StrFlagUserControlOkPrintFactor = value; } }
        public static bool GlobalFlagSendDesFactorToSanad { get { return StrFlagSendDesFactorToSanad; } set { StrFlagSendDesFactorToSanad = value; } }
        public static short GlobalFlagShowAccBestanSale { get { return StrFlagShowAccBestanSale; } set { StrFlagShowAccBestanSale = value; } }

        /// <summary>
        /// The fields from here to FlagControlCreateItemSysSale start false or empty and are set
        /// one at a time. StrCodeMoeenBackAsSale and StrUserAccessToNumberHesab are the two strings
        /// among them.
        /// </summary>
        private static bool FlagAddSanadSaleToLastAccSanad = false;
        public static bool GlobalFlagAddSanadSaleToLastAccSanad { get { return FlagAddSanadSaleToLastAccSanad; } set { FlagAddSanadSaleToLastAccSanad = value; } }

        private static bool StrFlagCodeMoeenBackAsSale = false;
        public static bool GlobalFlagCodeMoeenBackAsSale { get { return StrFlagCodeMoeenBackAsSale; } set { StrFlagCodeMoeenBackAsSale = value; } }

        /// <summary>
        /// The Moeen code string and the bool on the line above it are separate fields; setting the
        /// code does not set the flag.
        /// </summary>
        private static string StrCodeMoeenBackAsSale = "";
        public static string GlobalCodeMoeenBackAsSale { get { return StrCodeMoeenBackAsSale; } set { StrCodeMoeenBackAsSale = value; } }

        private static bool ShowRemaindMonyOnlyFactorTpPrint = false;
        public static bool GlobalShowRemaindMonyOnlyFactorTpPrint { get { return ShowRemaindMonyOnlyFactorTpPrint; } set { ShowRemaindMonyOnlyFactorTpPrint = value; } }

        private static bool FlagControlCreateItemIdToAllStock = false;
        public static bool GlobalFlagControlCreateItemIdToAllStock { get { return FlagControlCreateItemIdToAllStock; } set { FlagControlCreateItemIdToAllStock = value; } }

        /// <summary>
        /// Access is kept as one string that this class neither splits nor checks. The same holds
        /// for StrUserAccessToStock, StrUserAccessToStockBuy, StrUserAccessToTafzillSysBuy and
        /// StrSubUserAccessSysBuy further down.
        /// </summary>
        private static string StrUserAccessToNumberHesab = "";
        public static string GlobalStrUserAccessToNumberHesab { get { return StrUserAccessToNumberHesab; } set { StrUserAccessToNumberHesab = value; } }

        private static bool StrFlagAccessOnlyMyCheckIn = false;
        public static bool GlobalFlagAccessOnlyMyCheckIn { get { return StrFlagAccessOnlyMyCheckIn; } set { StrFlagAccessOnlyMyCheckIn = value; } }

        private static bool FlagDeletSaleLastFactor = false;
        public static bool GlobalFlagDeletSaleLastFactor { get { return FlagDeletSaleLastFactor; } set { FlagDeletSaleLastFactor = value; } }

        private static bool FlagControlCreateItemSysSale = false;
        public static bool GlobalFlagControlCreateItemSysSale { get { return FlagControlCreateItemSysSale; } set { FlagControlCreateItemSysSale = value; } }

        /// <summary>
        /// A bool starting false. It is separate from FlagAddSanadSaleToLastAccSanad and
        /// FlagAddSanadInvToLastAccSanad, which have the same shape for sale and inv.
        /// </summary>
        private static bool FlagAddSanadCashToLastAccSanad = false;
        public static bool GlobalFlagAddSanadCashToLastAccSanad { get { return FlagAddSanadCashToLastAccSanad; } set { FlagAddSanadCashToLastAccSanad = value; } }

        private static bool FlagControlSodourCheckKholaseh = false;
        public static bool GlobalFlagControlSodourCheckKholaseh { get { return FlagControlSodourCheckKholaseh; } set { FlagControlSodourCheckKholaseh = value; } }

        private static bool StrFlagControlAnbarGardani = false;
        public static bool GlobalFlagControlAnbarGardani { get { return StrFlagControlAnbarGardani; } set { StrFlagControlAnbarGardani = value; } }

        private static bool StrFlagControlInputInfoCustomerSelerToSysInv = false;
        public static bool GlobalFlagControlInputInfoCustomerSelerToSysInv { get { return StrFlagControlInputInfoCustomerSelerToSysInv; } set { StrFlagControlInputInfoCustomerSelerToSysInv = value; } }

        private static string StrUserAccessToStock = "";
        public static string GlobalStrUserAccessToStock { get { return StrUserAccessToStock; } set { StrUserAccessToStock = value; } }

        /// <summary>
        /// The group and level lengths are ints starting at 0, each followed by its own create
        /// flag. A length and its flag are not linked here, so setting a flag true leaves the
        /// length at whatever was last stored.
        /// </summary>
        private static int StrLenGroupItem = 0;
        public static int GlobalStrLenGroupItem { get { return StrLenGroupItem; } set { StrLenGroupItem = value; } }

        private static bool StrFlagCreateGroup = false;
        public static bool GlobalStrFlagCreateGroup { get { return StrFlagCreateGroup; } set { StrFlagCreateGroup = value; } }

        private static int StrLenLevelItem = 0;
        public static int GlobalStrLenLevelItem { get { return StrLenLevelItem; } set { StrLenLevelItem = value; } }

        private static bool StrFlagCreateLevel = false;
        public static bool GlobalStrFlagCreateLevel { get { return StrFlagCreateLevel; } set { StrFlagCreateLevel = value; } }

        private static bool FlagCreateCodeItem = false;
        public static bool GlobalFlagCreateCodeItem { get { return FlagCreateCodeItem; } set { FlagCreateCodeItem = value; } }

        //input-output factor to inv
        private static bool FlagCycleNumberPageIn = false;
        /// <summary>
        /// FlagCycleNumberPageIn and FlagCycleNumberPageOut are separate bools for input and
        /// output; setting one leaves the other as it was.
        /// </summary>
        public static bool GlobalFlagCycleNumberPageIn { get { return FlagCycleNumberPageIn; } set { FlagCycleNumberPageIn = value; } }

        private static bool FlagCycleNumberPageOut = false;
        public static bool GlobalFlagCycleNumberPageOut { get { return FlagCycleNumberPageOut; } set { FlagCycleNumberPageOut = value; } }

        private static bool FlagControlInOrOutMoreKolSysInv = false;
        public static bool GlobalFlagControlInOrOutMoreKolSysInv { get { return FlagControlInOrOutMoreKolSysInv; } set { FlagControlInOrOutMoreKolSysInv = value; } }

        /// <summary>
        /// The input and output page numbers are separate ints, both starting at 0, with the serial
        /// and the decimal remainder declared between them.
        /// </summary>
        private static int StrNumberPageInvInputDoc = 0;
        public static int GlobalStrNumberPageInvInputDoc { get { return StrNumberPageInvInputDoc; } set { StrNumberPageInvInputDoc = value; } }

        private static int StrSerialNoResidForHavaleh = 0;
        public static int GlobalStrSerialNoResidForHavaleh { get { return StrSerialNoResidForHavaleh; } set { StrSerialNoResidForHavaleh = value; } }

        /// <summary>
        /// Decimal, so base-10 amounts are held exactly: 0.1m + 0.2m equals 0.3m, which the double
        /// fields later in the class do not give.
        /// </summary>
        private static decimal StrMoreRemaindResid = 0;
        public static decimal GlobalStrMoreRemaindResid { get { return StrMoreRemaindResid; } set { StrMoreRemaindResid = value; } }

        private static int StrNumberPageInvOutputDoc = 0;
        public static int GlobalStrNumberPageInvOutputDoc { get { return StrNumberPageInvOutputDoc; } set { StrNumberPageInvOutputDoc = value; } }

        private static bool FlagControlMoreOutputWithRemaind = false;
        public static bool GlobalFlagControlMoreOutputWithRemaind { get { return FlagControlMoreOutputWithRemaind; } set { FlagControlMoreOutputWithRemaind = value; } }

        /// <summary>
        /// An int starting at 0 with its own property. It is separate from the Appeal form path and
        /// flag above.
        /// </summary>
        private static int StrNumberAppealNo = 0;
        public static int GlobalStrNumberAppealNo { get { return StrNumberAppealNo; } set { StrNumberAppealNo = value; } }

        /// <summary>
        /// FlagUserUpdateMore and FlagUserUpdateMony are two separate bools, both false at start.
        /// </summary>
        private static bool FlagUserUpdateMore = false;
        public static bool GlobalFlagUserUpdateMore { get { return FlagUserUpdateMore; } set { FlagUserUpdateMore = value; } }

        private static bool FlagUserUpdateMony = false;
        public static bool GlobalFlagUserUpdateMony { get { return FlagUserUpdateMony; } set { FlagUserUpdateMony = value; } }

        private static bool FlagControlAppealForSavePageInput = false;
        public static bool GlobalFlagControlAppealForSavePageInput { get { return FlagControlAppealForSavePageInput; } set { FlagControlAppealForSavePageInput = value; } }

        /// <summary>
        /// The bools from here through FlagEditSerialNoDocInOrOutToStock start false, except
        /// FlagCheckShowMorePercentRepInv, which starts true.
        /// </summary>
        private static bool FlagOutPageItemWithSystemSaleAutomatic = false;
        public static bool GlobalFlagOutPageItemWithSystemSaleAutomatic { get { return FlagOutPageItemWithSystemSaleAutomatic; } set { FlagOutPageItemWithSystemSaleAutomatic = value; } }

        /// <summary>
        /// Starts true, so a reader before any assignment gets true.
        /// </summary>
        private static bool FlagCheckShowMorePercentRepInv = true;
        public static bool GlobalFlagCheckShowMorePercentRepInv { get { return FlagCheckShowMorePercentRepInv; } set { FlagCheckShowMorePercentRepInv = value; } }

        private static bool FlagControlAppealForSavePageOutput = false;
        public static bool GlobalFlagControlAppealForSavePageOutput { get { return FlagControlAppealForSavePageOutput; } set { FlagControlAppealForSavePageOutput = value; } }

        private static bool FlagControlHavalehSysTolid = false;
        public static bool GlobalFlagControlHavalehSysTolid { get { return FlagControlHavalehSysTolid; } set { FlagControlHavalehSysTolid = value; } }

        private static bool FlagControlAppealNoForSysBuyNoSysInv = false;
        public static bool GlobalFlagControlAppealNoForSysBuyNoSysInv { get { return FlagControlAppealNoForSysBuyNoSysInv; } set { FlagControlAppealNoForSysBuyNoSysInv = value; } }

        private static bool FlagCreateNumberPageAppealSerialForCodeStock = false;
        public static bool GlobalFlagCreateNumberPageAppealSerialForCodeStock { get { return FlagCreateNumberPageAppealSerialForCodeStock; } set { FlagCreateNumberPageAppealSerialForCodeStock = value; } }

        //OutPage Automati For FIFO InputPage
        private static bool FlagOutPageForFIFOInputPage = false;
        public static bool GlobalFlagOutPageForFIFOInputPage { get { return FlagOutPageForFIFOInputPage; } set { FlagOutPageForFIFOInputPage = value; } }



        private static bool FlagControlArzeshAfzodeh = false;
        public static bool GlobalFlagControlArzeshAfzodeh { get { return FlagControlArzeshAfzodeh; } set { FlagControlArzeshAfzodeh = value; } }

        private static bool FlagControlPrintHavaleInvSale = false;
        public static bool GlobalFlagControlPrintHavaleInvSale { get { return FlagControlPrintHavaleInvSale; } set { FlagControlPrintHavaleInvSale = value; } }

        /// <summary>
        /// FlagControlOkFirstHavalehSale and FlagControlOkLastHavalehSale are two independent
        /// bools. Nothing here orders them or requires the first to be set before the last.
        /// </summary>
        private static bool FlagControlOkFirstHavalehSale = false;
        public static bool GlobalFlagControlOkFirstHavalehSale { get { return FlagControlOkFirstHavalehSale; } set { FlagControlOkFirstHavalehSale = value; } }

        private static bool FlagControlOkLastHavalehSale = false;
        public static bool GlobalFlagControlOkLastHavalehSale { get { return FlagControlOkLastHavalehSale; } set { FlagControlOkLastHavalehSale = value; } }

        private static bool FlagInvSanadInputDocBuyForAuto = false;
        public static bool GlobalFlagInvSanadInputDocBuyForAuto { get { return FlagInvSanadInputDocBuyForAuto; } set { FlagInvSanadInputDocBuyForAuto = value; } }

        private static bool FlagAddSanadInvToLastAccSanad = false;
        public static bool GlobalFlagAddSanadInvToLastAccSanad { get { return FlagAddSanadInvToLastAccSanad; } set { FlagAddSanadInvToLastAccSanad = value; } }

        private static bool FlagShowInvNoghtehSefareshUser = false;
        public static bool GlobalFlagShowInvNoghtehSefareshUser { get { return FlagShowInvNoghtehSefareshUser; } set { FlagShowInvNoghtehSefareshUser = value; } }

        private static bool FlagEditSerialNoDocInOrOutToStock = false;
        public static bool GlobalFlagEditSerialNoDocInOrOutToStock { get { return FlagEditSerialNoDocInOrOutToStock; } set { FlagEditSerialNoDocInOrOutToStock = value; } }


        //sys buy
        private static bool StrFlagFormAppealSysBuy = false;
        /// <summary>
        /// The flag and path for the SysBuy appeal form are separate fields, as in the other form
        /// pairs.
        /// </summary>
        public static bool GlobalStrFlagFormAppealSysBuy { get { return StrFlagFormAppealSysBuy; } set { StrFlagFormAppealSysBuy = value; } }

        private static string StrPathFileFormAppealSysBuy = "";
        public static string GlobalStrPathFileFormAppealSysBuy { get { return StrPathFileFormAppealSysBuy; } set { StrPathFileFormAppealSysBuy = value; } }

        private static string StrUserAccessToStockBuy = "";
        public static string GlobalStrUserAccessToStockBuy { get { return StrUserAccessToStockBuy; } set { StrUserAccessToStockBuy = value; } }

        private static string StrUserAccessToTafzillSysBuy = "";
        public static string GlobalStrUserAccessToTafzillSysBuy { get { return StrUserAccessToTafzillSysBuy; } set { StrUserAccessToTafzillSysBuy = value; } }

        /// <summary>
        /// The field name FlagControlAppealBuyFistOk and the property name
        /// GlobalFlagControlAppealBuyFirstOk are spelled differently, so a text search for one name
        /// misses the other.
        /// </summary>
        private static bool FlagControlAppealBuyFistOk = false;
        public static bool GlobalFlagControlAppealBuyFirstOk { get { return FlagControlAppealBuyFistOk; } set { FlagControlAppealBuyFistOk = value; } }

        private static bool FlagControlAppealBuyLastOk = false;
        public static bool GlobalFlagControlAppealBuyLastOk { get { return FlagControlAppealBuyLastOk; } set { FlagControlAppealBuyLastOk = value; } }

        /// <summary>
        /// FistOk, LastOk and ManageInvOk are three separate bools, all false at start, and no
        /// order between them is kept here.
        /// </summary>
        private static bool FlagControlAppealBuyManageInvOk = false;
        public static bool GlobalFlagControlAppealBuyManageInvOk { get { return FlagControlAppealBuyManageInvOk; } set { FlagControlAppealBuyManageInvOk = value; } }

        private static string StrSubUserAccessSysBuy = "";
        public static string GlobalStrSubUserAccessSysBuy { get { return StrSubUserAccessSysBuy; } set { StrSubUserAccessSysBuy = value; } }

        /// <summary>
        /// Starts at 9, as does FlagNextUserStatusPers_Exe below. Both are ints despite Flag in
        /// their names.
        /// </summary>
        private static int FlagUserStatusPers_Exe = 9;
        public static int GlobalFlagUserStatusPers_Exe { get { return FlagUserStatusPers_Exe; } set { FlagUserStatusPers_Exe = value; } }

        private static int FlagNextUserStatusPers_Exe = 9;
        public static int GlobalFlagNextUserStatusPers_Exe { get { return FlagNextUserStatusPers_Exe; } set { FlagNextUserStatusPers_Exe = value; } }

        private static bool StrFlagControllReyeesAnbar = false;
        public static bool GlobalStrFlagControllReyeesAnbar { get { return StrFlagControllReyeesAnbar; } set { StrFlagControllReyeesAnbar = value; } }

        private static string StrPersNo = "";
        public static string GlobalStrPersNo { get { return StrPersNo; } set { StrPersNo = value; } }

        /// <summary>
        /// Starts true, unlike the false-initialized bools around it.
        /// </summary>
        private static bool FlagControlCreatePersNo = true;
        public static bool GlobalFlagControlCreatePersNo { get { return FlagControlCreatePersNo; } set { FlagControlCreatePersNo = value; } }

        private static bool FlagUpdateSystemMelvetoSelver = false;
        public static bool GlobalFlagUpdateSystemMelvetoSelver { get { return FlagUpdateSystemMelvetoSelver; } set { FlagUpdateSystemMelvetoSelver = value; } }

        private static bool FlagControlShowItemTestInfoPers = false;
        public static bool GlobalFlagControlShowItemTestInfoPers { get { return FlagControlShowItemTestInfoPers; } set { FlagControlShowItemTestInfoPers = value; } }

        private static bool FlagGroupSystem = false;
        public static bool GlobalFlagGroupSystem { get { return FlagGroupSystem; } set { FlagGroupSystem = value; } }

        /// <summary>
        /// An int starting at 0, while FlagControlShowMhPersNo next to it is a string; both carry
        /// Flag in their names without being bools.
        /// </summary>
        private static int FlagControlShowAllPersNo = 0;
        public static int GlobalFlagControlShowAllPersNo { get { return FlagControlShowAllPersNo; } set { FlagControlShowAllPersNo = value; } }

        private static string FlagControlShowMhPersNo = "";
        public static string GlobalFlagControlShowMhPersNo { get { return FlagControlShowMhPersNo; } set { FlagControlShowMhPersNo = value; } }

        /// <summary>
        /// A separate int from StrCodeSelectCompanyOrBranchAcc near the top: this one starts at 0,
        /// that one at 1.
        /// </summary>
        private static int CodeSelectCompany = 0;
        public static int GlobalCodeSelectCompany { get { return CodeSelectCompany; } set { CodeSelectCompany = value; } }

        /// <summary>
        /// Has no initializer, so this string is null until assigned, and calling a string method
        /// on the getter's result before then throws NullReferenceException.
        /// </summary>
        private static string CodeDefultPersNo;
        public static string GlobalCodeDefultPersNo { get { return CodeDefultPersNo; } set { CodeDefultPersNo = value; } }

        /// <summary>
        /// Date_SystemPayroll and DateLastMonthPardazesh_SystemPayroll also have no initializer and
        /// start null. string.IsNullOrEmpty treats these the same as the literal-initialized
        /// strings elsewhere.
        /// </summary>
        private static string Date_SystemPayroll;
        public static string GlobalDate_SystemPayroll { get { return Date_SystemPayroll; } set { Date_SystemPayroll = value; } }

        private static string DateLastMonthPardazesh_SystemPayroll;
        public static string GlobalDateLastMonthPardazesh_SystemPayroll { get { return DateLastMonthPardazesh_SystemPayroll; } set { DateLastMonthPardazesh_SystemPayroll = value; } }

        /// <summary>
        /// The Hokem report flags start false, while their path strings, like
        /// PathFileGarardatPersonal below, start null.
        /// </summary>
        private static bool FlagShowRepPriViewHokem = false;
        public static bool GlobalFlagShowRepPriViewHokem { get { return FlagShowRepPriViewHokem; } set { FlagShowRepPriViewHokem = value; } }

        private static string PathFileRepPriViewHokem;
        public static string GlobalPathFileRepPriViewHokem { get { return PathFileRepPriViewHokem; } set { PathFileRepPriViewHokem = value; } }

        private static bool FlagShowRepHokem = false;
        public static bool GlobalFlagShowRepHokem { get { return FlagShowRepHokem; } set { FlagShowRepHokem = value; } }

        private static string PathFileRepHokem;
        public static string GlobalPathFileRepHokem { get { return PathFileRepHokem; } set { PathFileRepHokem = value; } }

        private static bool FlagControlDelPersNo = false;
        public static bool GlobalFlagControlDelPersNo { get { return FlagControlDelPersNo; } set { FlagControlDelPersNo = value; } }

        private static bool FlagControlSavePersNo = false;
        public static bool GlobalFlagControlSavePersNo { get { return FlagControlSavePersNo; } set { FlagControlSavePersNo = value; } }

        /// <summary>
        /// FlagControlOkKarkardWithEdari, FlagControlAlarmGarardad and FlagPathFileGarardatPersonal
        /// are three separate bools, all false at start.
        /// </summary>
        private static bool FlagControlOkKarkardWithEdari = false;
        public static bool GlobalFlagControlOkKarkardWithEdari { get { return FlagControlOkKarkardWithEdari; } set { FlagControlOkKarkardWithEdari = value; } }

        private static bool FlagControlAlarmGarardad = false;
        public static bool GlobalFlagControlAlarmGarardad { get { return FlagControlAlarmGarardad; } set { FlagControlAlarmGarardad = value; } }

        private static bool FlagPathFileGarardatPersonal = false;
        public static bool GlobalFlagPathFileGarardatPersonal { get { return FlagPathFileGarardatPersonal; } set { FlagPathFileGarardatPersonal = value; } }

        private static string PathFileGarardatPersonal;
        public static string GlobalPathFileGarardatPersonal { get { return PathFileGarardatPersonal; } set { PathFileGarardatPersonal = value; } }

        /// <summary>
        /// FlagUserAdministrator, FlagAccessToComputer and NameComputer are public, so each can be
        /// set directly or through its Global property.
        /// </summary>
        public static bool FlagUserAdministrator = false;
        public static bool FlagAccessToComputer = false;
        public static string NameComputer = "";
        /// <summary>
        /// Wrappers over the three public fields just above, so reading GlobalFlagUserAdministrator
        /// or FlagUserAdministrator gives the same bool.
        /// </summary>
        public static bool GlobalFlagUserAdministrator { get { return FlagUserAdministrator; } set { FlagUserAdministrator = value; } }
        public static bool GlobalFlagAccessToComputer { get { return FlagAccessToComputer; } set { FlagAccessToComputer = value; } }
        public static string GlobalNameComputer { get { return NameComputer; } set { NameComputer = value; } }

        /// <summary>
        /// Eight public bools, one per module name, each starting false with a matching Global
        /// property below. Nothing here keeps them consistent with one another.
        /// </summary>
        public static bool StrFlagActiveAcc = false;
        public static bool StrFlagActiveSale = false;
        public static bool StrFlagActivePayroll = false;
        public static bool StrFlagActivePers = false;
        public static bool StrFlagActiveInv = false;
        public static bool StrFlagActiveCash = false;
        public static bool StrFlagActiveGanj = false;
        public static bool StrFlagActiveAccManager = false;
        public static bool GlobalFlagActiveAcc { get { return StrFlagActiveAcc; } set { StrFlagActiveAcc = value; } }
        public static bool GlobalFlagActiveSale { get { return StrFlagActiveSale; } set { StrFlagActiveSale = value; } }
        public static bool GlobalFlagActivePayroll { get { return StrFlagActivePayroll; } set { StrFlagActivePayroll = value; } }
        public static bool GlobalFlagActivePers { get { return StrFlagActivePers; } set { StrFlagActivePers = value; } }
        public static bool GlobalFlagActiveInv { get { return StrFlagActiveInv; } set { StrFlagActiveInv = value; } }
        public static bool GlobalFlagActiveCash { get { return StrFlagActiveCash; } set { StrFlagActiveCash = value; } }
        public static bool GlobalFlagActiveGanj { get { return StrFlagActiveGanj; } set { StrFlagActiveGanj = value; } }
        public static bool GlobalFlagActiveAccManager { get { return StrFlagActiveAccManager; } set { StrFlagActiveAccManager = value; } }

        /// <summary>
        /// FlagControlKarkardZero starts true, and TimeWorkPersonal is a short starting at 0 that
        /// stores any short value as given.
        /// </summary>
        public static bool FlagControlKarkardZero = true;
        public static short TimeWorkPersonal = 0;
        public static bool GlobalFlagControlKarkardZero { get { return FlagControlKarkardZero; } set { FlagControlKarkardZero = value; } }
        public static short GlobalTimeWorkPersonal { get { return TimeWorkPersonal; } set { TimeWorkPersonal = value; } }

        /// <summary>
        /// Starts true.
        /// </summary>
        public static bool FlagTimeWorkPersonal = true;
        public static bool GlobalFlagTimeWorkPersonal { get { return FlagTimeWorkPersonal; } set { FlagTimeWorkPersonal = value; } }

        public static bool FlagMathZaribEzafekariPardazesh = false;
        public static bool GlobalFlagMathZaribEzafekariPardazesh { get { return FlagMathZaribEzafekariPardazesh; } set { FlagMathZaribEzafekariPardazesh = value; } }

        //Ganj
        public static string StrCodeItemGanj = "";
        /// <summary>
        /// The Ganj code strings, the first-month bool, the date string and the long operand are
        /// public fields with wrappers. StrDateExeGanj is a separate field from StrDateExe.
        /// </summary>
        public static string StrCodeSubItemGanj = "";
        public static bool StrControlMathEstehlakKassreMaheAval = false;
        public static string StrDateExeGanj = "";
        /// <summary>
        /// A long, so it holds up to 9223372036854775807, and an int assigned to it widens with no
        /// cast needed.
        /// </summary>
        public static long StrMathEstehlakItem1CycleOperand = 0;
        public static string GlobalStrCodeItemGanj { get { return StrCodeItemGanj; } set { StrCodeItemGanj = value; } }
        public static string GlobalStrCodeSubItemGanj { get { return StrCodeSubItemGanj; } set { StrCodeSubItemGanj = value; } }
        /// <summary>
        /// GlobalControlMathEstehlakKassreMaheAval drops the Str prefix that its field
        /// StrControlMathEstehlakKassreMaheAval carries.
        /// </summary>
        public static bool GlobalControlMathEstehlakKassreMaheAval { get { return StrControlMathEstehlakKassreMaheAval; } set { StrControlMathEstehlakKassreMaheAval = value; } }
        public static string GlobalDateExeGanj { get { return StrDateExeGanj; } set { StrDateExeGanj = value; } }
        public static long GlobalStrMathEstehlakItem1CycleOperand { get { return StrMathEstehlakItem1CycleOperand; } set { StrMathEstehlakItem1CycleOperand = value; } }

        /// <summary>
        /// StrFlagNewItemGanj and StrFlagDelItemGanj are separate bools, and nothing here makes
        /// them exclusive, so both can be true at once.
        /// </summary>
        public static bool StrFlagNewItemGanj = false;
        public static bool StrFlagDelItemGanj = false;
        public static bool GlobalFlagNewItemGanj { get { return StrFlagNewItemGanj; } set { StrFlagNewItemGanj = value; } }
        public static bool GlobalFlagDelItemGanj { get { return StrFlagDelItemGanj; } set { StrFlagDelItemGanj = value; } }

        //MelvetoB
        public static int StrKindForFactorMelvetoB = 1;
        /// <summary>
        /// StrKindForFactorMelvetoB starts at 1 and takes any int; the sanad path and show flag
        /// beside it are independent.
        /// </summary>
        public static string StrPathFileFormSanad = "";
        public static bool StrFlagShowFileFormSanad = false;
        public static int GlobalKindForFactorMelvetoB { get { return StrKindForFactorMelvetoB; } set { StrKindForFactorMelvetoB = value; } }
        public static string GlobalPathFileFormSanad { get { return StrPathFileFormSanad; } set { StrPathFileFormSanad = value; } }
        public static bool GlobalFlagShowFileFormSanad { get { return StrFlagShowFileFormSanad; } set { StrFlagShowFileFormSanad = value; } }

        /// <summary>
        /// The AllSanad path and flag are distinct from StrPathFileFormSanad and
        /// StrFlagShowFileFormSanad above.
        /// </summary>
        public static string StrPathFileFormAllSanad = "";
        public static bool StrFlagShowFileFormAllSanad = false;
        public static string GlobalPathFileFormAllSanad { get { return StrPathFileFormAllSanad; } set { StrPathFileFormAllSanad = value; } }
        public static bool GlobalFlagShowFileFormAllSanad { get { return StrFlagShowFileFormAllSanad; } set { StrFlagShowFileFormAllSanad = value; } }


        //Setting Flag & Parametr & ....

        public static bool FlagParametr100 = false;
        /// <summary>
        /// Declared between FlagParametr100 and FlagParametr101. It has a descriptive name but the
        /// same public-field-plus-property shape, so the numbered run 100 to 110 has eleven bools
        /// and this block has twelve.
        /// </summary>
        public static bool FlagMathBareghSakhtFromUnitToMore = false;
        public static bool FlagParametr101 = false;
        public static bool FlagParametr102 = false;
        public static bool FlagParametr103 = false;
        public static bool FlagParametr104 = false;
        public static bool FlagParametr105 = false;
        public static bool FlagParametr106 = false;
        public static bool FlagParametr107 = false;
        public static bool FlagParametr108 = false;
        public static bool FlagParametr109 = false;
        public static bool FlagParametr110 = false;
        /// <summary>
        /// Twelve bool wrappers in field order, each returning its public field; the field can also
        /// be written directly.
        /// </summary>
        public static bool GlobalFlagParametr100 { get { return FlagParametr100; } set { FlagParametr100 = value; } }
        public static bool GlobalFlagMathBareghSakhtFromUnitToMore { get { return FlagMathBareghSakhtFromUnitToMore; } set { FlagMathBareghSakhtFromUnitToMore = value; } }
        public static bool GlobalFlagParametr101 { get { return FlagParametr101; } set { FlagParametr101 = value; } }
        public static bool GlobalFlagParametr102 { get { return FlagParametr102; } set { FlagParametr102 = value; } }
        public static bool GlobalFlagParametr103 { get { return FlagParametr103; } set { FlagParametr103 = value; } }
        public static bool GlobalFlagParametr104 { get { return FlagParametr104; } set { FlagParametr104 = value; } }
        public static bool GlobalFlagParametr105 { get { return FlagParametr105; } set { FlagParametr105 = value; } }
        public static bool GlobalFlagParametr106 { get { return FlagParametr106; } set { FlagParametr106 = value; } }
        public static bool GlobalFlagParametr107 { get { return FlagParametr107; } set { FlagParametr107 = value; } }
        public static bool GlobalFlagParametr108 { get { return FlagParametr108; } set { FlagParametr108 = value; } }
        public static bool GlobalFlagParametr109 { get { return FlagParametr109; } set { FlagParametr109 = value; } }
        public static bool GlobalFlagParametr110 { get { return FlagParametr110; } set { FlagParametr110 = value; } }

        /// <summary>
        /// Eleven string slots numbered 100 to 110. They share numbers with the bools above in name
        /// only; nothing here links StringFlagParametr105 to FlagParametr105.
        /// </summary>
        public static string StringFlagParametr100 = "";
        public static string StringFlagParametr101 = "";
        public static string StringFlagParametr102 = "";
        public static string StringFlagParametr103 = "";
        public static string StringFlagParametr104 = "";
        public static string StringFlagParametr105 = "";
        public static string StringFlagParametr106 = "";
        public static string StringFlagParametr107 = "";
        public static string StringFlagParametr108 = "";
        public static string StringFlagParametr109 = "";
        public static string StringFlagParametr110 = "";
        public static string GlobalStringFlagParametr100 { get { return StringFlagParametr100; } set { StringFlagParametr100 = value; } }
        public static string GlobalStringFlagParametr101 { get { return StringFlagParametr101; } set { StringFlagParametr101 = value; } }
        public static string GlobalStringFlagParametr102 { get { return StringFlagParametr102; } set { StringFlagParametr102 = value; } }
        public static string GlobalStringFlagParametr103 { get { return StringFlagParametr103; } set { StringFlagParametr103 = value; } }
        public static string GlobalStringFlagParametr104 { get { return StringFlagParametr104; } set { StringFlagParametr104 = value; } }
        public static string GlobalStringFlagParametr105 { get { return StringFlagParametr105; } set { StringFlagParametr105 = value; } }
        public static string GlobalStringFlagParametr106 { get { return StringFlagParametr106; } set { StringFlagParametr106 = value; } }
        public static string GlobalStringFlagParametr107 { get { return StringFlagParametr107; } set { StringFlagParametr107 = value; } }
        public static string GlobalStringFlagParametr108 { get { return StringFlagParametr108; } set { StringFlagParametr108 = value; } }
        public static string GlobalStringFlagParametr109 { get { return StringFlagParametr109; } set { StringFlagParametr109 = value; } }
        public static string GlobalStringFlagParametr110 { get { return StringFlagParametr110; } set { StringFlagParametr110 = value; } }

        /// <summary>
        /// Eleven int slots numbered 100 to 110, separate from the bool and string slots with the
        /// same numbers.
        /// </summary>
        public static int Integer32Parametr100 = 0;
        public static int Integer32Parametr101 = 0;
        public static int Integer32Parametr102 = 0;
        public static int Integer32Parametr103 = 0;
        public static int Integer32Parametr104 = 0;
        public static int Integer32Parametr105 = 0;
        public static int Integer32Parametr106 = 0;
        public static int Integer32Parametr107 = 0;
        public static int Integer32Parametr108 = 0;
        public static int Integer32Parametr109 = 0;
        public static int Integer32Parametr110 = 0;
        public static int GlobalInteger32Parametr100 { get { return Integer32Parametr100; } set { Integer32Parametr100 = value; } }
        public static int GlobalInteger32Parametr101 { get { return Integer32Parametr101; } set { Integer32Parametr101 = value; } }
        public static int GlobalInteger32Parametr102 { get { return Integer32Parametr102; } set { Integer32Parametr102 = value; } }
        public static int GlobalInteger32Parametr103 { get { return Integer32Parametr103; } set { Integer32Parametr103 = value; } }
        public static int GlobalInteger32Parametr104 { get { return Integer32Parametr104; } set { Integer32Parametr104 = value; } }
        public static int GlobalInteger32Parametr105 { get { return Integer32Parametr105; } set { Integer32Parametr105 = value; } }
        public static int GlobalInteger32Parametr106 { get { return Integer32Parametr106; } set { Integer32Parametr106 = value; } }
        public static int GlobalInteger32Parametr107 { get { return Integer32Parametr107; } set { Integer32Parametr107 = value; } }
        public static int GlobalInteger32Parametr108 { get { return Integer32Parametr108; } set { Integer32Parametr108 = value; } }
        public static int GlobalInteger32Parametr109 { get { return Integer32Parametr109; } set { Integer32Parametr109 = value; } }
        public static int GlobalInteger32Parametr110 { get { return Integer32Parametr110; } set { Integer32Parametr110 = value; } }

        /// <summary>
        /// Two longs for the last factor and pish factor numbers. Both start at 0 and change only
        /// when callers set them.
        /// </summary>
        public static long StrFindFactorNoLastSale = 0;
        public static long StrFindPishFactorNoLastSale = 0;
        public static long GlobalStrFindFactorNoLastSale { get { return StrFindFactorNoLastSale; } set { StrFindFactorNoLastSale = value; } }
        public static long GlobalStrFindPishFactorNoLastSale { get { return StrFindPishFactorNoLastSale; } set { StrFindPishFactorNoLastSale = value; } }

        /// <summary>
        /// In the numbered Inv slots the type is fixed by index: 1 to 3 long, 4 and 5 bool, 6 and 7
        /// int, 8 to 10 string. Cash, Ganj, Acc, Payroll, Pers and AccManeger below use the same
        /// layout, so GlobalStrCash6 is an int just as GlobalStrInv6 is.
        /// </summary>
        public static long StrInv1 = 0;
        public static long StrInv2 = 0;
        public static long StrInv3 = 0;
        public static bool StrInv4 = false;
        public static bool StrInv5 = false;
        public static int StrInv6 = 0;
        public static int StrInv7 = 0;
        public static string StrInv8 = "";
        public static string StrInv9 = "";
        public static string StrInv10 = "";
        public static long GlobalStrInv1 { get { return StrInv1; } set { StrInv1 = value; } }
        public static long GlobalStrInv2 { get { return StrInv2; } set { StrInv2 = value; } }
        public static long GlobalStrInv3 { get { return StrInv3; } set { StrInv3 = value; } }
        public static bool GlobalStrInv4 { get { return StrInv4; } set { StrInv4 = value; } }
        public static bool GlobalStrInv5 { get { return StrInv5; } set { StrInv5 = value; } }
        public static int GlobalStrInv6 { get { return StrInv6; } set { StrInv6 = value; } }
        public static int GlobalStrInv7 { get { return StrInv7; } set { StrInv7 = value; } }
        public static string GlobalStrInv8 { get { return StrInv8; } set { StrInv8 = value; } }
        public static string GlobalStrInv9 { get { return StrInv9; } set { StrInv9 = value; } }
        public static string GlobalStrInv10 { get { return StrInv10; } set { StrInv10 = value; } }

        /// <summary>
        /// Sale extends that layout to 25 slots: 1 to 3 long, 4 and 5 bool, 6 and 7 int, 8 to 12
        /// string, 13 to 15 int, 16 to 18 long, 19 to 25 bool. A slot's type follows from its
        /// number, not from anything else in the name.
        /// </summary>
        public static long StrSale1 = 0;
        public static long StrSale2 = 0;
        public static long StrSale3 = 0;
        public static bool StrSale4 = false;
        public static bool StrSale5 = false;
        public static int StrSale6 = 0;
        public static int StrSale7 = 0;
        public static string StrSale8 = "";
        public static string StrSale9 = "";
        public static string StrSale10 = "";
        public static string StrSale11 = "";
        public static string StrSale12 = "";
        public static int StrSale13 = 0;
        public static int StrSale14 = 0;
        public static int StrSale15 = 0;
        public static long StrSale16 = 0;
        public static long StrSale17 = 0;
        public static long StrSale18 = 0;
        public static bool StrSale19 = false;
        public static bool StrSale20 = false;
        public static bool StrSale21 = false;
        public static bool StrSale22 = false;
        public static bool StrSale23 = false;
        public static bool StrSale24 = false;
        public static bool StrSale25 = false;
        /// <summary>
        /// The wrappers are listed in index order, so GlobalStrSale13 returns an int even though
        /// GlobalStrSale12 above it returns a string.
        /// </summary>
        public static long GlobalStrSale1 { get { return StrSale1; } set { StrSale1 = value; } }
        public static long GlobalStrSale2 { get { return StrSale2; } set { StrSale2 = value; } }
        public static long GlobalStrSale3 { get { return StrSale3; } set { StrSale3 = value; } }
        public static bool GlobalStrSale4 { get { return StrSale4; } set { StrSale4 = value; } }
        public static bool GlobalStrSale5 { get { return StrSale5; } set { StrSale5 = value; } }
        public static int GlobalStrSale6 { get { return StrSale6; } set { StrSale6 = value; } }
        public static int GlobalStrSale7 { get { return StrSale7; } set { StrSale7 = value; } }
        public static string GlobalStrSale8 { get { return StrSale8; } set { StrSale8 = value; } }
        public static string GlobalStrSale9 { get { return StrSale9; } set { StrSale9 = value; } }
        public static string GlobalStrSale10 { get { return StrSale10; } set { StrSale10 = value; } }
        public static string GlobalStrSale11 { get { return StrSale11; } set { StrSale11 = value; } }
        public static string GlobalStrSale12 { get { return StrSale12; } set { StrSale12 = value; } }
        public static int GlobalStrSale13 { get { return StrSale13; } set { StrSale13 = value; } }
        public static int GlobalStrSale14 { get { return StrSale14; } set { StrSale14 = value; } }
        public static int GlobalStrSale15 { get { return StrSale15; } set { StrSale15 = value; } }
        public static long GlobalStrSale16 { get { return StrSale16; } set { StrSale16 = value; } }
        public static long GlobalStrSale17 { get { return StrSale17; } set { StrSale17 = value; } }
        public static long GlobalStrSale18 { get { return StrSale18; } set { StrSale18 = value; } }
        public static bool GlobalStrSale19 { get { return StrSale19; } set { StrSale19 = value; } }
        public static bool GlobalStrSale20 { get { return StrSale20; } set { StrSale20 = value; } }
        public static bool GlobalStrSale21 { get { return StrSale21; } set { StrSale21 = value; } }
        public static bool GlobalStrSale22 { get { return StrSale22; } set { StrSale22 = value; } }
        public static bool GlobalStrSale23 { get { return StrSale23; } set { StrSale23 = value; } }
        public static bool GlobalStrSale24 { get { return StrSale24; } set { StrSale24 = value; } }
        public static bool GlobalStrSale25 { get { return StrSale25; } set { StrSale25 = value; } }

        /// <summary>
        /// Cash uses the ten-slot Inv layout with its own fields, so GlobalStrCash1 and
        /// GlobalStrInv1 write to different storage.
        /// </summary>
        public static long StrCash1 = 0;
        public static long StrCash2 = 0;
        public static long StrCash3 = 0;
        public static bool StrCash4 = false;
        public static bool StrCash5 = false;
        public static int StrCash6 = 0;
        public static int StrCash7 = 0;
        public static string StrCash8 = "";
        public static string StrCash9 = "";
        public static string StrCash10 = "";
        public static long GlobalStrCash1 { get { return StrCash1; } set { StrCash1 = value; } }
        public static long GlobalStrCash2 { get { return StrCash2; } set { StrCash2 = value; } }
        public static long GlobalStrCash3 { get { return StrCash3; } set { StrCash3 = value; } }
        public static bool GlobalStrCash4 { get { return StrCash4; } set { StrCash4 = value; } }
        public static bool GlobalStrCash5 { get { return StrCash5; } set { StrCash5 = value; } }
        public static int GlobalStrCash6 { get { return StrCash6; } set { StrCash6 = value; } }
        public static int GlobalStrCash7 { get { return StrCash7; } set { StrCash7 = value; } }
        public static string GlobalStrCash8 { get { return StrCash8; } set { StrCash8 = value; } }
        public static string GlobalStrCash9 { get { return StrCash9; } set { StrCash9 = value; } }
        public static string GlobalStrCash10 { get { return StrCash10; } set { StrCash10 = value; } }

        /// <summary>
        /// StrNameItemGanj is a named string placed before the numbered Ganj slots. It is separate
        /// from StrCodeItemGanj, which is declared with the other Ganj fields earlier.
        /// </summary>
        public static string StrNameItemGanj = "";
        public static long StrGanj1 = 0;
        public static long StrGanj2 = 0;
        public static long StrGanj3 = 0;
        public static bool StrGanj4 = false;
        public static bool StrGanj5 = false;
        public static int StrGanj6 = 0;
        public static int StrGanj7 = 0;
        public static string StrGanj8 = "";
        public static string StrGanj9 = "";
        public static string StrGanj10 = "";
        public static string GlobalStrNameItemGanj { get { return StrNameItemGanj; } set { StrNameItemGanj = value; } }
        public static long GlobalStrGanj1 { get { return StrGanj1; } set { StrGanj1 = value; } }
        public static long GlobalStrGanj2 { get { return StrGanj2; } set { StrGanj2 = value; } }
        public static long GlobalStrGanj3 { get { return StrGanj3; } set { StrGanj3 = value; } }
        public static bool GlobalStrGanj4 { get { return StrGanj4; } set { StrGanj4 = value; } }
        public static bool GlobalStrGanj5 { get { return StrGanj5; } set { StrGanj5 = value; } }
        public static int GlobalStrGanj6 { get { return StrGanj6; } set { StrGanj6 = value; } }
        public static int GlobalStrGanj7 { get { return StrGanj7; } set { StrGanj7 = value; } }
        public static string GlobalStrGanj8 { get { return StrGanj8; } set { StrGanj8 = value; } }
        public static string GlobalStrGanj9 { get { return StrGanj9; } set { StrGanj9 = value; } }
        public static string GlobalStrGanj10 { get { return StrGanj10; } set { StrGanj10 = value; } }

        /// <summary>
        /// The Acc slots repeat the ten-slot layout and are distinct from the StrAcc41 to StrAcc46
        /// bools near the end of the class.
        /// </summary>
        public static long StrAcc1 = 0;
        public static long StrAcc2 = 0;
        public static long StrAcc3 = 0;
        public static bool StrAcc4 = false;
        public static bool StrAcc5 = false;
        public static int StrAcc6 = 0;
        public static int StrAcc7 = 0;
        public static string StrAcc8 = "";
        public static string StrAcc9 = "";
        public static string StrAcc10 = "";
        public static long GlobalStrAcc1 { get { return StrAcc1; } set { StrAcc1 = value; } }
        public static long GlobalStrAcc2 { get { return StrAcc2; } set { StrAcc2 = value; } }
        public static long GlobalStrAcc3 { get { return StrAcc3; } set { StrAcc3 = value; } }
        public static bool GlobalStrAcc4 { get { return StrAcc4; } set { StrAcc4 = value; } }
        public static bool GlobalStrAcc5 { get { return StrAcc5; } set { StrAcc5 = value; } }
        public static int GlobalStrAcc6 { get { return StrAcc6; } set { StrAcc6 = value; } }
        public static int GlobalStrAcc7 { get { return StrAcc7; } set { StrAcc7 = value; } }
        public static string GlobalStrAcc8 { get { return StrAcc8; } set { StrAcc8 = value; } }
        public static string GlobalStrAcc9 { get { return StrAcc9; } set { StrAcc9 = value; } }
        public static string GlobalStrAcc10 { get { return StrAcc10; } set { StrAcc10 = value; } }

        /// <summary>
        /// The first and last dates are kept as two strings. Nothing here checks that
        /// StrFDateSystem comes before StrLDateSystem or parses either one.
        /// </summary>
        public static string StrFDateSystem = "";
        public static string StrLDateSystem = "";
        public static string GlobalFDateSystem { get { return StrFDateSystem; } set { StrFDateSystem = value; } }
        public static string GlobalLDateSystem { get { return StrLDateSystem; } set { StrLDateSystem = value; } }

        /// <summary>
        /// The Payroll slots follow the ten-slot layout and are separate from the StrPayroll41 to
        /// StrPayroll45 bools further down.
        /// </summary>
        public static long StrPayroll1 = 0;
        public static long StrPayroll2 = 0;
        public static long StrPayroll3 = 0;
        public static bool StrPayroll4 = false;
        public static bool StrPayroll5 = false;
        public static int StrPayroll6 = 0;
        public static int StrPayroll7 = 0;
        public static string StrPayroll8 = "";
        public static string StrPayroll9 = "";
        public static string StrPayroll10 = "";
        public static long GlobalStrPayroll1 { get { return StrPayroll1; } set { StrPayroll1 = value; } }
        public static long GlobalStrPayroll2 { get { return StrPayroll2; } set { StrPayroll2 = value; } }
        public static long GlobalStrPayroll3 { get { return StrPayroll3; } set { StrPayroll3 = value; } }
        public static bool GlobalStrPayroll4 { get { return StrPayroll4; } set { StrPayroll4 = value; } }
        public static bool GlobalStrPayroll5 { get { return StrPayroll5; } set { StrPayroll5 = value; } }
        public static int GlobalStrPayroll6 { get { return StrPayroll6; } set { StrPayroll6 = value; } }
        public static int GlobalStrPayroll7 { get { return StrPayroll7; } set { StrPayroll7 = value; } }
        public static string GlobalStrPayroll8 { get { return StrPayroll8; } set { StrPayroll8 = value; } }
        public static string GlobalStrPayroll9 { get { return StrPayroll9; } set { StrPayroll9 = value; } }
        public static string GlobalStrPayroll10 { get { return StrPayroll10; } set { StrPayroll10 = value; } }

        /// <summary>
        /// The Pers slots follow the ten-slot layout. The later bool block is spelled StrPars41 to
        /// StrPars45, so a search for StrPers finds only these ten slots and none of those.
        /// </summary>
        public static long StrPers1 = 0;
        public static long StrPers2 = 0;
        public static long StrPers3 = 0;
        public static bool StrPers4 = false;
        public static bool StrPers5 = false;
        public static int StrPers6 = 0;
        public static int StrPers7 = 0;
        public static string StrPers8 = "";
        public static string StrPers9 = "";
        public static string StrPers10 = "";
        public static long GlobalStrPers1 { get { return StrPers1; } set { StrPers1 = value; } }
        public static long GlobalStrPers2 { get { return StrPers2; } set { StrPers2 = value; } }
        public static long GlobalStrPers3 { get { return StrPers3; } set { StrPers3 = value; } }
        public static bool GlobalStrPers4 { get { return StrPers4; } set { StrPers4 = value; } }
        public static bool GlobalStrPers5 { get { return StrPers5; } set { StrPers5 = value; } }
        public static int GlobalStrPers6 { get { return StrPers6; } set { StrPers6 = value; } }
        public static int GlobalStrPers7 { get { return StrPers7; } set { StrPers7 = value; } }
        public static string GlobalStrPers8 { get { return StrPers8; } set { StrPers8 = value; } }
        public static string GlobalStrPers9 { get { return StrPers9; } set { StrPers9 = value; } }
        public static string GlobalStrPers10 { get { return StrPers10; } set { StrPers10 = value; } }

        /// <summary>
        /// The AccManeger slots use the same ten-slot layout with their own fields.
        /// </summary>
        public static long StrAccManeger1 = 0;
        public static long StrAccManeger2 = 0;
        public static long StrAccManeger3 = 0;
        public static bool StrAccManeger4 = false;
        public static bool StrAccManeger5 = false;
        public static int StrAccManeger6 = 0;
        public static int StrAccManeger7 = 0;
        public static string StrAccManeger8 = "";
        public static string StrAccManeger9 = "";
        public static string StrAccManeger10 = "";
        public static long GlobalStrAccManeger1 { get { return StrAccManeger1; } set { StrAccManeger1 = value; } }
        public static long GlobalStrAccManeger2 { get { return StrAccManeger2; } set { StrAccManeger2 = value; } }
        public static long GlobalStrAccManeger3 { get { return StrAccManeger3; } set { StrAccManeger3 = value; } }
        public static bool GlobalStrAccManeger4 { get { return StrAccManeger4; } set { StrAccManeger4 = value; } }
        public static bool GlobalStrAccManeger5 { get { return StrAccManeger5; } set { StrAccManeger5 = value; } }
        public static int GlobalStrAccManeger6 { get { return StrAccManeger6; } set { StrAccManeger6 = value; } }
        public static int GlobalStrAccManeger7 { get { return StrAccManeger7; } set { StrAccManeger7 = value; } }
        public static string GlobalStrAccManeger8 { get { return StrAccManeger8; } set { StrAccManeger8 = value; } }
        public static string GlobalStrAccManeger9 { get { return StrAccManeger9; } set { StrAccManeger9 = value; } }
        public static string GlobalStrAccManeger10 { get { return StrAccManeger10; } set { StrAccManeger10 = value; } }

        /// <summary>
        /// Crm extends the layout to 13 slots: 11 and 12 are strings and 13 is a bool.
        /// </summary>
        public static long StrCrm1 = 0;
        public static long StrCrm2 = 0;
        public static long StrCrm3 = 0;
        public static bool StrCrm4 = false;
        public static bool StrCrm5 = false;
        public static int StrCrm6 = 0;
        public static int StrCrm7 = 0;
        public static string StrCrm8 = "";
        public static string StrCrm9 = "";
        public static string StrCrm10 = "";
        public static string StrCrm11 = "";
        public static string StrCrm12 = "";
        public static bool StrCrm13 = false;
        public static long GlobalStrCrm1 { get { return StrCrm1; } set { StrCrm1 = value; } }
        public static long GlobalStrCrm2 { get { return StrCrm2; } set { StrCrm2 = value; } }
        public static long GlobalStrCrm3 { get { return StrCrm3; } set { StrCrm3 = value; } }
        public static bool GlobalStrCrm4 { get { return StrCrm4; } set { StrCrm4 = value; } }
        public static bool GlobalStrCrm5 { get { return StrCrm5; } set { StrCrm5 = value; } }
        public static int GlobalStrCrm6 { get { return StrCrm6; } set { StrCrm6 = value; } }
        public static int GlobalStrCrm7 { get { return StrCrm7; } set { StrCrm7 = value; } }
        public static string GlobalStrCrm8 { get { return StrCrm8; } set { StrCrm8 = value; } }
        public static string GlobalStrCrm9 { get { return StrCrm9; } set { StrCrm9 = value; } }
        public static string GlobalStrCrm10 { get { return StrCrm10; } set { StrCrm10 = value; } }
        public static string GlobalStrCrm11 { get { return StrCrm11; } set { StrCrm11 = value; } }
        public static string GlobalStrCrm12 { get { return StrCrm12; } set { StrCrm12 = value; } }
        public static bool GlobalStrCrm13 { get { return StrCrm13; } set { StrCrm13 = value; } }

        /// <summary>
        /// Melveto extends it to 17 slots: 11 and 12 string, 13 bool, 14 and 15 int, 16 and 17
        /// short.
        /// </summary>
        public static long StrMelveto1 = 0;
        public static long StrMelveto2 = 0;
        public static long StrMelveto3 = 0;
        public static bool StrMelveto4 = false;
        public static bool StrMelveto5 = false;
        public static int StrMelveto6 = 0;
        public static int StrMelveto7 = 0;
        public static string StrMelveto8 = "";
        public static string StrMelveto9 = "";
        public static string StrMelveto10 = "";
        public static string StrMelveto11 = "";
        public static string StrMelveto12 = "";
        public static bool StrMelveto13 = false;
        public static int StrMelveto14 = 0;
        public static int StrMelveto15 = 0;
        /// <summary>
        /// StrMelveto16 and StrMelveto17 are shorts. An int assigned to GlobalStrMelveto16 needs a
        /// cast, and an int holding 32768, cast unchecked, becomes -32768.
        /// </summary>
        public static short StrMelveto16 = 0;
        public static short StrMelveto17 = 0;
        public static long GlobalStrMelveto1 { get { return StrMelveto1; } set { StrMelveto1 = value; } }
        public static long GlobalStrMelveto2 { get { return StrMelveto2; } set { StrMelveto2 = value; } }
        public static long GlobalStrMelveto3 { get { return StrMelveto3; } set { StrMelveto3 = value; } }
        public static bool GlobalStrMelveto4 { get { return StrMelveto4; } set { StrMelveto4 = value; } }
        public static bool GlobalStrMelveto5 { get { return StrMelveto5; } set { StrMelveto5 = value; } }
        public static int GlobalStrMelveto6 { get { return StrMelveto6; } set { StrMelveto6 = value; } }
        public static int GlobalStrMelveto7 { get { return StrMelveto7; } set { StrMelveto7 = value; } }
        public static string GlobalStrMelveto8 { get { return StrMelveto8; } set { StrMelveto8 = value; } }
        public static string GlobalStrMelveto9 { get { return StrMelveto9; } set { StrMelveto9 = value; } }
        public static string GlobalStrMelveto10 { get { return StrMelveto10; } set { StrMelveto10 = value; } }
        public static string GlobalStrMelveto11 { get { return StrMelveto11; } set { StrMelveto11 = value; } }
        public static string GlobalStrMelveto12 { get { return StrMelveto12; } set { StrMelveto12 = value; } }
        public static bool GlobalStrMelveto13 { get { return StrMelveto13; } set { StrMelveto13 = value; } }
        public static int GlobalStrMelveto14 { get { return StrMelveto14; } set { StrMelveto14 = value; } }
        public static int GlobalStrMelveto15 { get { return StrMelveto15; } set { StrMelveto15 = value; } }
        public static short GlobalStrMelveto16 { get { return StrMelveto16; } set { StrMelveto16 = value; } }
        public static short GlobalStrMelveto17 { get { return StrMelveto17; } set { StrMelveto17 = value; } }

        /// <summary>
        /// The Melveto_B slots are declared out of index order and grouped by type: 1 to 3 long, 4
        /// and 5 bool, 6 and 7 int, 8 to 12 and 19 to 24 string, 13, 14 and 25 to 29 bool, 15 to 18
        /// int, 30 to 33 double.
        /// </summary>
        public static long StrMelveto_B1 = 0;
        public static long StrMelveto_B2 = 0;
        public static long StrMelveto_B3 = 0;
        public static bool StrMelveto_B4 = false;
        public static bool StrMelveto_B5 = false;
        public static int StrMelveto_B6 = 0;
        public static int StrMelveto_B7 = 0;
        public static string StrMelveto_B8 = "";
        public static string StrMelveto_B9 = "";
        public static string StrMelveto_B10 = "";
        public static string StrMelveto_B11 = "";
        public static string StrMelveto_B12 = "";
        public static string StrMelveto_B19 = "";
        public static string StrMelveto_B20 = "";
        public static string StrMelveto_B21 = "";
        public static string StrMelveto_B22 = "";
        public static string StrMelveto_B23 = "";
        public static string StrMelveto_B24 = "";
        /// <summary>
        /// StrMelveto_B13 starts true; every other bool in the Melveto_B group starts false.
        /// </summary>
        public static bool StrMelveto_B13 = true;
        public static bool StrMelveto_B14 = false;
        public static bool StrMelveto_B25 = false;
        public static bool StrMelveto_B26 = false;
        public static bool StrMelveto_B27 = false;
        public static bool StrMelveto_B28 = false;
        public static bool StrMelveto_B29 = false;
        public static int StrMelveto_B15 = 0;
        public static int StrMelveto_B16 = 0;
        public static int StrMelveto_B17 = 0;
        public static int StrMelveto_B18 = 0;
        /// <summary>
        /// Doubles rather than decimals, so sums carry binary rounding: 0.1 + 0.2 gives
        /// 0.30000000000000004 rather than 0.3.
        /// </summary>
        public static double StrMelveto_B30 = 0;
        public static double StrMelveto_B31 = 0;
        public static double StrMelveto_B32 = 0;
        public static double StrMelveto_B33 = 0;
        /// <summary>
        /// The wrappers follow the declaration order, not the index order, so GlobalStrMelveto_B19
        /// is listed before GlobalStrMelveto_B13.
        /// </summary>
        public static long GlobalStrMelveto_B1 { get { return StrMelveto_B1; } set { StrMelveto_B1 = value; } }
        public static long GlobalStrMelveto_B2 { get { return StrMelveto_B2; } set { StrMelveto_B2 = value; } }
        public static long GlobalStrMelveto_B3 { get { return StrMelveto_B3; } set { StrMelveto_B3 = value; } }
        public static bool GlobalStrMelveto_B4 { get { return StrMelveto_B4; } set { StrMelveto_B4 = value; } }
        public static bool GlobalStrMelveto_B5 { get { return StrMelveto_B5; } set { StrMelveto_B5 = value; } }
        public static int GlobalStrMelveto_B6 { get { return StrMelveto_B6; } set { StrMelveto_B6 = value; } }
        public static int GlobalStrMelveto_B7 { get { return StrMelveto_B7; } set { StrMelveto_B7 = value; } }
        public static string GlobalStrMelveto_B8 { get { return StrMelveto_B8; } set { StrMelveto_B8 = value; } }
        public static string GlobalStrMelveto_B9 { get { return StrMelveto_B9; } set { StrMelveto_B9 = value; } }
        public static string GlobalStrMelveto_B10 { get { return StrMelveto_B10; } set { StrMelveto_B10 = value; } }
        public static string GlobalStrMelveto_B11 { get { return StrMelveto_B11; } set { StrMelveto_B11 = value; } }
        public static string GlobalStrMelveto_B12 { get { return StrMelveto_B12; } set { StrMelveto_B12 = value; } }
        public static string GlobalStrMelveto_B19 { get { return StrMelveto_B19; } set { StrMelveto_B19 = value; } }
        public static string GlobalStrMelveto_B20 { get { return StrMelveto_B20; } set { StrMelveto_B20 = value; } }
        public static string GlobalStrMelveto_B21 { get { return StrMelveto_B21; } set { StrMelveto_B21 = value; } }
        public static string GlobalStrMelveto_B22 { get { return StrMelveto_B22; } set { StrMelveto_B22 = value; } }
        public static string GlobalStrMelveto_B23 { get { return StrMelveto_B23; } set { StrMelveto_B23 = value; } }
        public static string GlobalStrMelveto_B24 { get { return StrMelveto_B24; } set { StrMelveto_B24 = value; } }
        public static bool GlobalStrMelveto_B13 { get { return StrMelveto_B13; } set { StrMelveto_B13 = value; } }
        public static bool GlobalStrMelveto_B14 { get { return StrMelveto_B14; } set { StrMelveto_B14 = value; } }
        public static bool GlobalStrMelveto_B25 { get { return StrMelveto_B25; } set { StrMelveto_B25 = value; } }
        public static bool GlobalStrMelveto_B26 { get { return StrMelveto_B26; } set { StrMelveto_B26 = value; } }
        public static bool GlobalStrMelveto_B27 { get { return StrMelveto_B27; } set { StrMelveto_B27 = value; } }
        public static bool GlobalStrMelveto_B28 { get { return StrMelveto_B28; } set { StrMelveto_B28 = value; } }
        public static bool GlobalStrMelveto_B29 { get { return StrMelveto_B29; } set { StrMelveto_B29 = value; } }
        public static int GlobalStrMelveto_B15 { get { return StrMelveto_B15; } set { StrMelveto_B15 = value; } }
        public static int GlobalStrMelveto_B16 { get { return StrMelveto_B16; } set { StrMelveto_B16 = value; } }
        public static int GlobalStrMelveto_B17 { get { return StrMelveto_B17; } set { StrMelveto_B17 = value; } }
        public static int GlobalStrMelveto_B18 { get { return StrMelveto_B18; } set { StrMelveto_B18 = value; } }
        public static double GlobalStrMelveto_B30 { get { return StrMelveto_B30; } set { StrMelveto_B30 = value; } }
        public static double GlobalStrMelveto_B31 { get { return StrMelveto_B31; } set { StrMelveto_B31 = value; } }
        public static double GlobalStrMelveto_B32 { get { return StrMelveto_B32; } set { StrMelveto_B32 = value; } }
        public static double GlobalStrMelveto_B33 { get { return StrMelveto_B33; } set { StrMelveto_B33 = value; } }

        /// <summary>
        /// The font settings are stored as a bool, two strings and a double; nothing here builds or
        /// checks a font from them.
        /// </summary>
        public static bool StrMelveto_BControlFont = false;
        public static string StrMelveto_BNameFont = "";
        public static string StrMelveto_BStaylFont = "";
        /// <summary>
        /// A double starting at 0; no size range is checked when a caller assigns it.
        /// </summary>
        public static double StrMelveto_BSizeFont = 0;
        public static bool GlobalStrMelveto_BControlFont { get { return StrMelveto_BControlFont; } set { StrMelveto_BControlFont = value; } }
        public static string GlobalStrMelveto_BNameFont { get { return StrMelveto_BNameFont; } set { StrMelveto_BNameFont = value; } }
        public static string GlobalStrMelveto_BStaylFont { get { return StrMelveto_BStaylFont; } set { StrMelveto_BStaylFont = value; } }
        public static double GlobalStrMelveto_BSizeFont { get { return StrMelveto_BSizeFont; } set { StrMelveto_BSizeFont = value; } }

        /// <summary>
        /// A public int starting at 0 that accepts any int.
        /// </summary>
        public static int ControlDateFirstOrLastResid = 0;
        public static int GlobalControlDateFirstOrLastResid { get { return ControlDateFirstOrLastResid; } set { ControlDateFirstOrLastResid = value; } }

        /// <summary>
        /// A code string and a double quantity, stored separately and not checked against each
        /// other.
        /// </summary>
        public static string StrCodeItemAppealAccManager = "";
        public static double StrMoreItemAppealAccManager = 0;
        public static string GlobalStrCodeItemAppealAccManager { get { return StrCodeItemAppealAccManager; } set { StrCodeItemAppealAccManager = value; } }
        public static double GlobalMoreItemAppealAccManager { get { return StrMoreItemAppealAccManager; } set { StrMoreItemAppealAccManager = value; } }

        /// <summary>
        /// In this numbered block the hundreds digit follows the type: 2xx string, 3xx bool, 4xx
        /// and 5xx int, 6xx short, 7xx double, 8xx decimal, 9xx long. The properties are spelled
        /// StrtParametr with an extra t, so StrParametr201 is the field and StrtParametr201 its
        /// wrapper.
        /// </summary>
        public static string StrParametr201 = "";
        public static string StrParametr202 = "";
        public static string StrParametr203 = "";
        public static string StrParametr204 = "";
        public static string StrParametr205 = "";
        public static string StrParametr206 = "";
        public static string StrParametr207 = "";
        public static string StrParametr208 = "";
        public static string StrParametr209 = "";
        /// <summary>
        /// StrtParametr201 to StrtParametr209 cover nine strings, more than the runs of five used
        /// for the other hundreds.
        /// </summary>
        public static string StrtParametr201 { get { return StrParametr201; } set { StrParametr201 = value; } }
        public static string StrtParametr202 { get { return StrParametr202; } set { StrParametr202 = value; } }
        public static string StrtParametr203 { get { return StrParametr203; } set { StrParametr203 = value; } }
        public static string StrtParametr204 { get { return StrParametr204; } set { StrParametr204 = value; } }
        public static string StrtParametr205 { get { return StrParametr205; } set { StrParametr205 = value; } }
        public static string StrtParametr206 { get { return StrParametr206; } set { StrParametr206 = value; } }
        public static string StrtParametr207 { get { return StrParametr207; } set { StrParametr207 = value; } }
        public static string StrtParametr208 { get { return StrParametr208; } set { StrParametr208 = value; } }
        public static string StrtParametr209 { get { return StrParametr209; } set { StrParametr209 = value; } }

        public static bool StrParametr301 = false;
        public static bool StrParametr302 = false;
        /// <summary>
        /// StrParametr602 is a short placed among the 3xx bools. Its siblings 601, 603, 604 and 605
        /// are declared with the 9xx longs further down.
        /// </summary>
        public static short StrParametr602 = 0;
        public static bool StrParametr303 = false;
        public static bool StrParametr304 = false;
        public static bool StrParametr305 = false;
        public static bool StrParametr306 = false;
        public static bool StrParametr307 = false;
        public static bool StrParametr308 = false;
        public static bool StrParametr309 = false;
        /// <summary>
        /// The wrappers keep the mixed order of the fields, so StrtParametr602 returns a short in
        /// the middle of the bool properties.
        /// </summary>
        public static bool StrtParametr301 { get { return StrParametr301; } set { StrParametr301 = value; } }
        public static bool StrtParametr302 { get { return StrParametr302; } set { StrParametr302 = value; } }
        public static short StrtParametr602 { get { return StrParametr602; } set { StrParametr602 = value; } }
        public static bool StrtParametr303 { get { return StrParametr303; } set { StrParametr303 = value; } }
        public static bool StrtParametr304 { get { return StrParametr304; } set { StrParametr304 = value; } }
        public static bool StrtParametr305 { get { return StrParametr305; } set { StrParametr305 = value; } }
        public static bool StrtParametr306 { get { return StrParametr306; } set { StrParametr306 = value; } }
        public static bool StrtParametr307 { get { return StrParametr307; } set { StrParametr307 = value; } }
        public static bool StrtParametr308 { get { return StrParametr308; } set { StrParametr308 = value; } }
        public static bool StrtParametr309 { get { return StrParametr309; } set { StrParametr309 = value; } }

        /// <summary>
        /// Two runs of five ints, 401 to 405 and 501 to 505, all separate and starting at 0.
        /// </summary>
        public static int StrParametr401 = 0;
        public static int StrParametr402 = 0;
        public static int StrParametr403 = 0;
        public static int StrParametr404 = 0;
        public static int StrParametr405 = 0;
        public static int StrtParametr401 { get { return StrParametr401; } set { StrParametr401 = value; } }
        public static int StrtParametr402 { get { return StrParametr402; } set { StrParametr402 = value; } }
        public static int StrtParametr403 { get { return StrParametr403; } set { StrParametr403 = value; } }
        public static int StrtParametr404 { get { return StrParametr404; } set { StrParametr404 = value; } }
        public static int StrtParametr405 { get { return StrParametr405; } set { StrParametr405 = value; } }

        public static int StrParametr501 = 0;
        public static int StrParametr502 = 0;
        public static int StrParametr503 = 0;
        public static int StrParametr504 = 0;
        public static int StrParametr505 = 0;
        public static int StrtParametr501 { get { return StrParametr501; } set { StrParametr501 = value; } }
        public static int StrtParametr502 { get { return StrParametr502; } set { StrParametr502 = value; } }
        public static int StrtParametr503 { get { return StrParametr503; } set { StrParametr503 = value; } }
        public static int StrtParametr504 { get { return StrParametr504; } set { StrParametr504 = value; } }
        public static int StrtParametr505 { get { return StrParametr505; } set { StrParametr505 = value; } }

        /// <summary>
        /// Five longs, 901 to 905, and four shorts, 601, 603, 604 and 605; with 602 above, the 6xx
        /// run has five shorts.
        /// </summary>
        public static long StrParametr901 = 0;
        public static long StrParametr902 = 0;
        public static long StrParametr903 = 0;
        public static long StrParametr904 = 0;
        public static long StrParametr905 = 0;
        public static short StrParametr601 = 0;
        public static short StrParametr603 = 0;
        public static short StrParametr604 = 0;
        public static short StrParametr605 = 0;
        public static long StrtParametr901 { get { return StrParametr901; } set { StrParametr901 = value; } }
        public static long StrtParametr902 { get { return StrParametr902; } set { StrParametr902 = value; } }
        public static long StrtParametr903 { get { return StrParametr903; } set { StrParametr903 = value; } }
        public static long StrtParametr904 { get { return StrParametr904; } set { StrParametr904 = value; } }
        public static long StrtParametr905 { get { return StrParametr905; } set { StrParametr905 = value; } }
        public static short StrtParametr601 { get { return StrParametr601; } set { StrParametr601 = value; } }
        public static short StrtParametr603 { get { return StrParametr603; } set { StrParametr603 = value; } }
        public static short StrtParametr604 { get { return StrParametr604; } set { StrParametr604 = value; } }
        public static short StrtParametr605 { get { return StrParametr605; } set { StrParametr605 = value; } }

        /// <summary>
        /// Five doubles, 701 to 705, starting at 0.
        /// </summary>
        public static double StrParametr701 = 0;
        public static double StrParametr702 = 0;
        public static double StrParametr703 = 0;
        public static double StrParametr704 = 0;
        public static double StrParametr705 = 0;
        public static double StrtParametr701 { get { return StrParametr701; } set { StrParametr701 = value; } }
        public static double StrtParametr702 { get { return StrParametr702; } set { StrParametr702 = value; } }
        public static double StrtParametr703 { get { return StrParametr703; } set { StrParametr703 = value; } }
        public static double StrtParametr704 { get { return StrParametr704; } set { StrParametr704 = value; } }
        public static double StrtParametr705 { get { return StrParametr705; } set { StrParametr705 = value; } }

        /// <summary>
        /// Six decimals, 801 to 806, one more than the other numbered runs of five.
        /// </summary>
        public static decimal StrParametr801 = 0;
        public static decimal StrParametr802 = 0;
        public static decimal StrParametr803 = 0;
        public static decimal StrParametr804 = 0;
        public static decimal StrParametr805 = 0;
        public static decimal StrParametr806 = 0;
        public static decimal StrtParametr801 { get { return StrParametr801; } set { StrParametr801 = value; } }
        public static decimal StrtParametr802 { get { return StrParametr802; } set { StrParametr802 = value; } }
        public static decimal StrtParametr803 { get { return StrParametr803; } set { StrParametr803 = value; } }
        public static decimal StrtParametr804 { get { return StrParametr804; } set { StrParametr804 = value; } }
        public static decimal StrtParametr805 { get { return StrParametr805; } set { StrParametr805 = value; } }
        public static decimal StrtParametr806 { get { return StrParametr806; } set { StrParametr806 = value; } }

        //Serach in DataBase
        public static string GlobalStringConnctionSerarchData = "";
        public static string GlobalStringSerarchDataFromDate = "";
        public static string StringConnctionSerarchData { get { return GlobalStringConnctionSerarchData; } set { GlobalStringConnctionSerarchData = value; } }
        public static string StringSerarchDataFromDate { get { return GlobalStringSerarchDataFromDate; } set { GlobalStringSerarchDataFromDate = value; } }

        //Flag ControlHesab With TreeDefineHesab
        public static string GlobalStringSerarchNodeDefineHasab = "";
        /// <summary>
        /// StrFlagShowFormTreeDefineHesab, despite its Str prefix, is the bool property over the
        /// field GlobalFlagShowFormTreeDefineHesab.
        /// </summary>
        public static bool GlobalFlagShowFormTreeDefineHesab = false;
        public static string StringSerarchNodeDefineHasab { get { return GlobalStringSerarchNodeDefineHasab; } set { GlobalStringSerarchNodeDefineHasab = value; } }
        public static bool StrFlagShowFormTreeDefineHesab { get { return GlobalFlagShowFormTreeDefineHesab; } set { GlobalFlagShowFormTreeDefineHesab = value; } }

        //STatus Cheange Form Main
        public static bool StrInv41 = false;
        public static bool StrInv42 = false;
        public static bool StrInv43 = false;
        public static bool StrInv44 = false;
        public static bool StrInv45 = false;
        public static bool StrInv46 = false;
        public static bool StrInv47 = false;
        public static bool GlobalStrInv41 { get { return StrInv41; } set { StrInv41 = value; } }
        public static bool GlobalStrInv42 { get { return StrInv42; } set { StrInv42 = value; } }
        public static bool GlobalStrInv43 { get { return StrInv43; } set { StrInv43 = value; } }
        public static bool GlobalStrInv44 { get { return StrInv44; } set { StrInv44 = value; } }
        public static bool GlobalStrInv45 { get { return StrInv45; } set { StrInv45 = value; } }
        public static bool GlobalStrInv46 { get { return StrInv46; } set { StrInv46 = value; } }
        public static bool GlobalStrInv47 { get { return StrInv47; } set { StrInv47 = value; } }

        /// <summary>
        /// Six cash bools, 41 to 46, all starting false.
        /// </summary>
        public static bool StrCash41 = false;
        public static bool StrCash42 = false;
        public static bool StrCash43 = false;
        public static bool StrCash44 = false;
        public static bool StrCash45 = false;
        public static bool StrCash46 = false;
        public static bool GlobalStrCash41 { get { return StrCash41; } set { StrCash41 = value; } }
        public static bool GlobalStrCash42 { get { return StrCash42; } set { StrCash42 = value; } }
        public static bool GlobalStrCash43 { get { return StrCash43; } set { StrCash43 = value; } }
        public static bool GlobalStrCash44 { get { return StrCash44; } set { StrCash44 = value; } }
        public static bool GlobalStrCash45 { get { return StrCash45; } set { StrCash45 = value; } }
        public static bool GlobalStrCash46 { get { return StrCash46; } set { StrCash46 = value; } }

        /// <summary>
        /// Seven sale bools, 41 to 47; they do not overlap the Sale slots 1 to 25.
        /// </summary>
        public static bool StrSale41 = false;
        public static bool StrSale42 = false;
        public static bool StrSale43 = false;
        public static bool StrSale44 = false;
        public static bool StrSale45 = false;
        public static bool StrSale46 = false;
        public static bool StrSale47 = false;
        public static bool GlobalStrSale41 { get { return StrSale41; } set { StrSale41 = value; } }
        public static bool GlobalStrSale42 { get { return StrSale42; } set { StrSale42 = value; } }
        public static bool GlobalStrSale43 { get { return StrSale43; } set { StrSale43 = value; } }
        public static bool GlobalStrSale44 { get { return StrSale44; } set { StrSale44 = value; } }
        public static bool GlobalStrSale45 { get { return StrSale45; } set { StrSale45 = value; } }
        public static bool GlobalStrSale46 { get { return StrSale46; } set { StrSale46 = value; } }
        public static bool GlobalStrSale47 { get { return StrSale47; } set { StrSale47 = value; } }

        /// <summary>
        /// Six Acc bools, 41 to 46, all starting false.
        /// </summary>
        public static bool StrAcc41 = false;
        public static bool StrAcc42 = false;
        public static bool StrAcc43 = false;
        public static bool StrAcc44 = false;
        public static bool StrAcc45 = false;
        public static bool StrAcc46 = false;
        public static bool GlobalStrAcc41 { get { return StrAcc41; } set { StrAcc41 = value; } }
        public static bool GlobalStrAcc42 { get { return StrAcc42; } set { StrAcc42 = value; } }
        public static bool GlobalStrAcc43 { get { return StrAcc43; } set { StrAcc43 = value; } }
        public static bool GlobalStrAcc44 { get { return StrAcc44; } set { StrAcc44 = value; } }
        public static bool GlobalStrAcc45 { get { return StrAcc45; } set { StrAcc45 = value; } }
        public static bool GlobalStrAcc46 { get { return StrAcc46; } set { StrAcc46 = value; } }

        /// <summary>
        /// Five payroll bools, 41 to 45, all starting false.
        /// </summary>
        public static bool StrPayroll41 = false;
        public static bool StrPayroll42 = false;
        public static bool StrPayroll43 = false;
        public static bool StrPayroll44 = false;
        public static bool StrPayroll45 = false;
        public static bool GlobalStrPayroll41 { get { return StrPayroll41; } set { StrPayroll41 = value; } }
        public static bool GlobalStrPayroll42 { get { return StrPayroll42; } set { StrPayroll42 = value; } }
        public static bool GlobalStrPayroll43 { get { return StrPayroll43; } set { StrPayroll43 = value; } }
        public static bool GlobalStrPayroll44 { get { return StrPayroll44; } set { StrPayroll44 = value; } }
        public static bool GlobalStrPayroll45 { get { return StrPayroll45; } set { StrPayroll45 = value; } }

        /// <summary>
        /// Spelled Pars, not Pers, so these five bools sit apart from the StrPers1 to StrPers10
        /// slots.
        /// </summary>
        public static bool StrPars41 = false;
        public static bool StrPars42 = false;
        public static bool StrPars43 = false;
        public static bool StrPars44 = false;
        public static bool StrPars45 = false;
        public static bool GlobalStrPars41 { get { return StrPars41; } set { StrPars41 = value; } }
        public static bool GlobalStrPars42 { get { return StrPars42; } set { StrPars42 = value; } }
        public static bool GlobalStrPars43 { get { return StrPars43; } set { StrPars43 = value; } }
        public static bool GlobalStrPars44 { get { return StrPars44; } set { StrPars44 = value; } }
        public static bool GlobalStrPars45 { get { return StrPars45; } set { StrPars45 = value; } }

        //Load Last item Created
        public static long StrSerialNotesDoc = 0;
        public static long GlobalStrSerialNotesDoc { get { return StrSerialNotesDoc; } set { StrSerialNotesDoc = value; } }

        //Send Server Database to Target Server
        public static string StrNameSeverTarget = "";
        public static string StrNameDatabaseTarget = "";
        public static string StrUserIdServerTarget = "";
        /// <summary>
        /// The target password is held as plain text in a public static field that any code in the
        /// process can read.
        /// </summary>
        public static string StrPassTarget = "";
        /// <summary>
        /// Each property here carries a GlobalSever prefix that the field it reads does not; for
        /// example, GlobalSeverPassTarget reads StrPassTarget.
        /// </summary>
        public static string GlobalSeverNameSeverTarget { get { return StrNameSeverTarget; } set { StrNameSeverTarget = value; } }
        public static string GlobalSeverNameDatabaseTarget { get { return StrNameDatabaseTarget; } set { StrNameDatabaseTarget = value; } }
        public static string GlobalSeverUserIdServerTarget { get { return StrUserIdServerTarget; } set { StrUserIdServerTarget = value; } }
        public static string GlobalSeverPassTarget { get { return StrPassTarget; } set { StrPassTarget = value; } }

        /// <summary>
        /// The only type here with instance data: each object holds one DateYears string and one
        /// StrNameDataBase string, both null until set. It has no link to the outer class's static
        /// StrNameDataBase, even though the names match. Outside code refers to it as
        /// GlobalParameter.MorrorHesabSysAcc.
        /// </summary>
        public class MorrorHesabSysAcc
        {
            public string DateYears { get; set; }
            public string StrNameDataBase { get; set; }
        }
        //Send Sanad Doc
        public static string GlobalStringDesErjaLetter = "";
        public static string StringDesErja { get { return GlobalStringDesErjaLetter; } set { GlobalStringDesErjaLetter = value; } }

        /// <summary>
        /// The send and receive access strings, the access bool, the letter string, and the search
        /// user code and description are six public fields with separate properties; none is
        /// derived from another.
        /// </summary>
        public static string StrStringAccessUserSend = "";
        public static string StrStringAccessUserRecive = "";
        /// <summary>
        /// A bool among strings. It starts false and is set independently of
        /// StrAccessOtherUserLetter next to it.
        /// </summary>
        public static bool StrDocAccessOtherUser = false;
        public static string StrAccessOtherUserLetter = "";
        public static string StrCodeUserSearchDoc = "";
        public static string StrDesUserSearchDoc = "";
        public static string GlobalStringAccessUserSend { get { return StrStringAccessUserSend; } set { StrStringAccessUserSend = value; } }
        public static string GlobalStringAccessUserRecive { get { return StrStringAccessUserRecive; } set { StrStringAccessUserRecive = value; } }
        public static bool GlobalDocAccessOtherUser { get { return StrDocAccessOtherUser; } set { StrDocAccessOtherUser = value; } }
        public static string GlobalAccessOtherUserLetter { get { return StrAccessOtherUserLetter; } set { StrAccessOtherUserLetter = value; } }
        public static string GlobalCodeUserSearchDoc { get { return StrCodeUserSearchDoc; } set { StrCodeUserSearchDoc = value; } }
        public static string GlobalDesUserSearchDoc { get { return StrDesUserSearchDoc; } set { StrDesUserSearchDoc = value; } }

        /// <summary>
        /// A short starting at 0 even though its name reads like a flag; any short value is stored.
        /// </summary>
        public static short StrActiveDoc = 0;
        public static short GlobalStrActiveDoc { get { return StrActiveDoc; } set { StrActiveDoc = value; } }

        public static bool StrAccessFlagPrintLetter = false;
        public static bool GlobalAccessFlagPrintLetter { get { return StrAccessFlagPrintLetter; } set { StrAccessFlagPrintLetter = value; } }

        //Connction other Database dandan
        public static string StrConnctionStringOtherDandan = "";
        /// <summary>
        /// This connection string is not built from the Dandan server, database, user and password
        /// fields below, so changing those leaves it as it was.
        /// </summary>
        public static string GlobalConnctionStringOtherDandan { get { return StrConnctionStringOtherDandan; } set { StrConnctionStringOtherDandan = value; } }

        public static string StrServerDandan = "";
        public static string StrNameDateBaseDandan = "";
        public static string StrUserIdDandan = "";
        /// <summary>
        /// The Dandan password is a public static string held in plain text.
        /// </summary>
        public static string StrPassDandan = "";
        /// <summary>
        /// StrSqlAutentDandan and StrWinAutentDandan are two separate bools. Nothing here makes
        /// them exclusive, so both can be true, or both false, at once.
        /// </summary>
        public static bool StrSqlAutentDandan = false;
        public static bool StrWinAutentDandan = false;
        public static string GlobalStrServerDandan { get { return StrServerDandan; } set { StrServerDandan = value; } }
        /// <summary>
        /// GlobalNameDateBaseDandan reads StrNameDateBaseDandan. Both names spell DateBase, so a
        /// search for DataBase does not reach them.
        /// </summary>
        public static string GlobalNameDateBaseDandan { get { return StrNameDateBaseDandan; } set { StrNameDateBaseDandan = value; } }
        public static string GlobalUserIdDandan { get { return StrUserIdDandan; } set { StrUserIdDandan = value; } }
        public static string GlobalPassDandan { get { return StrPassDandan; } set { StrPassDandan = value; } }
        public static bool GlobalSqlAutentDandan { get { return StrSqlAutentDandan; } set { StrSqlAutentDandan = value; } }
        public static bool GlobalWinAutentDandan { get { return StrWinAutentDandan; } set { StrWinAutentDandan = value; } }
    }
}
