using System;
using System.Linq;
using System.Runtime.Serialization;

namespace GarleVia
{
    /// <summary>
    /// Names a branch of the content tree: a group, a magnet in it, or a click finder path given
    /// by its field ids. Column settings are stored per branch.
    /// </summary>
    [DataContract]
    public struct BranchId
    {
        [DataMember(IsRequired = true)]
        public readonly Guid GroupId;
        [DataMember(IsRequired = true)]
        public readonly Guid MagnetId;
        [DataMember(EmitDefaultValue = false)]
        public readonly Guid[] PropDefIds;

        public BranchId(Guid groupId, Guid magnetId = default(Guid), Guid[] propDefIds = null)
        {
            GroupId = groupId;
            MagnetId = magnetId;
            PropDefIds = propDefIds;
        }

        public bool IsClickFinderBranchId
        {
            get { return PropDefIds != null; }
        }

        public bool IsEmpty
        {
            get { return GroupId == Guid.Empty && MagnetId == Guid.Empty && PropDefIds == null; }
        }

        /// <summary>
        /// Field ids are compared in order, since they name a path.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is BranchId && this == (BranchId)obj;
        }

        public override int GetHashCode()
        {
            return GroupId.GetHashCode() ^ MagnetId.GetHashCode() ^ (PropDefIds == null ? 0 : PropDefIds.Length);
        }

        public static bool operator ==(BranchId left, BranchId right)
        {
            return left.GroupId == right.GroupId && left.MagnetId == right.MagnetId &&
                   (left.PropDefIds == null ? right.PropDefIds == null : right.PropDefIds != null && left.PropDefIds.SequenceEqual(right.PropDefIds));
        }

        public static bool operator !=(BranchId left, BranchId right)
        {
            return !(left == right);
        }
    }
}
