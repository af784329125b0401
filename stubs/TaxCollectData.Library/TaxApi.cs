// Stand-in for the tax authority's client library and its invoice server. No package registry
// serves the real library and there is no network here, so the "server" runs in-process on a data
// folder: TAXLIB_DATA (default: <local application data>/TaxCollectData) holds
//   invoices.jsonl  append-only, one JSON line per received invoice: reference number, receipt
//                   time, the time its result is ready, status, errors and a copy of the invoice;
//   registry.txt    economic codes, one "code<TAB>trade name" a line (blank and # lines ignored).
// TAXLIB_DELAY_SECONDS (default 0) is the processing delay: until it has passed since receipt an
// invoice answers PENDING. The checks run at receipt, against what was accepted before it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TaxCollectData.Library.Dto;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Transfer;

namespace TaxCollectData.Library.Business
{
    public class TaxApiService
    {
        public static TaxApiService Instance { get; } = new TaxApiService();

        public TaxApiClient TaxApis { get; } = new TaxApiClient();
        public TaxIdGenerator TaxIdGenerator { get; } = new TaxIdGenerator();
    }

    public class TaxIdGenerator
    {
        /// <summary>Memory id (6 characters) + day number since 1970-01-01 of the date (5 hex
        /// digits) + serial (10 hex digits) + a Verhoeff check digit.</summary>
        public string GenerateTaxId(string memoryId, long serial, DateTime date)
        {
            string id = (memoryId ?? "") + DayNumber(date).ToString("X5") + serial.ToString("X10");
            return id + Verhoeff.CheckDigit(Verhoeff.Digits(id));
        }

        internal static int DayNumber(DateTime date) => (int)(date.Date - new DateTime(1970, 1, 1)).TotalDays;
    }

    internal static class Verhoeff
    {
        static readonly int[,] D =
        {
            { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, { 1, 2, 3, 4, 0, 6, 7, 8, 9, 5 },
            { 2, 3, 4, 0, 1, 7, 8, 9, 5, 6 }, { 3, 4, 0, 1, 2, 8, 9, 5, 6, 7 },
            { 4, 0, 1, 2, 3, 9, 5, 6, 7, 8 }, { 5, 9, 8, 7, 6, 0, 4, 3, 2, 1 },
            { 6, 5, 9, 8, 7, 1, 0, 4, 3, 2 }, { 7, 6, 5, 9, 8, 2, 1, 0, 4, 3 },
            { 8, 7, 6, 5, 9, 3, 2, 1, 0, 4 }, { 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 },
        };
        static readonly int[] P1 = { 1, 5, 7, 6, 2, 8, 3, 0, 9, 4 };
        static readonly int[] Inv = { 0, 4, 3, 2, 1, 5, 6, 7, 8, 9 };

        /// <summary>The permutation P1 applied <paramref name="times"/> times.</summary>
        static int P(int times, int digit)
        {
            for (int k = 0; k < times; k++) digit = P1[digit];
            return digit;
        }

        /// <summary>Each character as digits: a digit as is, any other character as its
        /// character code in decimal ("A" gives "65").</summary>
        public static string Digits(string text) =>
            string.Concat(text.Select(c => c >= '0' && c <= '9' ? c.ToString() : ((int)c).ToString()));

        public static char CheckDigit(string digits)
        {
            int c = 0;
            for (int i = 0; i < digits.Length; i++)
                c = D[c, P((i + 1) % 8, digits[digits.Length - 1 - i] - '0')];
            return (char)('0' + Inv[c]);
        }
    }

    public class TaxApiClient
    {
        public ServerInformationModel GetServerInformation()
        {
            InvoiceServer.Open();
            // Returns a model with no data after preparing the local folder; the real client
            // fetches this information from the tax server.
            return new ServerInformationModel();
        }

        public TokenModel RequestToken()
        {
            InvoiceServer.Open();
            // Nothing here checks this token later, and SendInvoices ignores its headers. The real
            // client obtains its token from the tax server and sends it with each request.
            return new TokenModel { Token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N") };
        }

        public EconomicCodeModel GetEconomicCodeInformation(string code)
        {
            code = code?.Trim();
            if (string.IsNullOrEmpty(code)) return null;
            string name = InvoiceServer.LookUpEconomicCode(code);
            return name == null ? null : new EconomicCodeModel { Code = code, NameTrade = name };
        }

        public HttpResponse<AsyncResponseModel> SendInvoices(List<InvoiceDto> invoices, Dictionary<string, string> headers = null)
        {
            List<string> references = InvoiceServer.Receive(invoices ?? new List<InvoiceDto>());
            return new HttpResponse<AsyncResponseModel>
            {
                Body = new AsyncResponseModel
                {
                    Result = references.Select(r => new PacketResponseModel { ReferenceNumber = r }).ToList()
                }
            };
        }

        public List<InquiryResultModel> InquiryByReferenceId(List<string> ids) =>
            (ids ?? new List<string>()).Select(InvoiceServer.Inquire).ToList();
    }

