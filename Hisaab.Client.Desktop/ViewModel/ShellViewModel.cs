/*
 * Backs the main window. It builds the title from the application name and slogan and exposes an
 * exit command. It also turns a navigation pane selection into execution of the command attached
 * to the selected item. UserName only stores a value and notifies bindings.
 */
namespace Hisaab.Client.Desktop.ViewModel
{
    using System.Windows;
    using System.Windows.Input;
    using Hisaab.Client.Common.BaseClasses;
    using Hisaab.Client.Common.Commands;
    using Hisaab.Client.Desktop.Commands;
    using Stema.Controls;

    public class ShellViewModel : ViewModelBase
    {
        #region Private Fields

        private string _userName;

        private ICommand _exitApplication;

        private NavigationPaneItem _selectedItem = null;

        #endregion

        #region Constructors

        public ShellViewModel()
        {
            // For example, name "Hisaab" and slogan "S" give the title "Hisaab - S".
            this.Title = string.Format("{0} - {1}", Properties.Resources.ApplicationName, Properties.Resources.Slogan);
        }

        #endregion

        #region Public Properties

        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
                RaisePropertyChangedEvent("UserName");
            }
        }
        public ICommand ExitApplication
        {
            get
            {
                // One ExitCommand is created on first access and reused afterwards.
                return _exitApplication ?? (_exitApplication = new ExitCommand());
            }
        }

        public NavigationPaneItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                RaisePropertyChangedEvent("SelectedItem");
                if (_selectedItem != null)
                {
                    // The command comes from the attached SelectedCommandProperty on the item; an
                    // item without one, or with a value that is not a command, is only recorded as
                    // selected.
                    var command = _selectedItem.GetValue(NavigationItemSelectCommand.SelectedCommandProperty) as ICommand;
                    if (command != null)
                    {
                        // It runs with a null parameter after bindings are notified, and because
                        // there is no comparison with the previous value, assigning the same item
                        // again runs its command again.
                        command.Execute(null);
                    }
                }
            }
        }

        #endregion
    }
}
