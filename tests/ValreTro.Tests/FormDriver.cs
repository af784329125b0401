namespace ValreTro.Tests;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Drives the form as a user would, on one UI thread shared by every test: loads the settings
/// as Program does, points the tax replacement at a fresh data folder, answers each MessageBox
/// (recording its text) and each file dialog, and reaches the form's private controls by name.
/// </summary>
public sealed class FormDriver : IDisposable
{
    static readonly BlockingCollection<Action> Work = new();

    static FormDriver()
    {
        var thread = new Thread(() => { foreach (Action action in Work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    /// <summary>Runs the body on the UI thread and rethrows what it throws.</summary>
    public static void Ui(Action body)
    {
        Exception error = null;
        using var done = new ManualResetEventSlim();
        Work.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
        done.Wait();
        if (error != null) throw new Exception(error.Message, error);
    }

    public readonly List<string> Messages = new();
    /// <summary>Answers for the next MessageBoxes that ask; OK/Yes when empty.</summary>
    public readonly Queue<DialogResult> Answers = new();
    /// <summary>Answers for the next file dialogs that open: the file name to choose, or null for Cancel.</summary>
    public readonly Queue<string> Files = new();
    public readonly string TaxData = Path.Combine(Path.GetTempPath(), "valretro-tax-" + Guid.NewGuid().ToString("N"));
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "valretro-run-" + Guid.NewGuid().ToString("N"));
    readonly System.Windows.Forms.Timer closer = new() { Interval = 50 };
    public Send Form;

    /// <summary>Call on the UI thread. Registry lines are "code\tname".</summary>
    public FormDriver(string taxpayerId = "10101010101", params string[] registry)
    {
        Directory.CreateDirectory(TaxData);
        Directory.CreateDirectory(Folder);
        File.WriteAllLines(Path.Combine(TaxData, "registry.txt"), registry.Length > 0 ? registry : new[] { "10101010101\tشرکت آزمون" });
        Environment.SetEnvironmentVariable("TAXLIB_DATA", TaxData);
        Environment.SetEnvironmentVariable("TAXLIB_DELAY_SECONDS", "0");
        File.WriteAllText(Path.Combine(Folder, "loginMelveto.xml"), Settings(taxpayerId));
        Environment.CurrentDirectory = Folder;
        Program.LoadSettings(Path.Combine(Folder, "loginMelveto.xml"));
        closer.Tick += (s, e) => CloseMessageBoxes();
        closer.Start();
        Form = new Send();
        Form.Show();
    }

    static string Settings(string taxpayerId) => $@"<?xml version=""1.0"" encoding=""utf-8""?>
<RaldalioSystem>
  <TaxSetting><FiscalId>A1B2C3</FiscalId><TaxpayerId>{taxpayerId}</TaxpayerId><DesOtherAvarez>سایر</DesOtherAvarez>
    <AddressSiteTax>local</AddressSiteTax><CompanyShobeh>0000</CompanyShobeh><KindOLgoFactorToTax>1</KindOLgoFactorToTax></TaxSetting>
  <DateExe><Code>1</Code><NameServer>127.0.0.1,{Db.Port}</NameServer><NameDatabase>{Db.Name}</NameDatabase><NameCompany>آزمون</NameCompany>
    <DateNew>1403</DateNew><NameUser>admin</NameUser><UserIdServer>dEshQG5bMks=</UserIdServer><Pass>dEshQG5bMks=</Pass>
    <WinIntegreted>0</WinIntegreted><IpDoungel></IpDoungel><FlagNetWork>0</FlagNetWork><FlagDoungel>0</FlagDoungel><FixConnection>0</FixConnection>
    <NameDatabasePay>{Db.Name}Payroll</NameDatabasePay><SoftControlDemo>0</SoftControlDemo><FlagSoftMultiCompany>0</FlagSoftMultiCompany>
    <NameDatabaseDoc>{Db.Name}Doc</NameDatabaseDoc></DateExe>
</RaldalioSystem>";

    void CloseMessageBoxes()
    {
        foreach (Form open in Application.OpenForms)
        {
            if (open.GetType().Name == "DialogForm" && open.Modal && open.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open) is FileDialog dialog)
            {
                // Mono's own dialog: type the name into its file box and press Save, or press Cancel.
                string file = Files.Count > 0 ? Files.Dequeue() : null;
                if (file != null) ((ComboBox)Private(dialog, "fileNameComboBox")).Text = file;
                ((Button)Private(dialog, file != null ? "openSaveButton" : "cancelButton")).PerformClick();
                return;
            }
            string text = MessageBoxText(open);
            if (text == null) continue;
            Messages.Add(text);
            open.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.Yes;
            return;
        }
    }

    /// <summary>The text of Mono's MessageBox form; null for any other form.</summary>
    public static string MessageBoxText(Form open) =>
        open.GetType().Name == "MessageBoxForm" ? (string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open) : null;

    static object Private(FileDialog dialog, string field) => typeof(FileDialog).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);

    public T Get<T>(string name) => (T)typeof(Send).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(Form);

    public void Click(string button) => Get<Button>(button).PerformClick();

    /// <summary>Tab 1: shows the invoices by number, checks them and sends them; runs afterCheck
    /// between the check and the send. The tab shown before stays shown.</summary>
    public void SendMain(string from, string to, Action afterCheck = null)
    {
        var tabs = Get<TabControl>("tabControl1");
        TabPage shown = tabs.SelectedTab;
        tabs.SelectedIndex = 0;
        Get<RadioButton>("radioButton2").Checked = true;
        Get<TextBox>("textBox1").Text = from;
        Get<TextBox>("textBox2").Text = to;
        Click("buttonOk");
        Click("button1");
        Xunit.Assert.True(Get<Button>("BootSendData").Enabled, string.Join("|", Messages));
        afterCheck?.Invoke();
        Click("BootSendData");
        tabs.SelectedTab = shown;
    }

    /// <summary>Runs the body with the UI thread's culture set to the named one, such as "fa-IR",
    /// whose decimal separator is not a point.</summary>
    public static void InCulture(string name, Action body)
    {
        CultureInfo before = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
        try { body(); }
        finally { Thread.CurrentThread.CurrentCulture = before; }
    }

    public void Dispose()
    {
        closer.Stop();
        Form.Dispose();
        closer.Dispose();
    }
}
