/*
 * Shared data types for a client and a service. InputSet carries one property value, keyed by a
 * property definition id, in one of several typed slots. InputSetCollection groups such values.
 * MessageFilters maps each message type to filter flags, with preset tables and a way to take
 * unset entries from a parent group. PropertyDefinitionInfo fills a static lookup of known
 * property definitions as the type initializes. Extension helpers format scaled longs, tag Guids
 * as content ids and flatten named node trees into id-to-name lists.
 */
namespace GarleVia {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Runtime.Serialization;
	using System.Text.RegularExpressions;
	using ZALVITRO.Utilities;
	using JetBrains.ReSharper.Annotations;

	using SelectionDictionary = System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.List<System.Guid>>;
	using SelectionDictionaryName = System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.List<string>>;

	/// <summary>
	/// Do not write anything into InputSet beside value assignment!
	/// No logics or processing allowed! Look at InputTool instead...
	/// This is a WCF object and is transferred as-is over the service interface to the client. Any logic
	/// here will therefore be executed as a result - with unpredictable side-effects and consequences!
	/// </summary>
	[DataContract]
	public sealed class InputSet {

		/// <summary>
		/// Because IsRequired is true, DataContractSerializer throws on deserialization when any of
		/// these five elements is missing from the message, even if its value is null.
		/// </summary>
		[DataMember(IsRequired = true)]
		public Guid		PropDefId;
		[DataMember(IsRequired = true)]
		public string	StringValue;
		[DataMember(IsRequired = true)]
		public long?	LongValue;
		[DataMember(IsRequired = true)]
		public Guid[]	SelectionValue;
		[DataMember(IsRequired = true)]
		public DateTime? DateTimeValue;

		/// <summary>
		/// These three fields carry no DataMember attribute, so DataContractSerializer does not
		/// transfer them; on the receiving side they keep their default values.
		/// </summary>
		public bool IsKeyProp;
		public bool HasBeenStamped;
		public DataCommandType CommandType;

		/// <summary>
		/// Sets only the id; each public constructor then fills one value slot and leaves the
		/// others null.
		/// </summary>
		private InputSet(Guid propDefId) {
			PropDefId = propDefId;
		}

		public InputSet(Guid propDefId, string value)
			: this(propDefId) {
			StringValue = value;
		}

		public InputSet(Guid propDefId, long value)
			: this(propDefId) {
			LongValue = value;
		}

		/// <summary>
		/// With params, a call that passes no Guids yields an empty array rather than null, so
		/// AddSelectionId can be used on the result.
		/// </summary>
		public InputSet(Guid propDefId, params Guid[] value)
			: this(propDefId) {
			SelectionValue = value;
		}

		/// <summary>
		/// The tick count is mirrored into LongValue, so a date value is also seen by the LongValue
		/// checks in IsEmpty and HasSameValue.
		/// </summary>
		public InputSet(Guid propDefId, DateTime value)
			: this(propDefId) {
			DateTimeValue = value;
			LongValue = value.Ticks;
		}

		/// <summary>
		/// Add a Selection ID to the array of Selection IDs if it does not exist already.
		/// </summary>
		/// <returns><c>true</c> if the Selection ID was added; otherwise, <c>false</c>.</returns>
		/// <param name="selectionId">Selection ID.</param>
		public bool AddSelectionId(Guid selectionId) {
			// Array.Exists scans linearly and throws ArgumentNullException when SelectionValue is
			// null, as it is after the string, long and DateTime constructors. A duplicate id is
			// rejected here.
			if (Array.Exists(SelectionValue, id => id == selectionId)) {
				return false;
			}
			// Array.Resize swaps a longer copy into the field. For example, with two ids, index is
			// 2, the array grows to 3 and the new id lands at [2]. Any other reference to the old
			// array does not see the addition.
			int index = SelectionValue.Length;
			Array.Resize(ref SelectionValue, index + 1);
			SelectionValue[index] = selectionId;
			return true;
		}

		/// <summary>
		/// Emptiness is checked against string value, then long, then GUIDs and then date...
		/// </summary>
		/// <returns><c>true</c>, if empty, <c>false</c> otherwise.</returns>
		public bool IsEmpty() {
			// The set counts as empty only when all four slots are unset. An empty string counts
			// as unset, so a set built from the DateTime constructor is never empty.
			return string.IsNullOrEmpty(StringValue) && !LongValue.HasValue && SelectionValue.IsNullOrEmpty() &&  !DateTimeValue.HasValue;
		}

