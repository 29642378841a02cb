namespace Hisaab.Client.Common
{
    /// <summary>
    /// The banks whose statements can be imported.
    /// </summary>
    public enum Banks
    {
        Natwest,
        Barclays,
        Hsbc,
        Lloyds,
        Rbs
    }
}
