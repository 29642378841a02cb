using System.Windows;

namespace Hisaab.Client.Common.Services
{
    /// <summary>
    /// The running program's session: who is logged in, their currency, the theme, and the application.
    /// </summary>
    public interface ISession
    {
        int LoggedUser { get; set; }

        Themes Theme { get; set; }

        Application Application { get; }

        void SetCurrency(string currencySymbol);
    }
}
