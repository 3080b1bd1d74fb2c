/*
 * Forwards property-group, input-set, content-list, favorites, settings, column, aggregation,
 * template and user-device requests to ServiceClient, each through the shared CallServiceMethod
 * helper. That helper receives the client call, the method's name as a string, the argument, and a
 * factory that builds an error response. Five listing calls (checked-out contents, last edited,
 * newest, favorites and magnet infos) then collect the Id of every returned item and hand those
 * ids to Cache.ProvideNamesAndIcons before returning the response. Every other method returns
 * whatever CallServiceMethod yields, untouched. ServiceClient, Cache and CallServiceMethod are not
 * declared here but are reached unqualified, so they are members shared across the whole partial
 * class.
 */
using System;
using Torvivia.WindowsClient.TorviviaServiceReference;
using GarleVia;

namespace Torvivia.WindowsClient
{
    internal sealed partial class TorviviaService : ITorviviaService
    {
        /// <summary>
        /// The last argument is a factory that ignores its authenticationError parameter and
        /// returns a new response whose initializer sets only Result to an error code. Every
        /// wrapper below follows this shape with its own response type and error value. nameof
        /// keeps the name string passed to CallServiceMethod in step with the method if it is
        /// renamed.
        /// </summary>
        public GetPropertyGroupsResponse GetPropertyGroups(GetPropertyGroupsArg arg)
            => CallServiceMethod(
                a => ServiceClient.GetPropertyGroups(a), 
                nameof(GetPropertyGroups), 
                arg,
                authenticationError => new GetPropertyGroupsResponse { Result = GetPropertyGroupsResult.ErrorGettingPropertyGroups }
            );

        /// <summary>
        /// The lambda captures this, so ServiceClient is read when CallServiceMethod invokes the
        /// delegate, not when AddPropertyGroup is entered.
        /// </summary>
        public AddPropertyGroupResponse AddPropertyGroup(AddPropertyGroupArg arg)
            => CallServiceMethod(
                a => ServiceClient.AddPropertyGroup(a), 
                nameof(AddPropertyGroup), 
                arg,
                authenticationError => new AddPropertyGroupResponse { Result = AddPropertyGroupResult.ErrorAddingPropertyGroup }
            );

        /// <summary>
        /// Same wrapper shape as AddPropertyGroup; only the client method, the response type and
        /// the error code differ.
        /// </summary>
        public UpdatePropertyGroupResponse UpdatePropertyGroup(UpdatePropertyGroupArg arg)
            => CallServiceMethod(
                a => ServiceClient.UpdatePropertyGroup(a), 
                nameof(UpdatePropertyGroup), 
                arg,
                authenticationError => new UpdatePropertyGroupResponse { Result = UpdatePropertyGroupResult.ErrorUpdatingPropertyGroup }
            );

        /// <summary>
        /// Removal failure surfaces to the caller as ErrorRemovingPropertyGroup from the factory,
        /// not as an exception thrown from here.
        /// </summary>
        public RemovePropertyGroupResponse RemovePropertyGroup(RemovePropertyGroupArg arg)
            => CallServiceMethod(
                a => ServiceClient.RemovePropertyGroup(a), 
                nameof(RemovePropertyGroup), 
                arg,
                authenticationError => new RemovePropertyGroupResponse { Result = RemovePropertyGroupResult.ErrorRemovingPropertyGroup }
            );

        /// <summary>
        /// The argument is passed through as-is; any grouping of property definitions is decided by
        /// the service, not by this wrapper.
        /// </summary>
        public MovePropDefsToPropGroupResponse MovePropDefsToPropGroup(MovePropDefsToPropGroupArg arg)
            => CallServiceMethod(
                a => ServiceClient.MovePropDefsToPropGroup(a),
                nameof(MovePropDefsToPropGroup),
                arg,
                authenticationError => new MovePropDefsToPropGroupResponse { Result = MovePropDefsToPropGroupResult.ErrorMovingPropDefsToPropGroup }
            );

        /// <summary>
        /// The factory's initializer is split over several lines, but it still sets only Result.
        /// </summary>
        public UpdateInputSupportSettingsResponse UpdateInputSupportSettings(UpdateInputSupportSettingsArg arg)
            => CallServiceMethod(
                a => ServiceClient.UpdateInputSupportSettings(a), 
                nameof(UpdateInputSupportSettings),
                arg,
                authenticationError => new UpdateInputSupportSettingsResponse {
                    Result = UpdateInputSupportSettingsResult.ErrorUpdatingInputSupportSettings
                }
            );

        /// <summary>
        /// Input sets are returned without the Cache step that the content-listing calls below
        /// perform.
        /// </summary>
        public GetInputSetsResponse GetInputSets(GetInputSetsArg arg)
            => CallServiceMethod(
                a => ServiceClient.GetInputSets(a), 
                nameof(GetInputSets), 
                arg,
                authenticationError => new GetInputSetsResponse { Result = GetInputSetsResult.ErrorGettingInputSets } 
            );