    /// <summary>The invoice server's work on its data folder.</summary>
    internal static class InvoiceServer
    {
        const decimal Tolerance = 10m; // rials: the program rounds each line
        static readonly object Gate = new object();
        static readonly Encoding Utf8 = new UTF8Encoding(false);

        static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("TAXLIB_DATA");
                return string.IsNullOrWhiteSpace(folder)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaxCollectData")
                    : folder;
            }
        }

        static string InvoicesFile => Path.Combine(Folder, "invoices.jsonl");
        static string RegistryFile => Path.Combine(Folder, "registry.txt");

        static double DelaySeconds =>
            double.TryParse(Environment.GetEnvironmentVariable("TAXLIB_DELAY_SECONDS"), NumberStyles.Float,
                CultureInfo.InvariantCulture, out double s) && s > 0 ? s : 0;

        static long NowMs => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        /// <summary>Makes the folder and its files ready; throws when the folder is unusable.</summary>
        public static void Open()
        {
            Directory.CreateDirectory(Folder);
            using (new FileStream(InvoicesFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { }
            if (!File.Exists(RegistryFile))
                File.WriteAllText(RegistryFile, "# Economic codes known to the tax server: one line each, code<TAB>trade name.\n", Utf8);
        }

        public static string LookUpEconomicCode(string code)
        {
            if (!File.Exists(RegistryFile)) return null;
            foreach (string raw in File.ReadAllLines(RegistryFile, Utf8))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int cut = line.IndexOf('\t');
                if (cut < 0) cut = line.IndexOf(' ');
                if (cut > 0 && line.Substring(0, cut).Trim() == code) return line.Substring(cut + 1).Trim();
            }
            return null;
        }

        public static List<string> Receive(List<InvoiceDto> invoices)
        {
            // Copy first: the callers clear their lists right after the call.
            var copies = invoices.Select(i => i == null ? null : JObject.FromObject(i, JsonSerializer.Create(
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }))).ToList();
            Directory.CreateDirectory(Folder);
            lock (Gate)
                using (HoldWriterLock())
                {
                    string text = ReadInvoicesFile();
                    List<JObject> records = ParseRecords(text);
                    var lines = new StringBuilder(text.Length > 0 && !text.EndsWith("\n") ? "\n" : "");
                    var references = new List<string>();
                    foreach (JObject copy in copies)
                    {
                        long received = NowMs;
                        var invoice = copy?.ToObject<InvoiceDto>();
                        List<JObject> errors = Check(invoice, records);
                        var header = invoice?.Header;
                        var record = new JObject
                        {
                            ["ref"] = Guid.NewGuid().ToString(),
                            ["receivedAt"] = received,
                            ["readyAt"] = received + (long)(DelaySeconds * 1000),
                            ["status"] = errors.Count == 0 ? "SUCCESS" : "FAILED",
                            ["errors"] = new JArray(errors),
                            ["taxid"] = header?.Taxid?.Trim(),
                            ["tins"] = header?.Tins?.Trim(),
                            ["confirmationReferenceId"] = errors.Count == 0 ? Guid.NewGuid().ToString("N") : null,
                            ["invoice"] = copy,
                        };
                        records.Add(record);
                        references.Add((string)record["ref"]);
                        lines.Append(record.ToString(Formatting.None)).Append('\n');
                    }
                    File.AppendAllText(InvoicesFile, lines.ToString(), Utf8);
                    return references;
                }
        }

        public static InquiryResultModel Inquire(string reference)
        {
            reference = reference?.Trim() ?? "";
            JObject record = reference.Length == 0 ? null
                : ParseRecords(ReadInvoicesFile()).LastOrDefault(r => (string)r["ref"] == reference);
            var result = new InquiryResultModel { Reference = reference };
            if (record == null)
                result.Status = "NOT_FOUND";
            else if (NowMs < (long)record["readyAt"])
                result.Status = "PENDING";
            else if ((string)record["status"] == "SUCCESS")
            {
                result.Status = "SUCCESS";
                result.Data = new JObject
                {
                    ["taxId"] = record["taxid"],
                    ["confirmationReferenceId"] = record["confirmationReferenceId"],
                    ["confirmedAt"] = DateTimeOffset.FromUnixTimeMilliseconds((long)record["readyAt"])
                        .LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                }.ToString(Formatting.None);
            }
            else
            {
                result.Status = "FAILED";
                result.Data = new JObject { ["error"] = record["errors"] }.ToString(Formatting.None);
            }
            return result;
        }

