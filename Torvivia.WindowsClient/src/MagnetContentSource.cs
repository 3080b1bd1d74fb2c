/*
 * Steps through a magnet's contents for a group one item per call, asking the service for the next
 * item while skipping ids already seen. The skip list starts with the id given to the constructor.
 * Each successful call appends the returned id, so repeated GetNext calls move forward. Only
 * editable contents that have a preview are requested, with dynamic affinity and the given sort
 * field and direction.
 */
using System;
using System.Collections.Generic;
using Torvivia.WindowsClient.TorviviaServiceReference;
using GarleVia;
using ZALVITRO.Utilities;
using Shared = GarleVia;

namespace Torvivia.WindowsClient
{
    public sealed class MagnetContentSource : IContentSource
    {
        private readonly Guid _groupId;
        private readonly Guid _magnetId;
        private readonly Guid _sortFieldId;
        private readonly bool _descending;
        private readonly List<Guid> _skippedContentIds = new List<Guid>();

        public MagnetContentSource(Guid groupId, Guid magnetId, Guid skippedContentId, Guid sortFieldId, bool descending)
        {
            _groupId = groupId;
            _magnetId = magnetId;
            _skippedContentIds.Add(skippedContentId);
            _sortFieldId = sortFieldId;
            _descending = descending;
        }

        public string Caption
        {
            get
            {
                return Cache.Names.Get(_magnetId.ToMagnetId(), null);
            }
        }

        public GetNextContentResponse GetNext(bool reset = false)
        {
            if (reset) {
                // Removes every entry except the last one. For example, a list of [a, b, c]
                // becomes [c].
                _skippedContentIds.RemoveRange(0, _skippedContentIds.Count - 1);
            }

            var response = ServiceClient.TorviviaServiceClient.GetNextMagnetContent(
                new GetNextMagnetContentArg {
                    AffinityType = MagnetAffinity.Dynamic,
                    CheckedOutStateFilter = (Shared.CheckedOutStateFilter)3,
                    Descending = _descending,
                    GroupId = _groupId,
                    MagnetId = _magnetId,
                    MustBeEditable = true,
                    MustHavePreview = true,
                    SkipContentIds = _skippedContentIds.ToArray(),
                    SortFieldId = _sortFieldId
                });

            switch (response.Result)
            {
                case GetNextMagnetContentResult.Successfully:
                    // A successful response without content adds nothing to the skip list.
                    if (response.Content != null) {
                        _skippedContentIds.Add(response.Content.Id);
                    }
                    return new GetNextContentResponse(GetNextContentResult.Successfully, response.Content);
                case GetNextMagnetContentResult.InvalidArgument:
                    return new GetNextContentResponse(GetNextContentResult.InvalidArgument, null);
                case GetNextMagnetContentResult.ErrorGettingNextMagnetContent:
                    return new GetNextContentResponse(GetNextContentResult.ErrorGettingNextContent, null);
                // Any result value not mapped above throws rather than being passed on.
                default:
                    throw new NotSupportedValueException<GetNextMagnetContentResult>(response.Result);
            }
        }
    }
}
