/*
 * Holds five application-wide Prism CompositeCommands for adding, editing, deleting, closing and
 * refreshing targets. View models register their own commands into these, and executing a
 * composite runs every registered child command. Because the fields are static readonly, each
 * composite is created once and shared by every caller through the read-only properties.
 */
using Microsoft.Practices.Prism.Commands;

namespace Hisaab.Client.Modules.Core.Target
{
    public static class TargetGlobalCommands
    {
        private static readonly CompositeCommand AddTargetCommand = new CompositeCommand();
        private static readonly CompositeCommand EditTargetCommand = new CompositeCommand();
        private static readonly CompositeCommand DeleteTargetCommand = new CompositeCommand();
        private static readonly CompositeCommand CloseTargetCommand = new CompositeCommand();
        private static readonly CompositeCommand RefreshTargetCommand = new CompositeCommand();

        public static CompositeCommand AddTarget { get { return AddTargetCommand; } }
        public static CompositeCommand EditTarget { get { return EditTargetCommand; } }
        public static CompositeCommand DeleteTarget { get { return DeleteTargetCommand; } }
        public static CompositeCommand CloseTarget { get { return CloseTargetCommand; } }
        public static CompositeCommand RefreshTarget { get { return RefreshTargetCommand; } }
    }
}