        public GetCheckedOutContentsInfosResponse GetCheckedOutContentsInfos(GetCheckedOutContentsInfosArg arg)
        {
            // Unlike the expression-bodied wrappers, this one keeps the response in a local so it
            // can read the returned items before handing it back.
            GetCheckedOutContentsInfosResponse response = CallServiceMethod(
                a => ServiceClient.GetCheckedOutContentsInfos(a),
                nameof(GetCheckedOutContentsInfos),
                arg,
                authenticationError => new GetCheckedOutContentsInfosResponse {
                    Result = GetCheckedOutContentsInfosResult.ErrorGettingCheckedOutContentsInfos
                }
                );

            // Array.ConvertAll throws ArgumentNullException on a null array, so the guard skips
            // the Cache step when no list came back. An empty array still reaches
            // ProvideNamesAndIcons as an empty id array. For example, infos with Ids 4, 9 and 9
            // produce the array {4, 9, 9}, and the duplicate is passed through unchanged.
            if (response.ContentsInfos != null)
                Cache.ProvideNamesAndIcons(
                    Array.ConvertAll(response.ContentsInfos, ci => ci.Id)
                );

            // The id extraction only reads the response, so the caller receives exactly what
            // CallServiceMethod returned.
            return response;
        }

        public GetLastEditedContentsResponse GetLastEditedContents(GetLastEditedContentsArg arg)
        {
            GetLastEditedContentsResponse response = CallServiceMethod(
                a => ServiceClient.GetLastEditedContents(a), 
                nameof(GetLastEditedContents), 
                arg,
                authenticationError => new GetLastEditedContentsResponse { Result = GetLastEditedContentsResult.ErrorGettingLastEditedContents }
            );

            // This response type names its list ContentInfos rather than ContentsInfos, but the
            // guard and the id mapping are the same.
            if (response.ContentInfos != null)
                Cache.ProvideNamesAndIcons(
                    Array.ConvertAll(response.ContentInfos, ci => ci.Id)
                );

            return response;
        }

        public GetNewestContentsResponse GetNewestContents(GetNewestContentsArg arg)
        {
            GetNewestContentsResponse response = CallServiceMethod(
                a => ServiceClient.GetNewestContents(a), 
                nameof(GetNewestContents), 
                arg,
                authenticationError => new GetNewestContentsResponse { Result = GetNewestContentsResult.ErrorGettingNewestContents }
            );

            // Same null guard and id mapping as GetLastEditedContents.
            if (response.ContentInfos != null)
                Cache.ProvideNamesAndIcons(
                    Array.ConvertAll(response.ContentInfos, ci => ci.Id)
                );

            return response;
        }

        public GetFavoritesResponse GetFavorites(GetFavoritesArg arg)
        {
            GetFavoritesResponse response = CallServiceMethod(
                a => ServiceClient.GetFavorites(a), 
                nameof(GetFavorites), 
                arg,
                authenticationError => new GetFavoritesResponse { Result = GetFavoritesResult.ErrorGettingFavorites }
            );

            // Favorite entries carry their own Id, which is mapped the same way as the content
            // infos above.
            if (response.Favorites != null)
                Cache.ProvideNamesAndIcons(
                    Array.ConvertAll(response.Favorites, fav => fav.Id)
                );

            return response;
        }

        /// <summary>
        /// Setting favorites does not touch Cache; only the Get calls feed it ids.
        /// </summary>
        public SetFavoritesResponse SetFavorites(SetFavoritesArg arg)
            => CallServiceMethod(
                a => ServiceClient.SetFavorites(a), 
                nameof(SetFavorites), 
                arg,
                authenticationError => new SetFavoritesResponse { Result = SetFavoritesResult.ErrorSettingFavorites }
            );

        public GetMagnetInfosResponse GetMagnetInfos(GetMagnetInfosArg arg)
        {
            GetMagnetInfosResponse response = CallServiceMethod(
                a => ServiceClient.GetMagnetInfos(a), 
                nameof(GetMagnetInfos), 
                arg,
                authenticationError => new GetMagnetInfosResponse { Result = GetMagnetInfosResult.ErrorGettingMagnetInfos }
            );

            // Magnet infos go through the same null guard, so a response without a list never
            // reaches ConvertAll.
            if (response.MagnetInfos != null)
                Cache.ProvideNamesAndIcons(
                    Array.ConvertAll(response.MagnetInfos, ci => ci.Id)
                );

            return response;
        }

        /// <summary>
        /// Settings are returned directly, with no Cache step.
        /// </summary>
        public GetSettingsResponse GetSettings(GetSettingsArg arg) 
            => CallServiceMethod(
                a => ServiceClient.GetSettings(a), 
                nameof(GetSettings), 
                arg,
                authenticationError => new GetSettingsResponse { Result = GetSettingsResult.ErrorGettingSettings }
            );

