namespace Torvivia.WindowsClient.TorviviaServiceReference
{
    /// <summary>
    /// Contains the document ID and version.
    /// </summary>
    /// <remarks>
    /// http://stackoverflow.com/questions/5769082/can-i-make-a-struct-equatable
    /// </remarks>
    public struct VersionId : System.IEquatable<VersionId>, System.IEquatable<System.Guid>
    {
        /// <summary>
        /// The document ID.
        /// </summary>
        private readonly System.Guid _id;
        /// <summary>
        /// The document version.
        /// </summary>
        private readonly int _version;

        /// <summary>
        /// Initializes a new instance of the <see cref="Torvivia.WindowsClient.TorviviaServiceReference.VersionId"/> struct.
        /// </summary>
        /// <param name="id">The document ID.</param>
        /// <param name="version">The document version.</param>
        public VersionId(System.Guid id, int version)
        {
            // Neither part is checked, so any version value, including zero or negative, is stored
            // as given.
            _id = id;
            _version = version;
        }

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns>
        /// The string representation of this instance.
        /// </returns>
        public override string ToString()
        {
            // Guid.ToString() uses the hyphenated 36-character form, then a dot and the decimal
            // version, so version 7 ends in ".7" and version -3 in ".-3".
            return _id.ToString() + '.' + _version;
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        /// true if <paramref name="obj">obj</paramref> is an instance of <see cref="Torvivia.WindowsClient.TorviviaServiceReference.VersionId"/> 
        /// and equals the value of this instance; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A boxed Guid returns false here even when Equals(Guid) would match it. Only another
            // VersionId can compare equal through object.
            return obj is VersionId && Equals((VersionId)obj);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // Instances equal under Equals(VersionId) get equal hashes, because both parts feed
            // the hash. Instances that only share an ID usually hash differently.
            return _id.GetHashCode() ^ _version;
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to the specified <see cref="Torvivia.WindowsClient.TorviviaServiceReference.VersionId"/> value.
        /// </summary>
        /// <param name="other">An <see cref="Torvivia.WindowsClient.TorviviaServiceReference.VersionId"/> value to compare to this instance.</param>
        /// <returns>true if <paramref name="other"/> has the same value as this instance; otherwise, false.</returns>
        public bool Equals(VersionId other)
        {
            return _id == other._id && _version == other._version;
        }

        /// <summary>
        /// Returns a value indicating whether the ID of this instance is equal to the specified <see cref="System.Guid"/> value.
        /// </summary>
        /// <param name="id">A <see cref="System.Guid"/> value to compare to the ID of this instance.</param>
        /// <returns>true if <paramref name="id"/> has the same value as the ID of this instance; otherwise, false.</returns>
        public bool Equals(System.Guid id)
        {
            // Only the ID is compared, so this matches any version of the document. A Guid
            // compared the other way round, through Guid.Equals(object), never equals a VersionId.
            return _id == id;
        }

        /// <summary>
        /// Gets the version number of this instance.
        /// </summary>
        /// <value>
        /// The document version number.
        /// </value>
        public int Version
        {
            get
            {
                return _version;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the instance is equal to another instance.
        /// </summary>
        /// <param name="lhs">Left-hand instance.</param>
        /// <param name="rhs">Right-hand instance.</param>
        /// <returns><value>true</value> if the instances are equal.</returns>
        public static bool operator ==(VersionId lhs, VersionId rhs)
        {
            // Both operators compare ID and version together.
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Returns a value indicating whether the instance is not equal to another instance.
        /// </summary>
        /// <param name="lhs">Left-hand instance.</param>
        /// <param name="rhs">Right-hand instance.</param>
        /// <returns><value>true</value> if the instances are not equal.</returns>
        public static bool operator !=(VersionId lhs, VersionId rhs)
        {
            return !lhs.Equals(rhs);
        }

        /// <summary>
        /// Retrieves the ID component of a specified instance.
        /// </summary>
        /// <param name="vid">The instance to be converted.</param>
        /// <returns><paramref name="vid">vid</paramref>'s internal value.</returns>
        public static implicit operator System.Guid(VersionId vid)
        {
            // This drops the version. Because of it, comparing a VersionId with a Guid via ==
            // resolves to Guid equality and matches on ID alone.
            return vid._id;
        }
    }
}
