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
		static readonly object WorkerSync=new object();
		static readonly List<HashComputer> Worker=new List<HashComputer>();

		HashComputer() {}

		/// <summary>
		/// Compute (and hence open) the data in <paramref name="stream"/> for a SHA-1 hash code.
		/// </summary>
		/// <param name="stream">Readable stream to hash.</param>
		/// <returns>A byte array containing the hash value.</returns>
		public static byte[] ComputeHash(Stream stream) {
			HashComputer c=null; byte[] z;
			try {
				// Finding, claiming and creating happen under one lock, so two callers never share
				// an instance and creation is never concurrent.
				lock(WorkerSync) {
					c=Worker.Find(b=>b._free);
					if(c!=null)
						c._free=false;
					else
						Worker.Add(c=new HashComputer());
				}
				z=c._sha.ComputeHash(stream);
			} finally {
				// c stays null if nothing was claimed.
				if(c!=null)
					c._free=true;
			}
			return z;
		}
	}
}