		/// <summary>
		/// Two empty sets count as equal. An empty and a non-empty set do not. DateTimeValue is not
		/// compared directly; dates match through the ticks held in LongValue.
		/// </summary>
		public bool HasSameValue([NotNull] InputSet other) {
			if(other == null) {
				throw new ArgumentNullException("other");
			}
			return !IsEmpty() ?
				StringValue == other.StringValue && LongValue == other.LongValue && SelectionValue.HasSameValues(other.SelectionValue) :
				other.IsEmpty();
		}

		/// <summary>
		/// Only the four value slots are taken over. PropDefId, IsKeyProp, HasBeenStamped and
		/// CommandType are kept. A null argument throws NullReferenceException on the first read.
		/// The selection array goes through CloneObj, while the other slots are assigned directly.
		/// </summary>
		public void SetValue(InputSet value) {
			StringValue = value.StringValue;
			LongValue = value.LongValue;
			SelectionValue = value.SelectionValue.CloneObj();
			DateTimeValue = value.DateTimeValue;
		}
	}

	/// <summary>
	/// Plain field holder without DataContract attributes. Its Values array holds the InputSet
	/// items sent for one property group.
	/// </summary>
	public sealed class InputSetCollection {
		
		public Guid CollectionId;
		// ReSharper disable once InconsistentNaming
		public Guid PropGroupId;
		// ReSharper disable once InconsistentNaming
		public int PropGroupInputSupportVersion;
		// ReSharper disable once InconsistentNaming
		public DataCommandType CommandType;
		// ReSharper disable once InconsistentNaming
		public InputSet[] Values;
	}

	/// <summary>
	/// Each incoming message type is mapped to the appropriate <see cref="MessageFilter"/>.
	/// </summary>
	[DataContract]
	public struct MessageFilters {
		/// <summary>
		/// With EmitDefaultValue false, a GroupId equal to Guid.Empty is left out of the serialized
		/// output. Every preset below leaves it at that default.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public Guid GroupId;
		[DataMember(IsRequired = true)]
		public Dictionary<ItemMessageType, MessageFilter> Filters;

		/// <summary>
		/// Wherever a message filter is missing or set to inherit, the filter rule of the parent group is taken over.
		/// This way all messages inherit the settings of their parents.
		/// </summary>
		/// <returns>The current object. This is done to enable object initializer chaining.</returns>
		/// <param name="parent">Parent.</param>
		public MessageFilters ReplaceInherited(MessageFilters parent) {
			// For each enum value, an entry that exists and is not Inherited is kept. Otherwise
			// the parent's entry is copied in if the parent has one. If it does not, an Inherited
			// entry stays Inherited and a missing one stays missing. Example: own X is Inherited
			// and parent X is Notification, so X becomes Notification.
			foreach (ItemMessageType type in Enum.GetValues(typeof(ItemMessageType))) {
				MessageFilter ruleValue;
				if (Filters.TryGetValue(type, out ruleValue) && ruleValue != MessageFilter.Inherited) {
					continue;
				}
				if (parent.Filters.TryGetValue(type, out ruleValue)) {
					Filters[type] = ruleValue;
				}
			}
			// This struct holds only a reference to the Filters dictionary, so the dictionary is
			// changed in place. The returned copy and the caller's value share that same
			// dictionary.
			return this;
		}

