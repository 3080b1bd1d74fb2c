/*
 * Wraps operations of the generated service proxy in one uniform shape. Each public method calls
 * CallServiceMethod with four things: a lambda that forwards the argument to the matching
 * ServiceClient operation, its own name, the argument itself, and a factory that builds a response
 * holding only an error Result value. Only GetAuthenticatedUser copies the value passed to its
 * factory into the response it builds; every other factory ignores that value. Adding an operation
 * means repeating the same four-argument call with the new proxy method, its name, its argument
 * type and its operation-specific error value.
 */
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Implements the functions that send queries to the server.
    /// </summary>
    internal sealed partial class TorviviaService : ITorviviaService
    {
        /// <inheritdoc />
        public GetTasksCountsResponse GetTasksCounts(GetTasksCountsArg arg)
        {
            // The lambda reads ServiceClient only when it runs, so CallServiceMethod uses whatever
            // client that member holds at the moment it invokes the delegate, not the one present
            // when this method was entered.
            return CallServiceMethod
            (
                a => ServiceClient.GetTasksCounts(a),
                nameof(GetTasksCounts),
                arg,
                (authenticationError) =>
                {
                    // Only Result is set, to ErrorGettingTasksCounts; every other member of the
                    // response keeps its default value, so a caller must check Result before
                    // trusting anything else in the response.
                    return new GetTasksCountsResponse
                    {
                        Result = GetTasksCountsResult.ErrorGettingTasksCounts
                    };
                }
            );
        }

        /// <inheritdoc />
        public GetGroupResponse GetGroup(GetGroupArg arg)
        {
            // nameof(GetGroup) is evaluated at compile time to "GetGroup", so the name handed to
            // CallServiceMethod follows this method if it is ever renamed.
            return CallServiceMethod
            (
                a => ServiceClient.GetGroup(a),
                nameof(GetGroup),
                arg,
                (authenticationError) =>
                {
                    // The authenticationError parameter is not used here, so whatever value
                    // CallServiceMethod passes in is dropped and the caller sees only
                    // ErrorGettingGroup.
                    return new GetGroupResponse
                    {
                        Result = GetGroupResult.ErrorGettingGroup
                    };
                }
            );
        }

        /// <inheritdoc />
        public GetContactResponse GetContact(GetContactArg arg)
        {
            // The argument travels twice: once as the third parameter and once through the
            // lambda's own parameter a. The proxy receives whatever CallServiceMethod passes to
            // the delegate, not the captured arg directly.
            return CallServiceMethod
            (
                a => ServiceClient.GetContact(a),
                nameof(GetContact),
                arg,
                (authenticationError) =>
                {
                    // Builds a fresh response on each call with Result set to ErrorGettingContact
                    // and all other members left at their defaults.
                    return new GetContactResponse
                    {
                        Result = GetContactResult.ErrorGettingContact
                    };
                }
            );
        }

        /// <inheritdoc />
        public SetLanguageResponse SetLanguage(SetLanguageArg arg)
        {
            // SetLanguage changes server state, yet it goes through the same wrapper and fallback
            // shape as the read-only calls, with no extra handling in this method.
            return CallServiceMethod
                        (
                a => ServiceClient.SetLanguage(a),
                nameof(SetLanguage),
                arg,
                (authenticationError) =>
                {
                    // The fallback reports ErrorSettingLanguage and carries no other detail about
                    // the attempted change.
                    return new SetLanguageResponse
                    {
                        Result = SetLanguageResult.ErrorSettingLanguage
                    };
                }
            );
        }

        /// <inheritdoc />
        public GetSearchQueriesResponse GetSearchQueries(GetSearchQueriesArg arg)
        {
            // Forwards to the proxy's GetSearchQueries. The call shape is identical to the others,
            // so any retry or logging behaviour comes entirely from CallServiceMethod.
            return CallServiceMethod
                        (
                a => ServiceClient.GetSearchQueries(a),
                nameof(GetSearchQueries),
                arg,
                (authenticationError) =>
                {
                    // The error value here is ErrorGettingSearchQueries; the factory ignores its
                    // parameter like all but one factory in this class.
                    return new GetSearchQueriesResponse
                    {
                        Result = GetSearchQueriesResult.ErrorGettingSearchQueries
                    };
                }
            );
        }

        /// <inheritdoc />
        public GetConditionsWithResultResponse GetConditionsWithResult(GetConditionsWithResultArg arg)
        {
            // Forwards to the proxy's GetConditionsWithResult, passing its own name for
            // CallServiceMethod to use.
            return CallServiceMethod
            (
                a => ServiceClient.GetConditionsWithResult(a),
                nameof(GetConditionsWithResult),
                arg,
                (authenticationError) =>
                {
                    // Sets Result to ErrorGettingConditionsWithResult; all other members keep
                    // their defaults.
                    return new GetConditionsWithResultResponse
                    {
                        Result = GetConditionsWithResultResult.ErrorGettingConditionsWithResult
                    };
                }
            );
        }

        /// <inheritdoc />
        public ExtractContentResponse ExtractContent(ExtractContentArg arg)
        {
            // ExtractContent follows the same pattern; the method does no validation of arg before
            // handing it on.
            return CallServiceMethod
            (
                a => ServiceClient.ExtractContent(a),
                nameof(ExtractContent),
                arg,
                (authenticationError) =>
                {
                    // The fallback's Result is ErrorExtractingContent, and the authentication
                    // value passed in is discarded.
                    return new ExtractContentResponse
                    {
                        Result = ExtractContentResult.ErrorExtractingContent
                    };
                }
            );
        }

        /// <inheritdoc />
        public GetTextPropertyValuesResponse GetTextPropertyValues(GetTextPropertyValuesArg arg)
        {
            // Forwards to the proxy's GetTextPropertyValues through the shared wrapper.
            return CallServiceMethod
                        (
                a => ServiceClient.GetTextPropertyValues(a),
                nameof(GetTextPropertyValues),
                arg,
                (authenticationError) =>
                {
                    // The failure response carries only ErrorGettingTextPropertyValues.
                    return new GetTextPropertyValuesResponse
                    {
                        Result = GetTextPropertyValuesResult.ErrorGettingTextPropertyValues
                    };
                }
            );
        }

        /// <inheritdoc />
        public GetMagnetContentCountResponse GetMagnetContentCount(GetMagnetContentCountArg arg)
        {
            // Forwards to the proxy's GetMagnetContentCount; nameof keeps the reported name tied
            // to this method.
            return CallServiceMethod
            (
                a => ServiceClient.GetMagnetContentCount(a),
                nameof(GetMagnetContentCount),
                arg,
                (authenticationError) =>
                {
                    // Any count member of this response stays at its default when the fallback is
                    // built, so Result, set to ErrorGettingMagnetContentCount, is the value to
                    // test.
                    return new GetMagnetContentCountResponse
                    {
                        Result = GetMagnetContentCountResult.ErrorGettingMagnetContentCount
                    };
                }
            );
        }

        /// <inheritdoc />
        public GetSearchResultContentIdsResponse GetSearchResultContentIds(GetSearchResultContentIdsArg arg)
        {
            // Forwards to the proxy's GetSearchResultContentIds through CallServiceMethod.
            return CallServiceMethod
            (
                a => ServiceClient.GetSearchResultContentIds(a),
                nameof(GetSearchResultContentIds),
                arg,
                (authenticationError) =>
                {
                    // Returns ErrorGettingSearchResultContentIds with every other member left at
                    // its default.
                    return new GetSearchResultContentIdsResponse
                    {
                        Result = GetSearchResultContentIdsResult.ErrorGettingSearchResultContentIds
                    };
                }
            );
        }

        /// <inheritdoc />
        public GetPasswordPolicyResponse GetPasswordPolicy(GetPasswordPolicyArg arg)
        {
            // Forwards to the proxy's GetPasswordPolicy using the same four-argument pattern.
            return CallServiceMethod
            (
                a => ServiceClient.GetPasswordPolicy(a),
                nameof(GetPasswordPolicy),
                arg,
                (authenticationError) =>
                {
                    // The fallback sets only ErrorGettingPasswordPolicy.
                    return new GetPasswordPolicyResponse
                    {
                        Result = GetPasswordPolicyResult.ErrorGettingPasswordPolicy
                    };
                }
            );
        }

        /// <inheritdoc />
        public IsPasswordChangeNecessaryResponse IsPasswordChangeNecessary(IsPasswordChangeNecessaryArg arg)
        {
            // Forwards to the proxy's IsPasswordChangeNecessary through the shared wrapper.
            return CallServiceMethod
                        (
                a => ServiceClient.IsPasswordChangeNecessary(a),
                nameof(IsPasswordChangeNecessary),
                arg,
                (authenticationError) =>
                {
                    // This fallback uses the value ErrorGettingInfo rather than a name built from
                    // the operation, so code matching on error values must look for that exact
                    // member.
                    return new IsPasswordChangeNecessaryResponse
                    {
                        Result = IsPasswordChangeNecessaryResult.ErrorGettingInfo
                    };
                }
            );
        }

        /// <inheritdoc />
        public CopyGroupResponse CopyGroup(CopyGroupArg arg)
        {
            // CopyGroup asks the server to duplicate a group, and it goes through the same wrapper
            // as the read calls.
            return CallServiceMethod
            (
                a => ServiceClient.CopyGroup(a),
                nameof(CopyGroup),
                arg,
                (authenticationError) =>
                {
                    // The failure response is marked ErrorCopyingGroup and carries no other data.
                    return new CopyGroupResponse
                    {
                        Result = CopyGroupResult.ErrorCopyingGroup
                    };
                }
            );
        }

        /// <inheritdoc />
        public GetServerStateResponse GetServerState(GetServerStateArg arg)
        {
            // Forwards to the proxy's GetServerState.
            return CallServiceMethod
            (
                a => ServiceClient.GetServerState(a),
                nameof(GetServerState),
                arg,
                (authenticationError) =>
                {
                    // Sets Result to ErrorGettingServerState and ignores the authentication value.
                    return new GetServerStateResponse
                    {
                        Result = GetServerStateResult.ErrorGettingServerState
                    };
                }
            );
        }

        /// <inheritdoc />
        public GetPropertyDefinitionReferencesResponse GetPropertyDefinitionReferences(GetPropertyDefinitionReferencesArg arg)
        {
            // Forwards to the proxy's GetPropertyDefinitionReferences through CallServiceMethod.
            return CallServiceMethod
                        (
                a => ServiceClient.GetPropertyDefinitionReferences(a),
                nameof(GetPropertyDefinitionReferences),
                arg,
                (authenticationError) =>
                {
                    // Only Result is set, to ErrorGettingPropertyDefinitionReferences.
                    return new GetPropertyDefinitionReferencesResponse
                    {
                        Result = GetPropertyDefinitionReferencesResult.ErrorGettingPropertyDefinitionReferences
                    };
                }
            );
        }

        /// <inheritdoc />
        public RemovePropertyDefinitionResponse RemovePropertyDefinition(RemovePropertyDefinitionArg arg)
        {
            // RemovePropertyDefinition is forwarded as-is; this method adds no confirmation or
            // reference check before the removal request.
            return CallServiceMethod
                        (
                a => ServiceClient.RemovePropertyDefinition(a),
                nameof(RemovePropertyDefinition),
                arg,
                (authenticationError) =>
                {
                    // The failure response is marked ErrorRemovingPropertyDefinition.
                    return new RemovePropertyDefinitionResponse
                    {
                        Result = RemovePropertyDefinitionResult.ErrorRemovingPropertyDefinition
                    };
                }
            );
        }

        /// <inheritdoc />
        public GetStampReferencesResponse GetStampReferences(GetStampReferencesArg arg)
        {
            // Forwards to the proxy's GetStampReferences.
            return CallServiceMethod
            (
                a => ServiceClient.GetStampReferences(a),
                nameof(GetStampReferences),
                arg,
                (authenticationError) =>
                {
                    // Returns ErrorGettingStampReferences with all other members at their
                    // defaults.
                    return new GetStampReferencesResponse
                    {
                        Result = GetStampReferencesResult.ErrorGettingStampReferences
                    };
                }
            );
        }

        /// <inheritdoc />
        public SetAllowDuplicatedContentResponse SetAllowDuplicatedContent(SetAllowDuplicatedContentArg arg)
        {
            // Forwards the setting change to the proxy's SetAllowDuplicatedContent through the
            // shared wrapper.
            return CallServiceMethod
                        (
                a => ServiceClient.SetAllowDuplicatedContent(a),
                nameof(SetAllowDuplicatedContent),
                arg,
                (authenticationError) =>
                {
                    // The fallback reports ErrorSettingAllowDuplicatedContent.
                    return new SetAllowDuplicatedContentResponse
                    {
                        Result = SetAllowDuplicatedContentResult.ErrorSettingAllowDuplicatedContent
                    };
                }
            );
        }


        /// <inheritdoc />
        public MergeContentsResponse MergeContents(MergeContentsArg arg)
        {
            // Forwards to the proxy's MergeContents.
            return CallServiceMethod
            (
                a => ServiceClient.MergeContents(a),
                nameof(MergeContents),
                arg,
                (authenticationError) =>
                {
                    // The error value here is ErrorMergingContent, in the singular, which differs
                    // from the plural operation name.
                    return new MergeContentsResponse
                    {
                        Result = MergeContentsResult.ErrorMergingContent
                    };
                }
            );
        }

        /// <inheritdoc />
        public CopyMagnetResponse CopyMagnet(CopyMagnetArg arg)
        {
            // Forwards to the proxy's CopyMagnet using the same pattern.
            return CallServiceMethod
            (
                a => ServiceClient.CopyMagnet(a),
                nameof(CopyMagnet),
                arg,
                (authenticationError) =>
                {
                    // Sets Result to ErrorCopyingMagnet only.
                    return new CopyMagnetResponse
                    {
                        Result = CopyMagnetResult.ErrorCopyingMagnet
                    };
                }
            );
        }

        /// <inheritdoc />
        public RemoveContentsWithMissingFileResponse RemoveContentsWithMissingFile(RemoveContentsWithMissingFileArg arg)
        {
            // Forwards to the proxy's RemoveContentsWithMissingFile; no filtering of arg happens
            // on this side.
            return CallServiceMethod
            (
                a => ServiceClient.RemoveContentsWithMissingFile(a),
                nameof(RemoveContentsWithMissingFile),
                arg,
                (authenticationError) =>
                {
                    // The failure response is marked ErrorRemovingContentsWithMissingFile.
                    return new RemoveContentsWithMissingFileResponse
                    {
                        Result = RemoveContentsWithMissingFileResult.ErrorRemovingContentsWithMissingFile
                    };
                }
            );
        }

        /// <inheritdoc />
        public UpdateTemplateTypeResponse UpdateTemplateType(UpdateTemplateTypeArg arg)
        {
            // Forwards to the proxy's UpdateTemplateType.
            return CallServiceMethod
            (
                a => ServiceClient.UpdateTemplateType(a),
                nameof(UpdateTemplateType),
                arg,
                (authenticationError) =>
                {
                    // Returns ErrorUpdatingTemplateType and drops the authentication value.
                    return new UpdateTemplateTypeResponse
                    {
                        Result = UpdateTemplateTypeResult.ErrorUpdatingTemplateType
                    };
                }
            );
        }

        /// <inheritdoc />
        public GetContentTemplatesResponse GetContentTemplates(GetContentTemplatesArg arg)
        {
            // Forwards to the proxy's GetContentTemplates through CallServiceMethod.
            return CallServiceMethod
            (
                a => ServiceClient.GetContentTemplates(a),
                nameof(GetContentTemplates),
                arg,
                (authenticationError) =>
                {
                    // Only Result is set, to ErrorGettingContentTemplates.
                    return new GetContentTemplatesResponse
                    {
                        Result = GetContentTemplatesResult.ErrorGettingContentTemplates
                    };
                }
            );
        }

        /// <inheritdoc />
        public CreateContentWithTemplateResponse CreateContentWithTemplate(CreateContentWithTemplateArg arg)
        {
            // Forwards to the proxy's CreateContentWithTemplate.
            return CallServiceMethod
            (
                a => ServiceClient.CreateContentWithTemplate(a),
                nameof(CreateContentWithTemplate),
                arg,
                (authenticationError) =>
                {
                    // The failure response is marked ErrorCreatingContentWithTemplate.
                    return new CreateContentWithTemplateResponse
                    {
                        Result = CreateContentWithTemplateResult.ErrorCreatingContentWithTemplate
                    };
                }
            );
        }

        /// <inheritdoc />
        public SetImageRotationResponse SetImageRotation(SetImageRotationArg arg)
        {
            // Forwards to the proxy's SetImageRotation through the shared wrapper.
            return CallServiceMethod
            (
                a => ServiceClient.SetImageRotation(a),
                nameof(SetImageRotation),
                arg,
                (authenticationError) =>
                {
                    // Sets Result to ErrorSettingImageRotation and nothing else.
                    return new SetImageRotationResponse
                    {
                        Result = SetImageRotationResult.ErrorSettingImageRotation
                    };
                }
            );
        }
        /// <inheritdoc />
        public GetAuthenticatedUserResponse GetAuthenticatedUser(GetAuthenticatedUserArg arg)
        {
            // This is the only factory in the class that copies the incoming authenticationError
            // into the response, next to Result ErrorGettingUser, so callers of
            // GetAuthenticatedUser can read both values. The expression-bodied lambda behaves the
            // same as the block-bodied ones above.
            return CallServiceMethod
            (
                a => ServiceClient.GetAuthenticatedUser(a),
                nameof(GetAuthenticatedUser),
                arg,
                (authenticationError) => new GetAuthenticatedUserResponse
                {
                    AuthenticationError = authenticationError,
                    Result = GetAuthenticatedUserResult.ErrorGettingUser
                }
            );
        }

        /// <inheritdoc />
        public CreateNewGroupResponse CreateNewGroup(CreateNewGroupArg arg)
        {
            // Also an expression lambda, but like every factory except GetAuthenticatedUser's it
            // discards authenticationError and sets only Result to ErrorCreatingGroup.
            return CallServiceMethod
            (
                a => ServiceClient.CreateNewGroup(a),
                nameof(CreateNewGroup),
                arg,
                (authenticationError) => new CreateNewGroupResponse
                {
                    Result = CreateNewGroupResult.ErrorCreatingGroup
                }
            );
        }
    }
}
