namespace Hisaab.Client.Modules.Core.Tag
{
    #region Using Directives

    using Microsoft.Practices.Prism.Commands;

    #endregion Using Directives

    /// <summary>
    /// This class provides commands exposed for tag management
    /// </summary>
    public static class TagGlobalCommands
    {
        #region Private Member Variables

        /// <summary>
        /// Static composite commands shared application-wide; views register their own commands
        /// with them so one ribbon action reaches every registered handler.
        /// </summary>
        private static readonly CompositeCommand AddTagCommand = new CompositeCommand();
        private static readonly CompositeCommand EditTagCommand = new CompositeCommand();
        private static readonly CompositeCommand DeleteTagCommand = new CompositeCommand();
        /// <summary>
        /// These instances live for the process, so commands registered with them stay referenced
        /// until they are unregistered.
        /// </summary>
        private static readonly CompositeCommand CloseTagCommand = new CompositeCommand();
        private static readonly CompositeCommand RefreshTagCommand = new CompositeCommand();

        #endregion Private Member Variables

        #region Public Members

        /// <summary>
        /// Gets the add tag.
        /// </summary>
        /// <value>The add tag.</value>
        public static CompositeCommand AddTag
        {
            get
            {
                return AddTagCommand;
            }
        }

        /// <summary>
        /// Gets the edit tag.
        /// </summary>
        /// <value>The edit tag.</value>
        public static CompositeCommand EditTag
        {
            get
            {
                return EditTagCommand;
            }
        }

        /// <summary>
        /// Gets the delete tag.
        /// </summary>
        /// <value>The delete tag.</value>
        public static CompositeCommand DeleteTag
        {
            get
            {
                return DeleteTagCommand;
            }
        }

        /// <summary>
        /// Gets the close tag.
        /// </summary>
        /// <value>The close tag.</value>
        public static CompositeCommand CloseTag
        {
            get
            {
                return CloseTagCommand;
            }
        }

        /// <summary>
        /// Gets the refresh tag.
        /// </summary>
        /// <value>The refresh tag.</value>
        public static CompositeCommand RefreshTag
        {
            get
            {
                return RefreshTagCommand;
            }
        }
        #endregion Public Members
    }
}
