/*
 * View model for the options screen, where the logged-in user picks a currency symbol. On
 * construction it reads the stored symbol for the session's user from the user manager. The update
 * command writes the chosen symbol back through the user manager, applies it to the session and
 * sets a confirmation message. Property setters raise changing and then changed notifications so
 * bound views refresh.
 */
using System.Collections.ObjectModel;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Services;
using Hisaab.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Management.ViewModel
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    /// <summary>
    /// OptionViewModel
    /// </summary>
    public class OptionViewModel : ViewModelBase
    {
        private readonly IUserManager _userManager;
        private readonly ISession _session;

        private string _message;
        private Brush _messageColor;
        private Currency _currencySymbol;

        private DelegateCommand _updateCommand;

        /// <summary>
        /// Parameterless form used when the view creates the model itself; it resolves both
        /// services from the service locator and defers to the checked constructor.
        /// </summary>
        public OptionViewModel()
            : this(ServiceLocator.Current.GetInstance<IUserManager>(), ServiceLocator.Current.GetInstance<ISession>())
        {
        }

        /// <summary>
        /// Rejects null services with ArgumentNullException, so later calls use them without
        /// checks.
        /// </summary>
        public OptionViewModel(IUserManager userManager, ISession session)
        {
            if (userManager == null)
                throw new ArgumentNullException("userManager");
            if (session == null)
                throw new ArgumentNullException("session");

            _userManager = userManager;
            _session = session;
            // Green is set before any message exists, so the confirmation text appears in green.
            MessageColor = Brushes.Green;
            CurrencySymbol = new Currency { Symbol = _userManager.GetCurrencySymbol(_session.LoggedUser) };
        }

        public string Message
        {
            get { return _message; }
            set
            {
                RaisePropertyChangingEvent("Message");
                _message = value;
                RaisePropertyChangedEvent("Message");
            }
        }

        public Brush MessageColor
        {
            get { return _messageColor; }
            set
            {
                RaisePropertyChangingEvent("MessageColor");
                _messageColor = value;
                RaisePropertyChangedEvent("MessageColor");
            }
        }

        public ObservableCollection<KeyValue<string, string>> CurrencySymbols { get; set; }

        public Currency CurrencySymbol
        {
            get { return _currencySymbol; }
            set
            {
                RaisePropertyChangingEvent("CurrencySymbol");
                _currencySymbol = value;
                RaisePropertyChangedEvent("CurrencySymbol");
            }
        }

        public ICommand UpdateCommand
        {
            get
            {
                // Created on first read and then reused, so every binding gets the same
                // DelegateCommand instance.
                if (_updateCommand == null)
                    _updateCommand = new DelegateCommand(OnUpdateOptions);
                return _updateCommand;
            }
        }

        /// <summary>
        /// Saves the currency symbol for the logged-in user and uses it from now on.
        /// </summary>
        public void OnUpdateOptions()
        {
            // Stores the symbol for the user first, then updates the running session, so the saved
            // value and the session value match.
            _userManager.SetCurrencySymbol(_session.LoggedUser, CurrencySymbol.Symbol);
            _session.SetCurrency(CurrencySymbol.Symbol);
            Message = "Options saved successfully. You might need to restart application to get some setting applied.";
        }
    }
}
