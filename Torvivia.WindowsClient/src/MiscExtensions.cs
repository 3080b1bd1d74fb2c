/*
 * Adds small conversion and lookup helpers over arrays and lists of id, name and content items,
 * plus two lookups for property groups and toolbox items. Each collection helper treats null or
 * empty input as empty and returns an empty array, default or false without iterating.
 */
using System;
using System.Collections.Generic;

using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

using ZALVITRO.Utilities;

using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    [PublicAPI]
    internal static class MiscExtensions
    {
        /// <summary>
        /// Keeps the order: the id at each index comes from the item at the same index.
        /// </summary>
        internal static Guid[] ToIds<T>([CanBeNull] this T[] contents)
            where T : IIdItem
            => contents.IsNullOrEmpty() ? Empty<Guid>.Array
                                        : Array.ConvertAll(contents, c => c.Id);

        internal static Guid[] ToIds<T>([CanBeNull] this List<T> contents)
            where T : IIdItem
            => contents.IsNullOrEmpty() ? Empty<Guid>.Array
                                        : contents.ConvertAll(c => c.Id).ToArray();

        /// <summary>
        /// Returns the first item with a matching id, or default (null for reference types) when
        /// none matches or the input is empty.
        /// </summary>
        internal static T FindById<T>([CanBeNull] this T[] contents, Guid id)
            where T : IIdItem
            => contents.IsNullOrEmpty() ? default
                                        : Array.Find(contents, c => c.Id == id);

        internal static T FindById<T>([CanBeNull] this List<T> contents, Guid id)
            where T : IIdItem
            => contents.IsNullOrEmpty() ? default
                                        : contents.Find(c => c.Id == id);

        /// <summary>
        /// False for null or empty input; HasValues is checked before the scan.
        /// </summary>
        internal static bool IdExists<T>([CanBeNull] this T[] contents, Guid id)
            where T : IIdItem
            => contents.HasValues() && Array.Exists(contents, c => c.Id == id);
        
        [NotNull]
        internal static string[] ToNames<T>([CanBeNull] this T[] contents)
            where T : INamedItem
            => contents.IsNullOrEmpty() ? Empty<string>.Array
                                        : Array.ConvertAll(contents, c => c.Name);

        internal static string[] ToNames<T>([CanBeNull] this List<T> contents)
            where T : INamedItem
            => contents.IsNullOrEmpty() ? Empty<string>.Array
                                        : contents.ConvertAll(c => c.Name).ToArray();

        /// <summary>
        /// Default groups hold a caption suffix that is used as a resource key, so caption General
        /// is looked up as PropertyGroupCaption.General; custom groups show their caption as
        /// stored.
        /// </summary>
        [NotNull]
        internal static string LocalizedCaption([NotNull] this PropertyGroupInfo propertyGroupInfo)
            => propertyGroupInfo.IsDefault ? ResourceStrings.Get("PropertyGroupCaption." + propertyGroupInfo.Caption)
                                           : propertyGroupInfo.Caption;

        /// <summary>
        /// Null when the item is null or not an IGroupItem; otherwise the item's GroupId passed
        /// through ToNullable.
        /// </summary>
        internal static Guid? GetGroupId([CanBeNull] this IToolboxItem toolboxItem)
            => (toolboxItem as IGroupItem)?.GroupId.ToNullable();

        /// <summary>
        /// Maps each element through TorviviaContent.GetContentId, keeping the input order.
        /// </summary>
        internal static ContentId[] ToContentIds<T>([CanBeNull] this T[] contents)
            where T : TorviviaContent
            => contents.IsNullOrEmpty() ? Empty<ContentId>.Array
                                        : Array.ConvertAll(contents, TorviviaContent.GetContentId);
    }
}
