/*
 * Backs a dialog that adds or edits one stamp. Navigation sets IsNewTarget and EditingItem, and
 * assigning EditingItem copies a Model.Stamp's name and value into the Name and Value properties
 * the dialog binds to. Save first requires a non-blank name. When the item is a business stamp, it
 * writes Name and Value onto it, requests the dialog to close, and stores it through the stamp
 * manager. It then refreshes the stamp navigation list, restores that list's selection by id, and
 * publishes a global stamp-changed event.
 */
using System;
using System.Diagnostics.Contracts;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.GenericClasses;
using Hisaab.Client.Modules.Core.Properties;
using Hisaab.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Hisaab.Client.Model;

namespace Hisaab.Client.Modules.Core.Stamp.ViewModel
{
	public class StampEditorViewModel : WindowViewModel, INavigationAware
	{
		private readonly IStampManager _stampManager;
		private DelegateCommand _saveCommand;

		/// <summary>
		/// Holds a Model.Stamp when editing or a Business.Entities.Stamp when adding, so it is
		/// typed as ISaveEntity.
		/// </summary>
		private ISaveEntity _editingItem;

		private string _name;
		private decimal _value;

		public string _feedbackMessage;

		public bool IsNewTarget { get; set; }
		public ImageSource SaveIcon { get; set; }

		public string DialogTypeString
		{
			get { return IsNewTarget ? Resources.Add : Resources.Edit; }
			// Assignments are ignored, and the value is always derived from IsNewTarget.
			set { }
		}

		public ISaveEntity EditingItem
		{
			get { return _editingItem; }
			set
			{
				// Only a Model.Stamp is copied into Name and Value. For any other item, such as
				// the new business stamp, both properties keep their previous contents.
				_editingItem = value;
				//Narrow down Object Type have to do manually
				if (value is Model.Stamp)
				{
					var stamp = ((Model.Stamp)value);
					Name = stamp.Name;
					Value = stamp.Value;
				}
				RaisePropertyChangedEvent("EditingItem");
			}
		}


		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
				RaisePropertyChangedEvent("Name");
			}
		}

		public decimal Value
		{
			get { return _value; }
			set
			{
				_value = value;
				RaisePropertyChangedEvent("Value");
			}
		}


		public StampEditorViewModel()
			: this(ServiceLocator.Current.GetInstance<IStampManager>())
		{ }

		public StampEditorViewModel(IStampManager stampManager)
		{
			Contract.Requires(stampManager != null, "stampManager != null");
			_stampManager = stampManager;
			Title = "Stamp Editor";
			Icon = new BitmapImage(new Uri("pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/Stamp.png"));

			SaveIcon = new BitmapImage(new Uri("pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/Save.png"));

		}

		public ICommand SaveCommand
		{
			get
			{
				if (_saveCommand == null)
					_saveCommand = new DelegateCommand(Save);

				return _saveCommand;
			}
		}

		public void Save()
		{
			// Both casts run on the same item; Save only proceeds when it is a
			// Business.Entities.Stamp, and the later ID lookups use the Model.Stamp cast, which is
			// null for a new stamp, so the list's selection is then left as it is.
			var stamp = EditingItem as Business.Entities.Stamp;
			var stampModel = EditingItem as Model.Stamp;
			// A blank or whitespace name shows the invalid-name message and stops before anything
			// is closed or stored.
			if (string.IsNullOrWhiteSpace(Name))
			{
				FeedbackMessage = Resources.Invalid_Name;
				return;
			}
			if (stamp == null) return;
			stamp.Name = Name;
			stamp.Value = Value;
			// The close request, keyed by the stamp manager composite's Guid, is issued before the
			// stamp is handed to the manager.
			RequestClose(StampManagerComposite.Guid);
			// New stamps go through Add, and existing ones go through AddOrUpdate as a one-element
			// array.
			if (IsNewTarget)
			{
				_stampManager.Add(stamp);
			}
			else
			{
				_stampManager.AddOrUpdate(
					new[]
							{
								stamp
							});
			}

			// Reloads the navigation pane's list so it reflects the saved stamp.
			var viewModel = ServiceLocator.Current.GetInstance<StampNavigationViewModel>();
			if (viewModel != null)
			{
				viewModel.RefreshList();

				// Reselects the edited stamp by id only when another stamp is currently selected.
				// For example, if stamp 3 is selected and stamp 5 was edited, the entry with
				// StampID 5 is found in the refreshed list.
				if (viewModel.SelectedStampModel != null && stampModel != null && viewModel.SelectedStampModel.StampID != stampModel.StampID)
					viewModel.SelectedStampModel = viewModel.StampsList.Find(x => x.StampID == stampModel.StampID);
			}
			// Published with a null payload, so listeners learn only that some stamp changed.
			GlobalEvents.StampValueChanged.Publish(default(object));
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			// An "ID" parameter selects edit mode and loads that stamp mapped to a Model.Stamp.
			// Otherwise a business stamp with value 0 is created.
			if (navigationContext.Parameters["ID"] != null)
			{
				IsNewTarget = false;
				// Edit
				var selectStampId = int.Parse(navigationContext.Parameters["ID"]);
				EditingItem = Mapper.Map<Hisaab.Business.Entities.Stamp, Model.Stamp>(_stampManager.GetById(selectStampId));
			}
			else
			{
				IsNewTarget = true;
				// New
				EditingItem = new Business.Entities.Stamp { Value = 0 };
			}
			Title = DialogTypeString + " " + Resources.Stamp;

		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return false;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}
	}
}
