/*
 * Pairs a LanbeVo DataViewType with a personal flag, so two views that share one layout can still
 * be told apart. Equality and hashing use both fields.
 */
using LanbeVo;

namespace Torvivia.WindowsClient
{
    public struct TorviviaContentDataViewType : System.IEquatable<TorviviaContentDataViewType>
    {
        private readonly DataViewType _dataViewType;
        /// <summary>
        /// This flag is false when the constructor is called without it, and also in a default
        /// value of the struct.
        /// </summary>
        private readonly bool _personal;

        public TorviviaContentDataViewType(
            DataViewType dataViewType,
            bool personal = false)
        {
            _dataViewType = dataViewType;
            _personal = personal;
        }

        /// <summary>
        /// The personal flag is lost here: PersonalDetails and DesignDetails both convert to
        /// DataViewType.Details.
        /// </summary>
        public static implicit operator DataViewType(TorviviaContentDataViewType dataViewType)
        {
            return dataViewType._dataViewType;
        }

        /// <summary>
        /// Only the layout is passed through DataViewTypes.LimitToLargestNonPreview. The personal
        /// flag is copied over unchanged.
        /// </summary>
        public static TorviviaContentDataViewType LimitToLargestNonPreview(TorviviaContentDataViewType viewType)
        {
            return new TorviviaContentDataViewType(DataViewTypes.LimitToLargestNonPreview(viewType._dataViewType),
                                                  viewType._personal);
        }

        public bool Equals(TorviviaContentDataViewType other)
        {
            return other._dataViewType == _dataViewType && other._personal == _personal;
        }

        public override bool Equals(object obj)
        {
            // Any object that is not this struct gives false. Null is one such case, since the
            // type test fails for it.
            return obj is TorviviaContentDataViewType && Equals((TorviviaContentDataViewType) obj);
        }

        public override int GetHashCode()
        {
            // Two values that are equal have the same flag and layout, so they get the same XOR
            // hash, as Equals requires.
            return _dataViewType.GetHashCode() ^ _personal.GetHashCode();
        }

        public static bool operator ==(TorviviaContentDataViewType lhs, TorviviaContentDataViewType rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(TorviviaContentDataViewType lhs, TorviviaContentDataViewType rhs)
        {
            return !lhs.Equals(rhs);
        }

        /// <summary>
        /// Only this preset sets the flag. It shares the Details layout with DesignDetails, yet the
        /// two compare unequal.
        /// </summary>
        public static TorviviaContentDataViewType PersonalDetails
            = new TorviviaContentDataViewType(DataViewType.Details, true);

        public static TorviviaContentDataViewType DesignDetails
            = new TorviviaContentDataViewType(DataViewType.Details);

        public static TorviviaContentDataViewType Icon
            = new TorviviaContentDataViewType(DataViewType.Icon);

        public static TorviviaContentDataViewType LargeIcon
            = new TorviviaContentDataViewType(DataViewType.LargeIcon);

        public static TorviviaContentDataViewType SmallPreview
            = new TorviviaContentDataViewType(DataViewType.SmallPreview);

        public static TorviviaContentDataViewType MediumPreview
            = new TorviviaContentDataViewType(DataViewType.MediumPreview);

        public static TorviviaContentDataViewType LargePreview
            = new TorviviaContentDataViewType(DataViewType.LargePreview);
    }
}
