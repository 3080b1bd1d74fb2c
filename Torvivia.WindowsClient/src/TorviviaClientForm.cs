/*
 * Gives client forms a shared look. The constructor installs lazy image factories for the close,
 * maximize and minimize boxes, and loading sets the application icon and title image. Loading then
 * calls the subclass's SetResources unless the constructor was told not to. Disposal releases the
 * form icon unless TorviviaIcons reports it as cached.
 */
namespace Torvivia.WindowsClient
{
    using System;
    using System.Drawing;

    using LanbeVo;

    public abstract class TorviviaClientForm : TorviviaForm
    {
        private readonly bool _setResourcesOnLoad;

        protected abstract void SetResources();

        protected TorviviaClientForm()
            : this (true)
        {
        }

        protected TorviviaClientForm(bool setResourcesOnLoad)
        {
            _setResourcesOnLoad = setResourcesOnLoad;
            ActiveCloseBoxImage = () => Images7.CloseBoxActive.GetImage();
            InactiveCloseBoxImage = () => Images7.CloseBoxInactive.GetImage();
            ActiveMaximizeBoxImage = () => Images7.MaximizeBoxActive.GetImage();
            InactiveMaximizeBoxImage = () => Images7.MaximizeBoxInactive.GetImage();
            ActiveMinimizeBoxImage = () => Images7.MinimizeBoxActive.GetImage();
            InactiveMinimizeBoxImage = () => Images7.MinimizeBoxInactive.GetImage();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetImages();
            // This runs after base.OnLoad and SetImages, so SetResources can replace designer
            // text, as ColorPickerDialog does with its title.
            if (_setResourcesOnLoad)
                SetResources();
        }

        private void SetImages()
        {
            Icon = TorviviaIcons.Torvivia ?? Icon;
            IconImage = Images16.TorviviaFlat.Image;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Icon != null)
            {
                // Icons that TorviviaIcons reports as cached are left undisposed. Icon is cleared
                // in either case.
                if (!TorviviaIcons.IsCachedIcon(Icon))
                    Icon.Dispose();
                Icon = null;
            }
            base.Dispose(disposing);
        }
    }
}
