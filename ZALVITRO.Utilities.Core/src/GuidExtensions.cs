/*
 * Extension methods for Guid: byte-wise XOR of two identifiers, tests and substitutions for
 * Guid.Empty, and shorthand formatting with the standard format letters. Both public XOR overloads
 * end in the private array overload, which works on the array from the id's own ToByteArray call,
 * so no input Guid is altered. The nullable string overloads map null to an empty string and
 * otherwise defer to the non-nullable ones.
 */
using System;
using System.Linq;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
    public static class GuidExtensions
    {
        [Pure, PublicAPI]
        public static Guid CombineXor(this Guid id, Guid otherId)
        {
            // Both arrays come from ToByteArray, so both hold exactly 16 bytes and no length check
            // is needed.
            return CombineXor(id.ToByteArray(), otherId.ToByteArray());
        }

        [Pure, PublicAPI]
        public static Guid CombineXor(this Guid id, [NotNull]byte[] otherIdAsByteArray)
        {
            if (otherIdAsByteArray == null)
                throw new ArgumentNullException("otherIdAsByteArray");

            var idAsByteArray = id.ToByteArray();
            // Shorter arrays are rejected because the loop reads the other array at every index of
            // the id's array; bytes beyond the first 16 of a longer array are ignored.
            if (otherIdAsByteArray.Length < idAsByteArray.Length)
                throw new ArgumentException("Length of otherIdAsByteArray is too short.", "otherIdAsByteArray");

            return CombineXor(idAsByteArray, otherIdAsByteArray);
        }

        /// <summary>
        /// XORs in place into idAsByteArray from the last index down to 0. The operation is
        /// reversible: a.CombineXor(b).CombineXor(b) gives a, and a.CombineXor(a) gives Guid.Empty.
        /// </summary>
        static Guid CombineXor(byte[] idAsByteArray, byte[] otherIdAsByteArray)
        {
            var index = idAsByteArray.Length;
            while (--index >= 0)
                idAsByteArray[index] ^= otherIdAsByteArray[index];

            return new Guid(idAsByteArray);
        }

        [PublicAPI, Pure, NotNull]
        public static string ToString(this Guid id, bool emptyToEmptyString, string format = null, IFormatProvider provider = null)
        {
            // Returns an empty string only when the flag is true and the id is Guid.Empty; a null
            // format gives Guid's default D form.
            return emptyToEmptyString == false || id != Guid.Empty ? id.ToString(format, provider) : string.Empty;
        }

        [PublicAPI, Pure]
        public static Guid EmptyToDefault(this Guid id, Guid defaultId)
        {
            return id != Guid.Empty ? id : defaultId;
        }
        
        [Pure]
        [PublicAPI]
        public static bool IsEmpty(this Guid id)
        {
            return id == Guid.Empty;
        }
        
        [Pure]
        [PublicAPI]
        public static bool IsNotEmpty(this Guid id)
        {
            return id != Guid.Empty;
        }

        [PublicAPI, Pure]
        public static bool HasNonEmptyValueExcept(this Guid value, params Guid[] exceptedValues)
        {
            // A null or empty exceptedValues excludes nothing, so the result reduces to
            // IsNotEmpty.
            return value.IsNotEmpty() 
                && (exceptedValues == null || !exceptedValues.Contains(value));
        }

        #region To String

        [Pure, PublicAPI]
        public static string ToStringB(this Guid value)
        {
            return value.ToString("B");
        }

        [PublicAPI, Pure]
        public static string ToStringD(this Guid value)
        {
            return value.ToString("D");
        }

        [Pure, PublicAPI]
        public static string ToStringN(this Guid value)
        {
            return value.ToString("N");
        }

        [Pure, PublicAPI]
        public static string ToStringP(this Guid value)
        {
            return value.ToString("P");
        }

        [Pure, PublicAPI]
        public static string ToStringX(this Guid value)
        {
            return value.ToString("X");
        }

        [PublicAPI, Pure]
        public static string ToStringB(this Guid? value)
        {
            // Null maps to an empty string, never to null.
            return value == null ? string.Empty : value.Value.ToStringB();
        }

        [PublicAPI, Pure]
        public static string ToStringD(this Guid? value)
        {
            return value == null ? string.Empty : value.Value.ToStringD();
        }

        [PublicAPI, Pure]
        public static string ToStringN(this Guid? value)
        {
            return value == null ? string.Empty : value.Value.ToStringN();
        }

        [PublicAPI, Pure]
        public static string ToStringP(this Guid? value)
        {
            return value == null ? string.Empty : value.Value.ToStringP();
        }
        
        [PublicAPI, Pure]
        public static string ToStringX(this Guid? value)
        {
            return value == null ? string.Empty : value.Value.ToStringX();
        }

        #endregion
    }
}
