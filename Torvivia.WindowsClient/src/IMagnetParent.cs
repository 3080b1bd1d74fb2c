/*
 * Item with ids, a magnet flag, a parent magnet id and a state. GetParent may return null, as its
 * annotation allows.
 */
using System;
using Torvivia.WindowsClient.TorviviaServiceReference;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    internal interface IMagnetParent
    {
        Guid Id { get; }

        Guid GroupId { get; }

        bool IsMagnet { get; }

        Guid ParentMagnetId { get; }

        ContentState State { get; }

        [CanBeNull]
        IMagnetParent GetParent();
    }
}
