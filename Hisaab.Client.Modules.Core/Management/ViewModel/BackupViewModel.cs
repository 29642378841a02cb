/*
 * Backs a backup screen where the user picks a file path and password for exporting or importing
 * data. Export and import both go through the data manager on behalf of the session's logged-in
 * user. The browse commands fill the paths from standard file dialogs. Export and import are
 * enabled only while their path is non-blank. That state stays current because every property
 * change notification is followed by a CanExecuteChanged signal on both commands. All commands are
 * created on first access, so a command nobody has read yet receives no signal.
 */
namespace Hisaab.Client.Modules.Core.Management.ViewModel
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Hisaab.Business.Interfaces;
    using Hisaab.Client.Common;
    using Hisaab.Client.Common.BaseClasses;
    using Hisaab.Client.Common.Services;
    using Microsoft.Practices.Prism.Commands;
    using CommonServiceLocator;

    public class BackupViewModel : ViewModelBase
    {
        #region Service Dependencies
        private readonly IDataManager _dataManager;
        private readonly ISession _session;
        #endregion

        #region Command fields
        private ICommand _exportBrowseCommand;
        private ICommand _importBrowseCommand;
        /// <summary>
        /// Typed as DelegateCommand rather than ICommand so that RaiseCanExecuteChanged can be
        /// called on them when properties change.
        /// </summary>
        private DelegateCommand _exportCommand;
        private DelegateCommand _importCommand;
        #endregion

        #region Backing Fields
        private string _importFilePath;
        private string _importPassword;
        private string _exportFilePath;
        private string _exportPassword;
        #endregion

        #region Constructors
        public BackupViewModel()
            : this(ServiceLocator.Current.GetInstance<IDataManager>(), ServiceLocator.Current.GetInstance<ISession>())
        {
        }

        /// <summary>
        /// Both services must not be null; the parameterless constructor resolves them from the
        /// service locator.
        /// </summary>
        public BackupViewModel(IDataManager dataManager, ISession session)
        {
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(dataManager != null, "dataManager != null");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(session != null, "session != null");

            _dataManager = dataManager;
            _session = session;
        }
        #endregion

        #region Command Properties

        public ICommand ExportBrowseCommand
        {
            get
            {
                if (_exportBrowseCommand == null)
                {
                    _exportBrowseCommand = new DelegateCommand(OnExportBrowse);
                }
                return _exportBrowseCommand;
            }
        }

        public ICommand ImportBrowseCommand
        {
            get
            {
                if (_importBrowseCommand == null)
                {
                    _importBrowseCommand = new DelegateCommand(OnImportBrowse);
                }
                return _importBrowseCommand;
            }
        }

        public ICommand ExportCommand
        {
            get
            {
                if (_exportCommand == null)
                {
                    _exportCommand = new DelegateCommand(OnExport, CanExport);
                }
                return _exportCommand;
            }
        }

        public ICommand ImportCommand
        {
            get
            {
                if (_importCommand == null)
                {
                    _importCommand = new DelegateCommand(OnImport, CanImport);
                }
                return _importCommand;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the export path.
        /// </summary>
        /// <value>The export path.</value>
        public string ExportFilePath
        {
            get { return _exportFilePath; }
            set
            {
                RaisePropertyChangingEvent("ExportFilePath");
                _exportFilePath = value;
                RaisePropertyChangedEvent("ExportFilePath");

            }
        }

        /// <summary>
        /// Gets or sets the export password.
        /// </summary>
        /// <value>The export password.</value>
        public string ExportPassword
        {
            get { return _exportPassword; }
            set
            {
                RaisePropertyChangingEvent("ExportPassword");
                _exportPassword = value;
                RaisePropertyChangedEvent("ExportPassword");
            }
        }

        /// <summary>
        /// Gets or sets the import path.
        /// </summary>
        /// <value>The import path.</value>
        public string ImportFilePath
        {
            get { return _importFilePath; }
            set
            {
                RaisePropertyChangingEvent("ImportFilePath");
                _importFilePath = value;
                RaisePropertyChangedEvent("ImportFilePath");

            }
        }

        /// <summary>
        /// Gets or sets the import password.
        /// </summary>
        /// <value>The import password.</value>
        public string ImportPassword
        {
            get { return _importPassword; }
            set
            {
                RaisePropertyChangingEvent("ImportPassword");
                _importPassword = value;
                RaisePropertyChangedEvent("ImportPassword");
            }
        }
        #endregion

        #region Command Actions

        public void OnExportBrowse()
        {
            // DefaultExt adds ".bak" when the user types a name without an extension, and
            // CheckPathExists rejects folders that do not exist.
            var dialog = new Microsoft.Win32.SaveFileDialog() { DefaultExt = "bak", CheckPathExists = true };
            var selection = dialog.ShowDialog(Application.Current.MainWindow);

            // ShowDialog returns a nullable bool; only true (the user confirmed) updates the path,
            // so cancelling keeps the previous value.
            if (selection != null)
            {
                if (selection.Value)
                {
                    ExportFilePath = dialog.FileName;
                }
            }
        }

        public void OnImportBrowse()
        {
            // CheckFileExists forces the chosen file to exist, so a confirmed import path points
            // at an existing file at selection time.
            var dialog = new Microsoft.Win32.OpenFileDialog() { DefaultExt = "bak", CheckPathExists = true, CheckFileExists = true };
            var selection = dialog.ShowDialog(Application.Current.MainWindow);

            if (selection != null)
            {
                if (selection.Value)
                {
                    ImportFilePath = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// A null, empty or whitespace-only path disables export; the password is not checked and
        /// may be null.
        /// </summary>
        public bool CanExport()
        {
            return !string.IsNullOrWhiteSpace(ExportFilePath);
        }

        public void OnExport()
        {
            // The path, the current session user and the password go to the data manager as they
            // are; any exception it throws is not caught here.
            _dataManager.ExportData(ExportFilePath, _session.LoggedUser, ExportPassword);
        }

        public bool CanImport()
        {
            return !string.IsNullOrWhiteSpace(ImportFilePath);
        }

        public void OnImport()
        {
            // Uses the import path and password in the same way as export, for the logged-in user.
            _dataManager.ImportData(ImportFilePath, _session.LoggedUser, ImportPassword);
        }
        #endregion

        /// <summary>
        /// Every property change, whether a path or a password, re-triggers evaluation of both
        /// CanImport and CanExport, so buttons enable as soon as a non-blank path appears.
        /// </summary>
        public override void RaisePropertyChangedEvent(string propertyName)
        {
            base.RaisePropertyChangedEvent(propertyName);

            // The null checks skip commands that have not been created yet; nothing is bound to
            // them yet, so there is nobody to notify.
            if (_importCommand != null)
            {
                _importCommand.RaiseCanExecuteChanged();
            }

            if (_exportCommand != null)
            {
                _exportCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
