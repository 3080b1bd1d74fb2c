/*
 * Checks value types and helpers shared between client and service. It covers round trips through
 * a file, a data contract and colour values, id conversions and equality, and the mapping of ids
 * inside stamp texts and filter sets. Each test builds its own values and needs no shared state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using GarleVia;
using NorvaRel;
using Xunit;

namespace Libraries.Tests
{
    public class GarleViaTests
    {
        [Fact]
        public void TorviviaFileIsWrittenAndReadBack()
        {
            var id = Guid.NewGuid();
            var path = Path.GetTempFileName();
            try
            {
                // The stream is written to the temp file and read back by path. With only an id
                // given, the action comes back as OpenWithDialog.
                using (var stream = new TorviviaFile(id).ToMemoryStream())
                    File.WriteAllBytes(path, stream.ToArray());

                var file = TorviviaFile.Get(path);
                Assert.Equal(id, file.ContentId);
                Assert.Equal(TorviviaFileAction.OpenWithDialog, file.Action);
            }
            finally
            {
                File.Delete(path);
            }
            // Get returns null for a path whose file is gone, instead of throwing.
            Assert.Null(TorviviaFile.Get(path));
        }

        [Fact]
        public void ContentIdsCarryTheirTypeAndCompareByGuid()
        {
            var guid = Guid.NewGuid();
            // A Guid converts implicitly to a ContentId whose type is All.
            ContentId plain = guid;

            Assert.Equal(ContentType.All, plain.ContentType);
            Assert.Equal(ContentType.Magnet, guid.ToMagnetId().ContentType);
            // Ids of different types compare by Guid alone: a content id and a user id made from
            // one Guid give 0.
            Assert.Equal(0, guid.ToContentId().CompareTo(guid.ToUserId()));
            Assert.Equal(guid, (Guid)guid.ToStampId());
            Assert.Equal(70000L, new TorviviaDocumentNo(7).Value);
        }

        [Fact]
        public void SharedEnumsKeepTheirServiceContract()
        {
            var serializer = new DataContractSerializer(typeof(ItemMessageType));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, ItemMessageType.ContentDeleted);
                var xml = System.Text.Encoding.UTF8.GetString(stream.ToArray());
                // DataContractSerializer writes the contract namespace and the member name, not
                // the number. Both must stay unchanged for the other side to read the value.
                Assert.Contains("http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts", xml);
                Assert.Contains(">ContentDeleted<", xml);
                stream.Position = 0;
                Assert.Equal(ItemMessageType.ContentDeleted, serializer.ReadObject(stream));
            }
            Assert.Equal(106, (int)ItemMessageType.ContentDeleted);
            Assert.Equal(0, (int)ItemMessageType.StateChanged);
            Assert.Equal(121, (int)ContentType.All);
        }

        [Fact]
        public void ColorsAndTransparencyConvert()
        {
            var color = Color.FromArgb(63, 10, 20, 30);
            var value = color.ToColorValue();

            // ToColor() keeps alpha 63, while ToColor(false) drops it and gives a full 255.
            Assert.Equal(color, value.ToColor());
            Assert.Equal(Color.FromArgb(255, 10, 20, 30), value.ToColor(false));
            // The given alpha applies when the colour has full alpha, as Red does. A colour that
            // already has alpha 63 keeps it and ignores the 200.
            Assert.True(Color.Red.ToColorValue(63) == new ColorValue(63, 255, 0, 0));
            Assert.Equal(63, color.ToColorValue(200).A);
            // The pairs on either side of 0x60 and 0xe0 pin two band edges: 0x5f is High and 0x60
            // is Half, 0xdf is Low and 0xe0 is None; 0 is Full.
            Assert.Equal(
                new[] { Transparency.Full, Transparency.High, Transparency.Half, Transparency.Low, Transparency.None },
                Array.ConvertAll(new byte[] { 0, 0x5f, 0x60, 0xdf, 0xe0 }, b => b.ToTransparency()));
        }

        [Fact]
        public void StampRowTextsAreClonedWithMappedFieldIds()
        {
            Guid oldId = Guid.NewGuid(), newId = Guid.NewGuid();
            // ToMakro wraps a Guid as a field macro. The text around it and #ok#, which holds no
            // Guid, must pass through unchanged.
            var text = "Geprüft am " + oldId.ToMakro() + " #ok#";

            Assert.Equal("Geprüft am " + newId.ToMakro() + " #ok#", text.CloneRowDefText(new Dictionary<Guid, Guid> { { oldId, newId } }));
            Assert.Equal("kurz #x#", "kurz #x#".CloneRowDefText(new Dictionary<Guid, Guid>()));
            // A Guid macro with no entry in the map throws NotMappableFieldIdException, while text
            // without a Guid macro needs no entries.
            Assert.Throws<NotMappableFieldIdException>(() => text.CloneRowDefText(new Dictionary<Guid, Guid>()));
        }

        [Fact]
        public void MessageFiltersInheritAndReportDifferences()
        {
            // ReplaceInherited fills Inherited entries and unlisted types from the given defaults
            // and keeps explicit ones: UserMessage stays EMail, Trashed takes All, and the
            // unlisted SystemMessage and CommentAdded come from Default.
            var group = new MessageFilters
            {
                Filters = new Dictionary<ItemMessageType, MessageFilter>
                {
                    { ItemMessageType.UserMessage, MessageFilter.EMail },
                    { ItemMessageType.Trashed, MessageFilter.Inherited }
                }
            }.ReplaceInherited(MessageFilters.Default);

            Assert.Equal(MessageFilter.EMail, group.Filters[ItemMessageType.UserMessage]);
            Assert.Equal(MessageFilter.All, group.Filters[ItemMessageType.Trashed]);
            Assert.Equal(MessageFilter.All | MessageFilter.Highlight, group.Filters[ItemMessageType.SystemMessage]);
            Assert.Equal(MessageFilter.Notification, group.Filters[ItemMessageType.CommentAdded]);

            // GetDifference keeps only the types whose filters differ and gives the first set's
            // value. Trashed is All in Default, so Important's Notification is returned for it.
            var difference = MessageFilters.GetDifference(MessageFilters.Important.Filters, MessageFilters.Default.Filters);
            Assert.False(difference.ContainsKey(ItemMessageType.UserMessage));
            Assert.Equal(MessageFilter.Notification, difference[ItemMessageType.Trashed]);
        }

        [Fact]
        public void BranchIdsAreEqualByValue()
        {
            Guid group = Guid.NewGuid(), field = Guid.NewGuid();
            var columns = new Dictionary<BranchId, string> { { new BranchId(group, Guid.Empty, new[] { field }), "click finder" } };

            // BranchId works as a dictionary key by value. A new instance built from the same
            // group, default(Guid), which equals Guid.Empty, and a separate array holding the same
            // field finds the entry.
            Assert.Equal("click finder", columns[new BranchId(group, default(Guid), new[] { field })]);
            Assert.True(new BranchId(group, Guid.Empty, new[] { field }).IsClickFinderBranchId);
            // A BranchId with only a group differs from one that has an empty field array.
            Assert.False(new BranchId(group) == new BranchId(group, Guid.Empty, new Guid[0]));
            Assert.True(default(BranchId).IsEmpty);
        }
    }
}
