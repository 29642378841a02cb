using System.Linq;
using Hisaab.Client.Common.BaseClasses;
using Microsoft.Practices.Prism.Regions;

namespace Hisaab.Client.Modules.Core.Target.ViewModel
{
    public class TargetViewModel : ViewModelBase, INavigationAware
    {
        #region Properties
        /// <summary>
        /// Stays 0 until navigation supplies an ID.
        /// </summary>
        int _id;

        public int Id
        {
            get { return _id; }
            set
            {
                RaisePropertyChangingEvent("Id");
                _id = value;
                RaisePropertyChangedEvent("Id");
            }
        }
        #endregion

        #region INavigationAware members
        /// <summary>
        /// Executed when the [navigated to].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A missing ID leaves Id unchanged; a non-numeric value makes int.Parse throw
            // FormatException.
            if(navigationContext.Parameters["ID"] != null)
            {
                Id = int.Parse(navigationContext.Parameters["ID"]);
            }
        }

        /// <summary>
        /// Determines whether [is navigation target] [the specified navigation context].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <returns>
        ///   <c>true</c> if [is navigation target] [the specified navigation context]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so Prism reuses the existing instance for every navigation to this view
            // instead of creating a new one.
            return true;
        }

        /// <summary>
        /// Executed when the [navigated from].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        #endregion
    }
}
