/*
 * Gives every typed group collection an equality test. Two toolbox items match only when both are
 * the same subclass T and their Key values are equal.
 */
using System;
using GarleVia;
using ZALVITRO.TSCollections.Generic;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    internal abstract class GroupContentCollection<T> : GroupContentCollection
        where T : GroupContentCollection<T>
    {
        protected GroupContentCollection(Guid groupId, Guid baseId) :
            base(groupId, baseId)
        {
        }

        public override bool EqualsForToolbox(IToolboxItem other)
        {
            // A null item or an item of another subclass gives null here, so it never matches.
            var o = other as T;
            return o != null && o.Key == Key;
        }
    }
}
