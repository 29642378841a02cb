using Hisaab.Client.Common.Commands;
using Hisaab.Client.Model;
using Microsoft.Practices.Prism.Regions;

namespace Hisaab.Client.Modules.Core.Tag.ViewModel
{
    /// <summary>
    /// view model for tag views
    /// </summary>
    public class TagViewModel : Common.BaseClasses.ViewModelBase, INavigationAware
    {
        /// <summary>
        /// the tag ID
        /// </summary>
        private int _id;

        /// <summary>
        /// Gets or sets the tag ID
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
            // Without an ID parameter the previous Id is kept, since this view is reused.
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
            // Returning true makes Prism reuse the existing view and view model, so only Id
            // changes between navigations.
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
