using System;
using System.Diagnostics.Contracts;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Commands;
using Hisaab.Client.Model;
using Hisaab.Client.Modules.Core.Dashboard.Commands;
using CommonServiceLocator;
using Hisaab.Common;

namespace Hisaab.Client.Modules.Core.Dashboard.ViewModel
{
    /// <summary>
    /// View model for the dashboard summary view
    /// </summary>
    public class SummaryBackStageTabViewModel : ViewModelBase
    {
        /// <summary>
        /// The report manager
        /// </summary>
        private readonly IReportsManager _reportManager;

        /// <summary>
        /// Backing field for resfresh summary command
        /// </summary>
        private System.Windows.Input.ICommand _reloadSummaryCommand;

        /// <summary>
        /// Backing field for summary accessor
        /// </summary>
        private SummaryReport _summary;

        /// <summary>
        /// Initializes a new instance of the <see cref="SummaryBackStageTabViewModel"/> class.
        /// </summary>
        public SummaryBackStageTabViewModel()
            : this(ServiceLocator.Current.GetInstance<IReportsManager>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SummaryBackStageTabViewModel" /> class.
        /// </summary>
        /// <param name="reportManager">The report manager.</param>
        public SummaryBackStageTabViewModel(IReportsManager reportManager)
        {
            // A null manager fails here, before the summary is loaded below.
            Contract.Requires<ArgumentNullException>(reportManager != null, "reportManager != null");
            _reportManager = reportManager;
            // Registering with the global Refresh command lets a shared refresh action reload this
            // summary as well.
            GlobalCommands.Refresh.RegisterCommand(ReloadSummaryCommand);
            // The summary is loaded on construction, so the report call runs before the view
            // appears.
            ReloadSummary();
        }

        /// <summary>
        /// Gets the reload summary command.
        /// </summary>
        public System.Windows.Input.ICommand ReloadSummaryCommand
        {
            get
            {
                if (_reloadSummaryCommand == null)
                {
                    // Created lazily so that the constructor's registration and the view's binding
                    // use the same instance.
                    _reloadSummaryCommand = new RefreshSummaryCommand(this);
                }
                return _reloadSummaryCommand;
            }
        }

        /// <summary>
        /// Gets or sets the summary.
        /// </summary>
        public SummaryReport Summary
        {
            get { return _summary; }
            set
            {
                // Both changing and changed events are raised, even when the value is unchanged.
                RaisePropertyChangingEvent("Summary");
                _summary = value;
                RaisePropertyChangedEvent("Summary");
            }
        }

        /// <summary>
        /// Reloads the summary data
        /// </summary>
        public void ReloadSummary()
        {
            // Each reload replaces the whole summary object instead of updating it field by field.
            Summary = ObjectMapper.Map<Business.Entities.SummaryReport, Model.SummaryReport>(_reportManager.GetGlobalSummary());
        }
    }
}
