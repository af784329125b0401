// Stand-in for Excel (Microsoft.Office.Interop.Excel), a host program that cannot run here: only the
// members the form's export calls. The workbook it is given is saved, on SaveAs, as an Excel 2003
// XML spreadsheet (SpreadsheetML), which spreadsheet programs open.
namespace Microsoft.Office.Interop.Excel;

using System.Collections.Generic;
using System.Linq;
using System.Xml;

public class Application
{
    public Workbooks Workbooks { get; } = new Workbooks();
    /// <summary>
    /// Does nothing here, while Excel's Quit closes the running Excel application.
    /// </summary>
    public void Quit() { }
}

public class Workbooks
{
    public Workbook Add(object Template) => new Workbook();
}

public class Workbook
{
    public object ActiveSheet { get; } = new Worksheet();

    /// <summary>
    /// Writes SpreadsheetML whatever the extension, with every cell as String; Excel, given only a
    /// name, saves in its default format and keeps the cell types it was given.
    /// </summary>
    public void SaveAs(object Filename)
    {
        var sheet = (Worksheet)ActiveSheet;
        using XmlWriter xml = XmlWriter.Create(Filename.ToString(), new XmlWriterSettings { Indent = true });
        const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
        xml.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
        xml.WriteStartElement("Workbook", ss);
        xml.WriteAttributeString("xmlns", "ss", null, ss);
        xml.WriteStartElement("Worksheet", ss);
        xml.WriteAttributeString("Name", ss, "Sheet1");
        xml.WriteStartElement("Table", ss);
        int rows = sheet.Cells.Values.Keys.Select(k => k.Row).DefaultIfEmpty(0).Max();
        int columns = sheet.Cells.Values.Keys.Select(k => k.Column).DefaultIfEmpty(0).Max();
        for (int r = 1; r <= rows; r++)
        {
            xml.WriteStartElement("Row", ss);
            for (int c = 1; c <= columns; c++)
            {
                sheet.Cells.Values.TryGetValue((r, c), out object value);
                xml.WriteStartElement("Cell", ss);
                xml.WriteStartElement("Data", ss);
                xml.WriteAttributeString("Type", ss, "String");
                xml.WriteString(value?.ToString() ?? "");
                xml.WriteEndElement();
                xml.WriteEndElement();
            }
            xml.WriteEndElement();
        }
        xml.WriteEndDocument();
    }
}

public class Worksheet
{
    public Range Cells { get; } = new Range();
}

public class Range
{
    internal readonly Dictionary<(int Row, int Column), object> Values = new();

    public object this[int RowIndex, int ColumnIndex]
    {
        get => Values.TryGetValue((RowIndex, ColumnIndex), out object value) ? value : null;
        set => Values[(RowIndex, ColumnIndex)] = value;
    }
}
