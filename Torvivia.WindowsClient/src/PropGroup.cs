/*
 * Runs the dialog and service round trip that creates or edits a property group and wraps one
 * group as a toolbox property. OpenDialog writes the user's caption and open state straight onto
 * the passed PropertyGroup. AddOrEditPropGroup then sends that object to the add or update service
 * call, and reopens the dialog until the server accepts the change or the user cancels. After
 * success it can refresh the group's stamp tree and show the group.
 */
using System;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
	using LanbeVo;
	using LorvoMex;
	using GarleVia;
	using Torvivia.ClientExceptions;
	using TorviviaServiceReference;
	using ZALVITRO.Utilities;
	using System.Windows.Forms;

	public sealed class PropGroup : TorviviaProperty
	{
		/// <summary>
		/// The wrapped group, fixed at construction and never replaced.
		/// </summary>
		private readonly PropertyGroup _propGroup;
		
		#region === Properties ===

		internal override string InputDialogTitle { get; set; }
		internal override string InputDialogDescription { get; set; }
		internal override string InputDialogHelpText { get; set; }

    #endregion

    #region === Methods ===

    /// <summary>
    /// Equal only when the base comparison holds and both wrappers hold the same PropertyGroup
    /// instance, since PropertyGroup declares no == operator of its own.
    /// </summary>
    public override bool Equals(TorviviaProperty other)
		{
			PropGroup propGroup = other as PropGroup;

			return base.Equals(propGroup) && propGroup._propGroup == _propGroup;
		}

		#endregion

		#region === Constructor ===

		public PropGroup([NotNull] PropertyGroup propGroup)
		{
			_propGroup = propGroup;
		}

		#endregion

		#region === Functions ===

		/// <summary>
		/// Returns false only when the dialog is closed with anything but OK; otherwise it returns
		/// true after copying the edits onto propGroup.
		/// </summary>
		private static bool OpenDialog(PropertyGroup propGroup, [LocalizationRequired] string dialogTitle)
		{
			bool retry;
			
			do
			{
				retry = false;
				// Rebuilt on each pass so the checkbox always starts from the group's current Open
				// value.
				BoolValue inheritValue = new BoolValue(propGroup.Open) { Caption = ResourceStrings.Get("PropertyGroup.OpenState") };

                InputDialog dialog =
                    new InputDialog(inheritValue.WrapInArray<InputValue>(), InputDialogBase.InputType.SingleLineTextAndProps)
                    {
                        TextBoxValue = propGroup.Caption,
                        TextBoxMaxLength = 255,
                        Image = Images32.Properties,
                        DialogTitle = dialogTitle,
                        Description = ResourceStrings.Get("PropertyGroupDialog.Description"),
                        DialogHelpText = ResourceStrings.Get("PropertyGroupDialog.HelpText")
	            };
			    
			    try
			    {
    				 if (dialog.ShowDialog() != DialogResult.OK)
    					return false;

    				 string name = dialog.TextBoxValue.TrimToNull();

    				// A blank or whitespace-only caption becomes null after trimming, so the user
    				// is told and the dialog opens again.
    				if (name == null)
                {
    					TorviviaMessageBox.ShowInfo("PropertyGroupDialog.NoName");
    					retry = true;
    					// continue jumps to the while (retry) test, which is true here, after
    					// finally has disposed the dialog.
    					continue;
    				}

    				propGroup.Caption = name;
    				propGroup.Open = inheritValue.Value;
			    }
          finally
			    {
				    dialog?.Dispose();
			    }
			}
			while (retry);

			return true;
		}

		/// <summary>
		/// The returned group is discarded; the wrapped group is edited in place.
		/// </summary>
		public void EditPropGroup()
		{
			AddOrEditPropGroup(_propGroup, false);
        }


        /// <summary>
        /// Returns null if the user cancels, otherwise the saved group. In add mode this is the
        /// instance the server returned, not the one passed in.
        /// </summary>
        public static PropertyGroup AddOrEditPropGroup(PropertyGroup propGroup, bool add = true, bool updateGui = true)
        {
            bool captionChanged;
            bool retry;
            string error;

            do
            {
                retry = false;
                error = string.Empty;
                // Taken fresh on every pass, so captionChanged compares against the caption as it
                // stood before the latest dialog.
                string captionBefore = propGroup.Caption;

                // OpenDialog has already written the new values onto propGroup before any server
                // call, so a rejected attempt reopens the dialog prefilled with what the user
                // typed.
                if (!OpenDialog(propGroup,
                    ResourceStrings.Get(add ? "PropertyGroupDialog.TitleNew" : "PropertyGroupDialog.TitleEdit")))
                    return null;

                captionChanged = captionBefore != propGroup.Caption;

                if (add)
                {
                    AddPropertyGroupResponse result = ServiceClient.TorviviaServiceClient.AddPropertyGroup(new AddPropertyGroupArg
                    {
                        Caption = propGroup.Caption,
                        Open = propGroup.Open,
                        GroupId = propGroup.GroupId
                    });

                    AddPropertyGroupResult response = result.Result;
                    
                    if (response == AddPropertyGroupResult.Successfully)
                    {
                        // Replaces the local reference with the server's copy, which the GUI
                        // refresh and the return value then use.
                        propGroup = result.PropertyGroup;
                    }
                    else
                    {
                        retry = true;

                        switch (response)
                        {
                            case AddPropertyGroupResult.NotAuthorized:
                            case AddPropertyGroupResult.InvalidName:
                            case AddPropertyGroupResult.GroupWithSameNameAlreadyExists:
                                // Builds a resource key from the enum name, e.g. InvalidName gives
                                // "PropertyGroupDialog.Error.InvalidName"; any other failure falls
                                // back to one generic key.
                                error = "PropertyGroupDialog.Error." + response;
                                break;
                            default:
                                error = "PropertyGroupDialog.Error.ErrorUpdatingPropertyGroup";
                                break;
                        }
                    }
                }
                else
                {
                    UpdatePropertyGroupResponse result = ServiceClient.TorviviaServiceClient.UpdatePropertyGroup(new UpdatePropertyGroupArg
                    {
                        Id = propGroup.Id,
                        Caption = propGroup.Caption,
                        Open = propGroup.Open
                    });

                    UpdatePropertyGroupResult response = result.Result;

                    // NotNecessary counts as success, so an unchanged group ends the loop without
                    // an error.
                    if (response != UpdatePropertyGroupResult.Successfully &&
                        response != UpdatePropertyGroupResult.NotNecessary)
                    {
                        retry = true;

                        switch (response)
                        {
                            case UpdatePropertyGroupResult.NotAuthorized:
                            case UpdatePropertyGroupResult.InvalidName:
                            case UpdatePropertyGroupResult.GroupWithSameNameAlreadyExists:
                                error = "PropertyGroupDialog.Error." + response;
                                break;
                            default:
                                error = "PropertyGroupDialog.Error.ErrorUpdatingPropertyGroup";
                                break;
                        }
                    }
                }

                // Shown before the loop repeats, so each failure is reported once per attempt.
                if (!error.IsNullOrEmpty()) TorviviaMessageBox.ShowError(error);
            }
            while (retry);

            if (updateGui)
            {
                // The stamp tree is rebuilt only for a caption change, but the group is shown
                // either way.
                if (captionChanged)
                    GroupControl.UpdateStampTree(propGroup.GroupId);

                GroupControl.ShowGroupWithFieldGroup(propGroup.GroupId, propGroup.Id);
            }

            return propGroup;
        }

		#endregion
	}
}
