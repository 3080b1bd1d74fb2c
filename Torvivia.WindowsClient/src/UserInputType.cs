namespace Torvivia.WindowsClient
{
    /// <summary>
    /// The UserInput Type.
    /// </summary>
    public enum UserInputType
    {
        /// <summary>
        /// UserInput by Field.
        /// </summary>
        FieldUserInput = 0,

        /// <summary>
        /// UserInput by Name.
        /// </summary>
        NamedUserInput = 1,

        /// <summary>
        /// Date Field UserInput. 
        /// </summary>
        DateFieldUserInput = 2,

        /// <summary>
        /// Long Field UserInput.
        /// </summary>
        LongFieldUserInput = 3,

        /// <summary>
        /// Selection UserInput.
        /// </summary>
        SelectionUserInput = 4
    }
}
