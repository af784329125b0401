using System;
using System.Windows.Forms;
using System.Xml;

namespace ValreTro
{
    public partial class Send : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panel3;
        private DataGridView GridDetailFactor;
        private Label txtshow;
        private Label txtresult;
        private Label txtsend;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private MaskedTextBox maskedTextBox2;
        private MaskedTextBox maskedTextBox1;
        private DataGridView GridMasterFactor;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem ControlCodeMeli;
        private TextBox textBox2;
        private TextBox textBox1;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Button BootSendData;
        private Button button1;
        private Button buttonOk;
        private Button button4;
        private Button button5;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Label label39;
        private TextBox txtMonyPayMaster;
        private TextBox txtMonyAvarezAndTaxMaster;
        private Label label35;
        private TextBox txtSumMonyTakhfifMaster;
        private TextBox txtSumkol_pricMaster;
        private Label label36;
        private Label label43;
        private Label label37;
        private Label label38;
        private GroupBox groupBox2;
        private Label label25;
        private Label label24;
        private TextBox textBox12;
        private TextBox textBox11;
        private Button button18;
        private Button button17;
        private DataGridView GridPENDING;
        private TextBox txtBody;
        private TextBox txtHeder;
        private TextBox txtError;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem AddSerial;
        private ToolStripMenuItem DeleteAction;
        private ToolStripMenuItem CreateNewYears;
        private TabPage tabPage2;
        private CheckBox checkBox1;
        private MaskedTextBox maskedTextBox15;
        private TextBox textBox15;
        private DataGridView GridPENDINGEdit;
        private TextBox txtHederEdit;
        private TextBox txtErrorEdit;
        private Label label9;
        private Label txtresultEdit;
        private Label txtsendEdit;
        private Button button8;
        private Button button9;
        private Button button10;
        private DataGridView GridMasterFactorEdit;
        private DataGridView GridDetailFactorEdit;
        private MaskedTextBox maskedTextBox3;
        private Button button6;
        private Button button7;
        private Label label5;
        private Label label6;
        private MaskedTextBox maskedTextBox4;
        private RadioButton radioButton3;
        private TextBox textBox3;
        private Label label7;
        private RadioButton radioButton4;
        private Label label8;
        private TextBox textBox4;
        private TabPage tabPage3;
        private Label txtsendEbtal;
        private TextBox txtHederEbtal;
        private TextBox txtErrorEbtal;
        private Label label14;
        private Label txtresultEbtal;
        private Button buttonOkSend;
        private Button button11;
        private Button button12;
        private Label label10;
        private Label label11;
        private Label label51;
        private Label label45;
        private Label label12;
        private Label label44;
        private Label label13;
        private DataGridView GridDetailFactorEbtal;
        private DataGridView GridPENDINGEbtal;
        private TabPage tabPage4;
        private Button button13;
        private Button buttonOkBargashti;
        private TextBox textBox7;
        private Label label17;
        private RadioButton radioButton8;
        private Label label18;
        private TextBox textBox8;
        private DataGridView GridDetailFactorBargashti;
        private DataGridView GridDetailFactorBargashtiBargashti;
        private DataGridView GridDetailFactorBargashtiMaster;
        private DataGridView GridPENDINGBargashti;
        private TextBox txtHederBargasht;
        private TextBox txtErrorBargasht;
        private Label label19;
        private Label txtresultBargasht;
        private Label txtsendBargasht;
        private Button buttonOkSendBargasht;
        private Button BootSendDataBargasht;
        private Button BootSendOkBargasht;
        private DataGridView GridMasterFactorBargashti;
        private MaskedTextBox maskedTextBox7;
        private Label label15;
        private Label label16;
        private MaskedTextBox maskedTextBox8;
        private RadioButton radioButton7;
        private TabPage tabPage5;
        private TextBox textBox16;
        private Label label42;
        private Label label40;
        private RadioButton radioButton15;
        private Label label41;
        private TextBox textBox17;
        private Button button2;
        private Button button16;
        private GroupBox groupBox1;
        private RadioButton radioButton12;
        private RadioButton radioButton11;
        private DataGridView GridMasterFactorPENDING;
        private MaskedTextBox maskedTextBox9;
        private Button button14;
        private Button button15;
        private Label label20;
        private Label label21;
        private MaskedTextBox maskedTextBox10;
        private RadioButton radioButton9;
        private TextBox textBox9;
        private Label label22;
        private RadioButton radioButton10;
        private Label label23;
        private TextBox textBox10;
        private TabPage tabPage6;
        private TextBox txtMonyPay;
        private TextBox txtMonyAvarezAndTax;
        private Label label33;
        private TextBox txtSumMonyTakhfif;
        private TextBox txtSumkol_pric;
        private Label label34;
        private Label label32;
        private Label label31;
        private Label label30;
        private TextBox txtErroeAllFactor;
        private DataGridView GridAllFactor;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem UnDoEdit;
        private MaskedTextBox maskedTextBox11;
        private Button butExcel;
        private Button button19;
        private Label label26;
        private Label label27;
        private MaskedTextBox maskedTextBox12;
        private RadioButton radioButton13;
        private TextBox textBox13;
        private Label label28;
        private RadioButton radioButton14;
        private Label label29;
        private TextBox textBox14;
        private System.Windows.Forms.Timer timer1;
        private SaveFileDialog saveFileDialog1;
        private Panel panelDetaill;
        private GroupBox groupBox3;
        private Label label52;
        private Label label49;
        private Label label50;
        private Label label48;
        private Label label47;
        private MaskedTextBox maskedTextBox13;
        private TextBox textBox23;
        private TextBox textBox22;
        private TextBox textBox21;
        private TextBox textBox20;
        private DataGridView GridActionDetaill;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem MenuEditDesAction;
        private ToolStripMenuItem MenuEditCodeAction;
        private ToolStripMenuItem MenuDeleteAction;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem ChangeActionDetail22Number;
        private Button button3Action;
        private RadioButton radioButton18;
        private RadioButton radioButton17;
        private TextBox txtNumberpageAction;
        private DataGridView GridActionMaster;
        private ContextMenuStrip contextMenuStrip4;
        private ToolStripMenuItem MenuMasterSetSend;
        private ToolStripMenuItem MenuMasterSetUnSend;
        private ToolStripMenuItem MenuMasterEditRefrenc;
        private ToolStripMenuItem MenuMasterDateEbtal;
        private Label label46;

