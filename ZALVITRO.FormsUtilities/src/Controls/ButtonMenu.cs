/*
 * Turns a flat button into a dropdown opener. The constructor wraps the supplied control in a
 * ToolStripControlHost inside a ToolStripDropDown, and each click shows that dropdown just below
 * the button. The dropdown is added to the components container, so disposing the button also
 * disposes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;


namespace ZALVITRO.FormsUtilities.Controls
{
	/// <summary>
	/// Flat-style button having dropdown
	/// </summary>
	/// <typeparam name="T">type of dropdown control</typeparam>
	[PublicAPI]
    public class ButtonMenu<T> : FlatButton
        where T : Control
    {
		[NotNull]
        protected readonly T DropDownMenu;
		[NotNull]
        protected readonly ToolStripControlHost ControlHost;
		[NotNull]
        protected readonly ToolStripDropDown DropDown;

        private IContainer components;

		/// <summary>
		/// Initializes new instance of <see cref="ButtonMenu{T}"/>
		/// </summary>
		/// <param name="dropDownMenu">A dropdown menu for the button</param>
		/// <exception cref="ArgumentNullException"><paramref name="dropDownMenu"/> is <see langword="null" /></exception>
		[PublicAPI]
        public ButtonMenu([NotNull] T dropDownMenu)
        {
	        // Checked before InitializeComponent, so a null argument throws before any container
	        // or dropdown is created.
	        if (dropDownMenu == null)
		        throw new ArgumentNullException("dropDownMenu");

        	InitializeComponent();

            this.DropDown = new ToolStripDropDown();
	        var dropDownItems = DropDown.Items;
	        {
		        T menu;
		        DropDownMenu = menu = dropDownMenu;
		        var container = ControlHost = new ToolStripControlHost(menu);
		        dropDownItems.Add(container);
		        // Registering the dropdown here ties its lifetime to the button's Dispose.
		        this.components.Add(DropDown);
	        }
        }

        /// <inheritdoc />
        protected override void OnClick(EventArgs e)
        {
	        base.OnClick(e);
            // The offset (0, Height) puts the dropdown's top-left corner at the button's
            // bottom-left corner. A dropdown that is already disposed is not shown.
            if (!this.DropDown.IsDisposed)
                this.DropDown.Show(this, 0, this.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