		public static MessageFilters Default {
			get {
				// A new dictionary is built on every access, so callers may change the result
				// without affecting later calls.
				Dictionary<ItemMessageType, MessageFilter> result = new Dictionary<ItemMessageType, MessageFilter>();
				foreach (ItemMessageType type in Enum.GetValues(typeof(ItemMessageType))) {
					result[type] = MessageFilter.All;
				}
				// The |= reads the existing entry, which the loop above must have created first;
				// otherwise the indexer throws KeyNotFoundException. The result here is All plus
				// Highlight.
				result[ItemMessageType.FavoriteMessage] |= MessageFilter.Highlight;
				result[ItemMessageType.SystemMessage] |= MessageFilter.Highlight;
				// These assignments overwrite the All set by the loop, leaving only the
				// Notification flag for the listed types.
				result[ItemMessageType.AddedToGroup] = MessageFilter.Notification;
				result[ItemMessageType.RemovedFromGroup] = MessageFilter.Notification;
				result[ItemMessageType.DocumentChange] = MessageFilter.Notification;
				result[ItemMessageType.AddedToDocument] = MessageFilter.Notification;
				result[ItemMessageType.SavedSearchChange] = MessageFilter.Notification;
				result[ItemMessageType.AddedToSavedSearch] = MessageFilter.Notification;
				result[ItemMessageType.RemovedFromDocuments] = MessageFilter.Notification;
				result[ItemMessageType.StampModified] = MessageFilter.Notification;
				result[ItemMessageType.UserChange] = MessageFilter.Notification;
				result[ItemMessageType.DocumentConversionFailed] = MessageFilter.Notification;
				result[ItemMessageType.CommentAdded] = MessageFilter.Notification;
				result[ItemMessageType.CommentRemoved] = MessageFilter.Notification;

				return new MessageFilters {Filters = result};
			}
		}

		public static MessageFilters Important {
			get {
				Dictionary<ItemMessageType, MessageFilter> result = new Dictionary<ItemMessageType, MessageFilter>();
				foreach (ItemMessageType type in Enum.GetValues(typeof(ItemMessageType))) {
					// This preset is the reverse of Default: every type starts at Notification and
					// only the listed types are raised to All.
					result[type] = MessageFilter.Notification;
				}
				result[ItemMessageType.UserMessage] = MessageFilter.All;
				result[ItemMessageType.LogPopup] = MessageFilter.All;
				result[ItemMessageType.GroupMessage] = MessageFilter.All;

				result[ItemMessageType.FavoriteMessage] = MessageFilter.All | MessageFilter.Highlight;
				result[ItemMessageType.SystemMessage] = MessageFilter.All | MessageFilter.Highlight;

				return new MessageFilters {Filters = result};
			}
		}

		public static MessageFilters UserMessages {
			get {
				Dictionary<ItemMessageType, MessageFilter> result = new Dictionary<ItemMessageType, MessageFilter>();
				foreach (ItemMessageType type in Enum.GetValues(typeof(ItemMessageType))) {
					result[type] = MessageFilter.Notification;
				}
				// Only SystemMessage is raised above Notification here, to All plus Highlight.
				result[ItemMessageType.SystemMessage] = MessageFilter.All | MessageFilter.Highlight;
				return new MessageFilters {Filters = result};
			}
		}

		/// <summary>
		/// Returns the entries of newFilters whose key is missing from oldFilters or whose value
		/// differs. Keys found only in oldFilters are not reported. Example: new {A:All,
		/// B:Notification} and old {A:All, B:All, C:All} give {B:Notification}.
		/// </summary>
		public static Dictionary<ItemMessageType, MessageFilter> GetDifference(Dictionary<ItemMessageType, MessageFilter> newFilters, Dictionary<ItemMessageType, MessageFilter> oldFilters) {
			return newFilters.Where(pair => {
				MessageFilter filter;
				return !oldFilters.TryGetValue(pair.Key, out filter) || pair.Value != filter;
			})
				.ToDictionary(pair => pair.Key, pair => pair.Value);
		}
	}

	#region Exceptions
	/// <summary>
	/// No message is passed to Exception, so callers tell cases apart by the exception type and
	/// read the offending Guid from Id.
	/// </summary>
	public abstract class NotMappableIdException : Exception {
		[PublicAPI]
		public readonly Guid Id;

		protected NotMappableIdException(Guid id) {
			Id = id;
		}
	}

	public sealed class NotMappableGroupIdException : NotMappableIdException {
		public NotMappableGroupIdException(Guid groupId)
			: base(groupId) {
		}
	}

	public sealed class NotMappableUserIdException : NotMappableIdException {
		public NotMappableUserIdException(Guid userId)
			: base(userId) {
		}
	}

	public sealed class NotMappableGroupEmailException : NotMappableIdException {
		public NotMappableGroupEmailException(Guid groupEmailId)
			: base(groupEmailId) {
		}
	}

	public sealed class NotMappableSelectionDefinitionIdException : NotMappableIdException {
		public NotMappableSelectionDefinitionIdException(Guid selectionDefinitionId)
			: base(selectionDefinitionId) {
		}
	}

