namespace BLLMelveto;
public class ValiDatingText
{

    public bool ValidateName(string StrText)
    {
        // Only the empty string fails; whitespace and null both pass.
        return StrText != "";
    }


    public string NumberCmicolon(string StrNumber)
    {
        // Only the digits before a decimal point are grouped, and a minus sign is not counted.
        int len = StrNumber.IndexOf('.') < 0 ? StrNumber.Length : StrNumber.IndexOf('.');
        int sign = StrNumber.StartsWith("-") ? 1 : 0;

        while (len - sign > 3)
        {
            // For "-1234567.89", len is 8 and sign is 1. Commas go in at 5, then 2, giving
            // "-1,234,567.89".
            StrNumber = StrNumber.Insert(len - 3, ",");
            len = len - 3;
        }
        return StrNumber;


    }
}
