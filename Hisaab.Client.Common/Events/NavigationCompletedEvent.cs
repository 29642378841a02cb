using Microsoft.Practices.Prism.Events;

namespace Hisaab.Client.Common.Events
{
    /// <summary>
    /// Published after a navigation succeeded; the payload names the ribbon tab that goes with the new view.
    /// </summary>
    public class NavigationCompletedEvent : CompositePresentationEvent<string>
    {
    }
}
