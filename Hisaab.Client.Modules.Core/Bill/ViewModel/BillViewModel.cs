using Microsoft.Practices.Prism.Regions;

namespace Hisaab.Client.Modules.Core.Bill.ViewModel
{
    /// <summary>
    /// view model for bill views
    /// </summary>
    public class BillViewModel : Common.BaseClasses.ViewModelBase, INavigationAware
    {
        /// <summary>
        /// the bill ID
        /// </summary>
        private int _id;

        /// <summary>
        /// Gets or sets the bill ID
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Both changing and changed events are raised, even when the value is unchanged.
                RaisePropertyChangingEvent("Id");
                _id = value;
                RaisePropertyChangedEvent("Id");
            }
        }
        #region INavigationAware Members

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Without an ID parameter the previous Id is kept, since this view model is reused.
            if (navigationContext.Parameters["ID"] != null)
            {
                // int.Parse throws on a non-numeric ID.
                Id = int.Parse(navigationContext.Parameters["ID"]);
            }
        }

        /// <summary>
        /// Determines whether this instance [can navigate to] the specified navigation context.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <returns> true - indicating that the same view can be loaded and no need to load a new view model </returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this view, so OnNavigatedTo must update Id for each
            // request.
            return true;
        }

        /// <summary>
        /// Called when [navigated from].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Unused
        }
        #endregion
    }
}
