namespace Torvivia.WindowsClient
{
    /// <summary>
    /// The toolbox state
    /// </summary>
    public enum ToolboxState
    {
        /// <summary>
        /// Embedded
        /// </summary>
        Embedded = 0,

        /// <summary>
        /// Docked
        /// </summary>
        Docked = 1,

        /// <summary>
        /// Standalone
        /// </summary>
        StandAlone = 2
    }
}
