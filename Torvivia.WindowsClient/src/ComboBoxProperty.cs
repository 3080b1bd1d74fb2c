using System;

namespace Torvivia.WindowsClient.TorviviaServiceReference
{
    /// <summary>
    /// A property whose value is chosen from a list of strings, e.g. the user's language; the
    /// toolbox edits it with a combo box input dialog.
    /// </summary>
    public sealed class ComboBoxProperty : TorviviaProperty
    {
        /// <summary>
        /// The texts shown in the combo box, in the order of Values.
        /// </summary>
        public string[] DisplayValues { get; set; }

        public string[] Values { get; set; }

        /// <summary>
        /// Index of the value selected when the dialog opens.
        /// </summary>
        public int Selected { get; set; }

        /// <summary>
        /// Receives the chosen value; without it the choice is discarded.
        /// </summary>
        public Action<string> SetValue { get; set; }
    }
}
