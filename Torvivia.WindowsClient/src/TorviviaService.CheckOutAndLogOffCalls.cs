using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Proxy class to hide the difference between ActivateRequest and Activate authentication methods.
	/// </summary>
    internal sealed partial class TorviviaService : ITorviviaService
    {
		/// <summary>
		/// Creates a new search query.
		/// </summary>
		/// <param name="arg">Search query description.</param>
		/// <returns>Reponse containing new search query id.</returns>
		public CreateNewSearchQueryResponse CreateNewSearchQuery(CreateNewSearchQueryArg arg)
		{
			// Every call in this class follows the same shape: a delegate forwarding the argument
			// to ServiceClient, the operation name, the argument, and a fallback factory that
			// builds an error response. The operation name string matches the method name, so keep
			// the two in step when renaming.
			return CallServiceMethod<CreateNewSearchQueryResponse, CreateNewSearchQueryArg>(delegate (CreateNewSearchQueryArg a)
			{
				return this.ServiceClient.CreateNewSearchQuery(a);
			}, "CreateNewSearchQuery", arg, delegate(bool authenticationError)
			{
				// The authenticationError flag is not read here or in any other fallback in this
				// class. An authentication failure and any other failure produce the same error
				// result.
				return new CreateNewSearchQueryResponse
				{
					Result = CreateNewSearchQueryResult.ErrorCreatingNewSearchQuery
				};
			});
		}

		/// <summary>
		/// Deletes the specified search query.
		/// </summary>
		/// <param name="arg">Search query id to be deleted.</param>
		/// <returns>Response describing the result of the search query delete operation.</returns>
        public DeleteSearchQueryResponse DeleteSearchQuery(DeleteSearchQueryArg arg)
        {
            // The fallback reports only a result code. No ids are carried back, so a failed delete
            // gives no detail about which query was affected.
            return CallServiceMethod<DeleteSearchQueryResponse, DeleteSearchQueryArg>(delegate (DeleteSearchQueryArg a)
            {
                return this.ServiceClient.DeleteSearchQuery(a);
            }, "DeleteSearchQuery", arg, delegate (bool authenticationError)
            {
                return new DeleteSearchQueryResponse
                {
                    Result = DeleteSearchQueryResult.ErrorDeletingSearchQuery
                };
            });
        }

        /// <summary>
        /// Reads the specified system message by instructing the server to edit the timeLastViewed for this user.
        /// </summary>
        /// <param name="arg">Identifier for the message to be read.</param>
        /// <returns>Response describing result of read system message operation.</returns>
        public ReadSystemMessageResponse ReadSystemMessage(ReadSystemMessageArg arg)
        {
            // A failed read leaves the server's last viewed time untouched as far as this client
            // can tell. Only the ErrorReadingSystemMessage result comes back.
            return CallServiceMethod<ReadSystemMessageResponse, ReadSystemMessageArg>(delegate (ReadSystemMessageArg a)
            {
                return this.ServiceClient.ReadSystemMessage(a);
            }, "ReadSystemMessage", arg, delegate (bool authenticationError)
            {
                return new ReadSystemMessageResponse
                {
                    Result = ReadSystemMessageResult.ErrorReadingSystemMessage
                };
            });
        }

		/// <summary>
		/// Gets all information regarding contacts connected to the user's profile.
		/// </summary>
		/// <returns>Response containing all information regarding contacts connected to the user's profile.</returns>
		public GetContactsResponse GetContacts(GetContactsArg arg)
		{
			// The fallback response carries no contact data, only the error result, so callers
			// must check Result before reading contact fields.
			return CallServiceMethod<GetContactsResponse, GetContactsArg>(delegate (GetContactsArg a)
			{
				return this.ServiceClient.GetContacts(a);
			}, "GetContacts", arg, delegate (bool authenticationError)
			{
				return new GetContactsResponse
				{
					Result = GetContactsResult.ErrorGettingContacts
				};
			});
		}

		/// <summary>
		/// Gets the user settings of a user.
		/// </summary>
		/// <param name="arg">Arguments used to determine which user is wanted.</param>
		/// <returns>Response containing the user settings of a user.</returns>
		public GetUserSettingsResponse GetUserSettings(GetUserSettingsArg arg)
		{
			// The fallback response holds no settings, so callers must not treat a failed response
			// as empty or default settings.
			return CallServiceMethod<GetUserSettingsResponse, GetUserSettingsArg>(delegate (GetUserSettingsArg a)
			{
				return this.ServiceClient.GetUserSettings(a);
			}, "GetUserSettings", arg, delegate (bool authenticationError)
			{
				return new GetUserSettingsResponse
				{
					Result = GetUserSettingsResult.ErrorGettingUserSettings
				};
			});
		}

		/// <summary>
		/// Sets user settings for a user.
		/// </summary>
		/// <param name="arg">Updated user settings.</param>
		/// <returns>Response describing the result of the user settings update.</returns>
		public SetUserSettingsResponse SetUserSettings(SetUserSettingsArg arg)
		{
			// A failed update returns only the error result. The settings passed in arg are not
			// echoed back.
			return CallServiceMethod<SetUserSettingsResponse, SetUserSettingsArg>(delegate (SetUserSettingsArg a)
			{
				return this.ServiceClient.SetUserSettings(a);
			}, "SetUserSettings", arg, delegate (bool authenticationError)
			{
				return new SetUserSettingsResponse
				{
					Result = SetUserSettingsResult.ErrorSettingUserSettings
				};
			});
		}

		/// <summary>
		/// Gets the PDF conversions of a document.
		/// </summary>
		/// <param name="arg">Parameters to specify what document you want PDF conversions for.</param>
		/// <returns>Response containing the document's PDF conversions.</returns>
		public GetPDFConversionsResponse GetPDFConversions(GetPDFConversionsArg arg)
		{
			// The fallback returns the error result with no conversions, so an empty list and a
			// failed call must be told apart through Result.
			return CallServiceMethod<GetPDFConversionsResponse, GetPDFConversionsArg>(delegate (GetPDFConversionsArg a)
			{
				return this.ServiceClient.GetPDFConversions(a);
			}, "GetPDFConversions", arg, delegate (bool authenticationError)
			{
				return new GetPDFConversionsResponse
				{
					Result = GetPDFConversionsResult.ErrorGettingPDFConversions
				};
			});
		}


        /// <summary>
        /// Gets the PDF conversion of the specified document.
        /// </summary>
        /// <param name="arg">Arguments specifying which document is wanted.</param>
        /// <returns>Response containing the wanted document PDF conversion.</returns>
        public GetPDFConversionResponse GetPDFConversion(GetPDFConversionArg arg)
        {
            // The singular conversion call has its own fallback result distinct from
            // GetPDFConversions. Keep the two separate when changing either.
            return CallServiceMethod<GetPDFConversionResponse, GetPDFConversionArg>(delegate (GetPDFConversionArg a)
            {
                return this.ServiceClient.GetPDFConversion(a);
            }, "GetPDFConversion", arg, delegate (bool authenticationError)
            {
                return new GetPDFConversionResponse
                {
                    Result = GetPDFConversionResult.ErrorGettingPDFConversion
                };
            });
        }

        /// <summary>
        /// Checks out the contents in the specified node.
        /// </summary>
        /// <param name="arg">Nodes to check out.</param>
        /// <returns>Response describing check out results.</returns>
        public CheckOutContentsResponse CheckOutContents(CheckOutContentsArg arg)
        {
            // The failure fallback reports every requested id as not checked out, so callers can
            // treat the whole request as failed without inspecting the server state. The view
            // refresh below runs for any result other than ErrorCheckingOutContents, which
            // includes partial outcomes, not just full success.
            var response = CallServiceMethod<CheckOutContentsResponse, CheckOutContentsArg>(delegate (CheckOutContentsArg a)
            {
                return this.ServiceClient.CheckOutContents(a);
            }, "CheckOutContents", arg, delegate (bool authenticationError)
            {
                // Reads arg.ContentIds when the fallback is built, so arg must not be null when
                // this path is taken.
                return new CheckOutContentsResponse
                {
                    Result = CheckOutContentsResult.ErrorCheckingOutContents,
                    NotCheckedOutContentIds = arg.ContentIds
                };
            });

			//if the check out operation succeeded
			if (response.Result != CheckOutContentsResult.ErrorCheckingOutContents)
			{
				//refresh the current view
				PersonalDesktop.AllContents.Refresh();
			}

			// The response goes back unchanged whether or not the refresh ran, so callers still
			// see the per-content ids the server or fallback reported.
			return response;
        }

		/// <summary>
		/// Applies new versions for the specified content.
		/// </summary>
		/// <param name="arg">Content ids representing the contents to apply new versions for.</param>
		/// <returns>Response describing the results of the apply new versions operation.</returns>
		public ApplyNewVersionsResponse ApplyNewVersions(ApplyNewVersionsArg arg)
        {
            return CallServiceMethod<ApplyNewVersionsResponse, ApplyNewVersionsArg>(delegate (ApplyNewVersionsArg a)
            {
                return this.ServiceClient.ApplyNewVersions(a);
            }, "ApplyNewVersions", arg, delegate (bool authenticationError)
            {
                // On failure all requested content ids are listed as not applied. A caller that
                // retries the NotAppliedContentIds therefore retries the full set rather than
                // losing any.
                return new ApplyNewVersionsResponse
                {
                    Result = ApplyNewVersionsResult.ErrorApplyingNewVersions,
                    NotAppliedContentIds = arg.ContentIds
                };
            });
        }

        /// <summary>
        /// Gets all checked out contents by the user.
        /// </summary>
        /// <param name="arg">Arguments specifying who's checked out contents are wanted.</param>
        /// <returns>Response containing all contents checked out by the user.</returns>
        public GetCheckedOutContentsResponse GetCheckedOutContents(GetCheckedOutContentsArg arg)
        {
            // The fallback carries no content list, only the error result.
            return CallServiceMethod<GetCheckedOutContentsResponse, GetCheckedOutContentsArg>(delegate (GetCheckedOutContentsArg a)
            {
                return this.ServiceClient.GetCheckedOutContents(a);
            }, "GetCheckedOutContents", arg, delegate (bool authenticationError)
            {
                return new GetCheckedOutContentsResponse
                {
                    Result = GetCheckedOutContentsResult.ErrorGettingCheckedOutContents
                };
            });
        }

        /// <summary>
        /// Reverts checkout of the specified contents.
        /// </summary>
        /// <param name="arg">Contents to be reverted check out from.</param>
        /// <returns>Response describing the results of the revert check out.</returns>
        public RevertCheckOutResponse RevertCheckOut(RevertCheckOutArg arg)
        {
            return CallServiceMethod<RevertCheckOutResponse, RevertCheckOutArg>(delegate (RevertCheckOutArg a)
            {
                return this.ServiceClient.RevertCheckOut(a);
            }, "RevertCheckOut", arg, delegate (bool authenticationError)
            {
                // As with check out and apply, a failed revert marks every requested id as not
                // reverted, so no content is assumed to be back in its pre-checkout state.
                return new RevertCheckOutResponse
                {
                    Result = RevertCheckOutResult.ErrorRevertingCheckOut,
                    NotRevertedContentIds = arg.ContentIds
                };
            });
        }

        /// <summary>
        /// Forces a different instance to log off.
        /// </summary>
        /// <param name="arg">Arguments specifying the instance to force log off on.</param>
        /// <returns>Response describing the result of creating a log off other than this instance request.</returns>
        public LogOffOtherInstanceResponse LogOffOtherInstance(LogOffOtherInstanceArg arg)
        {
            // A failure here means the log off request for the other instance was not created. The
            // result name reflects that the call only files a request.
            return CallServiceMethod<LogOffOtherInstanceResponse, LogOffOtherInstanceArg>(delegate (LogOffOtherInstanceArg a)
            {
                return this.ServiceClient.LogOffOtherInstance(a);
            }, "LogOffOtherInstance", arg, delegate (bool authenticationError)
            {
                return new LogOffOtherInstanceResponse
                {
                    Result = LogOffOtherInstanceResult.ErrorCreatingLogOffRequest
                };
            });
        }

        /// <summary>
        /// Logs off the service and closes th session.
        /// </summary>
        /// <param name="arg">Arguments specifying the instance to log off.</param>
        /// <returns>Response describing the result of the log off operation.</returns>
        public LogOffResponse LogOff(LogOffArg arg)
        {
            // The fallback still returns a response object rather than throwing, so shutdown code
            // that calls this can go on after a failure.
            return CallServiceMethod<LogOffResponse, LogOffArg>(delegate (LogOffArg a)
            {
                return this.ServiceClient.LogOff(a);
            }, "LogOff", arg, delegate (bool authenticationError)
            {
                return new LogOffResponse
                {
                    Result = LogOffResult.ErrorLoggingOff
                };
            });
        }
		
        /// <summary>
        /// Checks if an other instance has put in a log off request.
        /// </summary>
        /// <param name="arg">Arguments specifying the other instance id.</param>
        /// <returns>Response describing the result of the check, and if there is an active log off request.</returns>
        public HasLogOffRequestResponse HasLogOffRequest(HasLogOffRequestArg arg)
        {
            // On failure the response holds only the error result, so whether a log off request
            // exists is unknown, not false.
            return CallServiceMethod<HasLogOffRequestResponse, HasLogOffRequestArg>(delegate (HasLogOffRequestArg a)
            {
                return this.ServiceClient.HasLogOffRequest(a);
            }, "HasLogOffRequest", arg, delegate (bool authenticationError)
            {
                return new HasLogOffRequestResponse
                {
                    Result = HasLogOffRequestResult.ErrorCheckingLogOffRequest
                };
            });
        }

        /// <summary>
        /// Sets the synchronization state for the specified documents.
        /// </summary>
        /// <param name="arg">Documents to update synchronization state of.</param>
        /// <returns>Response describing the result of the set documents synchronization state.</returns>
        public SetDocumentsSyncStateResponse SetDocumentsSyncState(SetDocumentsSyncStateArg arg)
        {
            // A failed call returns no per-document detail. The fallback does not list which
            // documents kept their old state.
            return CallServiceMethod<SetDocumentsSyncStateResponse, SetDocumentsSyncStateArg>(delegate (SetDocumentsSyncStateArg a)
            {
                return this.ServiceClient.SetDocumentsSyncState(a);
            }, "SetDocumentsSyncState", arg, delegate (bool authenticationError)
            {
                return new SetDocumentsSyncStateResponse
                {
                    Result = SetDocumentsSyncStateResult.ErrorSettingDocumentsSyncState
                };
            });
        }

		/// <summary>
		/// Gets the logon status of a user.
		/// </summary>
		/// <param name="arg">Arguments specifying which user's logon status to retrieve.</param>
		/// <returns>Logon status of the specified user.</returns>
		public GetLogonStatusResponse GetLogonStatus(GetLogonStatusArg arg)
		{
			// The fallback gives the error result without a status, so it must not be read as the
			// user being logged off.
			return CallServiceMethod<GetLogonStatusResponse, GetLogonStatusArg>(delegate (GetLogonStatusArg a)
			{
				return this.ServiceClient.GetLogonStatus(a);
			}, "GetLogonStatus", arg, delegate (bool authenticationError)
			{
				return new GetLogonStatusResponse
				{
					Result = GetLogonStatusResult.ErrorGettingLogonStatus
				};
			});
		}

		/// <summary>
		/// Updates the user email settings for the specified user.
		/// </summary>
		/// <param name="arg">Updated user email settings.</param>
		/// <returns>Response describing the result of the email settings update operation.</returns>
		public UpdateUserEmailSettingsResponse UpdateUserEmailSettings(UpdateUserEmailSettingsArg arg)
		{
			// The result member is spelled ErrorUpdatingUserMailSettings, not ...EmailSettings.
			// Use that exact name when matching on it.
			return CallServiceMethod<UpdateUserEmailSettingsResponse, UpdateUserEmailSettingsArg>(delegate (UpdateUserEmailSettingsArg a)
			{
				return this.ServiceClient.UpdateUserEmailSettings(a);
			}, "UpdateUserEmailSettings", arg, delegate (bool authenticationError)
			{
				return new UpdateUserEmailSettingsResponse
				{
					Result = UpdateUserEmailSettingsResult.ErrorUpdatingUserMailSettings
				};
			});
		}

        /// <summary>
        /// Gets the text extraction through the same call pattern as the other methods. A failure
        /// returns ErrorGettingTextExtraction with no text.
        /// </summary>
        public GetTextExtractionResponse GetTextExtraction(GetTextExtractionArg arg)
        {
            return CallServiceMethod<GetTextExtractionResponse, GetTextExtractionArg>(delegate (GetTextExtractionArg a)
            {
                return this.ServiceClient.GetTextExtraction(a);
            }, "GetTextExtraction", arg, delegate (bool authenticationError)
            {
                return new GetTextExtractionResponse
                {
                    Result = GetTextExtractionResult.ErrorGettingTextExtraction
                };
            });
        }

		/// <summary>
		/// Gets the saved list of actions available for stamps in Torvivia for Windows.
		/// </summary>
		/// <param name="arg">Unused arguments for stamp action retrieval.</param>
		/// <returns>Response containing the saved list of actions available for stamps in Torvivia for Windows.</returns>
		public GetStampActionsResponse GetStampActions(GetStampActionsArg arg)
		{
			// The argument is passed through as is, even though it carries nothing used for the
			// lookup.
			return CallServiceMethod<GetStampActionsResponse, GetStampActionsArg>(delegate (GetStampActionsArg a)
			{
				return this.ServiceClient.GetStampActions(a);
			}, "GetStampActions", arg, delegate (bool authenticationError)
			{
				return new GetStampActionsResponse
				{
					Result = GetStampActionsResult.ErrorGettingStampActions
				};
			});
		}

		/// <summary>
		/// Deletes the specified stamp action.
		/// </summary>
		/// <param name="arg">Id of the stamp action that should be deleted.</param>
		/// <returns>Response describing the result of the stamp action deletion.</returns>
		public DeleteStampActionResponse DeleteStampAction(DeleteStampActionArg arg)
		{
			// A failed delete returns only the error result.
			return CallServiceMethod<DeleteStampActionResponse, DeleteStampActionArg>(delegate (DeleteStampActionArg a)
			{
				return this.ServiceClient.DeleteStampAction(a);
			}, "DeleteStampAction", arg, delegate (bool authenticationError)
			{
				return new DeleteStampActionResponse
				{
					Result = DeleteStampActionResult.ErrorDeletingStampAction
				};
			});
		}

		/// <summary>
		/// Gets a selection value node.
		/// </summary>
		/// <param name="arg">Arguments specifying the selection value node to get.</param>
		/// <returns>Response containing the wanted selection value node.</returns>
		public GetSelectionValueNodeResponse GetSelectionValueNode(GetSelectionValueNodeArg arg)
		{
			// The fallback holds no node, only the error result.
			return CallServiceMethod<GetSelectionValueNodeResponse, GetSelectionValueNodeArg>(delegate (GetSelectionValueNodeArg a)
			{
				return this.ServiceClient.GetSelectionValueNode(a);
			}, "GetSelectionValueNode", arg, delegate (bool authenticationError)
			{
				return new GetSelectionValueNodeResponse
				{
					Result = GetSelectionValueNodeResult.ErrorGettingSelectionValueNode
				};
			});
		}

		/// <summary>
		/// Saves the field import definitions.
		/// </summary>
		/// <param name="arg">Updated field import definitions.</param>
		/// <returns>Response describing the result of the save operation.</returns>
		public SaveFieldImportDefinitionsResponse SaveFieldImportDefinitions(SaveFieldImportDefinitionsArg arg)
		{
			// The fallback returns only the error result, so the definitions sent in arg are not
			// confirmed as saved.
			return CallServiceMethod<SaveFieldImportDefinitionsResponse, SaveFieldImportDefinitionsArg>(delegate (SaveFieldImportDefinitionsArg a)
			{
				return this.ServiceClient.SaveFieldImportDefinitions(a);
			}, "SaveFieldImportDefinitions", arg, delegate (bool authenticationError)
			{
				return new SaveFieldImportDefinitionsResponse
				{
					Result = SaveFieldImportDefinitionsResult.ErrorSavingFieldImportDefinitions
				};
			});
		}

		/// <summary>
		/// Updates the specified selection property.
		/// </summary>
		/// <param name="arg">Updated selection property data.</param>
		/// <returns>Response describing the result of the selection property update operation.</returns>
		public UpdateSelectionPropertyResponse UpdateSelectionProperty(UpdateSelectionPropertyArg arg)
		{
			// A failed update returns only the error result.
			return CallServiceMethod<UpdateSelectionPropertyResponse, UpdateSelectionPropertyArg>(delegate (UpdateSelectionPropertyArg a)
			{
				return this.ServiceClient.UpdateSelectionProperty(a);
			}, "UpdateSelectionProperty", arg, delegate (bool authenticationError)
			{
				return new UpdateSelectionPropertyResponse
				{
					Result = UpdateSelectionPropertyResult.ErrorUpdatingSelectionProperty
				};
			});
		}
		/// <summary>
		/// Updates the specified content properties.
		/// </summary>
		/// <param name="arg">Updated content property data.</param>
		/// <returns>Response describing the result of the content properties update operation.</returns>
		public UpdateContentPropertiesResponse UpdateContentProperties(UpdateContentPropertiesArg arg)
		{
			// This fallback, like the one below, uses explicit constructor parentheses. That has
			// the same effect as the other initialisers in this class.
			return CallServiceMethod<UpdateContentPropertiesResponse, UpdateContentPropertiesArg>(delegate (UpdateContentPropertiesArg a)
			{
				return this.ServiceClient.UpdateContentProperties(a);
			}, "UpdateContentProperties", arg, delegate (bool authenticationError)
			{
				return new UpdateContentPropertiesResponse()
				{
					Result = UpdateContentPropertiesResult.ErrorUpdatingContentProperties
				};
			});
		}

        /// <summary>
        /// Gets the specified magnet with its tags.
        /// </summary>
        /// <param name="arg">Arguments specifying the magnet wanted.</param>
        /// <returns>Response containing the specified magnet with its tags.</returns>
        public GetMagnetWithParentsResponse GetMagnetWithParents(GetMagnetWithParentsArg arg)
        {
            // The fallback holds no magnet or parents, only the error result.
            return CallServiceMethod<GetMagnetWithParentsResponse, GetMagnetWithParentsArg>(delegate (GetMagnetWithParentsArg a)
            {
                return this.ServiceClient.GetMagnetWithParents(a);
            }, "GetMagnetWithParents", arg, delegate (bool authenticationError)
            {
                return new GetMagnetWithParentsResponse()
                {
                    Result = GetMagnetWithParentsResult.ErrorGettingMagnetWithParents
                };
            });
        }
    }
}