	public sealed class NotMappableSelectionValueIdException : NotMappableIdException {
		public NotMappableSelectionValueIdException(Guid selectionValueId)
			: base(selectionValueId) {
		}
	}

	public sealed class NotMappableFieldIdException : NotMappableIdException {
		public NotMappableFieldIdException(Guid fieldId)
			: base(fieldId) {
		}
	}

	public sealed class NotMappableStampIdException : NotMappableIdException {
		public NotMappableStampIdException(Guid stampId)
			: base(stampId) {
		}
	}

	public sealed class NotMappableMagnetIdException : NotMappableIdException {
		public NotMappableMagnetIdException(Guid magnetId)
			: base(magnetId) {
		}
	}

	public sealed class NotMappableContentIdException : NotMappableIdException {
		public NotMappableContentIdException(Guid contentId)
			: base(contentId) {
		}
	}
	#endregion

	/// <summary>
	/// Provides important information for certain PropertyDefinitions...
	/// </summary>
	public sealed class PropertyDefinitionInfo {

		/// <summary>
		/// This field must stay above the instance fields. Static initializers run in textual
		/// order, and each constructor below writes into this dictionary, which would otherwise
		/// still be null.
		/// </summary>
		private static readonly Dictionary<Guid, PropertyDefinitionInfo> All = new Dictionary<Guid, PropertyDefinitionInfo>(GuidComparer.Instance);

		/// <summary>
		/// Constructor arguments, in order: id, file-dependent flag, flag for use in the click
		/// finder, and property group.
		/// </summary>
		public static readonly PropertyDefinitionInfo Name = new PropertyDefinitionInfo(new Guid(0x223715b9, 0xc04b, 0x4235, 0xb7, 0xbb, 0x8c, 0x72, 0x7b, 0x19, 0xd4, 0x19), false, false, PropertyGroupInfo.Common);
		public static readonly PropertyDefinitionInfo NameWithoutExt = new PropertyDefinitionInfo(new Guid(0x1BF9E775, 0xC284, 0x46D0, 0x86, 0x9C, 0xE8, 0xA9, 0x77, 0x4E, 0x7F, 0x56), false, false, PropertyGroupInfo.Common);
		public static readonly PropertyDefinitionInfo DocumentNo = new PropertyDefinitionInfo(new Guid(0x4B31E4D5, 0x28CD, 0x4C77, 0x8B, 0x30, 0x1B, 0x3A, 0x58, 0x61, 0x41, 0x5E), false, false, PropertyGroupInfo.Common);
		public static readonly PropertyDefinitionInfo Group = new PropertyDefinitionInfo(new Guid(0x223bc96a, 0x6533, 0x4715, 0x82, 0xc1, 0x81, 0xea, 0x21, 0x7e, 0xfd, 0xb2), false, false, PropertyGroupInfo.Common);
		public static readonly PropertyDefinitionInfo Ext = new PropertyDefinitionInfo(new Guid(0x203aed4b, 0xfb8d, 0x4ab3, 0xa2, 0xd4, 0xc3, 0x68, 0xac, 0x69, 0x07, 0xd0), false, true, PropertyGroupInfo.File);

		public static readonly PropertyDefinitionInfo OriginalFilename = new PropertyDefinitionInfo(new Guid(0x23212618, 0x1f6f, 0x43ca, 0xbf, 0xb3, 0xf4, 0xbc, 0x2a, 0x33, 0xe6, 0x57), true, false, PropertyGroupInfo.File);
		public static readonly PropertyDefinitionInfo OriginalFileDirectory = new PropertyDefinitionInfo(new Guid(0x23223601, 0x3337, 0x4e47, 0xad, 0x49, 0x06, 0x9d, 0xbd, 0x16, 0x40, 0x9f), true, true, PropertyGroupInfo.File);

		public static readonly PropertyDefinitionInfo Fulltext = new PropertyDefinitionInfo(new Guid(0x29589f51, 0x983b, 0x4677, 0x97, 0xa4, 0xae, 0x91, 0x48, 0x31, 0x0c, 0x28), true, false, PropertyGroupInfo.ExtractedMetadata);

