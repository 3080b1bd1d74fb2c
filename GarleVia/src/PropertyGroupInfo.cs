/*
 * Describes a property group by Guid id, caption and an open flag, and keeps a lookup of the ten
 * built-in groups. The static constructor first creates the dictionary and then builds each
 * built-in through the private constructor, which registers it. Groups made with the public
 * constructor are never registered, so GetPropGroupInfo finds only the built-ins. Equality and
 * hashing use the Id alone.
 */
namespace GarleVia
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;

	using ZALVITRO.Utilities;

	public sealed class PropertyGroupInfo : IEquatable<PropertyGroupInfo>
	{
		/// <summary>
		/// Keys are compared through GuidComparer.Instance. Only the private constructor adds
		/// entries.
		/// </summary>
		private static readonly Dictionary<Guid, PropertyGroupInfo> All;

		public static readonly PropertyGroupInfo Common;

		public static readonly PropertyGroupInfo File;

		public static readonly PropertyGroupInfo ExtractedMetadata;

		public static readonly PropertyGroupInfo Archive;

		public static readonly PropertyGroupInfo EditInfo;

		public static readonly PropertyGroupInfo Import;

		public static readonly PropertyGroupInfo EmailImport;

		public static readonly PropertyGroupInfo Version;

		public static readonly PropertyGroupInfo StampedInfo;

		public static readonly PropertyGroupInfo TemplateInfo;

		/// <summary>
		/// True only for instances built by the private constructor, that is, the built-ins.
		/// </summary>
		public readonly bool IsDefault;

		public readonly Guid Id;

		public readonly string Caption;

		public readonly bool Open;

		/// <summary>
		/// Caption and Open are ignored, so a public instance with a built-in Id equals that
		/// built-in.
		/// </summary>
		public bool Equals(PropertyGroupInfo other)
		{
			return other != null && other.Id == this.Id;
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Reviewed")]
		public override bool Equals(object obj)
		{
			return this.Equals(obj as PropertyGroupInfo);
		}

		public override int GetHashCode()
		{
			return this.Id.GetHashCode();
		}

		/// <summary>
		/// The argument order (Guid first) selects this overload, which leaves IsDefault false and
		/// does not touch All.
		/// </summary>
		public PropertyGroupInfo(Guid id, string caption, bool open)
		{
			this.Id = id;
			this.Caption = caption;
			this.Open = open;
		}

		/// <summary>
		/// The argument order (caption first) selects this overload. Assigning through the indexer
		/// means a repeated Id replaces the earlier entry rather than throwing.
		/// </summary>
		private PropertyGroupInfo(string caption, Guid id, bool open = false)
		{
			this.IsDefault = true;
			this.Id = id;
			this.Caption = caption;
			this.Open = open;
			PropertyGroupInfo.All[id] = this;
		}

		/// <summary>
		/// Returns null when the id is not one of the registered built-ins.
		/// </summary>
		public static PropertyGroupInfo GetPropGroupInfo(Guid propGroupId)
		{
			PropertyGroupInfo result;
			PropertyGroupInfo.All.TryGetValue(propGroupId, out result);
			return result;
		}

		static PropertyGroupInfo()
		{
			// Must run before the built-ins are created, since their constructor writes into All.
			PropertyGroupInfo.All = new Dictionary<Guid, PropertyGroupInfo>(GuidComparer.Instance);
			// Common is the only built-in created with Open set to true.
			PropertyGroupInfo.Common = new PropertyGroupInfo("Common", new Guid("{0A0EB53E-0B7B-4280-8EC1-AA82612D03DD}"), true);
			PropertyGroupInfo.File = new PropertyGroupInfo("File", new Guid("{02685BA0-B08B-416D-8986-542CD77CEF1F}"), false);
			PropertyGroupInfo.ExtractedMetadata = new PropertyGroupInfo("ExtractedMetadata", new Guid("{0C00DDD7-2D06-466A-B657-BA71C3EA14BA}"), false);
			PropertyGroupInfo.Archive = new PropertyGroupInfo("Archive", new Guid("{0274EC60-C1DA-471E-8920-0FA98484E077}"), false);
			PropertyGroupInfo.EditInfo = new PropertyGroupInfo("EditInfo", new Guid("{05924DDB-19B7-4BB3-A5A9-32D2AE49DF96}"), false);
			PropertyGroupInfo.Import = new PropertyGroupInfo("Import", new Guid("{01A18637-B233-4311-8B9C-7A95F25D04B2}"), false);
			PropertyGroupInfo.EmailImport = new PropertyGroupInfo("EmailImport", new Guid("{0564227D-7222-4B33-9276-8914861BA1D3}"), false);
			PropertyGroupInfo.Version = new PropertyGroupInfo("Version", new Guid("{08644B5C-5225-44A1-A076-22141C4A2F56}"), false);
			PropertyGroupInfo.StampedInfo = new PropertyGroupInfo("StampedInfo", new Guid("{28B071ED-370C-45DD-B27D-13665EF8FFC5}"), false);
			PropertyGroupInfo.TemplateInfo = new PropertyGroupInfo("Template", new Guid("{B9E1EF89-CC87-4965-B304-4C4FB2D36B8A}"), false);
		}
	}
}
