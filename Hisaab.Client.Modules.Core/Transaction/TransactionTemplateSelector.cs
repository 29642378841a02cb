/*
 * For Model.Transaction items, returns the "transactionView" template, found in the resources
 * visible from the presenting container; other items get the base selector's result.
 */
using System.Windows;
using System.Windows.Controls;

namespace Hisaab.Client.Modules.Core.Transaction
{
    public class TransactionTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            ContentPresenter element = container as ContentPresenter;

            if (item is Model.Transaction)
            {
                return element.FindResource("transactionView") as DataTemplate;
            }
            else
            {
                return base.SelectTemplate(item, container);
            }
        }
    }
}
