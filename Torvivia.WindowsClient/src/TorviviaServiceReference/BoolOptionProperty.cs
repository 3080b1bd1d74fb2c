/*
 * Holds a boolean option with its caption and sends changes to the service according to the option
 * type. SetValue acts only for AllowServersideImport, mapping true to ImportWithMetaDataFiles and
 * false to None; any other type passes through the switch with no effect. On success the toolbox
 * messages are refreshed; otherwise the result is logged and an error box is shown.
 */
#region Using

using System;
using Torvivia.ClientExceptions;
using LanbeVo;

#endregion

namespace Torvivia.WindowsClient.TorviviaServiceReference
{
    /// <summary>
    ///     Describes a bool option property.
    ///     boolOptionType The property type.
    ///     boolValue The current value.
    ///     optionCaption The option caption.
    /// </summary>
    internal sealed class BoolOptionProperty : TorviviaProperty
    {
        #region Instance data

        private readonly BoolOptionType _optionType;

        #endregion

        #region TorviviaProperty

        internal override string InputDialogTitle { get; set; }

        internal override string InputDialogDescription { get; set; }

        internal override string InputDialogHelpText { get; set; }

        internal override string InputDialogImageKey { get; set; }

        #endregion

        internal bool Value { get; private set; }

        internal string OptionCaption { get; private set; }

        internal BoolOptionProperty(BoolOptionType type, bool value, string optionCaption)
        {
            _optionType = type;
            Value = value;
            OptionCaption = optionCaption;
        }

        /// <summary>
        /// The contentId argument is sent as the request's GroupId. Value itself is not updated
        /// here and keeps its constructed value.
        /// </summary>
        internal void SetValue(Guid contentId, bool newValue)
        {
            switch (_optionType)
            {
                case BoolOptionType.AllowServersideImport:
                    var setAllowServersideImportResponse = ServiceClient.TorviviaServiceClient.SetAllowServersideImport(
                        new SetAllowServersideImportArg
                        {
                            GroupId = contentId,
                            AllowServersideImport = newValue ? ServerSideImport.ImportWithMetaDataFiles : ServerSideImport.None
                        });
                    if (setAllowServersideImportResponse.Result == SetAllowServersideImportResult.Successfully)
                    {
                        Program.MainForm.Toolbox.RefreshMessages();
                    }
                    else
                    {
                        // The log line records the service result together with this property's
                        // ToString text.
                        new LogMessage(
                            $"Error: setting 'AllowServersideImport' resulted '{setAllowServersideImportResponse.Result}' in '{ToString()}'.");
                        TorviviaMessageBox.ShowError(@"ErrorMessage.ErrorSettingBoolOptionProperty");
                    }
                    break;
            }
        }
    }
}
