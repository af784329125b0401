namespace ValreTro
{
    /// <summary>
    /// The taxpayer's settings for the tax system, set by the start from loginMelveto.xml.
    /// </summary>
    public static class StaticVariable
    {
        public static string fiscalid = "";
        public static string taxpayeid = "";
        public static string StrDesOtherAvarez = "";
    }
}
