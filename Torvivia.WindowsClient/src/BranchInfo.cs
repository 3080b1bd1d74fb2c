/*
 * Describes which branch's content is requested and with which filters, and serves as a dictionary
 * key, for example for BranchAggregations instances. Each of the five constructors sets every
 * field. Where no parameter supplies a value, they default VisibilityStatus to Normal, Affinity to
 * Any and both flags to false. Equality compares all seven fields, with the click-finder id arrays
 * compared through CollectionExtensions.ListEquals.
 */
using System;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Class to hold parameter of group content / magnet content method.
    /// </summary>
    public struct BranchInfo : IEquatable<BranchInfo>
    {
        internal readonly BranchId BranchId;
        internal readonly NodeArea NodeArea;
        internal readonly VisibilityStatus VisibilityStatus;
        /// <summary>
        /// Used as IgnoreMagnetAffinity for group aggregations and as AffinityType for magnet
        /// aggregations.
        /// </summary>
        internal readonly MagnetAffinity Affinity;
        internal readonly bool IgnoreDynContWithDynChildAffinity;
        internal readonly bool SearchResult;
        /// <summary>
        /// Set only by the click-finder constructor; it stays null in every other case.
        /// </summary>
        private readonly Guid[] _clickFinderBranchIds;

        #region Constructors

        /// <summary>
        /// The parameter named ignoreMagnetAffinity is stored in Affinity.
        /// </summary>
        internal BranchInfo(BranchId branchId, NodeArea nodeArea, VisibilityStatus visibilityStatus, MagnetAffinity ignoreMagnetAffinity)
        {
            BranchId = branchId;
            NodeArea = nodeArea;
            VisibilityStatus = visibilityStatus;
            Affinity = ignoreMagnetAffinity;
            IgnoreDynContWithDynChildAffinity = false;
            SearchResult = false;
            _clickFinderBranchIds = null;
        }

        internal BranchInfo(BranchId branchId, NodeArea nodeArea, MagnetAffinity affinityType, bool ignoreDynContWithDynChildAffinity)
        {
            BranchId = branchId;
            NodeArea = nodeArea;
            VisibilityStatus = VisibilityStatus.Normal;
            Affinity = affinityType;
            IgnoreDynContWithDynChildAffinity = ignoreDynContWithDynChildAffinity;
            SearchResult = false;
            _clickFinderBranchIds = null;
        }

        internal BranchInfo(BranchId branchId, NodeArea nodeArea)
        {
            BranchId = branchId;
            NodeArea = nodeArea;
            VisibilityStatus = VisibilityStatus.Normal;
            Affinity = MagnetAffinity.Any;
            IgnoreDynContWithDynChildAffinity = false;
            SearchResult = false;
            _clickFinderBranchIds = null;
        }

        /// <summary>
        /// Fixes NodeArea to ClickFinder and keeps the given id array as part of the equality key.
        /// </summary>
        internal BranchInfo(BranchId branchId, [NotNull] Guid[] clickFinderBranchIds)
        {
            BranchId = branchId;
            NodeArea = NodeArea.ClickFinder;
            VisibilityStatus = VisibilityStatus.Normal;
            Affinity = MagnetAffinity.Any;
            IgnoreDynContWithDynChildAffinity = false;
            SearchResult = false;
            _clickFinderBranchIds = clickFinderBranchIds;
        }

        /// <summary>
        /// The only constructor that sets SearchResult, with NodeArea fixed to Content.
        /// </summary>
        internal BranchInfo(BranchId branchId)
        {
            BranchId = branchId;
            NodeArea = NodeArea.Content;
            VisibilityStatus = VisibilityStatus.Normal;
            Affinity = MagnetAffinity.Any;
            IgnoreDynContWithDynChildAffinity = false;
            SearchResult = true;
            _clickFinderBranchIds = null;
        }

        #endregion

        #region V implementation

        public bool Equals(BranchInfo other)
        {
            return other.BranchId.Equals(BranchId)
                   && other.NodeArea == NodeArea
                   && other.VisibilityStatus == VisibilityStatus
                   && other.Affinity == Affinity
                   && other.IgnoreDynContWithDynChildAffinity == IgnoreDynContWithDynChildAffinity
                   && other.SearchResult == SearchResult
                   && CollectionExtensions.ListEquals(other._clickFinderBranchIds, _clickFinderBranchIds);
        }

        #endregion
    }
}
