using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace ZALVITRO.Utilities {
	/// <summary>
	/// A class to prevent concurrent SHA1Managed instantiations.
	/// </summary>
	public sealed class HashComputer {
		/// <summary>
		/// False while a caller is hashing with this instance; a new instance starts false, so it
		/// is already claimed.
		/// </summary>
		bool _free;
		readonly SHA1Managed _sha=new SHA1Managed();
		static readonly object Sync=new object();
		static readonly List<HashComputer> HashComputers=new List<HashComputer>();

		HashComputer() {}

		/// <summary>
		/// Compute (and hence open) the data in <paramref name="stream"/> for a SHA-1 hash code.
		/// </summary>
		/// <param name="stream">Readable stream to hash.</param>
		/// <returns>A byte array containing the hash value.</returns>
		public static byte[] ComputeHash(Stream stream) {
			HashComputer hashComputer=null; byte[] hash;
			try {
				// Finding, claiming and creating happen under one lock, so two callers never share
				// an instance and creation is never concurrent.
				lock(Sync) {
					hashComputer=HashComputers.Find(b=>b._free);
					if(hashComputer!=null)
						hashComputer._free=false;
					else
						HashComputers.Add(hashComputer=new HashComputer());
				}
				hash=hashComputer._sha.ComputeHash(stream);
			} finally {
				// hashComputer stays null if nothing was claimed.
				if(hashComputer!=null)
					hashComputer._free=true;
			}
			return hash;
		}
	}
}
