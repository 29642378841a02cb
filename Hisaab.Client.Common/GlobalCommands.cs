using Microsoft.Practices.Prism.Commands;

namespace Hisaab.Client.Common
{
    /// <summary>
    /// Commands of the shell that run every command the open views register with them.
    /// </summary>
    public static class GlobalCommands
    {
        private static readonly CompositeCommand RefreshCommand = new CompositeCommand();

        /// <summary>
        /// Refreshes every view that registered its refresh command.
        /// </summary>
        public static CompositeCommand Refresh
        {
            get { return RefreshCommand; }
        }
    }
}
