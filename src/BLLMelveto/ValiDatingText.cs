namespace BLLMelveto;
public class ValiDatingText
{

    public bool ValidateName(string StrText)
    {
        bool f = true;
        if (StrText == "") { f = false; return f; } else { f = true; return f; }
    }


    public string NumberCmicolon(string StrNumber)
    {
        int len = StrNumber.Length;

        while (len > 3)
        {
            StrNumber = StrNumber.Insert(len - 3, ",");
            len = len - 3;
        }
        return StrNumber;


    }
}
