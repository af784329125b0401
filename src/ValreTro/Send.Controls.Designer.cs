using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using Excel = Microsoft.Office.Interop.Excel;
using System.Net.NetworkInformation;

namespace ValreTro
{
    public partial class Send : Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Send));
            panel3 = new Panel();
            GridDetailFactor = new DataGridView();
            txtshow = new Label();
            txtresult = new Label();
            txtsend = new Label();
            radioButton2 = new RadioButton();
            radioButton1 = new RadioButton();
            maskedTextBox2 = new MaskedTextBox();
            maskedTextBox1 = new MaskedTextBox();
            GridMasterFactor = new DataGridView();
            contextMenuStrip2 = new ContextMenuStrip(components);
            ControlCodeMeli = new ToolStripMenuItem();
            textBox2 = new TextBox();
            textBox1 = new TextBox();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            BootSendData = new Button();
            button1 = new Button();
            buttonOk = new Button();
            button4 = new Button();
            button5 = new Button();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            label39 = new Label();
            txtMonyPayMaster = new TextBox();
            txtMonyAvarezAndTaxMaster = new TextBox();
            label35 = new Label();
            txtSumMonyTakhfifMaster = new TextBox();
            txtSumkol_pricMaster = new TextBox();
            label36 = new Label();
            label43 = new Label();
            label37 = new Label();
            label38 = new Label();
            groupBox2 = new GroupBox();
            label25 = new Label();
            label24 = new Label();
            textBox12 = new TextBox();
            textBox11 = new TextBox();
            button18 = new Button();
            button17 = new Button();
            GridPENDING = new DataGridView();
            txtBody = new TextBox();
            txtHeder = new TextBox();
            txtError = new TextBox();
            menuStrip1 = new MenuStrip();
            AddSerial = new ToolStripMenuItem();
            DeleteAction = new ToolStripMenuItem();
            CreateNewYears = new ToolStripMenuItem();
            tabPage2 = new TabPage();
            checkBox1 = new CheckBox();
            maskedTextBox15 = new MaskedTextBox();
            textBox15 = new TextBox();
            GridPENDINGEdit = new DataGridView();
            txtHederEdit = new TextBox();
            txtErrorEdit = new TextBox();
            label9 = new Label();
            txtresultEdit = new Label();
            txtsendEdit = new Label();
            button8 = new Button();
            button9 = new Button();
            button10 = new Button();
            GridMasterFactorEdit = new DataGridView();
            GridDetailFactorEdit = new DataGridView();
            maskedTextBox3 = new MaskedTextBox();
            button6 = new Button();
            button7 = new Button();
            label5 = new Label();
            label6 = new Label();
            maskedTextBox4 = new MaskedTextBox();
            radioButton3 = new RadioButton();
            textBox3 = new TextBox();
            label7 = new Label();
            radioButton4 = new RadioButton();
            label8 = new Label();
            textBox4 = new TextBox();
            tabPage3 = new TabPage();
            txtsendEbtal = new Label();
            radioButton19 = new RadioButton();
            radioButton16 = new RadioButton();
            txtHederEbtal = new TextBox();
            txtErrorEbtal = new TextBox();
            label14 = new Label();
            txtresultEbtal = new Label();
            buttonOkSend = new Button();
            BootSendDataEbtal = new Button();
            BootSendOkEbtal = new Button();
            maskedTextBox5 = new MaskedTextBox();
            button11 = new Button();
            button12 = new Button();
            label10 = new Label();
            label11 = new Label();
            maskedTextBox14 = new MaskedTextBox();
            maskedTextBox6 = new MaskedTextBox();
            radioButton5 = new RadioButton();
            textBox19 = new TextBox();
            textBox5 = new TextBox();
            label51 = new Label();
            label45 = new Label();
            label12 = new Label();
            radioButton6 = new RadioButton();
            label44 = new Label();
            label13 = new Label();
            textBox18 = new TextBox();
            textBox6 = new TextBox();
            GridDetailFactorEbtal = new DataGridView();
            GridMasterFactorEbtal = new DataGridView();
            GridPENDINGEbtal = new DataGridView();
            tabPage4 = new TabPage();
            button13 = new Button();
            buttonOkBargashti = new Button();
            textBox7 = new TextBox();
            label17 = new Label();
            radioButton8 = new RadioButton();
            label18 = new Label();
            textBox8 = new TextBox();
            GridDetailFactorBargashti = new DataGridView();
            GridDetailFactorBargashtiBargashti = new DataGridView();
            GridDetailFactorBargashtiMaster = new DataGridView();
            GridPENDINGBargashti = new DataGridView();
            txtHederBargasht = new TextBox();
            txtErrorBargasht = new TextBox();
            label19 = new Label();
            txtresultBargasht = new Label();
            txtsendBargasht = new Label();
            buttonOkSendBargasht = new Button();
            BootSendDataBargasht = new Button();
            BootSendOkBargasht = new Button();
            GridMasterFactorBargashti = new DataGridView();
            maskedTextBox7 = new MaskedTextBox();
            label15 = new Label();
            label16 = new Label();
            maskedTextBox8 = new MaskedTextBox();
            radioButton7 = new RadioButton();
            tabPage5 = new TabPage();
            textBox16 = new TextBox();
            label42 = new Label();
            label40 = new Label();
            radioButton15 = new RadioButton();
            label41 = new Label();
            textBox17 = new TextBox();
            button2 = new Button();
            button16 = new Button();
            groupBox1 = new GroupBox();
            radioButton12 = new RadioButton();
            radioButton11 = new RadioButton();
            GridMasterFactorPENDING = new DataGridView();
            maskedTextBox9 = new MaskedTextBox();
            button14 = new Button();
            button15 = new Button();
            label20 = new Label();
            label21 = new Label();
            maskedTextBox10 = new MaskedTextBox();
            radioButton9 = new RadioButton();
            textBox9 = new TextBox();
            label22 = new Label();
            radioButton10 = new RadioButton();
            label23 = new Label();
            textBox10 = new TextBox();
            tabPage6 = new TabPage();
            txtMonyPay = new TextBox();
            txtMonyAvarezAndTax = new TextBox();
            label33 = new Label();
            txtSumMonyTakhfif = new TextBox();
            txtSumkol_pric = new TextBox();
            label34 = new Label();
            label32 = new Label();
            label31 = new Label();
            label30 = new Label();
            txtErroeAllFactor = new TextBox();
            GridAllFactor = new DataGridView();
            contextMenuStrip1 = new ContextMenuStrip(components);
            UnDoEdit = new ToolStripMenuItem();
            maskedTextBox11 = new MaskedTextBox();
            butExcel = new Button();
            button19 = new Button();
            label26 = new Label();
            label27 = new Label();
            maskedTextBox12 = new MaskedTextBox();
            radioButton13 = new RadioButton();
            textBox13 = new TextBox();
            label28 = new Label();
            radioButton14 = new RadioButton();
            label29 = new Label();
            textBox14 = new TextBox();
            timer1 = new System.Windows.Forms.Timer(components);
            saveFileDialog1 = new SaveFileDialog();
            panelDetaill = new Panel();
            groupBox3 = new GroupBox();
            label52 = new Label();
            label49 = new Label();
            label50 = new Label();
            label48 = new Label();
            label47 = new Label();
            maskedTextBox13 = new MaskedTextBox();
            textBox23 = new TextBox();
            textBox22 = new TextBox();
            textBox21 = new TextBox();
            textBox20 = new TextBox();
            GridActionDetaill = new DataGridView();
            contextMenuStrip3 = new ContextMenuStrip(components);
            MenuEditDesAction = new ToolStripMenuItem();
            MenuEditCodeAction = new ToolStripMenuItem();
            MenuDeleteAction = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            ChangeActionDetail22Number = new ToolStripMenuItem();
            button3Action = new Button();
            radioButton18 = new RadioButton();
            radioButton17 = new RadioButton();
            txtNumberpageAction = new TextBox();
            GridActionMaster = new DataGridView();
            contextMenuStrip4 = new ContextMenuStrip(components);
            MenuMasterSetSend = new ToolStripMenuItem();
            MenuMasterSetUnSend = new ToolStripMenuItem();
            MenuMasterEditRefrenc = new ToolStripMenuItem();
            MenuMasterDateEbtal = new ToolStripMenuItem();
            label46 = new Label();
            ((System.ComponentModel.ISupportInitialize)GridDetailFactor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridMasterFactor).BeginInit();
            contextMenuStrip2.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GridPENDING).BeginInit();
            menuStrip1.SuspendLayout();
            tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GridPENDINGEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridMasterFactorEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridDetailFactorEdit).BeginInit();
            tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GridDetailFactorEbtal).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridMasterFactorEbtal).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridPENDINGEbtal).BeginInit();
            tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GridDetailFactorBargashti).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridDetailFactorBargashtiBargashti).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridDetailFactorBargashtiMaster).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridPENDINGBargashti).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridMasterFactorBargashti).BeginInit();
            tabPage5.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GridMasterFactorPENDING).BeginInit();
            tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GridAllFactor).BeginInit();
            contextMenuStrip1.SuspendLayout();
            panelDetaill.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GridActionDetaill).BeginInit();
            contextMenuStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GridActionMaster).BeginInit();
            contextMenuStrip4.SuspendLayout();
            SuspendLayout();
            // 
            // panel3
            // 
            panel3.BackColor = Color.SeaGreen;
            panel3.Dock = DockStyle.Left;
            panel3.Location = new Point(0, 0);
            panel3.Name = "panel3";
            panel3.Size = new Size(2, 571);
            panel3.TabIndex = 6;
            // 
            // GridDetailFactor
            // 
            GridDetailFactor.AllowUserToAddRows = false;
            GridDetailFactor.AllowUserToDeleteRows = false;
            GridDetailFactor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridDetailFactor.Location = new Point(89, 198);
            GridDetailFactor.Name = "GridDetailFactor";
            GridDetailFactor.RightToLeft = RightToLeft.Yes;
            GridDetailFactor.RowHeadersVisible = false;
            GridDetailFactor.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridDetailFactor.Size = new Size(1039, 181);
            GridDetailFactor.TabIndex = 29;
            GridDetailFactor.Visible = false;
            GridDetailFactor.DoubleClick += GridDetailFactor_DoubleClick;
            // 
            // txtshow
            // 
            txtshow.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtshow.AutoSize = true;
            txtshow.ImeMode = ImeMode.NoControl;
            txtshow.Location = new Point(974, 408);
            txtshow.Name = "txtshow";
            txtshow.Size = new Size(19, 14);
            txtshow.TabIndex = 28;
            txtshow.Text = "...";
            txtshow.Visible = false;
            // 
            // txtresult
            // 
            txtresult.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtresult.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            txtresult.ForeColor = Color.Black;
            txtresult.ImeMode = ImeMode.NoControl;
            txtresult.Location = new Point(552, 510);
            txtresult.Name = "txtresult";
            txtresult.Size = new Size(354, 23);
            txtresult.TabIndex = 27;
            txtresult.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtsend
            // 
            txtsend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtsend.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            txtsend.ForeColor = Color.Black;
            txtsend.ImeMode = ImeMode.NoControl;
            txtsend.Location = new Point(615, 428);
            txtsend.Name = "txtsend";
            txtsend.Size = new Size(354, 23);
            txtsend.TabIndex = 26;
            txtsend.Text = "....";
            txtsend.TextAlign = ContentAlignment.MiddleRight;
            txtsend.Visible = false;
            // 
            // radioButton2
            // 
            radioButton2.Anchor = AnchorStyles.Top;
            radioButton2.AutoSize = true;
            radioButton2.Checked = true;
            radioButton2.ImeMode = ImeMode.NoControl;
            radioButton2.Location = new Point(729, 44);
            radioButton2.Name = "radioButton2";
            radioButton2.RightToLeft = RightToLeft.No;
            radioButton2.Size = new Size(235, 18);
            radioButton2.TabIndex = 25;
            radioButton2.TabStop = true;
            radioButton2.Text = "گزارش بر اساس محدوده شماره فاکتور ها";
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.CheckedChanged += radioButton2_CheckedChanged;
            // 
            // radioButton1
            // 
            radioButton1.Anchor = AnchorStyles.Top;
            radioButton1.AutoSize = true;
            radioButton1.ImeMode = ImeMode.NoControl;
            radioButton1.Location = new Point(728, 15);
            radioButton1.Name = "radioButton1";
            radioButton1.RightToLeft = RightToLeft.No;
            radioButton1.Size = new Size(236, 18);
            radioButton1.TabIndex = 24;
            radioButton1.Text = "گزارش بر اساس محدوده تاریخی فاکتور ها";
            radioButton1.UseVisualStyleBackColor = true;
            radioButton1.CheckedChanged += radioButton1_CheckedChanged;
            // 
            // maskedTextBox2
            // 
            maskedTextBox2.Anchor = AnchorStyles.Top;
            maskedTextBox2.Location = new Point(306, 15);
            maskedTextBox2.Mask = "####/##/##";
            maskedTextBox2.Name = "maskedTextBox2";
            maskedTextBox2.PromptChar = ' ';
            maskedTextBox2.Size = new Size(98, 22);
            maskedTextBox2.TabIndex = 23;
            maskedTextBox2.DoubleClick += maskedTextBox2_DoubleClick;
            maskedTextBox2.KeyDown += maskedTextBox2_KeyDown;
            // 
            // maskedTextBox1
            // 
            maskedTextBox1.Anchor = AnchorStyles.Top;
            maskedTextBox1.Location = new Point(508, 15);
            maskedTextBox1.Mask = "####/##/##";
            maskedTextBox1.Name = "maskedTextBox1";
            maskedTextBox1.PromptChar = ' ';
            maskedTextBox1.Size = new Size(98, 22);
            maskedTextBox1.TabIndex = 22;
            maskedTextBox1.KeyDown += maskedTextBox1_KeyDown;
            // 
            // GridMasterFactor
            // 
            GridMasterFactor.AllowUserToAddRows = false;
            GridMasterFactor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GridMasterFactor.BackgroundColor = SystemColors.ActiveCaption;
            GridMasterFactor.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            GridMasterFactor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridMasterFactor.ContextMenuStrip = contextMenuStrip2;
            GridMasterFactor.EnableHeadersVisualStyles = false;
            GridMasterFactor.Location = new Point(3, 83);
            GridMasterFactor.Name = "GridMasterFactor";
            GridMasterFactor.RightToLeft = RightToLeft.Yes;
            GridMasterFactor.RowHeadersVisible = false;
            GridMasterFactor.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridMasterFactor.Size = new Size(1162, 273);
            GridMasterFactor.TabIndex = 21;
            GridMasterFactor.CellContentClick += GridMasterFactor_CellContentClick;
            GridMasterFactor.UserDeletedRow += GridMasterFactor_UserDeletedRow;
            // 
            // contextMenuStrip2
            // 
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] { ControlCodeMeli });
            contextMenuStrip2.Name = "contextMenuStrip1";
            contextMenuStrip2.RightToLeft = RightToLeft.Yes;
            contextMenuStrip2.Size = new Size(199, 26);
            // 
            // ControlCodeMeli
            // 
            ControlCodeMeli.Name = "ControlCodeMeli";
            ControlCodeMeli.Size = new Size(198, 22);
            ControlCodeMeli.Text = "کنترل شناسه ملی مشتری";
            ControlCodeMeli.Click += ControlCodeMeli_Click;
            // 
            // textBox2
            // 
            textBox2.Anchor = AnchorStyles.Top;
            textBox2.Location = new Point(318, 43);
            textBox2.Name = "textBox2";
            textBox2.RightToLeft = RightToLeft.Yes;
            textBox2.Size = new Size(86, 22);
            textBox2.TabIndex = 15;
            textBox2.DoubleClick += textBox2_DoubleClick;
            textBox2.KeyDown += textBox2_KeyDown;
            // 
            // textBox1
            // 
            textBox1.Anchor = AnchorStyles.Top;
            textBox1.Location = new Point(520, 43);
            textBox1.Name = "textBox1";
            textBox1.RightToLeft = RightToLeft.Yes;
            textBox1.Size = new Size(86, 22);
            textBox1.TabIndex = 18;
            textBox1.KeyDown += textBox1_KeyDown;
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Top;
            label4.AutoSize = true;
            label4.ImeMode = ImeMode.NoControl;
            label4.Location = new Point(407, 46);
            label4.Name = "label4";
            label4.RightToLeft = RightToLeft.No;
            label4.Size = new Size(87, 14);
            label4.TabIndex = 14;
            label4.Text = ":تا شماره فاکتور";
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Top;
            label3.AutoSize = true;
            label3.ImeMode = ImeMode.NoControl;
            label3.Location = new Point(606, 46);
            label3.Name = "label3";
            label3.RightToLeft = RightToLeft.No;
            label3.Size = new Size(87, 14);
            label3.TabIndex = 13;
            label3.Text = ":از شماره فاکتور";
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Top;
            label2.AutoSize = true;
            label2.ImeMode = ImeMode.NoControl;
            label2.Location = new Point(410, 18);
            label2.Name = "label2";
            label2.RightToLeft = RightToLeft.No;
            label2.Size = new Size(44, 14);
            label2.TabIndex = 12;
            label2.Text = ":تا تاریخ";
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top;
            label1.AutoSize = true;
            label1.ImeMode = ImeMode.NoControl;
            label1.Location = new Point(612, 18);
            label1.Name = "label1";
            label1.RightToLeft = RightToLeft.No;
            label1.Size = new Size(40, 14);
            label1.TabIndex = 11;
            label1.Text = ":ازتاریخ";
            // 
            // BootSendData
            // 
            BootSendData.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BootSendData.Enabled = false;
            BootSendData.ImeMode = ImeMode.NoControl;
            BootSendData.Location = new Point(991, 427);
            BootSendData.Name = "BootSendData";
            BootSendData.Size = new Size(177, 23);
            BootSendData.TabIndex = 16;
            BootSendData.Text = "ارسال فاکتورهای انتخاب شده";
            BootSendData.UseVisualStyleBackColor = true;
            BootSendData.Click += BootSendData_Click;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.ImeMode = ImeMode.NoControl;
            button1.Location = new Point(990, 398);
            button1.Name = "button1";
            button1.Size = new Size(176, 23);
            button1.TabIndex = 20;
            button1.Text = "تست ارتباط با سامانه ";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // buttonOk
            // 
            buttonOk.Anchor = AnchorStyles.Top;
            buttonOk.ImeMode = ImeMode.NoControl;
            buttonOk.Location = new Point(152, 41);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(109, 23);
            buttonOk.TabIndex = 19;
            buttonOk.Text = "نمایش گزارش";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += buttonOk_Click;
            // 
            // button4
            // 
            button4.ImeMode = ImeMode.NoControl;
            button4.Location = new Point(27, 365);
            button4.Name = "button4";
            button4.Size = new Size(75, 23);
            button4.TabIndex = 30;
            button4.Text = "button4";
            button4.UseVisualStyleBackColor = true;
            button4.Visible = false;
            button4.Click += button4_Click_1;
            // 
            // button5
            // 
            button5.ImeMode = ImeMode.NoControl;
            button5.Location = new Point(27, 409);
            button5.Name = "button5";
            button5.Size = new Size(75, 23);
            button5.TabIndex = 30;
            button5.Text = "button4";
            button5.UseVisualStyleBackColor = true;
            button5.Visible = false;
            button5.Click += button5_Click;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPage5);
            tabControl1.Controls.Add(tabPage6);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Font = new Font("Tahoma", 9F);
            tabControl1.Location = new Point(2, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(1182, 571);
            tabControl1.TabIndex = 31;
            // 
            // tabPage1
            // 
            tabPage1.BackColor = Color.FromArgb(129, 176, 211);
            tabPage1.Controls.Add(GridDetailFactor);
            tabPage1.Controls.Add(label39);
            tabPage1.Controls.Add(txtMonyPayMaster);
            tabPage1.Controls.Add(txtMonyAvarezAndTaxMaster);
            tabPage1.Controls.Add(label35);
            tabPage1.Controls.Add(txtSumMonyTakhfifMaster);
            tabPage1.Controls.Add(txtSumkol_pricMaster);
            tabPage1.Controls.Add(label36);
            tabPage1.Controls.Add(label43);
            tabPage1.Controls.Add(label37);
            tabPage1.Controls.Add(label38);
            tabPage1.Controls.Add(groupBox2);
            tabPage1.Controls.Add(GridPENDING);
            tabPage1.Controls.Add(txtBody);
            tabPage1.Controls.Add(txtHeder);
            tabPage1.Controls.Add(txtError);
            tabPage1.Controls.Add(maskedTextBox1);
            tabPage1.Controls.Add(button5);
            tabPage1.Controls.Add(GridMasterFactor);
            tabPage1.Controls.Add(button4);
            tabPage1.Controls.Add(label1);
            tabPage1.Controls.Add(label2);
            tabPage1.Controls.Add(txtshow);
            tabPage1.Controls.Add(txtresult);
            tabPage1.Controls.Add(maskedTextBox2);
            tabPage1.Controls.Add(txtsend);
            tabPage1.Controls.Add(radioButton1);
            tabPage1.Controls.Add(textBox1);
            tabPage1.Controls.Add(BootSendData);
            tabPage1.Controls.Add(label3);
            tabPage1.Controls.Add(button1);
            tabPage1.Controls.Add(radioButton2);
            tabPage1.Controls.Add(label4);
            tabPage1.Controls.Add(textBox2);
            tabPage1.Controls.Add(buttonOk);
            tabPage1.Controls.Add(menuStrip1);
            tabPage1.Font = new Font("Tahoma", 9F);
            tabPage1.Location = new Point(4, 23);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(1174, 544);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "ارسال صورتحسابهای اصلی";
            tabPage1.Click += tabPage1_Click;
            // 
            // label39
            // 
            label39.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label39.AutoSize = true;
            label39.Location = new Point(10, 522);
            label39.Name = "label39";
            label39.Size = new Size(0, 14);
            label39.TabIndex = 63;
            // 
            // txtMonyPayMaster
            // 
            txtMonyPayMaster.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtMonyPayMaster.BackColor = Color.FromArgb(255, 224, 192);
            txtMonyPayMaster.Location = new Point(940, 521);
            txtMonyPayMaster.Name = "txtMonyPayMaster";
            txtMonyPayMaster.ReadOnly = true;
            txtMonyPayMaster.Size = new Size(126, 22);
            txtMonyPayMaster.TabIndex = 59;
            txtMonyPayMaster.DoubleClick += txtMonyPayMaster_DoubleClick;
            // 
            // txtMonyAvarezAndTaxMaster
            // 
            txtMonyAvarezAndTaxMaster.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtMonyAvarezAndTaxMaster.Location = new Point(940, 498);
            txtMonyAvarezAndTaxMaster.Name = "txtMonyAvarezAndTaxMaster";
            txtMonyAvarezAndTaxMaster.ReadOnly = true;
            txtMonyAvarezAndTaxMaster.Size = new Size(126, 22);
            txtMonyAvarezAndTaxMaster.TabIndex = 60;
            // 
            // label35
            // 
            label35.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label35.AutoSize = true;
            label35.Font = new Font("Tahoma", 8.25F);
            label35.ForeColor = Color.FromArgb(192, 0, 0);
            label35.Location = new Point(1068, 525);
            label35.Name = "label35";
            label35.Size = new Size(104, 13);
            label35.TabIndex = 55;
            label35.Text = "جمع  کل قابل پرداخت";
            // 
            // txtSumMonyTakhfifMaster
            // 
            txtSumMonyTakhfifMaster.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtSumMonyTakhfifMaster.BackColor = Color.FromArgb(255, 192, 192);
            txtSumMonyTakhfifMaster.Location = new Point(940, 475);
            txtSumMonyTakhfifMaster.Name = "txtSumMonyTakhfifMaster";
            txtSumMonyTakhfifMaster.ReadOnly = true;
            txtSumMonyTakhfifMaster.Size = new Size(126, 22);
            txtSumMonyTakhfifMaster.TabIndex = 61;
            // 
            // txtSumkol_pricMaster
            // 
            txtSumkol_pricMaster.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtSumkol_pricMaster.BackColor = Color.FromArgb(192, 255, 192);
            txtSumkol_pricMaster.Location = new Point(940, 452);
            txtSumkol_pricMaster.Name = "txtSumkol_pricMaster";
            txtSumkol_pricMaster.ReadOnly = true;
            txtSumkol_pricMaster.Size = new Size(126, 22);
            txtSumkol_pricMaster.TabIndex = 62;
            // 
            // label36
            // 
            label36.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label36.AutoSize = true;
            label36.Font = new Font("Tahoma", 8.25F);
            label36.ForeColor = Color.Maroon;
            label36.Location = new Point(1068, 479);
            label36.Name = "label36";
            label36.Size = new Size(76, 13);
            label36.TabIndex = 56;
            label36.Text = "جمع کل تخفیف";
            // 
            // label43
            // 
            label43.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label43.AutoSize = true;
            label43.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            label43.ForeColor = Color.Maroon;
            label43.Location = new Point(706, 361);
            label43.Name = "label43";
            label43.Size = new Size(0, 16);
            label43.TabIndex = 57;
            // 
            // label37
            // 
            label37.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label37.AutoSize = true;
            label37.Font = new Font("Tahoma", 8.25F);
            label37.ForeColor = Color.White;
            label37.Location = new Point(1068, 501);
            label37.Name = "label37";
            label37.Size = new Size(88, 13);
            label37.TabIndex = 57;
            label37.Text = "جمع  ارزش افزوده";
            // 
            // label38
            // 
            label38.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label38.AutoSize = true;
            label38.Font = new Font("Tahoma", 8.25F);
            label38.ForeColor = Color.Green;
            label38.Location = new Point(1068, 456);
            label38.Name = "label38";
            label38.Size = new Size(90, 13);
            label38.TabIndex = 58;
            label38.Text = "جمع قبل از تخفیف";
            // 
            // groupBox2
            // 
            groupBox2.BackColor = Color.FromArgb(255, 192, 192);
            groupBox2.Controls.Add(label25);
            groupBox2.Controls.Add(label24);
            groupBox2.Controls.Add(textBox12);
            groupBox2.Controls.Add(textBox11);
            groupBox2.Controls.Add(button18);
            groupBox2.Controls.Add(button17);
            groupBox2.Location = new Point(-2, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(241, 91);
            groupBox2.TabIndex = 52;
            groupBox2.TabStop = false;
            groupBox2.Text = "تغییر شماره آخرین سریال";
            groupBox2.Visible = false;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Font = new Font("Tahoma", 9F);
            label25.Location = new Point(116, 45);
            label25.Name = "label25";
            label25.Size = new Size(114, 14);
            label25.TabIndex = 16;
            label25.Text = "شماره جدید محاسبه";
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Font = new Font("Tahoma", 9F);
            label24.Location = new Point(116, 20);
            label24.Name = "label24";
            label24.Size = new Size(122, 14);
            label24.TabIndex = 16;
            label24.Text = "آخرین شماره درج شده";
            // 
            // textBox12
            // 
            textBox12.Location = new Point(1, 41);
            textBox12.Name = "textBox12";
            textBox12.RightToLeft = RightToLeft.Yes;
            textBox12.Size = new Size(115, 22);
            textBox12.TabIndex = 15;
            textBox12.KeyDown += textBox12_KeyDown;
            // 
            // textBox11
            // 
            textBox11.Location = new Point(1, 16);
            textBox11.Name = "textBox11";
            textBox11.ReadOnly = true;
            textBox11.RightToLeft = RightToLeft.Yes;
            textBox11.Size = new Size(115, 22);
            textBox11.TabIndex = 15;
            // 
            // button18
            // 
            button18.Font = new Font("Tahoma", 8.25F);
            button18.ImeMode = ImeMode.NoControl;
            button18.Location = new Point(10, 66);
            button18.Name = "button18";
            button18.Size = new Size(75, 20);
            button18.TabIndex = 10;
            button18.Text = "بازگشت";
            button18.UseVisualStyleBackColor = true;
            button18.Click += button18_Click;
            // 
            // button17
            // 
            button17.Font = new Font("Tahoma", 8.25F);
            button17.ImeMode = ImeMode.NoControl;
            button17.Location = new Point(137, 66);
            button17.Name = "button17";
            button17.Size = new Size(77, 20);
            button17.TabIndex = 19;
            button17.Text = "تایید";
            button17.UseVisualStyleBackColor = true;
            button17.Click += button17_Click;
            // 
            // GridPENDING
            // 
            GridPENDING.AllowUserToAddRows = false;
            GridPENDING.AllowUserToDeleteRows = false;
            GridPENDING.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            GridPENDING.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridPENDING.Location = new Point(562, 377);
            GridPENDING.Name = "GridPENDING";
            GridPENDING.RightToLeft = RightToLeft.Yes;
            GridPENDING.RowHeadersVisible = false;
            GridPENDING.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridPENDING.Size = new Size(347, 121);
            GridPENDING.TabIndex = 50;
            GridPENDING.Visible = false;
            // 
            // txtBody
            // 
            txtBody.Location = new Point(0, 6);
            txtBody.Multiline = true;
            txtBody.Name = "txtBody";
            txtBody.ScrollBars = ScrollBars.Vertical;
            txtBody.Size = new Size(10, 48);
            txtBody.TabIndex = 31;
            txtBody.Visible = false;
            // 
            // txtHeder
            // 
            txtHeder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtHeder.Location = new Point(2, 364);
            txtHeder.Multiline = true;
            txtHeder.Name = "txtHeder";
            txtHeder.ScrollBars = ScrollBars.Vertical;
            txtHeder.Size = new Size(508, 44);
            txtHeder.TabIndex = 31;
            txtHeder.Visible = false;
            // 
            // txtError
            // 
            txtError.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtError.Location = new Point(2, 414);
            txtError.Multiline = true;
            txtError.Name = "txtError";
            txtError.ScrollBars = ScrollBars.Vertical;
            txtError.Size = new Size(509, 128);
            txtError.TabIndex = 31;
            txtError.Visible = false;
            // 
            // menuStrip1
            // 
            menuStrip1.Location = new Point(3, 3);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(1168, 24);
            menuStrip1.TabIndex = 51;
            menuStrip1.Text = "menuStrip1";
            menuStrip1.Visible = false;
            // 
            // AddSerial
            // 
            AddSerial.Name = "AddSerial";
            AddSerial.ShortcutKeys = Keys.F9;
            AddSerial.Size = new Size(125, 20);
            AddSerial.Text = "toolStripMenuItem1";
            AddSerial.Click += AddSerial_Click;
            // 
            // DeleteAction
            // 
            DeleteAction.Name = "DeleteAction";
            DeleteAction.ShortcutKeys = Keys.Control | Keys.Shift | Keys.F5;
            DeleteAction.Size = new Size(125, 20);
            DeleteAction.Text = "toolStripMenuItem1";
            DeleteAction.Click += DeleteAction_Click;
            // 
            // CreateNewYears
            // 
            CreateNewYears.Name = "CreateNewYears";
            CreateNewYears.ShortcutKeys = Keys.Control | Keys.F1;
            CreateNewYears.Size = new Size(125, 20);
            CreateNewYears.Text = "toolStripMenuItem2";
            CreateNewYears.Click += CreateNewYears_Click;
            // Added after their shortcut keys are set: Mono registers a menu item's shortcut only when the item is added with it.
            menuStrip1.Items.AddRange(new ToolStripItem[] { AddSerial, DeleteAction, CreateNewYears });
            // 
            // tabPage2
            // 
            tabPage2.BackColor = Color.FromArgb(183, 218, 232);
            tabPage2.Controls.Add(checkBox1);
            tabPage2.Controls.Add(maskedTextBox15);
            tabPage2.Controls.Add(textBox15);
            tabPage2.Controls.Add(GridPENDINGEdit);
            tabPage2.Controls.Add(txtHederEdit);
            tabPage2.Controls.Add(txtErrorEdit);
            tabPage2.Controls.Add(label9);
            tabPage2.Controls.Add(txtresultEdit);
            tabPage2.Controls.Add(txtsendEdit);
            tabPage2.Controls.Add(button8);
            tabPage2.Controls.Add(button9);
            tabPage2.Controls.Add(button10);
            tabPage2.Controls.Add(GridMasterFactorEdit);
            tabPage2.Controls.Add(GridDetailFactorEdit);
            tabPage2.Controls.Add(maskedTextBox3);
            tabPage2.Controls.Add(button6);
            tabPage2.Controls.Add(button7);
            tabPage2.Controls.Add(label5);
            tabPage2.Controls.Add(label6);
            tabPage2.Controls.Add(maskedTextBox4);
            tabPage2.Controls.Add(radioButton3);
            tabPage2.Controls.Add(textBox3);
            tabPage2.Controls.Add(label7);
            tabPage2.Controls.Add(radioButton4);
            tabPage2.Controls.Add(label8);
            tabPage2.Controls.Add(textBox4);
            tabPage2.Location = new Point(4, 23);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(1174, 544);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "ارسال صورتحسابهای اصلاحی";
            tabPage2.Click += tabPage2_Click;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.CheckAlign = ContentAlignment.MiddleRight;
            checkBox1.Location = new Point(914, 67);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(241, 18);
            checkBox1.TabIndex = 53;
            checkBox1.Text = "تاریخ اصلاح براساس تاریخ تعیین شده باشد";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += checkBox1_CheckedChanged;
            // 
            // maskedTextBox15
            // 
            maskedTextBox15.Anchor = AnchorStyles.Top;
            maskedTextBox15.BackColor = Color.FromArgb(255, 224, 192);
            maskedTextBox15.Enabled = false;
            maskedTextBox15.Location = new Point(808, 65);
            maskedTextBox15.Mask = "####/##/##";
            maskedTextBox15.Name = "maskedTextBox15";
            maskedTextBox15.PromptChar = ' ';
            maskedTextBox15.Size = new Size(98, 22);
            maskedTextBox15.TabIndex = 52;
            // 
            // textBox15
            // 
            textBox15.Font = new Font("Tahoma", 6.75F);
            textBox15.Location = new Point(-1, 7);
            textBox15.Multiline = true;
            textBox15.Name = "textBox15";
            textBox15.ReadOnly = true;
            textBox15.Size = new Size(319, 87);
            textBox15.TabIndex = 50;
            textBox15.Text = resources.GetString("textBox15.Text");
            // 
            // GridPENDINGEdit
            // 
            GridPENDINGEdit.AllowUserToAddRows = false;
            GridPENDINGEdit.AllowUserToDeleteRows = false;
            GridPENDINGEdit.Anchor = AnchorStyles.Bottom;
            GridPENDINGEdit.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridPENDINGEdit.Location = new Point(577, 376);
            GridPENDINGEdit.Name = "GridPENDINGEdit";
            GridPENDINGEdit.RightToLeft = RightToLeft.Yes;
            GridPENDINGEdit.RowHeadersVisible = false;
            GridPENDINGEdit.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridPENDINGEdit.Size = new Size(347, 121);
            GridPENDINGEdit.TabIndex = 49;
            GridPENDINGEdit.Visible = false;
            // 
            // txtHederEdit
            // 
            txtHederEdit.Anchor = AnchorStyles.Bottom;
            txtHederEdit.Location = new Point(66, 374);
            txtHederEdit.Multiline = true;
            txtHederEdit.Name = "txtHederEdit";
            txtHederEdit.ScrollBars = ScrollBars.Vertical;
            txtHederEdit.Size = new Size(505, 49);
            txtHederEdit.TabIndex = 47;
            txtHederEdit.Visible = false;
            // 
            // txtErrorEdit
            // 
            txtErrorEdit.Anchor = AnchorStyles.Bottom;
            txtErrorEdit.Location = new Point(65, 423);
            txtErrorEdit.Multiline = true;
            txtErrorEdit.Name = "txtErrorEdit";
            txtErrorEdit.ScrollBars = ScrollBars.Vertical;
            txtErrorEdit.Size = new Size(507, 113);
            txtErrorEdit.TabIndex = 48;
            txtErrorEdit.Visible = false;
            // 
            // label9
            // 
            label9.Anchor = AnchorStyles.Bottom;
            label9.AutoSize = true;
            label9.ImeMode = ImeMode.NoControl;
            label9.Location = new Point(992, 428);
            label9.Name = "label9";
            label9.Size = new Size(19, 14);
            label9.TabIndex = 45;
            label9.Text = "...";
            label9.Visible = false;
            // 
            // txtresultEdit
            // 
            txtresultEdit.Anchor = AnchorStyles.Bottom;
            txtresultEdit.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            txtresultEdit.ForeColor = Color.Black;
            txtresultEdit.ImeMode = ImeMode.NoControl;
            txtresultEdit.Location = new Point(578, 507);
            txtresultEdit.Name = "txtresultEdit";
            txtresultEdit.Size = new Size(346, 23);
            txtresultEdit.TabIndex = 44;
            txtresultEdit.Text = "...";
            txtresultEdit.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtsendEdit
            // 
            txtsendEdit.Anchor = AnchorStyles.Bottom;
            txtsendEdit.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            txtsendEdit.ForeColor = Color.Black;
            txtsendEdit.ImeMode = ImeMode.NoControl;
            txtsendEdit.Location = new Point(450, 447);
            txtsendEdit.Name = "txtsendEdit";
            txtsendEdit.Size = new Size(474, 23);
            txtsendEdit.TabIndex = 43;
            txtsendEdit.Text = "....";
            txtsendEdit.TextAlign = ContentAlignment.MiddleRight;
            txtsendEdit.Visible = false;
            // 
            // button8
            // 
            button8.Anchor = AnchorStyles.Bottom;
            button8.ImeMode = ImeMode.NoControl;
            button8.Location = new Point(930, 507);
            button8.Name = "button8";
            button8.Size = new Size(163, 23);
            button8.TabIndex = 41;
            button8.Text = "ارسال فاکتورهای انتخاب شده";
            button8.UseVisualStyleBackColor = true;
            button8.Visible = false;
            button8.Click += button8_Click;
            // 
            // button9
            // 
            button9.Anchor = AnchorStyles.Bottom;
            button9.Enabled = false;
            button9.ImeMode = ImeMode.NoControl;
            button9.Location = new Point(930, 456);
            button9.Name = "button9";
            button9.Size = new Size(163, 23);
            button9.TabIndex = 40;
            button9.Text = "ارسال فاکتورهای انتخاب شده";
            button9.UseVisualStyleBackColor = true;
            button9.Click += button9_Click;
            // 
            // button10
            // 
            button10.Anchor = AnchorStyles.Bottom;
            button10.ImeMode = ImeMode.NoControl;
            button10.Location = new Point(930, 402);
            button10.Name = "button10";
            button10.Size = new Size(163, 23);
            button10.TabIndex = 42;
            button10.Text = "تست ارتباط با سامانه ";
            button10.UseVisualStyleBackColor = true;
            button10.Click += button10_Click;
            // 
            // GridMasterFactorEdit
            // 
            GridMasterFactorEdit.AllowUserToAddRows = false;
            GridMasterFactorEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GridMasterFactorEdit.BackgroundColor = Color.FromArgb(128, 128, 255);
            GridMasterFactorEdit.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridMasterFactorEdit.Location = new Point(4, 96);
            GridMasterFactorEdit.Name = "GridMasterFactorEdit";
            GridMasterFactorEdit.RightToLeft = RightToLeft.Yes;
            GridMasterFactorEdit.RowHeadersVisible = false;
            GridMasterFactorEdit.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridMasterFactorEdit.Size = new Size(1164, 268);
            GridMasterFactorEdit.TabIndex = 38;
            // 
            // GridDetailFactorEdit
            // 
            GridDetailFactorEdit.AllowUserToAddRows = false;
            GridDetailFactorEdit.AllowUserToDeleteRows = false;
            GridDetailFactorEdit.Anchor = AnchorStyles.Bottom;
            GridDetailFactorEdit.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridDetailFactorEdit.Location = new Point(68, 394);
            GridDetailFactorEdit.Name = "GridDetailFactorEdit";
            GridDetailFactorEdit.RightToLeft = RightToLeft.Yes;
            GridDetailFactorEdit.RowHeadersVisible = false;
            GridDetailFactorEdit.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridDetailFactorEdit.Size = new Size(565, 18);
            GridDetailFactorEdit.TabIndex = 39;
            GridDetailFactorEdit.Visible = false;
            // 
            // maskedTextBox3
            // 
            maskedTextBox3.Anchor = AnchorStyles.Top;
            maskedTextBox3.Location = new Point(532, 9);
            maskedTextBox3.Mask = "####/##/##";
            maskedTextBox3.Name = "maskedTextBox3";
            maskedTextBox3.PromptChar = ' ';
            maskedTextBox3.Size = new Size(98, 22);
            maskedTextBox3.TabIndex = 34;
            maskedTextBox3.KeyDown += maskedTextBox3_KeyDown;
            // 
            // button6
            // 
            button6.Anchor = AnchorStyles.Top;
            button6.ImeMode = ImeMode.NoControl;
            button6.Location = new Point(332, 67);
            button6.Name = "button6";
            button6.Size = new Size(75, 23);
            button6.TabIndex = 26;
            button6.Text = "بازگشت";
            button6.UseVisualStyleBackColor = true;
            button6.Click += button6_Click;
            // 
            // button7
            // 
            button7.Anchor = AnchorStyles.Top;
            button7.ImeMode = ImeMode.NoControl;
            button7.Location = new Point(459, 67);
            button7.Name = "button7";
            button7.Size = new Size(77, 23);
            button7.TabIndex = 33;
            button7.Text = "تایید";
            button7.UseVisualStyleBackColor = true;
            button7.Click += button7_Click;
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Top;
            label5.AutoSize = true;
            label5.ImeMode = ImeMode.NoControl;
            label5.Location = new Point(636, 12);
            label5.Name = "label5";
            label5.RightToLeft = RightToLeft.No;
            label5.Size = new Size(40, 14);
            label5.TabIndex = 27;
            label5.Text = ":ازتاریخ";
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Top;
            label6.AutoSize = true;
            label6.ImeMode = ImeMode.NoControl;
            label6.Location = new Point(424, 12);
            label6.Name = "label6";
            label6.RightToLeft = RightToLeft.No;
            label6.Size = new Size(44, 14);
            label6.TabIndex = 28;
            label6.Text = ":تا تاریخ";
            // 
            // maskedTextBox4
            // 
            maskedTextBox4.Anchor = AnchorStyles.Top;
            maskedTextBox4.Location = new Point(320, 9);
            maskedTextBox4.Mask = "####/##/##";
            maskedTextBox4.Name = "maskedTextBox4";
            maskedTextBox4.PromptChar = ' ';
            maskedTextBox4.Size = new Size(98, 22);
            maskedTextBox4.TabIndex = 35;
            maskedTextBox4.DoubleClick += maskedTextBox4_DoubleClick;
            maskedTextBox4.KeyDown += maskedTextBox4_KeyDown;
            // 
            // radioButton3
            // 
            radioButton3.Anchor = AnchorStyles.Top;
            radioButton3.AutoSize = true;
            radioButton3.ImeMode = ImeMode.NoControl;
            radioButton3.Location = new Point(750, 9);
            radioButton3.Name = "radioButton3";
            radioButton3.RightToLeft = RightToLeft.No;
            radioButton3.Size = new Size(236, 18);
            radioButton3.TabIndex = 36;
            radioButton3.Text = "گزارش بر اساس محدوده تاریخی فاکتور ها";
            radioButton3.UseVisualStyleBackColor = true;
            radioButton3.CheckedChanged += radioButton3_CheckedChanged;
            // 
            // textBox3
            // 
            textBox3.Anchor = AnchorStyles.Top;
            textBox3.Location = new Point(544, 37);
            textBox3.Name = "textBox3";
            textBox3.RightToLeft = RightToLeft.Yes;
            textBox3.Size = new Size(86, 22);
            textBox3.TabIndex = 32;
            textBox3.KeyDown += textBox3_KeyDown;
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Top;
            label7.AutoSize = true;
            label7.ImeMode = ImeMode.NoControl;
            label7.Location = new Point(630, 40);
            label7.Name = "label7";
            label7.RightToLeft = RightToLeft.No;
            label7.Size = new Size(87, 14);
            label7.TabIndex = 29;
            label7.Text = ":از شماره فاکتور";
            // 
            // radioButton4
            // 
            radioButton4.Anchor = AnchorStyles.Top;
            radioButton4.AutoSize = true;
            radioButton4.Checked = true;
            radioButton4.ImeMode = ImeMode.NoControl;
            radioButton4.Location = new Point(751, 38);
            radioButton4.Name = "radioButton4";
            radioButton4.RightToLeft = RightToLeft.No;
            radioButton4.Size = new Size(235, 18);
            radioButton4.TabIndex = 37;
            radioButton4.TabStop = true;
            radioButton4.Text = "گزارش بر اساس محدوده شماره فاکتور ها";
            radioButton4.UseVisualStyleBackColor = true;
            radioButton4.CheckedChanged += radioButton4_CheckedChanged;
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.Top;
            label8.AutoSize = true;
            label8.ImeMode = ImeMode.NoControl;
            label8.Location = new Point(421, 40);
            label8.Name = "label8";
            label8.RightToLeft = RightToLeft.No;
            label8.Size = new Size(87, 14);
            label8.TabIndex = 30;
            label8.Text = ":تا شماره فاکتور";
            // 
            // textBox4
            // 
            textBox4.Anchor = AnchorStyles.Top;
            textBox4.Location = new Point(332, 37);
            textBox4.Name = "textBox4";
            textBox4.RightToLeft = RightToLeft.Yes;
            textBox4.Size = new Size(86, 22);
            textBox4.TabIndex = 31;
            textBox4.DoubleClick += textBox4_DoubleClick;
            textBox4.KeyDown += textBox4_KeyDown;
            // 
            // tabPage3
            // 
            tabPage3.BackColor = Color.FromArgb(255, 192, 192);
            tabPage3.Controls.Add(txtsendEbtal);
            tabPage3.Controls.Add(radioButton19);
            tabPage3.Controls.Add(radioButton16);
            tabPage3.Controls.Add(txtHederEbtal);
            tabPage3.Controls.Add(txtErrorEbtal);
            tabPage3.Controls.Add(label14);
            tabPage3.Controls.Add(txtresultEbtal);
            tabPage3.Controls.Add(buttonOkSend);
            tabPage3.Controls.Add(BootSendDataEbtal);
            tabPage3.Controls.Add(BootSendOkEbtal);
            tabPage3.Controls.Add(maskedTextBox5);
            tabPage3.Controls.Add(button11);
            tabPage3.Controls.Add(button12);
            tabPage3.Controls.Add(label10);
            tabPage3.Controls.Add(label11);
            tabPage3.Controls.Add(maskedTextBox14);
            tabPage3.Controls.Add(maskedTextBox6);
            tabPage3.Controls.Add(radioButton5);
            tabPage3.Controls.Add(textBox19);
            tabPage3.Controls.Add(textBox5);
            tabPage3.Controls.Add(label51);
            tabPage3.Controls.Add(label45);
            tabPage3.Controls.Add(label12);
            tabPage3.Controls.Add(radioButton6);
            tabPage3.Controls.Add(label44);
            tabPage3.Controls.Add(label13);
            tabPage3.Controls.Add(textBox18);
            tabPage3.Controls.Add(textBox6);
            tabPage3.Controls.Add(GridDetailFactorEbtal);
            tabPage3.Controls.Add(GridMasterFactorEbtal);
            tabPage3.Controls.Add(GridPENDINGEbtal);
            tabPage3.Location = new Point(4, 23);
            tabPage3.Name = "tabPage3";
            tabPage3.Size = new Size(1174, 544);
            tabPage3.TabIndex = 2;
            tabPage3.Text = "ارسال صورتحسابهای ابطالی";
            // 
            // txtsendEbtal
            // 
            txtsendEbtal.Anchor = AnchorStyles.Bottom;
            txtsendEbtal.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            txtsendEbtal.ForeColor = Color.Black;
            txtsendEbtal.ImeMode = ImeMode.NoControl;
            txtsendEbtal.Location = new Point(453, 477);
            txtsendEbtal.Name = "txtsendEbtal";
            txtsendEbtal.Size = new Size(474, 23);
            txtsendEbtal.TabIndex = 47;
            txtsendEbtal.Text = "....";
            txtsendEbtal.TextAlign = ContentAlignment.MiddleRight;
            txtsendEbtal.Visible = false;
            // 
            // radioButton19
            // 
            radioButton19.Anchor = AnchorStyles.Top;
            radioButton19.AutoSize = true;
            radioButton19.ForeColor = Color.FromArgb(0, 0, 192);
            radioButton19.ImeMode = ImeMode.NoControl;
            radioButton19.Location = new Point(740, 63);
            radioButton19.Name = "radioButton19";
            radioButton19.RightToLeft = RightToLeft.No;
            radioButton19.Size = new Size(350, 18);
            radioButton19.TabIndex = 53;
            radioButton19.Text = "گزارش بر اساس محدوده شماره فاکتور های اصلاحی جهت ابطال";
            radioButton19.UseVisualStyleBackColor = true;
            // 
            // radioButton16
            // 
            radioButton16.Anchor = AnchorStyles.Top;
            radioButton16.AutoSize = true;
            radioButton16.ForeColor = Color.Red;
            radioButton16.ImeMode = ImeMode.NoControl;
            radioButton16.Location = new Point(741, 87);
            radioButton16.Name = "radioButton16";
            radioButton16.RightToLeft = RightToLeft.No;
            radioButton16.Size = new Size(352, 18);
            radioButton16.TabIndex = 53;
            radioButton16.Text = "گزارش بر اساس محدوده شماره فاکتور های برگشتی جهت ابطال";
            radioButton16.UseVisualStyleBackColor = true;
            // 
            // txtHederEbtal
            // 
            txtHederEbtal.Anchor = AnchorStyles.Bottom;
            txtHederEbtal.Location = new Point(5, 404);
            txtHederEbtal.Multiline = true;
            txtHederEbtal.Name = "txtHederEbtal";
            txtHederEbtal.ScrollBars = ScrollBars.Vertical;
            txtHederEbtal.Size = new Size(572, 49);
            txtHederEbtal.TabIndex = 50;
            txtHederEbtal.Visible = false;
            // 
            // txtErrorEbtal
            // 
            txtErrorEbtal.Anchor = AnchorStyles.Bottom;
            txtErrorEbtal.Location = new Point(6, 456);
            txtErrorEbtal.Multiline = true;
            txtErrorEbtal.Name = "txtErrorEbtal";
            txtErrorEbtal.ScrollBars = ScrollBars.Vertical;
            txtErrorEbtal.Size = new Size(571, 85);
            txtErrorEbtal.TabIndex = 51;
            txtErrorEbtal.Visible = false;
            // 
            // label14
            // 
            label14.Anchor = AnchorStyles.Bottom;
            label14.AutoSize = true;
            label14.ImeMode = ImeMode.NoControl;
            label14.Location = new Point(995, 446);
            label14.Name = "label14";
            label14.Size = new Size(19, 14);
            label14.TabIndex = 49;
            label14.Text = "...";
            label14.Visible = false;
            // 
            // txtresultEbtal
            // 
            txtresultEbtal.Anchor = AnchorStyles.Bottom;
            txtresultEbtal.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            txtresultEbtal.ForeColor = Color.Black;
            txtresultEbtal.ImeMode = ImeMode.NoControl;
            txtresultEbtal.Location = new Point(583, 520);
            txtresultEbtal.Name = "txtresultEbtal";
            txtresultEbtal.Size = new Size(344, 23);
            txtresultEbtal.TabIndex = 48;
            txtresultEbtal.Text = "...";
            txtresultEbtal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // buttonOkSend
            // 
            buttonOkSend.Anchor = AnchorStyles.Bottom;
            buttonOkSend.ImeMode = ImeMode.NoControl;
            buttonOkSend.Location = new Point(933, 508);
            buttonOkSend.Name = "buttonOkSend";
            buttonOkSend.Size = new Size(163, 23);
            buttonOkSend.TabIndex = 45;
            buttonOkSend.Text = "ارسال فاکتورهای انتخاب شده";
            buttonOkSend.UseVisualStyleBackColor = true;
            buttonOkSend.Visible = false;
            buttonOkSend.Click += buttonOkSend_Click;
            // 
            // BootSendDataEbtal
            // 
            BootSendDataEbtal.Anchor = AnchorStyles.Bottom;
            BootSendDataEbtal.Enabled = false;
            BootSendDataEbtal.ImeMode = ImeMode.NoControl;
            BootSendDataEbtal.Location = new Point(933, 465);
            BootSendDataEbtal.Name = "BootSendDataEbtal";
            BootSendDataEbtal.Size = new Size(163, 23);
            BootSendDataEbtal.TabIndex = 44;
            BootSendDataEbtal.Text = "ارسال فاکتورهای انتخاب شده";
            BootSendDataEbtal.UseVisualStyleBackColor = true;
            BootSendDataEbtal.Click += BootSendDataEbtal_Click_1;
            // 
            // BootSendOkEbtal
            // 
            BootSendOkEbtal.Anchor = AnchorStyles.Bottom;
            BootSendOkEbtal.Enabled = false;
            BootSendOkEbtal.ImeMode = ImeMode.NoControl;
            BootSendOkEbtal.Location = new Point(933, 420);
            BootSendOkEbtal.Name = "BootSendOkEbtal";
            BootSendOkEbtal.Size = new Size(163, 23);
            BootSendOkEbtal.TabIndex = 46;
            BootSendOkEbtal.Text = "تست ارتباط با سامانه ";
            BootSendOkEbtal.UseVisualStyleBackColor = true;
            BootSendOkEbtal.Click += BootSendOkEbtal_Click;
            // 
            // maskedTextBox5
            // 
            maskedTextBox5.Anchor = AnchorStyles.Top;
            maskedTextBox5.Location = new Point(505, 6);
            maskedTextBox5.Mask = "####/##/##";
            maskedTextBox5.Name = "maskedTextBox5";
            maskedTextBox5.PromptChar = ' ';
            maskedTextBox5.Size = new Size(98, 22);
            maskedTextBox5.TabIndex = 40;
            maskedTextBox5.KeyDown += maskedTextBox5_KeyDown;
            // 
            // button11
            // 
            button11.Anchor = AnchorStyles.Top;
            button11.ImeMode = ImeMode.NoControl;
            button11.Location = new Point(517, 109);
            button11.Name = "button11";
            button11.Size = new Size(75, 23);
            button11.TabIndex = 32;
            button11.Text = "بازگشت";
            button11.UseVisualStyleBackColor = true;
            button11.Click += button11_Click;
            // 
            // button12
            // 
            button12.Anchor = AnchorStyles.Top;
            button12.ImeMode = ImeMode.NoControl;
            button12.Location = new Point(644, 109);
            button12.Name = "button12";
            button12.Size = new Size(77, 23);
            button12.TabIndex = 39;
            button12.Text = "تایید";
            button12.UseVisualStyleBackColor = true;
            button12.Click += button12_Click;
            // 
            // label10
            // 
            label10.Anchor = AnchorStyles.Top;
            label10.AutoSize = true;
            label10.ImeMode = ImeMode.NoControl;
            label10.Location = new Point(609, 9);
            label10.Name = "label10";
            label10.RightToLeft = RightToLeft.No;
            label10.Size = new Size(40, 14);
            label10.TabIndex = 33;
            label10.Text = ":ازتاریخ";
            // 
            // label11
            // 
            label11.Anchor = AnchorStyles.Top;
            label11.AutoSize = true;
            label11.ImeMode = ImeMode.NoControl;
            label11.Location = new Point(373, 9);
            label11.Name = "label11";
            label11.RightToLeft = RightToLeft.No;
            label11.Size = new Size(44, 14);
            label11.TabIndex = 34;
            label11.Text = ":تا تاریخ";
            // 
            // maskedTextBox14
            // 
            maskedTextBox14.Anchor = AnchorStyles.Top;
            maskedTextBox14.Location = new Point(270, 86);
            maskedTextBox14.Mask = "####/##/##";
            maskedTextBox14.Name = "maskedTextBox14";
            maskedTextBox14.PromptChar = ' ';
            maskedTextBox14.Size = new Size(98, 22);
            maskedTextBox14.TabIndex = 41;
            maskedTextBox14.DoubleClick += maskedTextBox6_DoubleClick;
            maskedTextBox14.KeyDown += maskedTextBox6_KeyDown;
            // 
            // maskedTextBox6
            // 
            maskedTextBox6.Anchor = AnchorStyles.Top;
            maskedTextBox6.Location = new Point(269, 6);
            maskedTextBox6.Mask = "####/##/##";
            maskedTextBox6.Name = "maskedTextBox6";
            maskedTextBox6.PromptChar = ' ';
            maskedTextBox6.Size = new Size(98, 22);
            maskedTextBox6.TabIndex = 41;
            maskedTextBox6.DoubleClick += maskedTextBox6_DoubleClick;
            maskedTextBox6.KeyDown += maskedTextBox6_KeyDown;
            // 
            // radioButton5
            // 
            radioButton5.Anchor = AnchorStyles.Top;
            radioButton5.AutoSize = true;
            radioButton5.ImeMode = ImeMode.NoControl;
            radioButton5.Location = new Point(740, 6);
            radioButton5.Name = "radioButton5";
            radioButton5.RightToLeft = RightToLeft.No;
            radioButton5.Size = new Size(283, 18);
            radioButton5.TabIndex = 42;
            radioButton5.Text = "گزارش بر اساس محدوده تاریخی فاکتور های ابطالی";
            radioButton5.UseVisualStyleBackColor = true;
            radioButton5.CheckedChanged += radioButton5_CheckedChanged;
            // 
            // textBox19
            // 
            textBox19.Anchor = AnchorStyles.Top;
            textBox19.Location = new Point(517, 59);
            textBox19.Name = "textBox19";
            textBox19.RightToLeft = RightToLeft.Yes;
            textBox19.Size = new Size(86, 22);
            textBox19.TabIndex = 38;
            textBox19.KeyDown += textBox5_KeyDown;
            // 
            // textBox5
            // 
            textBox5.Anchor = AnchorStyles.Top;
            textBox5.Location = new Point(517, 32);
            textBox5.Name = "textBox5";
            textBox5.RightToLeft = RightToLeft.Yes;
            textBox5.Size = new Size(86, 22);
            textBox5.TabIndex = 38;
            textBox5.KeyDown += textBox5_KeyDown;
            // 
            // label51
            // 
            label51.Anchor = AnchorStyles.Top;
            label51.AutoSize = true;
            label51.ForeColor = Color.FromArgb(0, 0, 192);
            label51.ImeMode = ImeMode.NoControl;
            label51.Location = new Point(603, 62);
            label51.Name = "label51";
            label51.RightToLeft = RightToLeft.No;
            label51.Size = new Size(121, 14);
            label51.TabIndex = 35;
            label51.Text = ":شماره فاکتور اصلاحی";
            // 
            // label45
            // 
            label45.Anchor = AnchorStyles.Top;
            label45.AutoSize = true;
            label45.ImeMode = ImeMode.NoControl;
            label45.Location = new Point(606, 88);
            label45.Name = "label45";
            label45.RightToLeft = RightToLeft.No;
            label45.Size = new Size(123, 14);
            label45.TabIndex = 35;
            label45.Text = ": شماره فاکتوربرگشتی";
            // 
            // label12
            // 
            label12.Anchor = AnchorStyles.Top;
            label12.AutoSize = true;
            label12.ImeMode = ImeMode.NoControl;
            label12.Location = new Point(603, 35);
            label12.Name = "label12";
            label12.RightToLeft = RightToLeft.No;
            label12.Size = new Size(87, 14);
            label12.TabIndex = 35;
            label12.Text = ":از شماره فاکتور";
            // 
            // radioButton6
            // 
            radioButton6.Anchor = AnchorStyles.Top;
            radioButton6.AutoSize = true;
            radioButton6.Checked = true;
            radioButton6.ImeMode = ImeMode.NoControl;
            radioButton6.Location = new Point(741, 33);
            radioButton6.Name = "radioButton6";
            radioButton6.RightToLeft = RightToLeft.No;
            radioButton6.Size = new Size(282, 18);
            radioButton6.TabIndex = 43;
            radioButton6.TabStop = true;
            radioButton6.Text = "گزارش بر اساس محدوده شماره فاکتور های ابطالی";
            radioButton6.UseVisualStyleBackColor = true;
            radioButton6.CheckedChanged += radioButton6_CheckedChanged;
            // 
            // label44
            // 
            label44.Anchor = AnchorStyles.Top;
            label44.AutoSize = true;
            label44.ImeMode = ImeMode.NoControl;
            label44.Location = new Point(370, 88);
            label44.Name = "label44";
            label44.RightToLeft = RightToLeft.No;
            label44.Size = new Size(138, 14);
            label44.TabIndex = 36;
            label44.Text = ":تاریخ ابطال فاکتوربرگشتی";
            // 
            // label13
            // 
            label13.Anchor = AnchorStyles.Top;
            label13.AutoSize = true;
            label13.ImeMode = ImeMode.NoControl;
            label13.Location = new Point(370, 35);
            label13.Name = "label13";
            label13.RightToLeft = RightToLeft.No;
            label13.Size = new Size(87, 14);
            label13.TabIndex = 36;
            label13.Text = ":تا شماره فاکتور";
            // 
            // textBox18
            // 
            textBox18.Anchor = AnchorStyles.Top;
            textBox18.Location = new Point(517, 85);
            textBox18.Name = "textBox18";
            textBox18.RightToLeft = RightToLeft.Yes;
            textBox18.Size = new Size(88, 22);
            textBox18.TabIndex = 37;
            textBox18.TextChanged += textBox6_TextChanged;
            textBox18.DoubleClick += textBox6_DoubleClick;
            textBox18.KeyDown += textBox6_KeyDown;
            // 
            // textBox6
            // 
            textBox6.Anchor = AnchorStyles.Top;
            textBox6.Location = new Point(281, 32);
            textBox6.Name = "textBox6";
            textBox6.RightToLeft = RightToLeft.Yes;
            textBox6.Size = new Size(86, 22);
            textBox6.TabIndex = 37;
            textBox6.TextChanged += textBox6_TextChanged;
            textBox6.DoubleClick += textBox6_DoubleClick;
            textBox6.KeyDown += textBox6_KeyDown;
            // 
            // GridDetailFactorEbtal
            // 
            GridDetailFactorEbtal.AllowUserToAddRows = false;
            GridDetailFactorEbtal.AllowUserToDeleteRows = false;
            GridDetailFactorEbtal.Anchor = AnchorStyles.Bottom;
            GridDetailFactorEbtal.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridDetailFactorEbtal.Location = new Point(68, 404);
            GridDetailFactorEbtal.Name = "GridDetailFactorEbtal";
            GridDetailFactorEbtal.RightToLeft = RightToLeft.Yes;
            GridDetailFactorEbtal.RowHeadersVisible = false;
            GridDetailFactorEbtal.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridDetailFactorEbtal.Size = new Size(565, 25);
            GridDetailFactorEbtal.TabIndex = 31;
            GridDetailFactorEbtal.Visible = false;
            // 
            // GridMasterFactorEbtal
            // 
            GridMasterFactorEbtal.AllowUserToAddRows = false;
            GridMasterFactorEbtal.AllowUserToDeleteRows = false;
            GridMasterFactorEbtal.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GridMasterFactorEbtal.BackgroundColor = Color.FromArgb(192, 192, 255);
            GridMasterFactorEbtal.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridMasterFactorEbtal.Location = new Point(25, 138);
            GridMasterFactorEbtal.Name = "GridMasterFactorEbtal";
            GridMasterFactorEbtal.RightToLeft = RightToLeft.Yes;
            GridMasterFactorEbtal.RowHeadersVisible = false;
            GridMasterFactorEbtal.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridMasterFactorEbtal.Size = new Size(1131, 228);
            GridMasterFactorEbtal.TabIndex = 30;
            // 
            // GridPENDINGEbtal
            // 
            GridPENDINGEbtal.AllowUserToAddRows = false;
            GridPENDINGEbtal.AllowUserToDeleteRows = false;
            GridPENDINGEbtal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            GridPENDINGEbtal.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridPENDINGEbtal.Location = new Point(580, 404);
            GridPENDINGEbtal.Name = "GridPENDINGEbtal";
            GridPENDINGEbtal.RightToLeft = RightToLeft.Yes;
            GridPENDINGEbtal.RowHeadersVisible = false;
            GridPENDINGEbtal.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridPENDINGEbtal.Size = new Size(347, 121);
            GridPENDINGEbtal.TabIndex = 52;
            GridPENDINGEbtal.Visible = false;
            // 
            // tabPage4
            // 
            tabPage4.BackColor = Color.FromArgb(226, 188, 169);
            tabPage4.Controls.Add(button13);
            tabPage4.Controls.Add(buttonOkBargashti);
            tabPage4.Controls.Add(textBox7);
            tabPage4.Controls.Add(label17);
            tabPage4.Controls.Add(radioButton8);
            tabPage4.Controls.Add(label18);
            tabPage4.Controls.Add(textBox8);
            tabPage4.Controls.Add(GridDetailFactorBargashti);
            tabPage4.Controls.Add(GridDetailFactorBargashtiBargashti);
            tabPage4.Controls.Add(GridDetailFactorBargashtiMaster);
            tabPage4.Controls.Add(GridPENDINGBargashti);
            tabPage4.Controls.Add(txtHederBargasht);
            tabPage4.Controls.Add(txtErrorBargasht);
            tabPage4.Controls.Add(label19);
            tabPage4.Controls.Add(txtresultBargasht);
            tabPage4.Controls.Add(txtsendBargasht);
            tabPage4.Controls.Add(buttonOkSendBargasht);
            tabPage4.Controls.Add(BootSendDataBargasht);
            tabPage4.Controls.Add(BootSendOkBargasht);
            tabPage4.Controls.Add(GridMasterFactorBargashti);
            tabPage4.Controls.Add(maskedTextBox7);
            tabPage4.Controls.Add(label15);
            tabPage4.Controls.Add(label16);
            tabPage4.Controls.Add(maskedTextBox8);
            tabPage4.Controls.Add(radioButton7);
            tabPage4.Location = new Point(4, 23);
            tabPage4.Name = "tabPage4";
            tabPage4.Size = new Size(1174, 544);
            tabPage4.TabIndex = 3;
            tabPage4.Text = "ارسال صورتحسابهای برگشتی";
            tabPage4.Click += tabPage4_Click;
            // 
            // button13
            // 
            button13.Anchor = AnchorStyles.Top;
            button13.ImeMode = ImeMode.NoControl;
            button13.Location = new Point(66, 5);
            button13.Name = "button13";
            button13.Size = new Size(75, 23);
            button13.TabIndex = 44;
            button13.Text = "بازگشت";
            button13.UseVisualStyleBackColor = true;
            button13.Click += button13_Click;
            // 
            // buttonOkBargashti
            // 
            buttonOkBargashti.Anchor = AnchorStyles.Top;
            buttonOkBargashti.ImeMode = ImeMode.NoControl;
            buttonOkBargashti.Location = new Point(171, 5);
            buttonOkBargashti.Name = "buttonOkBargashti";
            buttonOkBargashti.Size = new Size(77, 23);
            buttonOkBargashti.TabIndex = 51;
            buttonOkBargashti.Text = "تایید";
            buttonOkBargashti.UseVisualStyleBackColor = true;
            buttonOkBargashti.Click += buttonOkBargashti_Click;
            // 
            // textBox7
            // 
            textBox7.Anchor = AnchorStyles.Top;
            textBox7.Location = new Point(513, 4);
            textBox7.Name = "textBox7";
            textBox7.RightToLeft = RightToLeft.Yes;
            textBox7.Size = new Size(86, 22);
            textBox7.TabIndex = 50;
            textBox7.KeyDown += textBox7_KeyDown;
            // 
            // label17
            // 
            label17.Anchor = AnchorStyles.Top;
            label17.AutoSize = true;
            label17.ImeMode = ImeMode.NoControl;
            label17.Location = new Point(605, 9);
            label17.Name = "label17";
            label17.RightToLeft = RightToLeft.No;
            label17.Size = new Size(123, 14);
            label17.TabIndex = 47;
            label17.Text = ": شماره فاکتوربرگشتی";
            // 
            // radioButton8
            // 
            radioButton8.Anchor = AnchorStyles.Top;
            radioButton8.AutoSize = true;
            radioButton8.Checked = true;
            radioButton8.ImeMode = ImeMode.NoControl;
            radioButton8.Location = new Point(757, 7);
            radioButton8.Name = "radioButton8";
            radioButton8.RightToLeft = RightToLeft.No;
            radioButton8.Size = new Size(292, 18);
            radioButton8.TabIndex = 55;
            radioButton8.TabStop = true;
            radioButton8.Text = "گزارش بر اساس محدوده شماره فاکتور های برگشتی";
            radioButton8.UseVisualStyleBackColor = true;
            radioButton8.CheckedChanged += radioButton8_CheckedChanged;
            radioButton8.Click += radioButton8_Click;
            // 
            // label18
            // 
            label18.Anchor = AnchorStyles.Top;
            label18.AutoSize = true;
            label18.ImeMode = ImeMode.NoControl;
            label18.Location = new Point(348, 9);
            label18.Name = "label18";
            label18.RightToLeft = RightToLeft.No;
            label18.Size = new Size(130, 14);
            label18.TabIndex = 48;
            label18.Text = ":تا شماره فاکتوربرگشتی";
            label18.Visible = false;
            // 
            // textBox8
            // 
            textBox8.Anchor = AnchorStyles.Top;
            textBox8.Location = new Point(259, 6);
            textBox8.Name = "textBox8";
            textBox8.RightToLeft = RightToLeft.Yes;
            textBox8.Size = new Size(86, 22);
            textBox8.TabIndex = 49;
            textBox8.Visible = false;
            textBox8.DoubleClick += textBox8_DoubleClick;
            textBox8.KeyDown += textBox8_KeyDown;
            // 
            // GridDetailFactorBargashti
            // 
            GridDetailFactorBargashti.AllowUserToAddRows = false;
            GridDetailFactorBargashti.AllowUserToDeleteRows = false;
            GridDetailFactorBargashti.Anchor = AnchorStyles.Bottom;
            GridDetailFactorBargashti.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridDetailFactorBargashti.Location = new Point(5, 155);
            GridDetailFactorBargashti.Name = "GridDetailFactorBargashti";
            GridDetailFactorBargashti.RightToLeft = RightToLeft.Yes;
            GridDetailFactorBargashti.RowHeadersVisible = false;
            GridDetailFactorBargashti.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridDetailFactorBargashti.Size = new Size(572, 132);
            GridDetailFactorBargashti.TabIndex = 57;
            // 
            // GridDetailFactorBargashtiBargashti
            // 
            GridDetailFactorBargashtiBargashti.AllowUserToAddRows = false;
            GridDetailFactorBargashtiBargashti.AllowUserToDeleteRows = false;
            GridDetailFactorBargashtiBargashti.Anchor = AnchorStyles.Bottom;
            GridDetailFactorBargashtiBargashti.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridDetailFactorBargashtiBargashti.Location = new Point(583, 155);
            GridDetailFactorBargashtiBargashti.Name = "GridDetailFactorBargashtiBargashti";
            GridDetailFactorBargashtiBargashti.RightToLeft = RightToLeft.Yes;
            GridDetailFactorBargashtiBargashti.RowHeadersVisible = false;
            GridDetailFactorBargashtiBargashti.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridDetailFactorBargashtiBargashti.Size = new Size(587, 132);
            GridDetailFactorBargashtiBargashti.TabIndex = 67;
            // 
            // GridDetailFactorBargashtiMaster
            // 
            GridDetailFactorBargashtiMaster.AllowUserToAddRows = false;
            GridDetailFactorBargashtiMaster.AllowUserToDeleteRows = false;
            GridDetailFactorBargashtiMaster.Anchor = AnchorStyles.Bottom;
            GridDetailFactorBargashtiMaster.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridDetailFactorBargashtiMaster.Location = new Point(4, 293);
            GridDetailFactorBargashtiMaster.Name = "GridDetailFactorBargashtiMaster";
            GridDetailFactorBargashtiMaster.RightToLeft = RightToLeft.Yes;
            GridDetailFactorBargashtiMaster.RowHeadersVisible = false;
            GridDetailFactorBargashtiMaster.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridDetailFactorBargashtiMaster.Size = new Size(1167, 98);
            GridDetailFactorBargashtiMaster.TabIndex = 67;
            // 
            // GridPENDINGBargashti
            // 
            GridPENDINGBargashti.AllowUserToAddRows = false;
            GridPENDINGBargashti.AllowUserToDeleteRows = false;
            GridPENDINGBargashti.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            GridPENDINGBargashti.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridPENDINGBargashti.Location = new Point(649, 397);
            GridPENDINGBargashti.Name = "GridPENDINGBargashti";
            GridPENDINGBargashti.RightToLeft = RightToLeft.Yes;
            GridPENDINGBargashti.RowHeadersVisible = false;
            GridPENDINGBargashti.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridPENDINGBargashti.Size = new Size(347, 121);
            GridPENDINGBargashti.TabIndex = 66;
            GridPENDINGBargashti.Visible = false;
            // 
            // txtHederBargasht
            // 
            txtHederBargasht.Anchor = AnchorStyles.Bottom;
            txtHederBargasht.Location = new Point(-3, 394);
            txtHederBargasht.Multiline = true;
            txtHederBargasht.Name = "txtHederBargasht";
            txtHederBargasht.ScrollBars = ScrollBars.Vertical;
            txtHederBargasht.Size = new Size(584, 41);
            txtHederBargasht.TabIndex = 64;
            txtHederBargasht.Visible = false;
            // 
            // txtErrorBargasht
            // 
            txtErrorBargasht.Anchor = AnchorStyles.Bottom;
            txtErrorBargasht.Location = new Point(1, 436);
            txtErrorBargasht.Multiline = true;
            txtErrorBargasht.Name = "txtErrorBargasht";
            txtErrorBargasht.ScrollBars = ScrollBars.Vertical;
            txtErrorBargasht.Size = new Size(580, 105);
            txtErrorBargasht.TabIndex = 65;
            txtErrorBargasht.Visible = false;
            // 
            // label19
            // 
            label19.Anchor = AnchorStyles.Bottom;
            label19.AutoSize = true;
            label19.ImeMode = ImeMode.NoControl;
            label19.Location = new Point(1065, 441);
            label19.Name = "label19";
            label19.Size = new Size(19, 14);
            label19.TabIndex = 63;
            label19.Text = "...";
            label19.Visible = false;
            // 
            // txtresultBargasht
            // 
            txtresultBargasht.Anchor = AnchorStyles.Bottom;
            txtresultBargasht.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            txtresultBargasht.ForeColor = Color.Black;
            txtresultBargasht.ImeMode = ImeMode.NoControl;
            txtresultBargasht.Location = new Point(596, 518);
            txtresultBargasht.Name = "txtresultBargasht";
            txtresultBargasht.Size = new Size(339, 23);
            txtresultBargasht.TabIndex = 62;
            txtresultBargasht.Text = "...";
            txtresultBargasht.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtsendBargasht
            // 
            txtsendBargasht.Anchor = AnchorStyles.Bottom;
            txtsendBargasht.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            txtsendBargasht.ForeColor = Color.Black;
            txtsendBargasht.ImeMode = ImeMode.NoControl;
            txtsendBargasht.Location = new Point(587, 471);
            txtsendBargasht.Name = "txtsendBargasht";
            txtsendBargasht.Size = new Size(348, 23);
            txtsendBargasht.TabIndex = 61;
            txtsendBargasht.Text = "....";
            txtsendBargasht.TextAlign = ContentAlignment.MiddleRight;
            txtsendBargasht.Visible = false;
            // 
            // buttonOkSendBargasht
            // 
            buttonOkSendBargasht.Anchor = AnchorStyles.Bottom;
            buttonOkSendBargasht.ImeMode = ImeMode.NoControl;
            buttonOkSendBargasht.Location = new Point(1003, 503);
            buttonOkSendBargasht.Name = "buttonOkSendBargasht";
            buttonOkSendBargasht.Size = new Size(163, 23);
            buttonOkSendBargasht.TabIndex = 59;
            buttonOkSendBargasht.Text = "ارسال فاکتورهای انتخاب شده";
            buttonOkSendBargasht.UseVisualStyleBackColor = true;
            buttonOkSendBargasht.Visible = false;
            buttonOkSendBargasht.Click += buttonOkSendBargasht_Click;
            // 
            // BootSendDataBargasht
            // 
            BootSendDataBargasht.Anchor = AnchorStyles.Bottom;
            BootSendDataBargasht.Enabled = false;
            BootSendDataBargasht.ImeMode = ImeMode.NoControl;
            BootSendDataBargasht.Location = new Point(1003, 460);
            BootSendDataBargasht.Name = "BootSendDataBargasht";
            BootSendDataBargasht.Size = new Size(163, 23);
            BootSendDataBargasht.TabIndex = 58;
            BootSendDataBargasht.Text = "ارسال فاکتورهای انتخاب شده";
            BootSendDataBargasht.UseVisualStyleBackColor = true;
            BootSendDataBargasht.Click += BootSendDataBargasht_Click;
            // 
            // BootSendOkBargasht
            // 
            BootSendOkBargasht.Anchor = AnchorStyles.Bottom;
            BootSendOkBargasht.Enabled = false;
            BootSendOkBargasht.ImeMode = ImeMode.NoControl;
            BootSendOkBargasht.Location = new Point(1003, 415);
            BootSendOkBargasht.Name = "BootSendOkBargasht";
            BootSendOkBargasht.Size = new Size(163, 23);
            BootSendOkBargasht.TabIndex = 60;
            BootSendOkBargasht.Text = "تست ارتباط با سامانه ";
            BootSendOkBargasht.UseVisualStyleBackColor = true;
            BootSendOkBargasht.Click += BootSendOkBargasht_Click;
            // 
            // GridMasterFactorBargashti
            // 
            GridMasterFactorBargashti.AllowUserToAddRows = false;
            GridMasterFactorBargashti.AllowUserToDeleteRows = false;
            GridMasterFactorBargashti.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GridMasterFactorBargashti.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridMasterFactorBargashti.Location = new Point(6, 35);
            GridMasterFactorBargashti.Name = "GridMasterFactorBargashti";
            GridMasterFactorBargashti.RightToLeft = RightToLeft.Yes;
            GridMasterFactorBargashti.RowHeadersVisible = false;
            GridMasterFactorBargashti.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridMasterFactorBargashti.Size = new Size(1163, 117);
            GridMasterFactorBargashti.TabIndex = 56;
            // 
            // maskedTextBox7
            // 
            maskedTextBox7.Anchor = AnchorStyles.Top;
            maskedTextBox7.Location = new Point(501, 4);
            maskedTextBox7.Mask = "####/##/##";
            maskedTextBox7.Name = "maskedTextBox7";
            maskedTextBox7.PromptChar = ' ';
            maskedTextBox7.Size = new Size(98, 22);
            maskedTextBox7.TabIndex = 52;
            maskedTextBox7.Visible = false;
            maskedTextBox7.KeyDown += maskedTextBox7_KeyDown;
            // 
            // label15
            // 
            label15.Anchor = AnchorStyles.Top;
            label15.AutoSize = true;
            label15.ImeMode = ImeMode.NoControl;
            label15.Location = new Point(611, 9);
            label15.Name = "label15";
            label15.RightToLeft = RightToLeft.No;
            label15.Size = new Size(40, 14);
            label15.TabIndex = 45;
            label15.Text = ":ازتاریخ";
            label15.Visible = false;
            // 
            // label16
            // 
            label16.Anchor = AnchorStyles.Top;
            label16.AutoSize = true;
            label16.ImeMode = ImeMode.NoControl;
            label16.Location = new Point(301, 9);
            label16.Name = "label16";
            label16.RightToLeft = RightToLeft.No;
            label16.Size = new Size(44, 14);
            label16.TabIndex = 46;
            label16.Text = ":تا تاریخ";
            label16.Visible = false;
            // 
            // maskedTextBox8
            // 
            maskedTextBox8.Anchor = AnchorStyles.Top;
            maskedTextBox8.Location = new Point(197, 6);
            maskedTextBox8.Mask = "####/##/##";
            maskedTextBox8.Name = "maskedTextBox8";
            maskedTextBox8.PromptChar = ' ';
            maskedTextBox8.Size = new Size(98, 22);
            maskedTextBox8.TabIndex = 53;
            maskedTextBox8.Visible = false;
            maskedTextBox8.DoubleClick += maskedTextBox8_DoubleClick;
            maskedTextBox8.KeyDown += maskedTextBox8_KeyDown;
            // 
            // radioButton7
            // 
            radioButton7.Anchor = AnchorStyles.Top;
            radioButton7.AutoSize = true;
            radioButton7.ImeMode = ImeMode.NoControl;
            radioButton7.Location = new Point(756, 6);
            radioButton7.Name = "radioButton7";
            radioButton7.RightToLeft = RightToLeft.No;
            radioButton7.Size = new Size(293, 18);
            radioButton7.TabIndex = 54;
            radioButton7.Text = "گزارش بر اساس محدوده تاریخی فاکتور های برگشتی";
            radioButton7.UseVisualStyleBackColor = true;
            radioButton7.Visible = false;
            radioButton7.CheckedChanged += radioButton7_CheckedChanged;
            // 
            // tabPage5
            // 
            tabPage5.BackColor = Color.FromArgb(192, 255, 192);
            tabPage5.Controls.Add(textBox16);
            tabPage5.Controls.Add(label42);
            tabPage5.Controls.Add(label40);
            tabPage5.Controls.Add(radioButton15);
            tabPage5.Controls.Add(label41);
            tabPage5.Controls.Add(textBox17);
            tabPage5.Controls.Add(button2);
            tabPage5.Controls.Add(button16);
            tabPage5.Controls.Add(groupBox1);
            tabPage5.Controls.Add(GridMasterFactorPENDING);
            tabPage5.Controls.Add(maskedTextBox9);
            tabPage5.Controls.Add(button14);
            tabPage5.Controls.Add(button15);
            tabPage5.Controls.Add(label20);
            tabPage5.Controls.Add(label21);
            tabPage5.Controls.Add(maskedTextBox10);
            tabPage5.Controls.Add(radioButton9);
            tabPage5.Controls.Add(textBox9);
            tabPage5.Controls.Add(label22);
            tabPage5.Controls.Add(radioButton10);
            tabPage5.Controls.Add(label23);
            tabPage5.Controls.Add(textBox10);
            tabPage5.Location = new Point(4, 23);
            tabPage5.Name = "tabPage5";
            tabPage5.Size = new Size(1174, 544);
            tabPage5.TabIndex = 4;
            tabPage5.Text = "کنترل صورتحسابهای مانده در صف";
            // 
            // textBox16
            // 
            textBox16.Anchor = AnchorStyles.Top;
            textBox16.Location = new Point(475, 76);
            textBox16.Name = "textBox16";
            textBox16.RightToLeft = RightToLeft.Yes;
            textBox16.Size = new Size(86, 22);
            textBox16.TabIndex = 44;
            textBox16.KeyDown += textBox16_KeyDown;
            // 
            // label42
            // 
            label42.Anchor = AnchorStyles.Top;
            label42.AutoSize = true;
            label42.ForeColor = Color.Red;
            label42.ImeMode = ImeMode.NoControl;
            label42.Location = new Point(335, 81);
            label42.Name = "label42";
            label42.RightToLeft = RightToLeft.No;
            label42.Size = new Size(134, 14);
            label42.TabIndex = 41;
            label42.Text = ":تا شماره فاکتوربرگشتی ";
            // 
            // label40
            // 
            label40.Anchor = AnchorStyles.Top;
            label40.AutoSize = true;
            label40.ForeColor = Color.Red;
            label40.ImeMode = ImeMode.NoControl;
            label40.Location = new Point(561, 79);
            label40.Name = "label40";
            label40.RightToLeft = RightToLeft.No;
            label40.Size = new Size(134, 14);
            label40.TabIndex = 41;
            label40.Text = ":از شماره فاکتوربرگشتی ";
            // 
            // radioButton15
            // 
            radioButton15.Anchor = AnchorStyles.Top;
            radioButton15.AutoSize = true;
            radioButton15.ForeColor = Color.Red;
            radioButton15.ImeMode = ImeMode.NoControl;
            radioButton15.Location = new Point(701, 77);
            radioButton15.Name = "radioButton15";
            radioButton15.RightToLeft = RightToLeft.No;
            radioButton15.Size = new Size(292, 18);
            radioButton15.TabIndex = 45;
            radioButton15.Text = "گزارش بر اساس محدوده شماره فاکتور های برگشتی";
            radioButton15.UseVisualStyleBackColor = true;
            // 
            // label41
            // 
            label41.Anchor = AnchorStyles.Top;
            label41.AutoSize = true;
            label41.ImeMode = ImeMode.NoControl;
            label41.Location = new Point(352, 79);
            label41.Name = "label41";
            label41.RightToLeft = RightToLeft.No;
            label41.Size = new Size(0, 14);
            label41.TabIndex = 42;
            // 
            // textBox17
            // 
            textBox17.Anchor = AnchorStyles.Top;
            textBox17.Location = new Point(248, 76);
            textBox17.Name = "textBox17";
            textBox17.RightToLeft = RightToLeft.Yes;
            textBox17.Size = new Size(86, 22);
            textBox17.TabIndex = 43;
            textBox17.DoubleClick += textBox17_DoubleClick;
            textBox17.KeyDown += textBox17_KeyDown;
            textBox17.KeyPress += textBox17_KeyPress;
            // 
            // button2
            // 
            button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button2.ImeMode = ImeMode.NoControl;
            button2.Location = new Point(956, 518);
            button2.Name = "button2";
            button2.Size = new Size(215, 23);
            button2.TabIndex = 40;
            button2.Text = "بررسی و ارسال مجدد براساس Uid";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // button16
            // 
            button16.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button16.ImeMode = ImeMode.NoControl;
            button16.Location = new Point(956, 489);
            button16.Name = "button16";
            button16.Size = new Size(215, 23);
            button16.TabIndex = 40;
            button16.Text = "بررسی و ارسال مجدد";
            button16.UseVisualStyleBackColor = true;
            button16.Click += button16_Click;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Bottom;
            groupBox1.BackColor = Color.FromArgb(179, 213, 197);
            groupBox1.Controls.Add(radioButton12);
            groupBox1.Controls.Add(radioButton11);
            groupBox1.Location = new Point(144, 489);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(806, 48);
            groupBox1.TabIndex = 39;
            groupBox1.TabStop = false;
            // 
            // radioButton12
            // 
            radioButton12.AutoSize = true;
            radioButton12.Location = new Point(21, 16);
            radioButton12.Name = "radioButton12";
            radioButton12.Size = new Size(317, 18);
            radioButton12.TabIndex = 0;
            radioButton12.Text = "بررسی کلیه فاکتور های ثبت شده در محدوده شرط گزارش";
            radioButton12.UseVisualStyleBackColor = true;
            // 
            // radioButton11
            // 
            radioButton11.AutoSize = true;
            radioButton11.Checked = true;
            radioButton11.Location = new Point(425, 16);
            radioButton11.Name = "radioButton11";
            radioButton11.Size = new Size(305, 18);
            radioButton11.TabIndex = 0;
            radioButton11.TabStop = true;
            radioButton11.Text = "بررسی فاکتور های در صف مانده درمحدوده شرط گزارش";
            radioButton11.UseVisualStyleBackColor = true;
            // 
            // GridMasterFactorPENDING
            // 
            GridMasterFactorPENDING.AllowUserToAddRows = false;
            GridMasterFactorPENDING.AllowUserToDeleteRows = false;
            GridMasterFactorPENDING.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GridMasterFactorPENDING.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridMasterFactorPENDING.Location = new Point(3, 104);
            GridMasterFactorPENDING.Name = "GridMasterFactorPENDING";
            GridMasterFactorPENDING.RightToLeft = RightToLeft.Yes;
            GridMasterFactorPENDING.RowHeadersVisible = false;
            GridMasterFactorPENDING.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridMasterFactorPENDING.Size = new Size(1162, 365);
            GridMasterFactorPENDING.TabIndex = 38;
            // 
            // maskedTextBox9
            // 
            maskedTextBox9.Anchor = AnchorStyles.Top;
            maskedTextBox9.Location = new Point(463, 17);
            maskedTextBox9.Mask = "####/##/##";
            maskedTextBox9.Name = "maskedTextBox9";
            maskedTextBox9.PromptChar = ' ';
            maskedTextBox9.Size = new Size(98, 22);
            maskedTextBox9.TabIndex = 34;
            maskedTextBox9.KeyDown += maskedTextBox9_KeyDown;
            // 
            // button14
            // 
            button14.Anchor = AnchorStyles.Bottom;
            button14.ImeMode = ImeMode.NoControl;
            button14.Location = new Point(64, 504);
            button14.Name = "button14";
            button14.Size = new Size(75, 23);
            button14.TabIndex = 26;
            button14.Text = "بازگشت";
            button14.UseVisualStyleBackColor = true;
            button14.Click += button14_Click;
            // 
            // button15
            // 
            button15.Anchor = AnchorStyles.Top;
            button15.ImeMode = ImeMode.NoControl;
            button15.Location = new Point(16, 75);
            button15.Name = "button15";
            button15.Size = new Size(112, 23);
            button15.TabIndex = 33;
            button15.Text = "نمایش گزارش";
            button15.UseVisualStyleBackColor = true;
            button15.Click += button15_Click;
            // 
            // label20
            // 
            label20.Anchor = AnchorStyles.Top;
            label20.AutoSize = true;
            label20.ImeMode = ImeMode.NoControl;
            label20.Location = new Point(567, 20);
            label20.Name = "label20";
            label20.RightToLeft = RightToLeft.No;
            label20.Size = new Size(40, 14);
            label20.TabIndex = 27;
            label20.Text = ":ازتاریخ";
            // 
            // label21
            // 
            label21.Anchor = AnchorStyles.Top;
            label21.AutoSize = true;
            label21.ImeMode = ImeMode.NoControl;
            label21.Location = new Point(340, 20);
            label21.Name = "label21";
            label21.RightToLeft = RightToLeft.No;
            label21.Size = new Size(44, 14);
            label21.TabIndex = 28;
            label21.Text = ":تا تاریخ";
            // 
            // maskedTextBox10
            // 
            maskedTextBox10.Anchor = AnchorStyles.Top;
            maskedTextBox10.Location = new Point(236, 17);
            maskedTextBox10.Mask = "####/##/##";
            maskedTextBox10.Name = "maskedTextBox10";
            maskedTextBox10.PromptChar = ' ';
            maskedTextBox10.Size = new Size(98, 22);
            maskedTextBox10.TabIndex = 35;
            maskedTextBox10.DoubleClick += maskedTextBox10_DoubleClick;
            maskedTextBox10.KeyDown += maskedTextBox10_KeyDown;
            maskedTextBox10.KeyPress += maskedTextBox10_KeyPress;
            // 
            // radioButton9
            // 
            radioButton9.Anchor = AnchorStyles.Top;
            radioButton9.AutoSize = true;
            radioButton9.ImeMode = ImeMode.NoControl;
            radioButton9.Location = new Point(700, 18);
            radioButton9.Name = "radioButton9";
            radioButton9.RightToLeft = RightToLeft.No;
            radioButton9.Size = new Size(236, 18);
            radioButton9.TabIndex = 36;
            radioButton9.Text = "گزارش بر اساس محدوده تاریخی فاکتور ها";
            radioButton9.UseVisualStyleBackColor = true;
            // 
            // textBox9
            // 
            textBox9.Anchor = AnchorStyles.Top;
            textBox9.Location = new Point(475, 45);
            textBox9.Name = "textBox9";
            textBox9.RightToLeft = RightToLeft.Yes;
            textBox9.Size = new Size(86, 22);
            textBox9.TabIndex = 32;
            textBox9.KeyDown += textBox9_KeyDown;
            // 
            // label22
            // 
            label22.Anchor = AnchorStyles.Top;
            label22.AutoSize = true;
            label22.ImeMode = ImeMode.NoControl;
            label22.Location = new Point(561, 48);
            label22.Name = "label22";
            label22.RightToLeft = RightToLeft.No;
            label22.Size = new Size(87, 14);
            label22.TabIndex = 29;
            label22.Text = ":از شماره فاکتور";
            // 
            // radioButton10
            // 
            radioButton10.Anchor = AnchorStyles.Top;
            radioButton10.AutoSize = true;
            radioButton10.Checked = true;
            radioButton10.ImeMode = ImeMode.NoControl;
            radioButton10.Location = new Point(701, 47);
            radioButton10.Name = "radioButton10";
            radioButton10.RightToLeft = RightToLeft.No;
            radioButton10.Size = new Size(235, 18);
            radioButton10.TabIndex = 37;
            radioButton10.TabStop = true;
            radioButton10.Text = "گزارش بر اساس محدوده شماره فاکتور ها";
            radioButton10.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            label23.Anchor = AnchorStyles.Top;
            label23.AutoSize = true;
            label23.ImeMode = ImeMode.NoControl;
            label23.Location = new Point(337, 48);
            label23.Name = "label23";
            label23.RightToLeft = RightToLeft.No;
            label23.Size = new Size(87, 14);
            label23.TabIndex = 30;
            label23.Text = ":تا شماره فاکتور";
            // 
            // textBox10
            // 
            textBox10.Anchor = AnchorStyles.Top;
            textBox10.Location = new Point(248, 45);
            textBox10.Name = "textBox10";
            textBox10.RightToLeft = RightToLeft.Yes;
            textBox10.Size = new Size(86, 22);
            textBox10.TabIndex = 31;
            textBox10.DoubleClick += textBox10_DoubleClick;
            textBox10.KeyDown += textBox10_KeyDown;
            // 
            // tabPage6
            // 
            tabPage6.BackColor = Color.FromArgb(147, 181, 206);
            tabPage6.Controls.Add(txtMonyPay);
            tabPage6.Controls.Add(txtMonyAvarezAndTax);
            tabPage6.Controls.Add(label33);
            tabPage6.Controls.Add(txtSumMonyTakhfif);
            tabPage6.Controls.Add(txtSumkol_pric);
            tabPage6.Controls.Add(label34);
            tabPage6.Controls.Add(label32);
            tabPage6.Controls.Add(label31);
            tabPage6.Controls.Add(label30);
            tabPage6.Controls.Add(txtErroeAllFactor);
            tabPage6.Controls.Add(GridAllFactor);
            tabPage6.Controls.Add(maskedTextBox11);
            tabPage6.Controls.Add(butExcel);
            tabPage6.Controls.Add(button19);
            tabPage6.Controls.Add(label26);
            tabPage6.Controls.Add(label27);
            tabPage6.Controls.Add(maskedTextBox12);
            tabPage6.Controls.Add(radioButton13);
            tabPage6.Controls.Add(textBox13);
            tabPage6.Controls.Add(label28);
            tabPage6.Controls.Add(radioButton14);
            tabPage6.Controls.Add(label29);
            tabPage6.Controls.Add(textBox14);
            tabPage6.Font = new Font("Tahoma", 9F);
            tabPage6.Location = new Point(4, 23);
            tabPage6.Name = "tabPage6";
            tabPage6.Padding = new Padding(3);
            tabPage6.Size = new Size(1174, 544);
            tabPage6.TabIndex = 5;
            tabPage6.Text = "نمایش کلیه صورتحسابها";
            // 
            // txtMonyPay
            // 
            txtMonyPay.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtMonyPay.BackColor = Color.FromArgb(255, 224, 192);
            txtMonyPay.Location = new Point(928, 520);
            txtMonyPay.Name = "txtMonyPay";
            txtMonyPay.ReadOnly = true;
            txtMonyPay.Size = new Size(126, 22);
            txtMonyPay.TabIndex = 54;
            // 
            // txtMonyAvarezAndTax
            // 
            txtMonyAvarezAndTax.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtMonyAvarezAndTax.Location = new Point(928, 497);
            txtMonyAvarezAndTax.Name = "txtMonyAvarezAndTax";
            txtMonyAvarezAndTax.ReadOnly = true;
            txtMonyAvarezAndTax.Size = new Size(126, 22);
            txtMonyAvarezAndTax.TabIndex = 54;
            // 
            // label33
            // 
            label33.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label33.AutoSize = true;
            label33.Font = new Font("Tahoma", 8.25F);
            label33.ForeColor = Color.FromArgb(192, 0, 0);
            label33.Location = new Point(1056, 524);
            label33.Name = "label33";
            label33.Size = new Size(104, 13);
            label33.TabIndex = 53;
            label33.Text = "جمع  کل قابل پرداخت";
            // 
            // txtSumMonyTakhfif
            // 
            txtSumMonyTakhfif.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtSumMonyTakhfif.BackColor = Color.FromArgb(255, 192, 192);
            txtSumMonyTakhfif.Location = new Point(928, 474);
            txtSumMonyTakhfif.Name = "txtSumMonyTakhfif";
            txtSumMonyTakhfif.ReadOnly = true;
            txtSumMonyTakhfif.Size = new Size(126, 22);
            txtSumMonyTakhfif.TabIndex = 54;
            // 
            // txtSumkol_pric
            // 
            txtSumkol_pric.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtSumkol_pric.BackColor = Color.FromArgb(192, 255, 192);
            txtSumkol_pric.Location = new Point(928, 451);
            txtSumkol_pric.Name = "txtSumkol_pric";
            txtSumkol_pric.ReadOnly = true;
            txtSumkol_pric.Size = new Size(126, 22);
            txtSumkol_pric.TabIndex = 54;
            // 
            // label34
            // 
            label34.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label34.AutoSize = true;
            label34.Font = new Font("Tahoma", 8.25F);
            label34.ForeColor = Color.Maroon;
            label34.Location = new Point(1056, 478);
            label34.Name = "label34";
            label34.Size = new Size(76, 13);
            label34.TabIndex = 53;
            label34.Text = "جمع کل تخفیف";
            // 
            // label32
            // 
            label32.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label32.AutoSize = true;
            label32.Font = new Font("Tahoma", 8.25F);
            label32.ForeColor = Color.White;
            label32.Location = new Point(1056, 500);
            label32.Name = "label32";
            label32.Size = new Size(88, 13);
            label32.TabIndex = 53;
            label32.Text = "جمع  ارزش افزوده";
            // 
            // label31
            // 
            label31.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label31.AutoSize = true;
            label31.Font = new Font("Tahoma", 8.25F);
            label31.ForeColor = Color.Green;
            label31.Location = new Point(1056, 455);
            label31.Name = "label31";
            label31.Size = new Size(90, 13);
            label31.TabIndex = 53;
            label31.Text = "جمع قبل از تخفیف";
            // 
            // label30
            // 
            label30.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label30.AutoSize = true;
            label30.Location = new Point(968, 435);
            label30.Name = "label30";
            label30.Size = new Size(170, 14);
            label30.TabIndex = 52;
            label30.Text = "مشخصات اطلاعات ارسال شده:";
            // 
            // txtErroeAllFactor
            // 
            txtErroeAllFactor.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtErroeAllFactor.Location = new Point(9, 436);
            txtErroeAllFactor.Multiline = true;
            txtErroeAllFactor.Name = "txtErroeAllFactor";
            txtErroeAllFactor.ScrollBars = ScrollBars.Vertical;
            txtErroeAllFactor.Size = new Size(917, 106);
            txtErroeAllFactor.TabIndex = 51;
            // 
            // GridAllFactor
            // 
            GridAllFactor.AllowUserToAddRows = false;
            GridAllFactor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GridAllFactor.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            GridAllFactor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridAllFactor.ContextMenuStrip = contextMenuStrip1;
            GridAllFactor.EditMode = DataGridViewEditMode.EditProgrammatically;
            GridAllFactor.EnableHeadersVisualStyles = false;
            GridAllFactor.Location = new Point(9, 75);
            GridAllFactor.Name = "GridAllFactor";
            GridAllFactor.RightToLeft = RightToLeft.Yes;
            GridAllFactor.RowHeadersVisible = false;
            GridAllFactor.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridAllFactor.Size = new Size(1162, 359);
            GridAllFactor.TabIndex = 50;
            GridAllFactor.UserDeletedRow += GridAllFactor_UserDeletedRow;
            GridAllFactor.Click += GridAllFactor_Click;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { UnDoEdit });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.RightToLeft = RightToLeft.Yes;
            contextMenuStrip1.Size = new Size(233, 26);
            // 
            // UnDoEdit
            // 
            UnDoEdit.Name = "UnDoEdit";
            UnDoEdit.Size = new Size(232, 22);
            UnDoEdit.Text = "بازگشت فاکتور جهت ارسال مجدد";
            UnDoEdit.Click += UnDoEdit_Click;
            // 
            // maskedTextBox11
            // 
            maskedTextBox11.Anchor = AnchorStyles.Top;
            maskedTextBox11.Location = new Point(530, 18);
            maskedTextBox11.Mask = "####/##/##";
            maskedTextBox11.Name = "maskedTextBox11";
            maskedTextBox11.PromptChar = ' ';
            maskedTextBox11.Size = new Size(98, 22);
            maskedTextBox11.TabIndex = 46;
            maskedTextBox11.KeyDown += maskedTextBox11_KeyDown;
            // 
            // butExcel
            // 
            butExcel.Anchor = AnchorStyles.Top;
            butExcel.BackColor = Color.FromArgb(192, 255, 192);
            butExcel.Font = new Font("Tahoma", 9F);
            butExcel.ImeMode = ImeMode.NoControl;
            butExcel.Location = new Point(9, 44);
            butExcel.Name = "butExcel";
            butExcel.Size = new Size(127, 24);
            butExcel.TabIndex = 45;
            butExcel.Text = "تهیه خروجی اکسل";
            butExcel.UseVisualStyleBackColor = false;
            butExcel.Click += butExcel_Click;
            // 
            // button19
            // 
            button19.Anchor = AnchorStyles.Top;
            button19.Font = new Font("Tahoma", 9F);
            button19.ImeMode = ImeMode.NoControl;
            button19.Location = new Point(170, 45);
            button19.Name = "button19";
            button19.Size = new Size(127, 24);
            button19.TabIndex = 45;
            button19.Text = "نمایش گزارش";
            button19.UseVisualStyleBackColor = true;
            button19.Click += button19_Click;
            // 
            // label26
            // 
            label26.Anchor = AnchorStyles.Top;
            label26.AutoSize = true;
            label26.ImeMode = ImeMode.NoControl;
            label26.Location = new Point(634, 21);
            label26.Name = "label26";
            label26.RightToLeft = RightToLeft.No;
            label26.Size = new Size(40, 14);
            label26.TabIndex = 39;
            label26.Text = ":ازتاریخ";
            // 
            // label27
            // 
            label27.Anchor = AnchorStyles.Top;
            label27.AutoSize = true;
            label27.ImeMode = ImeMode.NoControl;
            label27.Location = new Point(422, 21);
            label27.Name = "label27";
            label27.RightToLeft = RightToLeft.No;
            label27.Size = new Size(44, 14);
            label27.TabIndex = 40;
            label27.Text = ":تا تاریخ";
            // 
            // maskedTextBox12
            // 
            maskedTextBox12.Anchor = AnchorStyles.Top;
            maskedTextBox12.Location = new Point(318, 18);
            maskedTextBox12.Mask = "####/##/##";
            maskedTextBox12.Name = "maskedTextBox12";
            maskedTextBox12.PromptChar = ' ';
            maskedTextBox12.Size = new Size(98, 22);
            maskedTextBox12.TabIndex = 47;
            maskedTextBox12.DoubleClick += maskedTextBox12_DoubleClick;
            maskedTextBox12.KeyDown += maskedTextBox12_KeyDown;
            // 
            // radioButton13
            // 
            radioButton13.Anchor = AnchorStyles.Top;
            radioButton13.AutoSize = true;
            radioButton13.ImeMode = ImeMode.NoControl;
            radioButton13.Location = new Point(748, 18);
            radioButton13.Name = "radioButton13";
            radioButton13.RightToLeft = RightToLeft.No;
            radioButton13.Size = new Size(236, 18);
            radioButton13.TabIndex = 48;
            radioButton13.Text = "گزارش بر اساس محدوده تاریخی فاکتور ها";
            radioButton13.UseVisualStyleBackColor = true;
            radioButton13.CheckedChanged += radioButton13_CheckedChanged;
            radioButton13.Click += radioButton13_Click;
            // 
            // textBox13
            // 
            textBox13.Anchor = AnchorStyles.Top;
            textBox13.Location = new Point(542, 46);
            textBox13.Name = "textBox13";
            textBox13.RightToLeft = RightToLeft.Yes;
            textBox13.Size = new Size(86, 22);
            textBox13.TabIndex = 44;
            textBox13.KeyDown += textBox13_KeyDown;
            // 
            // label28
            // 
            label28.Anchor = AnchorStyles.Top;
            label28.AutoSize = true;
            label28.ImeMode = ImeMode.NoControl;
            label28.Location = new Point(628, 49);
            label28.Name = "label28";
            label28.RightToLeft = RightToLeft.No;
            label28.Size = new Size(87, 14);
            label28.TabIndex = 41;
            label28.Text = ":از شماره فاکتور";
            // 
            // radioButton14
            // 
            radioButton14.Anchor = AnchorStyles.Top;
            radioButton14.AutoSize = true;
            radioButton14.Checked = true;
            radioButton14.ImeMode = ImeMode.NoControl;
            radioButton14.Location = new Point(749, 47);
            radioButton14.Name = "radioButton14";
            radioButton14.RightToLeft = RightToLeft.No;
            radioButton14.Size = new Size(235, 18);
            radioButton14.TabIndex = 49;
            radioButton14.TabStop = true;
            radioButton14.Text = "گزارش بر اساس محدوده شماره فاکتور ها";
            radioButton14.UseVisualStyleBackColor = true;
            radioButton14.CheckedChanged += radioButton14_CheckedChanged;
            // 
            // label29
            // 
            label29.Anchor = AnchorStyles.Top;
            label29.AutoSize = true;
            label29.ImeMode = ImeMode.NoControl;
            label29.Location = new Point(419, 49);
            label29.Name = "label29";
            label29.RightToLeft = RightToLeft.No;
            label29.Size = new Size(87, 14);
            label29.TabIndex = 42;
            label29.Text = ":تا شماره فاکتور";
            // 
            // textBox14
            // 
            textBox14.Anchor = AnchorStyles.Top;
            textBox14.Location = new Point(330, 46);
            textBox14.Name = "textBox14";
            textBox14.RightToLeft = RightToLeft.Yes;
            textBox14.Size = new Size(86, 22);
            textBox14.TabIndex = 43;
            textBox14.DoubleClick += textBox14_DoubleClick;
            textBox14.KeyDown += textBox14_KeyDown;
            // 
            // timer1
            // 
            timer1.Interval = 5000;
            // 
            // panelDetaill
            // 
            panelDetaill.BackColor = Color.FromArgb(128, 164, 213);
            panelDetaill.Controls.Add(groupBox3);
            panelDetaill.Font = new Font("Tahoma", 9F);
            panelDetaill.Location = new Point(50, 164);
            panelDetaill.Name = "panelDetaill";
            panelDetaill.Size = new Size(1075, 356);
            panelDetaill.TabIndex = 32;
            panelDetaill.Visible = false;
            // 
            // groupBox3
            // 
            groupBox3.BackColor = Color.FromArgb(160, 192, 222);
            groupBox3.Controls.Add(label52);
            groupBox3.Controls.Add(label49);
            groupBox3.Controls.Add(label50);
            groupBox3.Controls.Add(label48);
            groupBox3.Controls.Add(label47);
            groupBox3.Controls.Add(maskedTextBox13);
            groupBox3.Controls.Add(textBox23);
            groupBox3.Controls.Add(textBox22);
            groupBox3.Controls.Add(textBox21);
            groupBox3.Controls.Add(textBox20);
            groupBox3.Controls.Add(GridActionDetaill);
            groupBox3.Controls.Add(button3Action);
            groupBox3.Controls.Add(radioButton18);
            groupBox3.Controls.Add(radioButton17);
            groupBox3.Controls.Add(txtNumberpageAction);
            groupBox3.Controls.Add(GridActionMaster);
            groupBox3.Controls.Add(label46);
            groupBox3.Dock = DockStyle.Fill;
            groupBox3.Location = new Point(0, 0);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(1075, 356);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "ریز اقدامات انجام شده";
            // 
            // label52
            // 
            label52.AutoSize = true;
            label52.ForeColor = Color.FromArgb(192, 0, 0);
            label52.Location = new Point(890, 338);
            label52.Name = "label52";
            label52.Size = new Size(184, 14);
            label52.TabIndex = 68;
            label52.Text = "کد 22 رقمی مورد نظر را وارد نمایید:";
            label52.Visible = false;
            // 
            // label49
            // 
            label49.AutoSize = true;
            label49.ForeColor = Color.FromArgb(192, 0, 0);
            label49.Location = new Point(405, 317);
            label49.Name = "label49";
            label49.Size = new Size(184, 14);
            label49.TabIndex = 68;
            label49.Text = "کد 22 رقمی مورد نظر را وارد نمایید:";
            label49.Visible = false;
            // 
            // label50
            // 
            label50.AutoSize = true;
            label50.ForeColor = Color.FromArgb(192, 0, 0);
            label50.Location = new Point(160, 317);
            label50.Name = "label50";
            label50.Size = new Size(63, 14);
            label50.TabIndex = 68;
            label50.Text = "تاریخ ابطال:";
            label50.Visible = false;
            // 
            // label48
            // 
            label48.AutoSize = true;
            label48.Location = new Point(625, 318);
            label48.Name = "label48";
            label48.Size = new Size(163, 14);
            label48.TabIndex = 68;
            label48.Text = "کد اقدام مورد نظر را وارد نمایید:";
            label48.Visible = false;
            // 
            // label47
            // 
            label47.AutoSize = true;
            label47.Location = new Point(896, 317);
            label47.Name = "label47";
            label47.Size = new Size(174, 14);
            label47.TabIndex = 68;
            label47.Text = "شرح اقدام مورد نظر را وارد نمایید:";
            label47.Visible = false;
            // 
            // maskedTextBox13
            // 
            maskedTextBox13.Anchor = AnchorStyles.Top;
            maskedTextBox13.Location = new Point(78, 313);
            maskedTextBox13.Mask = "####/##/##";
            maskedTextBox13.Name = "maskedTextBox13";
            maskedTextBox13.PromptChar = ' ';
            maskedTextBox13.Size = new Size(81, 22);
            maskedTextBox13.TabIndex = 70;
            maskedTextBox13.KeyDown += maskedTextBox13_KeyDown;
            // 
            // textBox23
            // 
            textBox23.BackColor = Color.White;
            textBox23.Location = new Point(712, 335);
            textBox23.Name = "textBox23";
            textBox23.Size = new Size(181, 22);
            textBox23.TabIndex = 69;
            textBox23.Visible = false;
            textBox23.KeyDown += textBox23_KeyDown;
            // 
            // textBox22
            // 
            textBox22.BackColor = Color.FromArgb(255, 192, 192);
            textBox22.Location = new Point(223, 314);
            textBox22.Name = "textBox22";
            textBox22.Size = new Size(181, 22);
            textBox22.TabIndex = 69;
            textBox22.Visible = false;
            textBox22.KeyDown += textBox22_KeyDown;
            // 
            // textBox21
            // 
            textBox21.Location = new Point(590, 315);
            textBox21.Name = "textBox21";
            textBox21.Size = new Size(34, 22);
            textBox21.TabIndex = 69;
            textBox21.Visible = false;
            textBox21.KeyDown += textBox21_KeyDown;
            // 
            // textBox20
            // 
            textBox20.Location = new Point(790, 314);
            textBox20.Name = "textBox20";
            textBox20.Size = new Size(105, 22);
            textBox20.TabIndex = 69;
            textBox20.Visible = false;
            textBox20.KeyDown += textBox20_KeyDown;
            // 
            // GridActionDetaill
            // 
            GridActionDetaill.AllowUserToAddRows = false;
            GridActionDetaill.AllowUserToDeleteRows = false;
            GridActionDetaill.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            GridActionDetaill.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridActionDetaill.ContextMenuStrip = contextMenuStrip3;
            GridActionDetaill.Location = new Point(21, 139);
            GridActionDetaill.Name = "GridActionDetaill";
            GridActionDetaill.RightToLeft = RightToLeft.Yes;
            GridActionDetaill.RowHeadersVisible = false;
            GridActionDetaill.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridActionDetaill.Size = new Size(1032, 173);
            GridActionDetaill.TabIndex = 67;
            // 
            // contextMenuStrip3
            // 
            contextMenuStrip3.Items.AddRange(new ToolStripItem[] { MenuEditDesAction, MenuEditCodeAction, MenuDeleteAction, toolStripMenuItem1, ChangeActionDetail22Number });
            contextMenuStrip3.Name = "contextMenuStrip3";
            contextMenuStrip3.RightToLeft = RightToLeft.Yes;
            contextMenuStrip3.Size = new Size(240, 98);
            contextMenuStrip3.Click += contextMenuStrip3_Click;
            // 
            // MenuEditDesAction
            // 
            MenuEditDesAction.Name = "MenuEditDesAction";
            MenuEditDesAction.Size = new Size(239, 22);
            MenuEditDesAction.Text = "ویرایش شرح نوع اقدام";
            MenuEditDesAction.Click += MenuEditDesAction_Click;
            // 
            // MenuEditCodeAction
            // 
            MenuEditCodeAction.Name = "MenuEditCodeAction";
            MenuEditCodeAction.Size = new Size(239, 22);
            MenuEditCodeAction.Text = "ویرایش کد اقدام";
            MenuEditCodeAction.Click += MenuEditCodeAction_Click;
            // 
            // MenuDeleteAction
            // 
            MenuDeleteAction.Name = "MenuDeleteAction";
            MenuDeleteAction.Size = new Size(239, 22);
            MenuDeleteAction.Text = "حذف اقدام";
            MenuDeleteAction.Click += MenuDeleteAction_Click;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(236, 6);
            // 
            // ChangeActionDetail22Number
            // 
            ChangeActionDetail22Number.Name = "ChangeActionDetail22Number";
            ChangeActionDetail22Number.Size = new Size(239, 22);
            ChangeActionDetail22Number.Text = "تغییر شناسه 22 رقمی صورتحساب";
            ChangeActionDetail22Number.Click += ChangeActionDetail22Number_Click;
            // 
            // button3Action
            // 
            button3Action.Anchor = AnchorStyles.Top;
            button3Action.ImeMode = ImeMode.NoControl;
            button3Action.Location = new Point(6, 313);
            button3Action.Name = "button3Action";
            button3Action.Size = new Size(69, 23);
            button3Action.TabIndex = 51;
            button3Action.Text = "بازگشت";
            button3Action.UseVisualStyleBackColor = true;
            button3Action.Click += button3Action_Click;
            // 
            // radioButton18
            // 
            radioButton18.AutoSize = true;
            radioButton18.Location = new Point(38, 13);
            radioButton18.Name = "radioButton18";
            radioButton18.Size = new Size(128, 18);
            radioButton18.TabIndex = 23;
            radioButton18.Text = "صورتحساب برگشتی";
            radioButton18.UseVisualStyleBackColor = true;
            // 
            // radioButton17
            // 
            radioButton17.AutoSize = true;
            radioButton17.Checked = true;
            radioButton17.Location = new Point(291, 13);
            radioButton17.Name = "radioButton17";
            radioButton17.Size = new Size(113, 18);
            radioButton17.TabIndex = 23;
            radioButton17.TabStop = true;
            radioButton17.Text = "صورتحساب اصلی";
            radioButton17.UseVisualStyleBackColor = true;
            // 
            // txtNumberpageAction
            // 
            txtNumberpageAction.Anchor = AnchorStyles.Top;
            txtNumberpageAction.Location = new Point(694, 13);
            txtNumberpageAction.Name = "txtNumberpageAction";
            txtNumberpageAction.RightToLeft = RightToLeft.Yes;
            txtNumberpageAction.Size = new Size(75, 22);
            txtNumberpageAction.TabIndex = 50;
            txtNumberpageAction.KeyDown += txtNumberpageAction_KeyDown;
            // 
            // GridActionMaster
            // 
            GridActionMaster.AllowUserToAddRows = false;
            GridActionMaster.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GridActionMaster.BackgroundColor = SystemColors.ActiveCaption;
            GridActionMaster.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            GridActionMaster.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridActionMaster.ContextMenuStrip = contextMenuStrip4;
            GridActionMaster.EnableHeadersVisualStyles = false;
            GridActionMaster.Location = new Point(21, 37);
            GridActionMaster.Name = "GridActionMaster";
            GridActionMaster.RightToLeft = RightToLeft.Yes;
            GridActionMaster.RowHeadersVisible = false;
            GridActionMaster.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridActionMaster.Size = new Size(1031, 100);
            GridActionMaster.TabIndex = 22;
            // 
            // contextMenuStrip4
            // 
            contextMenuStrip4.Items.AddRange(new ToolStripItem[] { MenuMasterSetSend, MenuMasterSetUnSend, MenuMasterEditRefrenc, MenuMasterDateEbtal });
            contextMenuStrip4.Name = "contextMenuStrip4";
            contextMenuStrip4.RightToLeft = RightToLeft.Yes;
            contextMenuStrip4.Size = new Size(240, 92);
            contextMenuStrip4.Click += contextMenuStrip4_Click;
            // 
            // MenuMasterSetSend
            // 
            MenuMasterSetSend.Name = "MenuMasterSetSend";
            MenuMasterSetSend.Size = new Size(239, 22);
            MenuMasterSetSend.Text = "تعیین صورتحساب به ارسال شده";
            MenuMasterSetSend.Click += MenuMasterSetSend_Click;
            // 
            // MenuMasterSetUnSend
            // 
            MenuMasterSetUnSend.Name = "MenuMasterSetUnSend";
            MenuMasterSetUnSend.Size = new Size(239, 22);
            MenuMasterSetUnSend.Text = "تعیین صورتحساب به ارسال نشده";
            MenuMasterSetUnSend.Click += MenuMasterSetUnSend_Click;
            // 
            // MenuMasterEditRefrenc
            // 
            MenuMasterEditRefrenc.Name = "MenuMasterEditRefrenc";
            MenuMasterEditRefrenc.Size = new Size(239, 22);
            MenuMasterEditRefrenc.Text = "تغییر شناسه 22 رقمی صورتحساب";
            MenuMasterEditRefrenc.Click += MenuMasterEditRefrenc_Click;
            // 
            // MenuMasterDateEbtal
            // 
            MenuMasterDateEbtal.Name = "MenuMasterDateEbtal";
            MenuMasterDateEbtal.Size = new Size(239, 22);
            MenuMasterDateEbtal.Text = "تغییر تاریخ ابطال صورتحساب";
            MenuMasterDateEbtal.Click += MenuMasterDateEbtal_Click;
            // 
            // label46
            // 
            label46.Anchor = AnchorStyles.Top;
            label46.AutoSize = true;
            label46.ImeMode = ImeMode.NoControl;
            label46.Location = new Point(773, 15);
            label46.Name = "label46";
            label46.RightToLeft = RightToLeft.No;
            label46.Size = new Size(125, 14);
            label46.TabIndex = 47;
            label46.Text = ": شماره فاکتور مورد نظر";
            // 
            // Send
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(192, 192, 255);
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = new Size(1184, 571);
            Controls.Add(panelDetaill);
            Controls.Add(tabControl1);
            Controls.Add(panel3);
            Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            ForeColor = Color.Black;
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = menuStrip1;
            Name = "Send";
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ارسال صوررتحساب ها";
            Load += Send_Load;
            ((System.ComponentModel.ISupportInitialize)GridDetailFactor).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridMasterFactor).EndInit();
            contextMenuStrip2.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)GridPENDING).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)GridPENDINGEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridMasterFactorEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridDetailFactorEdit).EndInit();
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)GridDetailFactorEbtal).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridMasterFactorEbtal).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridPENDINGEbtal).EndInit();
            tabPage4.ResumeLayout(false);
            tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)GridDetailFactorBargashti).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridDetailFactorBargashtiBargashti).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridDetailFactorBargashtiMaster).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridPENDINGBargashti).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridMasterFactorBargashti).EndInit();
            tabPage5.ResumeLayout(false);
            tabPage5.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)GridMasterFactorPENDING).EndInit();
            tabPage6.ResumeLayout(false);
            tabPage6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)GridAllFactor).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            panelDetaill.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)GridActionDetaill).EndInit();
            contextMenuStrip3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)GridActionMaster).EndInit();
            contextMenuStrip4.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
