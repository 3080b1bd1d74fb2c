using System;
using System.Windows.Forms;
using LanbeVo;
using ZALVITRO.Utilities;
using JetBrains.Annotations;
using LorvoMex;
using Torvivia.WindowsClient.Properties;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Представляет действие в ContextMenu.
    /// </summary>
    public sealed class ContentMenuDef
    {
        /// <summary>Элемент навигации.</summary>
        private readonly IToolboxItem _content;

        /// <summary>
        /// Заголовок.
        /// </summary>
        private readonly string _title;

        /// <summary>
        /// Текст всплывающей подсказки.
        /// </summary>
        private readonly string _toolTipText;

        /// <summary>
        /// Not set by the separator constructor, so it stays null there, and Image16 and Image32
        /// must not be read on a separator.
        /// </summary>
        private readonly MenuImage _menuImage;

        /// <summary>
        /// Действие в меню.
        /// </summary>
        internal readonly Action<IToolboxItem> MenuAction;

        /// <summary>
        /// Подменю.
        /// </summary>
        internal readonly ContentMenuDef[] SubMenus;

        /// <summary>
        /// The separator constructor leaves this null; only the other constructors set at least a
        /// delegate that returns false.
        /// </summary>
        internal readonly Func<bool> IsChecked;

        /// <summary>
        /// Вспомогательный класс: сбрасывает значение в false у дочерних элементов.
        /// </summary>
        internal readonly RadioCheckBoxControler RadioCheckBoxControler;

        internal readonly ContentMenuType MenuType;

        /// <summary>
        /// Marks an item meant as a button of the toolbox tool bar.
        /// </summary>
        internal readonly bool ToolBarButton;

        /// <summary>
        /// Not shown in any menu.
        /// </summary>
        internal readonly bool Hidden;

        /// <summary>
        /// Base for every non-separator item: IsChecked defaults to "never checked" until the
        /// checkbox constructor replaces it.
        /// </summary>
        private ContentMenuDef([NotNull] Action<IToolboxItem> menuAction, [NotNull] MenuImage menuImage)
        {
            MenuAction = menuAction;
            _menuImage = menuImage;
            IsChecked = () => false;
        }

        private ContentMenuDef([NotNull] string titleKey, Action<IToolboxItem> menuAction, [NotNull] MenuImage menuImage, string toolTipKey = null, bool translate = true)
            : this(menuAction, menuImage)
        {
            // With translate set to false, titleKey is shown as is instead of being looked up in
            // ResourceStrings.
            _title = translate ? ResourceStrings.Get(titleKey) : titleKey;
            if (toolTipKey != null)
                _toolTipText = ResourceStrings.Get(toolTipKey);
        }

        /// <summary>
        /// Конструктор для пустого MenuItem.
        /// </summary>
        internal ContentMenuDef()
        {
            // A separator has no action, title, image or check delegate; only MenuType is set.
            MenuType = ContentMenuType.Separator;
        }

        /// <summary>
        /// Конструктор для MetadataMenuItem.
        /// </summary>
        /// <param name="menuAction">Действие в меню.</param>
        /// <param name="content">Контент.</param>
        internal ContentMenuDef([NotNull] IToolboxItem content, [NotNull] Action<IToolboxItem> menuAction)
            : this(menuAction, MenuImage.Empty)
        {
            // For a content-bound item, Title and the images come from the content each time they
            // are read, not from _title and _menuImage.
            _content = content;
        }

        /// <summary>
        /// Конструктор для элемента ContextMenu без Checkbox.
        /// </summary>
        /// <param name="titleKey">Ключ для заголовка (в файле ResourceStrings.Designer.cs).</param>
        /// <param name="menuImage">Изображения в меню.</param>
        /// <param name="menuAction">Действие в меню.</param>
        /// <param name="loadIconImmediatly">Loads both images now instead of when the menu is built.</param>
        /// <param name="needConfirm">The action runs only after the user answers Yes to "Question.&lt;titleKey&gt;".</param>
        internal ContentMenuDef([NotNull] string titleKey, [NotNull] MenuImage menuImage,
                                [NotNull] Action<IToolboxItem> menuAction, string toolTipKey = null, bool translate = true,
                                bool loadIconImmediatly = false, bool needConfirm = false, bool toolBarButton = false, bool hidden = false)
            : this(titleKey, menuAction, menuImage, toolTipKey, translate)
        {
            if (loadIconImmediatly)
            {
                menuImage.Image16.GetImage();
                menuImage.Image32.GetImage();
            }
            if (needConfirm)
                MenuAction = content =>
                {
                    if (TorviviaMessageBox.ShowQuestion("Question." + titleKey) == DialogResult.Yes)
                        menuAction(content);
                };
            ToolBarButton = toolBarButton;
            Hidden = hidden;
        }

        /// <summary>
        /// Конструктор для элемента ContextMenu с подменю.
        /// </summary>
        internal ContentMenuDef([NotNull] string titleKey, [NotNull] MenuImage menuImage, [NotNull] params ContentMenuDef[] submenu)
            : this(titleKey, Empty<IToolboxItem>.Action, menuImage)
        {
            // A group does nothing on click itself; its action is the empty action.
            SubMenus = submenu;
            MenuType = ContentMenuType.Group;
        }

        /// <summary>
        /// Конструктор для элемента ContextMenu с Checkbox.
        /// </summary>
        /// <param name="titleKey">Ключ для заголовка (в файле ResourceStrings.Designer.cs).</param>
        /// <param name="menuImage">Изображения в меню.</param>
        /// <param name="isChecked">Проверяет, нужно ли отметить пункт данного меню.</param>
        /// <param name="menuAction">Действие в меню.</param>
        /// <param name="group">Вспомогательный класс: сбрасывает значение в false у дочерних элементов.</param>
        internal ContentMenuDef([NotNull] string titleKey, [NotNull] MenuImage menuImage, [NotNull] Action<IToolboxItem> menuAction,
                                [NotNull] Func<bool> isChecked, RadioCheckBoxControler group = null)
            : this(titleKey, menuAction, menuImage)
        {
            IsChecked = isChecked;
            RadioCheckBoxControler = group;
            // A radio checkbox is marked only by a controller being passed; without one the item
            // is a plain checkbox.
            MenuType = group == null ? ContentMenuType.CheckBox : ContentMenuType.RadioCheckBox;
        }

        /// <summary>
        /// Заголовок.
        /// </summary>
        internal string Title => _content == null ? _title : _content.Name;

        /// <summary>
        /// Текст всплывающей подсказки.
        /// </summary>
        internal string ToolTipText => _toolTipText;

        /// <summary>
        /// Иконка 16х16.
        /// </summary>
        internal Images16 Image16 => _content == null ? _menuImage.Image16 : _content.Image16();

        /// <summary>
        /// Иконка 32х32.
        /// </summary>
        internal Images32 Image32 => _content == null ? _menuImage.Image32 : _content.Image32(false);

        /// <summary>
        /// Подписывает на события изменения иконки и текста нажатия.
        /// </summary>
        internal Guid SetImageAndNameChangedEvents(Action<Guid> onTitleChanged, Action<Guid> onIconChanged)
        {
            // Only TorviviaContent with a non-empty id gets subscriptions. Guid.Empty is returned
            // so the caller can tell that nothing was subscribed.
            if (!(_content is TorviviaContent) || _content.Id.IsEmpty())
                return Guid.Empty;

            // Get, not a read-only lookup, so that a holder exists and keeps these handlers until
            // they are removed.
            var contentHolder = ContentEventHolder.Get(_content.Id);
            contentHolder.NameChanged += onTitleChanged;
            contentHolder.IconChanged += onIconChanged;
            return _content.Id;
        }

        /// <summary>
        /// Отписывается от событий изменения иконки и текста.
        /// </summary>
        internal void RemoveImageAndNameChangedEvents(Action<Guid> onTitleChanged, Action<Guid> onIconChanged)
        {
            if (!(_content is TorviviaContent) || _content.Id.IsEmpty())
                return;

            // Get creates a holder for the id if it has none; removing handlers that were never
            // added has no effect on a C# event.
            var contentHolder = ContentEventHolder.Get(_content.Id);
            contentHolder.NameChanged -= onTitleChanged;
            contentHolder.IconChanged -= onIconChanged;
        }        
    }
}
