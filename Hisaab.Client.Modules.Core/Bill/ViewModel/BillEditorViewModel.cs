/*
 * Backs a dialog that adds or edits one bill. Navigation decides whether the bill is new or
 * existing, then either loads it through the bill manager or creates a blank one. The save command
 * maps the bill to a business entity and passes it to the manager. IsNewBill is set on navigation
 * and cleared after the first add, and it chooses both the dialog title and whether Save adds or
 * updates.
 */
using System;
using System.Diagnostics.Contracts;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Modules.Core.Properties;
using Hisaab.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Hisaab.Client.Model;

namespace Hisaab.Client.Modules.Core.Bill.ViewModel
{
	public class BillEditorViewModel : WindowViewModel, INavigationAware
	{
		private readonly IBillManager _billManager;
		private Model.Bill _selectedBill;
		private DelegateCommand _saveCommand;


		public bool IsNewBill { get; set; }

		public string DialogTypeString
		{
			// Picks the Add or Edit resource string, which OnNavigatedTo joins with the Bill
			// resource to form the window title.
			get { return IsNewBill ? Resources.Add : Resources.Edit; }
		}

		public Model.Bill SelectedBill
		{
			get { return _selectedBill; }
			set
			{
				_selectedBill = value;
				RaisePropertyChangedEvent("SelectedBill");
			}
		}

		/// <summary>
		/// Lets the view create the editor without arguments, resolving the bill manager from the
		/// service locator.
		/// </summary>
		public BillEditorViewModel()
			: this(ServiceLocator.Current.GetInstance<IBillManager>())
		{ }

		public BillEditorViewModel(IBillManager billManager)
		{
			Contract.Requires(billManager != null, "billManager != null");
			_billManager = billManager;
			Title = "Bill Editor";
			Icon = new BitmapImage(new Uri("pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/bill.png"));
		}

		public ICommand SaveCommand
		{
			get
			{
				// Created once on first access, so every binding shares the same command instance.
				if (_saveCommand == null)
					_saveCommand = new DelegateCommand(Save);

				return _saveCommand;
			}
		}

		public void Save()
		{
			// A bill that has changes and a non-empty validation error is not saved. An unchanged
			// bill is saved even if Error has text.
			if (SelectedBill.Dirty && !string.IsNullOrWhiteSpace(SelectedBill.Error))
				return;

			// New bills go through Add and existing ones through Update, both mapped back to
			// business entities. An added bill keeps its new id, so the next save updates it.
			if (IsNewBill)
			{
				SelectedBill.Id = _billManager.Add(ObjectMapper.Map<Model.Bill, Business.Entities.Bill>(SelectedBill));
				IsNewBill = false;
			}
			else
			{
				_billManager.Update(ObjectMapper.Map<Model.Bill, Business.Entities.Bill>(SelectedBill));
			}
		}



		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			// The presence of an "ID" parameter selects edit mode. The value must parse as an int,
			// or int.Parse throws.
			if (navigationContext.Parameters["ID"] != null)
			{
				IsNewBill = false;
				// Edit

				var billId = int.Parse(navigationContext.Parameters["ID"]);


				SelectedBill =
					 ObjectMapper.Map<Business.Entities.Bill, Model.Bill>(_billManager.GetById(billId));

				// Marks the freshly loaded bill as unchanged, so its validation errors do not
				// block Save until it is edited.
				SelectedBill.Dirty = false;

			}
			else
			{
				// A new bill starts dirty, so Save is blocked while it has validation errors. Both
				// of its dates default to today.
				IsNewBill = true;
				// New

				SelectedBill = new Model.Bill
				{
					Dirty = true,
					DueDate = DateTime.Today,
					ExpiryDate = DateTime.Today
				};
			}
			Title = DialogTypeString + " " + Resources.Bill;
		}

		/// <summary>
		/// Returning false means this instance is never reused for a later navigation, so each
		/// request gets a fresh editor.
		/// </summary>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return false;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{

		}

	}
}
