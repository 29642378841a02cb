namespace Hisaab.Client.Common.BaseClasses
{
    /// <summary>
    /// Base of the view models of contextual ribbon tabs, which act on the view model of the active view.
    /// </summary>
    public class ContextualTabViewModel : TabViewModel
    {
        private ViewModelBase _contextViewModel;

        public ViewModelBase ContextViewModel
        {
            get { return _contextViewModel; }
            set { Set(ref _contextViewModel, value, "ContextViewModel"); }
        }
    }
}
