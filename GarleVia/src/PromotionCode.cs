/*
 * Holds a code paired with a byte size and converts between text lists such as "A,5; B,2" and
 * arrays of these pairs. ParseList reads each entry through TryParse, keeps one entry per code and
 * returns them sorted by size. The static ToString writes the same format back.
 */
namespace GarleVia
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Runtime.Serialization;

	using ZALVITRO.Utilities;

	[DataContract]
	[SuppressMessage("Microsoft.Design", "CA1036:OverrideMethodsOnComparableTypes", Justification = "Rerason: Also defined IEquable and operators. How the FxCop anaylizer works is strange.")]
	public struct PromotionCode : IEquatable<PromotionCode>
	{
		[DataMember(IsRequired = true)]
		public string Code;

		[DataMember(IsRequired = true)]
		public byte Size;

		/// <summary>
		/// Orders by Size first, then by Code, ordinal and ignoring case. ParseList relies on this
		/// order for its binary search.
		/// </summary>
		private static readonly IComparer<PromotionCode> SizeComparer = new ComparisonComparer<PromotionCode>(delegate(PromotionCode x, PromotionCode y)
		{
			return (x.Size != y.Size) ? x.Size.CompareTo(y.Size) : string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
		});

		private PromotionCode(string code, byte size)
		{
			this.Code = code;
			this.Size = size;
		}

		public override string ToString()
		{
			return string.Concat(this.Code, ',', this.Size.ToString(CultureInfo.InvariantCulture));
		}

		public override int GetHashCode()
		{
			return this.Size.GetHashCode() ^ BaseExtensions.HashCode(this.Code);
		}

		public override bool Equals(object obj)
		{
			return obj is PromotionCode && this.Equals((PromotionCode)obj);
		}

		public bool Equals(PromotionCode other)
		{
			return other.Code == this.Code && other.Size == this.Size;
		}

		/// <summary>
		/// Accepts one "code,size" entry. Anything else yields false and a default value, so
		/// ParseList drops malformed entries silently.
		/// </summary>
		private static bool TryParse(string value, out PromotionCode promotionCode)
		{
			promotionCode = default(PromotionCode);
			if (value != null)
			{
				value = value.Trim();
				string[] array = value.Split(',');
				if (array.Length == 2)
				{
					byte result;
					// NumberStyles.None permits neither sign nor whitespace, so the part is
					// trimmed first. Values above 255 fail.
					if (byte.TryParse(array[1].Trim().TrimStart('0'), NumberStyles.None, CultureInfo.InvariantCulture, out result))
					{
						string text = array[0].Trim();
						if (text.Length > 0 && text.IndexOf(';') < 0)
						{
							promotionCode = new PromotionCode(text, result);
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns null for null input. Duplicate codes are matched by exact string equality, and
		/// the entry with the smallest size wins.
		/// </summary>
		public static PromotionCode[] ParseList(string values)
		{
			if (values == null)
			{
				return null;
			}
			List<PromotionCode> list = new List<PromotionCode>();
			string[] array = values.Split(';');
			PromotionCode promotionCode;
			for (int i = 0; i < array.Length; i++)
			{
				if (TryParse(array[i], out promotionCode))
				{
					string chaCode = promotionCode.Code;
					int num2 = list.FindIndex((PromotionCode pc) => pc.Code == chaCode);
					if (num2 >= 0)
					{
						// Example: "A,5; B,2; A,3" gives [B,2; A,5], then A,3 replaces A,5, giving
						// [B,2; A,3].
						if (promotionCode.Size >= list[num2].Size)
						{
							continue;
						}
						list.RemoveAt(num2);
					}
					// A negative result is the complement of the insertion point, so the list
					// stays sorted after every insert.
					int index = list.BinarySearch(promotionCode, SizeComparer);
					list.Insert(index < 0 ? ~index : index, promotionCode);
				}
			}
			return list.ToArray(NullOrEmptyConversion.ToNull);
		}

		/// <summary>
		/// Joins with "; ". Because ParseList trims each entry, the output parses back. A null
		/// array gives an empty string.
		/// </summary>
		public static string ToString(PromotionCode[] codes)
		{
			if (codes != null)
			{
				return string.Join("; ", Array.ConvertAll(codes, (PromotionCode pc) => pc.ToString()));
			}
			return string.Empty;
		}
	}
}
