/*
 * Keeps one event holder per group id in a static dictionary guarded by a lock. Code subscribing
 * to a group's changes and code announcing them meet at the same object. Holders are created on
 * demand by Get and never removed.
 */
using System;
using System.Collections.Generic;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;


namespace Torvivia.WindowsClient
{
	internal sealed class GroupEventHolder
	{
		[NotNull]
		private static readonly object Sync = new object();
		[NotNull]
		private static readonly Dictionary<Guid, GroupEventHolder> EventHolder = new Dictionary<Guid, GroupEventHolder>(GuidComparer.Instance);
		internal event Action<Guid> GroupChanged;

		private GroupEventHolder() { }

		[NotNull]
		internal static GroupEventHolder Get(Guid groupId)
		{
			GroupEventHolder res;
			lock (Sync)
				if (!EventHolder.TryGetValue(groupId, out res))
					EventHolder[groupId] = res = new GroupEventHolder();
			return res;
		}

		internal static void InvokeGroupChanged(Guid groupId)
		{
			GroupEventHolder res;
			lock (Sync)
				if (!EventHolder.TryGetValue(groupId, out res))
					return;

			// Ids never passed to Get have no holder, so nothing is raised. The handlers run
			// outside the lock.
			res.GroupChanged.InvokeAction(groupId);
		}
	}
}
