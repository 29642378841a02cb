/*
 * Picks the WPF data template for an item: an AccountSummaryViewModel gets the
 * "accountSummaryView" resource, found by resource lookup starting from the container, and any
 * other item falls back to the default selection.
 */
using System.Windows;
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Account.ViewModel;

namespace Hisaab.Client.Modules.Core.Account
{
    public class AccountTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var presenter = container as ContentPresenter;

            if (item is AccountSummaryViewModel)
                return presenter.FindResource("accountSummaryView") as DataTemplate;

            return base.SelectTemplate(item, container);
        }
    }
}