        /// <summary>
        /// Group columns are fetched without post-processing; the error path yields
        /// ErrorGettingGroupColumns.
        /// </summary>
        public GetGroupColumnsResponse GetGroupColumns(GetGroupColumnsArg arg)
            => CallServiceMethod(
                a => ServiceClient.GetGroupColumns(a), 
                nameof(GetGroupColumns), 
                arg,
                authenticationError => new GetGroupColumnsResponse { Result = GetGroupColumnsResult.ErrorGettingGroupColumns }
            );

        /// <summary>
        /// DeleteBranchColumns and SetBranchColumns each map a failure to their own error code, so
        /// a caller can tell which of the two operations failed.
        /// </summary>
        public DeleteBranchColumnsResponse DeleteBranchColumns(DeleteBranchColumnsArg arg)
            => CallServiceMethod(
                a => ServiceClient.DeleteBranchColumns(a), 
                nameof(DeleteBranchColumns), 
                arg,
                authenticationError => new DeleteBranchColumnsResponse { Result = DeleteBranchColumnsResult.ErrorDeletingBranchColumns }
            );

        public SetBranchColumnsResponse SetBranchColumns(SetBranchColumnsArg arg) 
            => CallServiceMethod(
                a => ServiceClient.SetBranchColumns(a), 
                nameof(SetBranchColumns),
                arg,
                authenticationError => new SetBranchColumnsResponse { Result = SetBranchColumnsResult.ErrorSettingBranchColumns }
            );

        /// <summary>
        /// The three aggregation calls differ only in client method, types and error code; none of
        /// them passes ids to Cache.
        /// </summary>
        public GetGroupContentAggregationsResponse GetGroupContentAggregations(GetGroupContentAggregationsArg arg)
            => CallServiceMethod(
                a => ServiceClient.GetGroupContentAggregations(a), 
                nameof(GetGroupContentAggregations), 
                arg,
                authenticationError => new GetGroupContentAggregationsResponse { Result = GetGroupContentAggregationsResult.ErrorGettingGroupContentAggregations } 
            );

        public GetMagnetContentAggregationsResponse GetMagnetContentAggregations(GetMagnetContentAggregationsArg arg)
            => CallServiceMethod(
                a => ServiceClient.GetMagnetContentAggregations(a), 
                nameof(GetMagnetContentAggregations), 
                arg, 
                authenticationError => new GetMagnetContentAggregationsResponse { Result = GetMagnetContentAggregationsResult.ErrorGettingMagnetContentAggregations }
            );

        public GetSearchResultsAggregationsResponse GetSearchResultsAggregations(GetSearchResultsAggregationsArg arg)
            => CallServiceMethod(
                a => ServiceClient.GetSearchResultsAggregations(a), 
                nameof(GetSearchResultsAggregations), 
                arg,
                authenticationError => new GetSearchResultsAggregationsResponse { Result = GetSearchResultsAggregationsResult.ErrorGettingSearchResultsAggregations }
            );

        /// <summary>
        /// Like the other wrappers, a failure is reported through the Result code rather than an
        /// exception from this method.
        /// </summary>
        public SetPlaceholderBehaviorResponse SetPlaceholderBehavior(SetPlaceholderBehaviorArg arg)
            => CallServiceMethod(
                a => ServiceClient.SetPlaceholderBehavior(a),
                nameof(SetPlaceholderBehavior),
                arg,
                authenticationError => new SetPlaceholderBehaviorResponse {
                    Result = SetPlaceholderBehaviorResult.ErrorSettingPlaceholderBehavior
                }
            );

        /// <summary>
        /// The lambda line's extra leading space is formatting only; the call is the same wrapper
        /// shape.
        /// </summary>
        public GetTemplateTextResponse GetTemplateText(GetTemplateTextArg arg)
            => CallServiceMethod(
                a => ServiceClient.GetTemplateText(a), 
                nameof(GetTemplateText), 
                arg, 
                 authenticationError => new GetTemplateTextResponse { Result = GetTemplateTextResult.ErrorGettingTemplateText }
            );

        /// <summary>
        /// Device registration and deregistration use the same wrapper, and neither reads the
        /// response after CallServiceMethod returns.
        /// </summary>
        public RegisterUserDeviceResponse RegisterUserDevice(RegisterUserDeviceArg arg)
            => CallServiceMethod(
                a => ServiceClient.RegisterUserDevice(a),
                nameof(RegisterUserDevice),
                arg,
                authenticationError => new RegisterUserDeviceResponse {
                    Result = RegisterUserDeviceResult.ErrorRegisteringUserDevice
                }
            );

        public DeregisterUserDeviceResponse DeregisterUserDevice(DeregisterUserDeviceArg arg)
            => CallServiceMethod(
                a => ServiceClient.DeregisterUserDevice(a),
                nameof(DeregisterUserDevice),
                arg,
                authenticationError => new DeregisterUserDeviceResponse {
                    Result = DeregisterUserDeviceResult.ErrorDeregisteringUserDevice
                }
            );
    }
}
