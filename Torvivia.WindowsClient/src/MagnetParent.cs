/*
 * Resolves a group and a magnet's ancestors into one linked chain of IMagnetParent nodes, with the
 * deepest magnet at its end. Get takes the ancestry from the local GroupControl lookup for as long
 * as it can, then finishes it with one server call, and links the levels top down through the
 * private constructor. Nodes come from one KeyedObjectSingletonManager keyed by Guid. A node
 * without a parent stands for the group, and every other node stands for a magnet.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Torvivia.WindowsClient.TorviviaServiceReference;

using ZALVITRO.TSCollections.Generic;
using ZALVITRO.Utilities;

using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Magnet parent.
    /// </summary>
    [PublicAPI]
    internal sealed class MagnetParent : KeyedObject<Guid>, IMagnetParent
    {
        #region Static methods

        [NotNull]
        internal static IMagnetParent Get(Guid groupId, Guid parentId)
        {
            // Получение группы.
            MagnetParent ret = KeyedObjectSingletonManager<MagnetParent, Guid>.Get(groupId, grpId => new MagnetParent(grpId));

            // Получение родительских элементов, которые являются магнитами.
            if (parentId.IsNotEmpty())
            {
                //Create a list of IMagnetParent starting with the oldest parent reaching to the latest.
                var parentMagnetList = new List<IMagnetParent>();

                // Climbs from parentId; each local hit supplies the next ancestor id, so the list
                // fills nearest parent first.
                do
                {
                    TorviviaMagnet magnet = GroupControl.GetMagnetById(groupId, parentId, true);
                    if (magnet != null)
                    {
                        parentMagnetList.Add(magnet);
                        parentId = magnet.ParentMagnetId;
                    }
                    else
                    {
                        // The first id not found locally is sent to the server, which returns it
                        // with its parents; this ends the loop, and a failed result throws a
                        // logged exception.
                        var res = ServiceClient.TorviviaServiceClient.GetMagnetWithParents(new GetMagnetWithParentsArg
                                                                                         {
                                                                                             MagnetId = parentId
                                                                                         });

                        if (res.Result != GetMagnetWithParentsResult.Successfully)
                            throw new ClientExceptions.TorviviaClientException("Error getting parent magnets",
                                                                             log: true);

                        parentMagnetList.AddRange(res.Magnets);
                        parentId = Guid.Empty;
                    }
                }
                while (parentId.IsNotEmpty());

                // Reversing puts the top ancestor first. Example: M2 under M1 gives [M2, M1],
                // reversed to [M1, M2], so the fold returns M2 over M1 over the group.
                parentMagnetList.Reverse();

                foreach (IMagnetParent magnetParent in parentMagnetList)
                {
                    // A per-iteration copy keeps the factory bound to the level above, not to the
                    // ret variable that is being reassigned.
                    var parent = ret;
                    ret = KeyedObjectSingletonManager<MagnetParent, Guid>.Get(magnetParent.Id, x => new MagnetParent(x, parent));
                }
            }

            return ret;
        }

        #endregion

        private MagnetParent(Guid groupId)
            : base(groupId)
        {}

        private MagnetParent(Guid id, [NotNull] IMagnetParent parent)
            : base(id)
        {
            _parent = parent;
        }


        #region IMagnetParent Implementation

        private readonly IMagnetParent _parent;

        /// <summary>
        /// The parentless group node reports an empty Id; magnets report their own key.
        /// </summary>
        Guid IMagnetParent.Id
            => _parent == null ? Guid.Empty : Key;

        Guid IMagnetParent.GroupId
            => _parent == null ? Key : _parent.GroupId;

        bool IMagnetParent.IsMagnet
            => _parent != null;

        /// <summary>
        /// Empty for a magnet directly under the group, because the group node is not a magnet.
        /// </summary>
        Guid IMagnetParent.ParentMagnetId
            => _parent == null || !_parent.IsMagnet ? Guid.Empty : _parent.Id;

        ContentState IMagnetParent.State
        {
            get
            {
                // Magnets read the magnet state cache and the group node reads its group; both
                // default to InPreparation when nothing is found.
                if (_parent != null)
                    return Cache.MagnetState.Get(Key, ContentState.InPreparation);

                var group = Groups.Instance.TryGetGroup(Key);
                return group == null ? ContentState.InPreparation
                                     : group.State;
            }
        }

        IMagnetParent IMagnetParent.GetParent()
            => _parent;

        #endregion
    }
}
