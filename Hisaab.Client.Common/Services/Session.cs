using System.Windows;

namespace Hisaab.Client.Common.Services
{
    /// <summary>
    /// The session the program registers, one for the whole run; the login sets LoggedUser.
    /// </summary>
    public class Session : ISession
    {
        public int LoggedUser { get; set; }

        public Themes Theme { get; set; }

        public Currency Currency { get; private set; }

        public Application Application
        {
            get { return Application.Current; }
        }

        public void SetCurrency(string currencySymbol)
        {
            Currency = new Currency { Symbol = currencySymbol };
        }
    }
}