		public static readonly PropertyDefinitionInfo Author = new PropertyDefinitionInfo(new Guid(0x2971811d, 0xc6d5, 0x49cd, 0xa4, 0x75, 0x12, 0x35, 0xa4, 0x04, 0xea, 0xd3), false, true, PropertyGroupInfo.EditInfo);
		public static readonly PropertyDefinitionInfo Editor = new PropertyDefinitionInfo(new Guid(0x2860492C, 0x78B4, 0x40B0, 0xB7, 0x97, 0x57, 0x18, 0xC8, 0x42, 0xAD, 0x51), false, true, PropertyGroupInfo.EditInfo);
		public static readonly PropertyDefinitionInfo CheckedOutBy = new PropertyDefinitionInfo(new Guid(0x2f0c7e58, 0x71b7, 0x4efb, 0x89, 0x7c, 0x93, 0x27, 0xc2, 0xfd, 0xa0, 0x71), false, false, PropertyGroupInfo.EditInfo);
		public static readonly PropertyDefinitionInfo CreateDate = new PropertyDefinitionInfo(new Guid(0x22F10B73, 0xD8C2, 0x4508, 0xAC, 0x07, 0x9D, 0xDB, 0x5B, 0x23, 0xF7, 0x22), false, true, PropertyGroupInfo.EditInfo);
		public static readonly PropertyDefinitionInfo ChangeDate = new PropertyDefinitionInfo(new Guid(0x2B39B0F8, 0xD8CA, 0x4DE1, 0xB9, 0x6A, 0xA5, 0x5E, 0x73, 0x8F, 0xB1, 0x03), false, true, PropertyGroupInfo.EditInfo);

		public static readonly PropertyDefinitionInfo FileCreatedAt = new PropertyDefinitionInfo(new Guid(0xA3A1051F, 0xC90D, 0x4A26, 0xAE, 0xF4, 0xC1, 0xAF, 0xD6, 0x58, 0x97, 0x81), true, true, PropertyGroupInfo.File);
		public static readonly PropertyDefinitionInfo FileEditedAt = new PropertyDefinitionInfo(new Guid(0x80b45ff1, 0x829f, 0x4c73, 0x86, 0x30, 0x1c, 0xd4, 0x81, 0x60, 0xf9, 0x3a), true, true, PropertyGroupInfo.File);
		public static readonly PropertyDefinitionInfo FileVersion = new PropertyDefinitionInfo(new Guid(0x2bd6bdae, 0xff21, 0x489a, 0xa6, 0x13, 0xeb, 0xe1, 0x27, 0xfc, 0x61, 0xf3), true, false, PropertyGroupInfo.File);

		/// <summary>
		/// Built from the string form of a Guid. It is registered in the same way as the numeric
		/// forms above.
		/// </summary>
		public static readonly PropertyDefinitionInfo ArchiveEndDate = new PropertyDefinitionInfo(new Guid("2173FC0F-2420-420E-9C55-63D071D5AD25"), false, true, PropertyGroupInfo.Archive);

		private readonly bool _fileDependent;
		private readonly bool _useableForClickFinder;

		public readonly Guid Id;
		public readonly PropertyGroupInfo PropGroup;

		/// <summary>
		/// Private by default, so only the static fields of this class can register entries. A
		/// repeated id would silently replace the earlier entry in All.
		/// </summary>
		PropertyDefinitionInfo(Guid id, bool fileDependent, bool useableForClickFinder, PropertyGroupInfo propGroup) {
			Id = id;
			_fileDependent = fileDependent;
			_useableForClickFinder = useableForClickFinder;
			PropGroup = propGroup;
			All[Id] = this;
		}

		/// <summary>
		/// Returns null for ids that are not registered, so callers can tell an unknown id from a
		/// registered one whose flag is false.
		/// </summary>
		public static bool? IsFileDependent(Guid propDefId) {
			PropertyDefinitionInfo info;
			return All.TryGetValue(propDefId, out info) ? info._fileDependent : (bool?)null;
		}

		public static bool? IsUseableForClickFinder(Guid propDefId) {
			PropertyDefinitionInfo info;
			return All.TryGetValue(propDefId, out info) ? info._useableForClickFinder : (bool?)null;
		}

		/// <summary>
		/// A fixed list of four date definitions, checked by direct comparison rather than through
		/// All.
		/// </summary>
		public static bool IsAlwaysPastDateTime(Guid id) {
			return id == ChangeDate.Id || id == CreateDate.Id || id == FileCreatedAt.Id || id == FileEditedAt.Id;
		}

