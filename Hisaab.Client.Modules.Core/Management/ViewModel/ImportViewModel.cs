/*
 * Collects a bank data source and a file path for an import, then hands both to an import view by
 * navigation. Browse fills FilePath from a file dialog. Every property change re-evaluates whether
 * the import may run. Running it navigates the secondary region with the source and the path in
 * the query.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using Hisaab.Client.Common;
using Hisaab.Client.Common.BaseClasses;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Microsoft.Win32;

namespace Hisaab.Client.Modules.Core.Management.ViewModel
{
	public class ImportViewModel : ViewModelBase
	{
		private DelegateCommand _importBankDataCommand;
		private Banks? _selectedDataSource;
		private ICommand _browseCommand;
		private string _filePath;

		public Banks? SelectedDataSource
		{
			get { return _selectedDataSource; }
			set
			{
				// The changing and changed events are raised even when the value is the same.
				RaisePropertyChangingEvent("SelectedDataSource");
				_selectedDataSource = value;
				RaisePropertyChangedEvent("SelectedDataSource");
			}
		}

		public string FilePath
		{
			get { return _filePath; }
			set
			{
				RaisePropertyChangingEvent("FilePath");
				_filePath = value;
				RaisePropertyChangedEvent("FilePath");
			}
		}
		
		public ICommand BrowseCommand
		{
			get
			{
				if (_browseCommand == null)
					_browseCommand = new DelegateCommand(OnBrowse);
				return _browseCommand;
			}
		}

		public ICommand ImportBankDataCommand
		{
			get { 
				if (_importBankDataCommand == null)
					_importBankDataCommand = new DelegateCommand(OnBankImport, CanImport);
				return _importBankDataCommand;
			}
		}
		
		#region Methods

		public void OnBrowse()
		{
			var dialog = new OpenFileDialog {DefaultExt = "csv", CheckPathExists = true};
			// ShowDialog returns a nullable bool. Cancelling gives false, so FilePath keeps its
			// old value.
			if(dialog.ShowDialog(Application.Current.MainWindow).Value)
			{
				FilePath = dialog.FileName;
			}
		}
		public void OnBankImport()
		{
			if(SelectedDataSource !=null)
			{

				var manager = ServiceLocator.Current.GetInstance<IRegionManager>();
				var query = new UriQuery
				             	{
				             		{"ID", ((int) SelectedDataSource).ToString(CultureInfo.InvariantCulture)},
				             		{"Source",FilePath}
				             	};

				var uri = new Uri(@"ImportBankData" + query, UriKind.RelativeOrAbsolute);
				manager.RequestNavigate("SecondaryRegion", uri);
			}
		}

		public bool CanImport()
		{
			return !string.IsNullOrWhiteSpace(FilePath) && SelectedDataSource != null;
		}

		public override void RaisePropertyChangedEvent(string propertyName)
		{
			base.RaisePropertyChangedEvent(propertyName);
			// The command exists only after something first reads ImportBankDataCommand; until
			// then there is nothing to notify.
			if(_importBankDataCommand!=null)
			 _importBankDataCommand.RaiseCanExecuteChanged();
		}

		#endregion
	}
}
