namespace ValreTro.Tests;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BLLMelveto;
using BLLMelveto.DAL;

/// <summary>The payroll and documents databases, and the message boxes the library shows.</summary>
public static class LibraryDb
{
    /// <summary>Runs the statements against ValreTroTestPayroll.</summary>
    public static void Payroll(params string[] sql)
    {
        Db.Use();
        foreach (string s in sql) new DALNextDataBase().Execute(s, GlobalParameter.StrConnctionStringPayroll);
    }

    /// <summary>Runs the statements against ValreTroTestDoc.</summary>
    public static void Doc(params string[] sql)
    {
        Db.Use();
        foreach (string s in sql) new DALNextDataBase().Execute(s, GlobalParameter.StrConnctionStringDoc);
    }

    /// <summary>Runs the action on the shared UI thread (where Mono's X11 driver, and so its quit
    /// messages, live), closing each message box it shows; gives their texts.</summary>
    public static List<string> Dialogs(Action action)
    {
        var texts = new List<string>();
        FormDriver.Ui(() =>
        {
            using var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    string text = FormDriver.MessageBoxText(form);
                    if (text == null) continue;
                    texts.Add(text);
                    form.Close();
                }
            };
            timer.Start();
            action();
            timer.Stop();
        });
        return texts;
    }
}