		/// <summary>
		/// True only for the ids registered by the static fields above.
		/// </summary>
		public static bool IsDefault(Guid propDefId) {
			return All.ContainsKey(propDefId);
		}
	}

	public static class SharedExtensions {
		/// <summary>
		/// Moves the decimal point left by dividing by ten once per place; decimal arithmetic keeps
		/// this exact. Example: 12345 with decimalPlaces 2 loops twice and gives 123.45. A null
		/// value gives an empty string, and a null format falls back to "N" in the current culture.
		/// </summary>
		public static string ToString(this long? value, byte decimalPlaces, string format) {
			if (!value.HasValue) {
				return string.Empty;
			}
			decimal result = value.Value;
			int remainingPlaces = decimalPlaces;
			// The pre-decrement runs the body exactly decimalPlaces times. For 2, the counter goes
			// 1, then 0, then -1, which stops the loop.
			while (--remainingPlaces >= 0) {
				result /= 10;
			}

			return result.ToString(format ?? "N");
		}

		/// <summary>
		/// Each helper pairs the Guid with a fixed ContentType, so the same Guid can produce
		/// different ContentIds.
		/// </summary>
		public static ContentId ToContentId(this Guid id) {
			return new ContentId(id, ContentType.Content);
		}
		public static ContentId ToUserId(this Guid id) {
			return new ContentId(id, ContentType.User);
		}
		public static ContentId ToGroupId(this Guid id) {
			return new ContentId(id, ContentType.Group);
		}
		public static ContentId ToMagnetId(this Guid id) {
			return new ContentId(id, ContentType.Magnet);
		}
		public static ContentId ToStampId(this Guid id ) {
			return new ContentId(id, ContentType.Stamp);
		}

		#region Extension Method ToStrings

		/// <summary>
		/// <para>Recursively travels through all given <paramref name="rootNodes"/> and their sub-nodes returning all
		/// node names with the corresponding node ID.</para>
		/// <para>If <paramref name="path"/> is <c>false</c> it will only return the names of the nodes. Otherwise it
		/// will return a slash-delimited path to that node, e. g. Root item name followed by its child nodes, e. g.:
		/// root/child1/child2</para>
		/// <para>Uses the <see cref="GuidComparer"/> to avoid 8-15 bit sorting problems...</para>
		/// </summary>
		/// <returns>A <see cref="SortedList{Guid,String}"/> consisting of all node IDs and the corresponding
		/// node names - or names including paths to the node if <paramref name="path"/> is <c>true</c>.</returns>
		[NotNull]
		public static SortedList<Guid, string> ToStrings([CanBeNull] this IEnumerable<INamedNode> rootNodes, bool path = false) {
			// The list is sorted through GuidComparer. SortedList.Add throws ArgumentException if
			// the same Id appears twice anywhere in the tree.
			SortedList<Guid, string> result = new SortedList<Guid, string>(GuidComparer.Instance);
			if (rootNodes == null) {
				return result;
			}
			if (path) {
				// getSubValues is the delegate the inner lambda calls to descend into node.Nodes.
				// The built action is called right away on the roots.
				LambdaTools.CreateRecursiveAction<IEnumerable<INamedNode>, string, SortedList<Guid, string>>(getSubValues => (nodes, parentName, strings) => {
					foreach (INamedNode node in nodes) {
						// Top-level nodes get a null parentName and so keep their bare name.
						// Example: root "A" with child "B" gives "A" and "A/B". Slashes inside
						// names are not escaped.
						string name = parentName == null ? node.Name : parentName + '/' + node.Name;
						strings.Add(node.Id, name);
						if (node.Nodes != null) {
							getSubValues(node.Nodes, name, strings);
						}
					}
				})(rootNodes, null, result);
			} else {
				LambdaTools.CreateRecursiveAction<IEnumerable<INamedNode>, string, SortedList<Guid, string>>(getSubValues => (nodes, parentName, strings) => {
					foreach (INamedNode node in nodes) {
						strings.Add(node.Id, node.Name);
						if (node.Nodes != null) {
							// Without paths, the parent name plays no part, so null is passed on
							// at every level.
							getSubValues(node.Nodes, null, strings);
						}
					}
				})(rootNodes, null, result);
			}
			return result;
		}

