using System;
using System.Collections.Generic;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Кеширует события изменения состояния ITorviviaContent.
    /// </summary>
    internal sealed class ContentEventHolder
    {
        /// <summary>
        /// Событие, происходящее при изменении названия любого из имеющихся <see cref="ITorviviaContent"/>.
        /// </summary>
        internal static event Action<Guid> AnyNameChanged;
    
        /// <summary>
        /// Событие, происходящее при изменении иконки любого из имеющихся <see cref="ITorviviaContent"/>.
        /// </summary>
        internal static event Action<Guid> AnyIconChanged;

        /// <summary>
        /// Событие, происходящее при создании поискового запроса в группе.
        /// </summary>
        internal static event Action<Guid, Guid> SearchQueryCreated;

        /// <summary>
        /// Событие, происходящее при удалении поискового запроса из группы.
        /// </summary>
        internal static event Action<Guid, Guid> SearchQueryDeleted;
        
        /// <summary>
        /// Событие, происходящее при изменении <see cref="BaseTorviviaService.TorviviaContentTemplateType"/>
        /// любого из имеющихся <see cref="ITorviviaContent"/>.
        /// </summary>
        internal static event Action<Guid> TemplateTypeChanged;
        
        private static readonly object Sync = new object();
        /// <summary>
        /// Holders are keyed by content id and are never removed here, so each id passed to Get
        /// keeps its holder and its subscribers for the life of the process.
        /// </summary>
        private static readonly Dictionary<Guid, ContentEventHolder> EventHolder = new Dictionary<Guid, ContentEventHolder>(GuidComparer.Instance);

        /// <summary>
        /// Shared holder handed out for ids that nobody has subscribed to. Get never returns it, so
        /// nothing can subscribe to it through Get and raising events on it reaches no one.
        /// </summary>
        private static readonly ContentEventHolder DefaultEventHolder = new ContentEventHolder();

        private ContentEventHolder()
        {
        }

        /// <summary>
        /// Получает существующий кеш для заданного контента.
        /// </summary>
        /// <param name="contentId">Идентификатор контента.</param>
        private static ContentEventHolder GetHandler(Guid contentId)
        {
            // Only the lookup is under the lock; the event is raised after the lock is released,
            // so handlers may call Get or subscribe without deadlocking on Sync.
            lock (Sync)
                if (EventHolder.TryGetValue(contentId, out var instance))
                    return instance;
            
            // Unknown id: returning the shared empty holder instead of creating one keeps raising
            // events from filling the dictionary.
            return DefaultEventHolder;
        }

        /// <summary>
        /// Получает кеш для заданного контента.
        /// </summary>
        /// <param name="contentId">Идентификатор контента.</param>
        internal static ContentEventHolder Get(Guid contentId)
        {
            ContentEventHolder contentHolder;

            // The check and the insert happen under the same lock, so two threads asking for the
            // same id always get the same holder.
            lock (Sync)
            {
                if (!EventHolder.TryGetValue(contentId, out contentHolder))
                    EventHolder[contentId] = contentHolder = new ContentEventHolder();
            }

            return contentHolder;
        }

        /// <summary>
        /// Событие, происходящее при изменении названия заданного <see cref="ITorviviaContent"/>.
        /// </summary>
        internal event Action<Guid> NameChanged;

        /// <summary>
        /// Событие, происходящее при изменении иконки заданного <see cref="ITorviviaContent"/>.
        /// </summary>
        internal event Action<Guid> IconChanged;

        /// <summary>
        /// Событие, происходящее при обновлении информации заданного <see cref="ITorviviaContent"/>.
        /// </summary>
        internal event Action<Guid> InfoChanged;

        /// <summary>
        /// Событие, происходящее при изменении аннотаций заданного <see cref="ITorviviaContent"/>.
        /// </summary>
        internal event Action<Guid> AnnotationsChanged;
        
        /// <summary>
        /// Событие, происходящее при удалении заданного <see cref="ITorviviaContent"/>.
        /// </summary>
        internal event Action<Guid> Deleted;

        /// <summary>
        /// Событие, происходящее при изменении состояния Trash
        /// заданного <see cref="ITorviviaContent"/>.
        /// </summary>
        internal event Action<Guid> TrashedOrDeleted;

        /// <summary>
        /// Событие, происходящее при обновлении PreviewStream заданного <see cref="ITorviviaContent"/> или при его создании.
        /// </summary>
        internal event Action<Guid> PreviewImageChanged;

        /// <summary>
        /// Событие, происходящее при обновлении LayerImage заданного <see cref="ITorviviaContent"/> или при его создании.
        /// </summary>
        internal event Action<Guid> LayerImageChanged;

        /// <summary>
        /// Событие, происходящее при изменении потока
        /// заданного <see cref="ITorviviaContent"/>.
        /// </summary>
        internal event Action<Guid> StreamChanged;

        internal event Action<Guid> ContentChanged;

        internal event Action<Guid> TasksCountChanged;

        internal static void InvokeNameChanged(Guid contentId)
        {
            // Per-content subscribers are called first, then the global AnyNameChanged listeners.
            GetHandler(contentId).NameChanged.InvokeAction(contentId);
            AnyNameChanged.InvokeAction(contentId);
        }

        internal static void InvokeIconChanged(Guid contentId)
        {
            GetHandler(contentId).IconChanged.InvokeAction(contentId);
            AnyIconChanged.InvokeAction(contentId);
        }

        internal static void InvokeInfoChanged(Guid contentId)
        {
            GetHandler(contentId).InfoChanged.InvokeAction(contentId);
        }

        /// <summary>
        /// Search query events are static only; they are not routed through a per-content holder.
        /// </summary>
        internal static void InvokeSearchQueryCreated(Guid groupId, Guid searchQueryId)
        {
            SearchQueryCreated.InvokeAction(groupId, searchQueryId);
        }

        internal static void InvokeSearchQueryDeleted(Guid groupId, Guid searchQueryId)
        {
            SearchQueryDeleted.InvokeAction(groupId, searchQueryId);
        }

        internal static void InvokeAnnotationsChanged(Guid contentId)
        {
            GetHandler(contentId).AnnotationsChanged.InvokeAction(contentId);
        }

        internal static void InvokeTrashed(Guid contentId)
        {
            var contentHolder = GetHandler(contentId);
            contentHolder.TrashedOrDeleted.InvokeAction(contentId);
        }

        internal static void InvokeDeleted(Guid contentId)
        {
            var contentHolder = GetHandler(contentId);
            // Deletion raises Deleted and then TrashedOrDeleted, so TrashedOrDeleted listeners
            // hear of both trashing and deletion.
            contentHolder.Deleted.InvokeAction(contentId);
            contentHolder.TrashedOrDeleted.InvokeAction(contentId);
        }

        internal static void InvokePreviewImageChanged(Guid contentId)
        {
            GetHandler(contentId).PreviewImageChanged.InvokeAction(contentId);
        }

        internal static void InvokeLayerImageChanged(Guid contentId)
        {
            GetHandler(contentId).LayerImageChanged.InvokeAction(contentId);
        }

        internal static void InvokeStreamChanged(Guid contentId)
        {
            GetHandler(contentId).StreamChanged.InvokeAction(contentId);
        }

        internal static void InvokeContentChanged(Guid contentId)
        {
            GetHandler(contentId).ContentChanged.InvokeAction(contentId);
        }

        internal static void InvokeTemplateTypeChanged(Guid contentId)
        {
            // Template type changes go only to the static event; per-content subscribers are not
            // notified.
            TemplateTypeChanged.InvokeAction(contentId);
        }

        internal static void InvokeTasksCountChanged(Guid magnetId)
        {
            GetHandler(magnetId).TasksCountChanged.InvokeAction(magnetId);
        }
    }
}
