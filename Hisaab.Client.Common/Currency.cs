namespace Hisaab.Client.Common
{
    /// <summary>
    /// The currency the logged-in user's amounts are shown in.
    /// </summary>
    public class Currency
    {
        public string Symbol { get; set; }
    }
}