        public Send()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ChangeActionDetail22Number_Click(object sender, EventArgs e)
        {
            label47.Visible = false;
            textBox20.Visible = false;
            label48.Visible = false;
            textBox21.Visible = false;
            label52.Visible = true;
            textBox23.Visible = true;
        }
        private void textBox23_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (GridActionDetaill.Rows.Count == 0)
                { return; }
                if (
                    MessageBox.Show("آیا مایل به اصلاح کد22 رقمی این اقدام میباشد", "اصلاح اقدام ", MessageBoxButtons.YesNo, MessageBoxIcon.Error) ==
                    DialogResult.No
                )
                {
                    return;
                }
                string strNumberPage = GridActionDetaill.Rows[GridActionDetaill.CurrentCell.RowIndex].Cells["NumberPage"].Value.ToString();
                string strCounterLine = GridActionDetaill.Rows[GridActionDetaill.CurrentCell.RowIndex].Cells["CounterLine"].Value.ToString();

                BLLMelveto.DAL.DAL dal = new BLLMelveto.DAL.DAL();
                if (strNumberPage.Trim() != "")
                {
                    string strupdate = " UPDATE SaleTbl_TaxSamaneh SET TaxId='" + textBox23.Text.Trim().Replace("'", "''") + "' where NumberPage='" + strNumberPage.Replace("'", "''") + "' and CounterLine='" + strCounterLine.Replace("'", "''") + "'  ";
                    dal.Execute(strupdate);
                }
                txtNumberpageAction_KeyDown(txtNumberpageAction, new KeyEventArgs(Keys.Enter));
                MessageBox.Show("عملیات اصلاح اقدام انجام شد");
            }
        }
        private void CreateNewYears_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(" آيا مايل به ایجاد سال فعالیت جدید برای این شرکت مي باشيد", "ایجاد", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            try
            {
                XmlElement xmlElement;
                XmlElement xmlElementCode;
                XmlElement xmlElementNameServer;
                XmlElement xmlElementNameDatabase;
                XmlElement xmlElementNameCompany;
                XmlElement xmlElementDateNew;
                XmlElement xmlElementNameUser;
                XmlElement xmlElementUserIdServer;
                XmlElement xmlElementPass;
                XmlElement xmlElementUserId;
                XmlElement xmlElementWinIntegreted;
                XmlElement xmlElement3;
                XmlElement xmlElement4;
                XmlElement xmlElementFlagNetWork;
                XmlElement xmlElement6;
                XmlElement xmlElementFixConnection;
                XmlElement xmlElementNameDatabasePay;
                XmlElement xmlElementNameFixNetWork;
                XmlElement xmlElementFlagRestorDatabase;
                XmlElement xmlElement11;
                XmlElement xmlElementFlagSoftMultiCompany;
                XmlElement xmlElement13;
                XmlElement xmlElementFlagKindAccManager;
                XmlElement xmlElement15;
                XmlElement xmlElementFlagConnectionToServerWithIP;
                XmlElement xmlElementPortIpConnection;
                XmlElement xmlElementIpServerConnection;


                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                string Path = System.Environment.CurrentDirectory;

                xmlDoc.Load(Path + "\\loginMelveto.xml");
                XmlElement root = xmlDoc["RaldalioSystem"];

                string SoftControlDemo = "";

                string IpDoungel = "";
                string FlagNetWork = "";
                string FlagDoungel = "";
                string FixConnection = "";
                foreach (System.Xml.XmlNode xmlNode in root.ChildNodes)
                {
                    if (xmlNode.Name == "DateExe" && xmlNode["NameDatabase"].InnerText.Trim() == BLLMelveto.GlobalParameter.GlobalNameDataBase.Trim()
                        && xmlNode["DateNew"].InnerText.Trim() == BLLMelveto.GlobalParameter.GlobalDateExe.ToString()
                        )
                    {
                       
                        SoftControlDemo = xmlNode["SoftControlDemo"].InnerText.ToString();
                        
                        IpDoungel = xmlNode["IpDoungel"].InnerText.ToString();
                        FlagNetWork = xmlNode["FlagNetWork"].InnerText.ToString();
                        FlagDoungel = xmlNode["FlagDoungel"].InnerText.ToString();
                        FixConnection = xmlNode["FixConnection"].InnerText.ToString();
                    }
                    if (xmlNode.Name == "DateExe" && xmlNode["NameDatabase"].InnerText.Trim() == BLLMelveto.GlobalParameter.GlobalNameDataBase.Trim()
                        && xmlNode["DateNew"].InnerText.Trim() == (Convert.ToInt32(BLLMelveto.GlobalParameter.GlobalDateExe) + 1).ToString()
                        )
                    {
                        System.Windows.Forms.MessageBox.Show("قبلا سال فعالیت برای این شرکت تعریف شده امکان تعریف مجدد نمی باشد");
                        return;
                    }
                }
                string StrCode = "";
                foreach (System.Xml.XmlNode xmlnode in root.ChildNodes)
                {
                    if (xmlnode.Name == "DateExe" && xmlnode["NameDatabase"].InnerText.Trim() == BLLMelveto.GlobalParameter.GlobalNameDataBase.Trim()
                        && xmlnode["DateNew"].InnerText.Trim() == Convert.ToInt32(BLLMelveto.GlobalParameter.GlobalDateExe).ToString()
                        )
                    {
                        StrCode = xmlnode["Code"].InnerText.ToString();
                    }
                }
                xmlElement = xmlDoc.CreateElement("DateExe");
                xmlElementCode = xmlDoc.CreateElement("Code");
                xmlElementCode.InnerText = (Convert.ToInt16(StrCode) + 1).ToString();
                xmlElement.AppendChild(xmlElementCode);
                xmlElementNameServer = xmlDoc.CreateElement("NameServer");
                xmlElementNameServer.InnerText = BLLMelveto.GlobalParameter.GlobalNameServer;
                xmlElement.AppendChild(xmlElementNameServer);
                xmlElementNameDatabase = xmlDoc.CreateElement("NameDatabase");
                xmlElementNameDatabase.InnerText = BLLMelveto.GlobalParameter.GlobalNameDataBase;
                xmlElement.AppendChild(xmlElementNameDatabase);
                xmlElementNameCompany = xmlDoc.CreateElement("NameCompany");
                xmlElementNameCompany.InnerText = BLLMelveto.GlobalParameter.GlobalNameCompany.Trim();
                xmlElement.AppendChild(xmlElementNameCompany);
                xmlElementDateNew = xmlDoc.CreateElement("DateNew");
                xmlElementDateNew.InnerText = (Convert.ToInt32(BLLMelveto.GlobalParameter.GlobalDateExe) + 1).ToString();
                xmlElement.AppendChild(xmlElementDateNew);
                xmlElementNameUser = xmlDoc.CreateElement("NameUser");
                xmlElementNameUser.InnerText = BLLMelveto.GlobalParameter.GlobalNameUser;
                xmlElement.AppendChild(xmlElementNameUser);
                BLLMelveto.Hashing hashing = new BLLMelveto.Hashing();
                xmlElementUserIdServer = xmlDoc.CreateElement("UserIdServer");
                xmlElementUserIdServer.InnerText = hashing.EncryptString(BLLMelveto.GlobalParameter.StrUserSa, "ENCRYPTION_KEY_PLACEHOLDER");
                xmlElement.AppendChild(xmlElementUserIdServer);
                xmlElementPass = xmlDoc.CreateElement("Pass");
                xmlElementPass.InnerText = hashing.EncryptString(BLLMelveto.GlobalParameter.StrPassSa, "ENCRYPTION_KEY_PLACEHOLDER");
                xmlElement.AppendChild(xmlElementPass);
                xmlElementUserId = xmlDoc.CreateElement("UserId");
                xmlElementUserId.InnerText = "6";
                xmlElement.AppendChild(xmlElementUserId);
                xmlElementWinIntegreted = xmlDoc.CreateElement("WinIntegreted");
                xmlElementWinIntegreted.InnerText = BLLMelveto.GlobalParameter.StrIntegratedSecuretyConnction.ToString();
                xmlElement.AppendChild(xmlElementWinIntegreted);
                xmlElement3 = xmlDoc.CreateElement("Serial");
                xmlElement3.InnerText = "1-861003-11";
                xmlElement.AppendChild(xmlElement3);
                xmlElement4 = xmlDoc.CreateElement("IpDoungel");
                xmlElement4.InnerText = IpDoungel;
                xmlElement.AppendChild(xmlElement4);
                xmlElementFlagNetWork = xmlDoc.CreateElement("FlagNetWork");
                xmlElementFlagNetWork.InnerText = FlagNetWork;
                xmlElement.AppendChild(xmlElementFlagNetWork);
                xmlElement6 = xmlDoc.CreateElement("FlagDoungel");
                xmlElement6.InnerText = FlagDoungel;
                xmlElement.AppendChild(xmlElement6);
                xmlElementFixConnection = xmlDoc.CreateElement("FixConnection");
                xmlElementFixConnection.InnerText = FixConnection;
                xmlElement.AppendChild(xmlElementFixConnection);
                xmlElementNameDatabasePay = xmlDoc.CreateElement("NameDatabasePay");
                xmlElementNameDatabasePay.InnerText = BLLMelveto.GlobalParameter.GlobalNameDataBasePayroll;
                xmlElement.AppendChild(xmlElementNameDatabasePay);
                xmlElementNameFixNetWork = xmlDoc.CreateElement("NameFixNetWork");
                xmlElementNameFixNetWork.InnerText = "0";
                xmlElement.AppendChild(xmlElementNameFixNetWork);
                xmlElementFlagRestorDatabase = xmlDoc.CreateElement("FlagRestorDatabase");
                xmlElementFlagRestorDatabase.InnerText = "0";
                xmlElement.AppendChild(xmlElementFlagRestorDatabase);
                xmlElement11 = xmlDoc.CreateElement("SoftControlDemo");
                xmlElement11.InnerText = SoftControlDemo;
                xmlElement.AppendChild(xmlElement11);
                xmlElementFlagSoftMultiCompany = xmlDoc.CreateElement("FlagSoftMultiCompany");
                xmlElementFlagSoftMultiCompany.InnerText = BLLMelveto.GlobalParameter.GlobalFlagSoftMultiCompany.ToString();
                xmlElement.AppendChild(xmlElementFlagSoftMultiCompany);
                xmlElement13 = xmlDoc.CreateElement("FlagKindDoungel");
                xmlElement13.InnerText = "0";
                xmlElement.AppendChild(xmlElement13);
                xmlElementFlagKindAccManager = xmlDoc.CreateElement("FlagKindAccManager");
                xmlElementFlagKindAccManager.InnerText = "0";
                xmlElement.AppendChild(xmlElementFlagKindAccManager);
                xmlElement15 = xmlDoc.CreateElement("FlagActive");
                xmlElement15.InnerText = "1";
                xmlElement.AppendChild(xmlElement15);
                xmlElementFlagConnectionToServerWithIP = xmlDoc.CreateElement("FlagConnectionToServerWithIP");
                xmlElementFlagConnectionToServerWithIP.InnerText = "0";
                xmlElement.AppendChild(xmlElementFlagConnectionToServerWithIP);
                xmlElementPortIpConnection = xmlDoc.CreateElement("PortIpConnection");
                xmlElementPortIpConnection.InnerText = "";
                xmlElement.AppendChild(xmlElementPortIpConnection);
                xmlElementIpServerConnection = xmlDoc.CreateElement("IpServerConnection");
                xmlElementIpServerConnection.InnerText = "";
                xmlElement.AppendChild(xmlElementIpServerConnection);
                var xmlElementFlagKindSoft = xmlDoc.CreateElement("FlagKindSoft");
                xmlElementFlagKindSoft.InnerText = "S";
                xmlElement.AppendChild(xmlElementFlagKindSoft);

                string strFlagUpdateTable = "0";
                var xmlElementFlagUpdateTable = xmlDoc.CreateElement("FlagUpdateTable");
                xmlElementFlagUpdateTable.InnerText = strFlagUpdateTable;
                xmlElement.AppendChild(xmlElementFlagUpdateTable);

                if (BLLMelveto.GlobalParameter.GlobalNameDataBaseDoc.Trim() != "")
                {
                    XmlElement xmlElementGlobalNameDataBaseDoc = xmlDoc.CreateElement("NameDatabaseDoc");
                    xmlElementGlobalNameDataBaseDoc.InnerText = BLLMelveto.GlobalParameter.GlobalNameDataBaseDoc.Trim();
                    xmlElement.AppendChild(xmlElementGlobalNameDataBaseDoc);
                }



                xmlDoc.DocumentElement.AppendChild(xmlElement);
                string PathSave = System.Environment.CurrentDirectory;

                xmlDoc.Save(PathSave + "\\loginMelveto.xml");
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("اشکال در ایجاد سال فعالیت جدید لطفا دقت فرمائید");
                return;
            }
            MessageBox.Show("عملیات ایجاد سال جدید با موفقیت انجام شد");
            MessageBox.Show("شما از سیستم خارج خواهید شد و پس از ورود مجدد مراحل اعلام شده قبلی را انجام دهید");
            this.Close();
            Application.Exit();
        }
        private void txtMonyPayMaster_DoubleClick(object sender, EventArgs e)
        {
            GridDetailFactor.Visible = true;            
        }

        private void GridDetailFactor_DoubleClick(object sender, EventArgs e)
        {
            GridDetailFactor.Visible = false;
        }
    }
}
