// Stand-in for the tax authority's client library and its invoice server: the data types.
// No package registry serves the real library and there is no network here; only the types and
// members the program uses are declared. The server's work is in TaxApi.cs.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TaxCollectData.Library.Dto.Content
{
    public class InvoiceDto
    {
        public InvoiceHeaderDto Header { get; set; }
        public List<InvoiceBodyDto> Body { get; set; }
        public List<PaymentDto> Payments { get; set; }
    }

    public class InvoiceHeaderDto
    {
        // The form shows the header it sent in its header box.
        public override string ToString() => Newtonsoft.Json.JsonConvert.SerializeObject(this);

        public string Taxid { get; set; }
        public string Irtaxid { get; set; }
        public string Inno { get; set; }
        public string Tins { get; set; }
        public string Tinb { get; set; }
        public string Bid { get; set; }
        public string Bpc { get; set; }
        public string Bbc { get; set; }
        public string Sbc { get; set; }
        public string Scln { get; set; }
        public string Scc { get; set; }
        public string Cdcn { get; set; }
        public string Crn { get; set; }
        public int? Inty { get; set; }
        public int? Inp { get; set; }
        public int? Ins { get; set; }
        public int? Tob { get; set; }
        public int? Setm { get; set; }
        public long? Indatim { get; set; }
        public long? Indati2m { get; set; }
        public long? Cdcd { get; set; }
        public decimal? Tprdis { get; set; }
        public decimal? Tdis { get; set; }
        public decimal? Tadis { get; set; }
        public decimal? Tvam { get; set; }
        public decimal? Todam { get; set; }
        public decimal? Tbill { get; set; }
        public decimal? Cap { get; set; }
        public decimal? Insp { get; set; }
        public decimal? Tvop { get; set; }
        public decimal? Tax17 { get; set; }
        public decimal? Tocv { get; set; }
        public decimal? Tonw { get; set; }
        public decimal? Torv { get; set; }
    }

    public class InvoiceBodyDto
    {
        public string Sstid { get; set; }
        public string Sstt { get; set; }
        public string Mu { get; set; }
        public string Odt { get; set; }
        public string Cut { get; set; }
        public string Bsrn { get; set; }
        public decimal? Am { get; set; }
        public decimal? Fee { get; set; }
        public decimal? Prdis { get; set; }
        public decimal? Dis { get; set; }
        public decimal? Adis { get; set; }
        public decimal? Vra { get; set; }
        public decimal? Vam { get; set; }
        public decimal? Tsstam { get; set; }
        public decimal? Cop { get; set; }
        public decimal? Vop { get; set; }
        public decimal? Odam { get; set; }
        public decimal? Odr { get; set; }
        public decimal? Tcpbs { get; set; }
        public decimal? Consfee { get; set; }
        public decimal? Bros { get; set; }
        public decimal? Spro { get; set; }
        public decimal? Cui { get; set; }
        public decimal? Nw { get; set; }
        public decimal? Ssrv { get; set; }
        public decimal? Cfee { get; set; }
        public decimal? Exr { get; set; }
        public decimal? Sscv { get; set; }
    }

    public class PaymentDto
    {
        public string Iinn { get; set; }
        public string Acn { get; set; }
        public string Trmn { get; set; }
        public string Trn { get; set; }
    }

    public class ServerInformationModel
    {
    }

    public class TokenModel
    {
        public string Token { get; set; }
    }

    public class EconomicCodeModel
    {
        internal string Code;
        public string NameTrade { get; set; }

        public override string ToString() => "Economic code " + Code + ": " + NameTrade;
    }

    /// <summary>Status is SUCCESS, FAILED, PENDING, IN_PROGRESS or NOT_FOUND. Data is JSON
    /// text for SUCCESS and FAILED (the latter as {"error":[{code,message,detail}]}), else null.</summary>
    public class InquiryResultModel
    {
        internal string Reference;
        public string Status { get; set; }
        public string Data { get; set; }

        public override string ToString()
        {
            string text = "Status: " + Status + ", reference: " + Reference;
            if (Data != null)
            {
                JObject data = JObject.Parse(Data);
                text += data["error"] is JArray errors
                    ? ", errors: " + string.Join("; ", errors.Select(e =>
                        "code: " + e["code"] + ", message: " + e["message"] + ", detail: " + e["detail"]))
                    : ", " + string.Join(", ", data.Properties().Select(p => p.Name + ": " + p.Value));
            }
            return text.Replace("'", "");
        }
    }
}

namespace TaxCollectData.Library.Dto
{
    public class HttpResponse<T>
    {
        public T Body { get; set; }
    }
}

namespace TaxCollectData.Library.Dto.Transfer
{
    public class AsyncResponseModel
    {
        public List<PacketResponseModel> Result { get; set; }
    }

    /// <summary>One entry per sent invoice, in the order they were sent.</summary>
    public class PacketResponseModel
    {
        public string ReferenceNumber { get; set; }
    }
}
