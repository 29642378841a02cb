namespace Hisaab.Client.Modules.Core.Bill.ViewModel
{
    /// <summary>
    /// The view model of a button that shows the bills' transactions.
    /// </summary>
    public interface IBillTransactionViewButtonViewModel
    {
    }
}