        /// <summary>Senders in this and other processes take turns: each holds a lock on
        /// invoices.lock while it reads the receipts, checks its invoices and appends them.</summary>
        static FileStream HoldWriterLock()
        {
            var file = new FileStream(Path.Combine(Folder, "invoices.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            for (int attempt = 0; ; attempt++)
            {
                try { file.Lock(0, 1); return file; }
                catch (IOException) when (attempt < 200) { Thread.Sleep(50); }
                catch { file.Dispose(); throw; }
            }
        }

        static string ReadInvoicesFile()
        {
            if (!File.Exists(InvoicesFile)) return "";
            using (var file = new FileStream(InvoicesFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(file, Utf8))
                return reader.ReadToEnd();
        }

        static List<JObject> ParseRecords(string text)
        {
            var records = new List<JObject>();
            foreach (string line in text.Split('\n').Where(l => l.Trim().Length > 0))
            {
                try { records.Add(JObject.Parse(line)); }
                catch (JsonException) { } // a torn line from a writer that died: not a receipt
            }
            return records;
        }

        static JObject Error(string code, string message, string detail) =>
            new JObject { ["code"] = code, ["message"] = message, ["detail"] = detail };

        /// <summary>Every failed check gives one error; none means the invoice is accepted.</summary>
        static List<JObject> Check(InvoiceDto invoice, List<JObject> earlier)
        {
            var errors = new List<JObject>();
            InvoiceHeaderDto h = invoice?.Header;
            if (h == null)
            {
                errors.Add(Error("HEADER", "The invoice has no header", "header"));
                return errors;
            }
            string taxid = h.Taxid?.Trim() ?? "", tins = h.Tins?.Trim() ?? "";
            if (taxid.Length == 0) errors.Add(Error("TAXID", "Tax id is required", "taxid"));
            if (string.IsNullOrWhiteSpace(h.Inno)) errors.Add(Error("INNO", "Invoice serial number is required", "inno"));
            if (tins.Length == 0) errors.Add(Error("TINS", "Seller economic code is required", "tins"));
            bool dateOk = h.Indatim > 0;
            if (!dateOk) errors.Add(Error("INDATIM", "Invoice date is required", "indatim: " + h.Indatim));
            int ins = h.Ins ?? 0;
            if (ins < 1 || ins > 4) errors.Add(Error("INS", "Invoice subject must be 1, 2, 3 or 4", "ins: " + h.Ins));
            List<InvoiceBodyDto> lines = invoice.Body ?? new List<InvoiceBodyDto>();
            if (lines.Count == 0 && ins != 3) errors.Add(Error("BODY", "The invoice has no lines", "body"));
            for (int i = 0; i < lines.Count; i++)
                if ((lines[i]?.Sstid?.Trim() ?? "").Length != 13)
                    errors.Add(Error("SSTID", "Product id must be 13 characters", "line " + (i + 1) + ": " + lines[i]?.Sstid));

            bool Accepted(JObject r, string id) => (string)r["status"] == "SUCCESS" && (string)r["taxid"] == id;
            if (taxid.Length > 0)
            {
                if (taxid.Length != 22 || !taxid.Take(21).All(c => char.IsDigit(c) || c >= 'A' && c <= 'Z')
                    || !taxid.Skip(6).Take(15).All(Uri.IsHexDigit) || !char.IsDigit(taxid[21]))
                    errors.Add(Error("TAXID", "Tax id is not well formed", taxid));
                else if (Verhoeff.CheckDigit(Verhoeff.Digits(taxid.Substring(0, 21))) != taxid[21])
                    errors.Add(Error("TAXID", "Tax id check digit is wrong", taxid));
                else if (dateOk && Convert.ToInt32(taxid.Substring(6, 5), 16) !=
                         TaxIdGenerator.DayNumber(DateTimeOffset.FromUnixTimeMilliseconds(h.Indatim.Value).LocalDateTime))
                    errors.Add(Error("TAXID", "Tax id date differs from the invoice date", taxid));
                if (earlier.Any(r => Accepted(r, taxid)))
                    errors.Add(Error("TAXID", "Tax id was already used by an accepted invoice", taxid));
            }
            if (ins >= 2 && ins <= 4)
            {
                string irtaxid = h.Irtaxid?.Trim() ?? "";
                if (!earlier.Any(r => Accepted(r, irtaxid) && (string)r["tins"] == tins))
                    errors.Add(Error("IRTAXID", "Referenced invoice was not accepted from this seller", "irtaxid: " + irtaxid));
            }
            if (ins == 1 || ins == 2 || ins == 4)
            {
                for (int i = 0; i < lines.Count; i++)
                {
                    InvoiceBodyDto b = lines[i];
                    if (b == null) continue;
                    decimal expected = (b.Prdis ?? 0) - (b.Dis ?? 0) + (b.Tcpbs ?? 0);
                    if (Math.Abs((b.Adis ?? 0) - expected) > Tolerance)
                        errors.Add(Error("ADIS", "Line amount after discount differs from price minus discount",
                            "line " + (i + 1) + ": adis " + b.Adis + ", expected " + expected));
                }
                var body = lines.Where(b => b != null).ToList();
                void Total(string name, decimal? header, Func<InvoiceBodyDto, decimal?> line)
                {
                    decimal sum = body.Sum(b => line(b) ?? 0);
                    if (Math.Abs((header ?? 0) - sum) > Tolerance)
                        errors.Add(Error("TOTAL", "Header total differs from the sum of the lines",
                            name + ": " + (header ?? 0) + ", lines: " + sum));
                }
                Total("tprdis", h.Tprdis, b => b.Prdis);
                Total("tdis", h.Tdis, b => b.Dis);
                Total("tadis", h.Tadis, b => b.Adis);
                Total("tvam", h.Tvam, b => b.Vam);
                Total("tbill", h.Tbill, b => b.Tsstam);
            }
            return errors;
        }
    }
}