		#endregion
	}

	public static class TransparencyExtensions {
		/// <summary>
		/// Thresholds split the byte into five bands: 0 is Full, 1 to 0x5F is High, 0x60 to 0x9F is
		/// Half, 0xA0 to 0xDF is Low, and 0xE0 to 0xFF is None. Example: 0x80 gives Half.
		/// </summary>
		public static Transparency ToTransparency(this byte value) {
			if (value == 0) {
				return Transparency.Full;
			}
			if (value < 0x60) {
				return Transparency.High;
			}
			if (value < 0xa0) {
				return Transparency.Half;
			}
			return value < 0xe0 ? Transparency.Low : Transparency.None;
		}
	}

	public class WebLinkTool {
		public static bool IsValid(string weblink) {
			// Accepts 6 to 20 ASCII letters or digits in either case. Regex.IsMatch throws
			// ArgumentNullException for a null link.
			return Regex.IsMatch(weblink, "^[0-9a-z]{6,20}$", RegexOptions.IgnoreCase);
		}
	}

	#region Enumerations
	/// <summary>
	/// For generic TorviviaEventType... also used within GenericMessageTypes.
	/// </summary>
	[Flags]
	public enum TorviviaEventType {
		None = 0,
		Message = 1,
		UserStateChange = 2,
		LogOffRequest = 4,
		SystemMessage = 8,
		/// <summary>
		/// The summed flags use distinct bits, so the sum equals their bitwise OR, 15.
		/// </summary>
		All = Message + UserStateChange + LogOffRequest + SystemMessage
	}

	public enum TorviviaFileAction : byte {
		OpenWithDialog = 0
	}

	public enum TorviviaFileType : byte {
		Original = 0,
		PDF,
		AnnotatedPDF
	}

	/// <summary>
	/// Explicit values keep each member's number fixed if members are added or reordered.
	/// </summary>
	public enum AnnotationType : byte {
		TorviviaStamp = 0,
		Markline = 10,
		Highlight = 11,
		Note = 12
	}

	public enum CancelableActionResult {
		NotSuccessfull = 0,
		Successfull = 1,
		Canceled = 2
	}

	[Flags]
	public enum CheckedOutStateFilter {
		None = 0x0,
		NotCheckedOut = 0x1,
		CheckedOutByUser = 0x2,
		/// <summary>
		/// Composite masks are unions of the three base bits. For example, this one is 1 | 2 = 3,
		/// which matches items that are not checked out or are checked out by the user. Any is 7.
		/// </summary>
		NotCheckedOutByOtherUser = NotCheckedOut | CheckedOutByUser,
		CheckedOutByOtherUser = 0x4,
		NotCheckedOutByUser = NotCheckedOut | CheckedOutByOtherUser,
		CheckedOut = CheckedOutByUser | CheckedOutByOtherUser,
		Any = NotCheckedOut | CheckedOutByUser | CheckedOutByOtherUser
	}
	#endregion
}

namespace Torvivia {
	// ReSharper disable once InconsistentNaming
	internal static class AssemblyInfo {
		/// <summary>
		/// In C#, leading zeros do not mean octal, so 010 is ten and 019 is nineteen.
		/// </summary>
		internal const int		AutoUpdaterBuild			= 010;
		internal const int		Build				= 019;
		internal const int		Major				= 04;
		internal const int		Minor				= 08;
		internal const string	AutoUpdaterVersion			= "4.1.10.0";
		internal const string	AutoUpdaterFileVersion		= AutoUpdaterVersion;
		internal const string	Configuration		= "RELEASE";
		internal const string	Company				= "torvivia";
		internal const string	Produkt				= "torvivia® social document management";
		internal const string	Copyright			= "Copyright © torvivia 2016";
		internal const string	Trademark			= "torvivia®";
		internal const string	InvariantCulture	= "";
		private const string AutoUpdaterMinorVersion = "1.";
		private const string MajorVersion = "4.";
		private const string MinorVersion = "8.";
		private const string BuildVersion = "19.";
		private const string AutoUpdaterBuildVersion = "10.";
		internal const string		Version				= MajorVersion + MinorVersion + BuildVersion + "0";
		internal const string FileVersion = Version;
	}
}
