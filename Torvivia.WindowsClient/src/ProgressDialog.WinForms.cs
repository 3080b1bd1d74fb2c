using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using ZALVITRO.FormsUtilities;

namespace Torvivia.WindowsClient
{
	/// <summary>
	///   Dialog that shows progress of an operation as it runs in background.
	/// </summary>
	public sealed class ProgressDialogForm : TorviviaClientForm
	{
		public ProgressDialogForm()
		{
			// The form starts at its smallest size; AddControl later grows it to fit the hosted
			// control.
			MinimumSize = new System.Drawing.Size(60, 35);
			Size = new System.Drawing.Size(60, 35);
			Font = new System.Drawing.Font("Tahoma", 8.25f);
			// The dialog has no maximize, resize or close box, so the cancel button is the only
			// way out while work runs.
			MaximizeBox = false;
			Maximizable = false;
			Resizable = false;
			CloseBox = false;
		}

		public override void AddControl(Control control)
		{
			// The form is sized to the control plus padding, e.g. a 200x80 control with padding 5
			// on every side gives 210x90.
			Size = control.Size + Padding.Size;
			// This keeps the form matching the control whenever the control changes size after it
			// is added.
			control.SizeChanged += (s, e) => Size = control.Size + Padding.Size;
			base.AddControl(control);
		}

		/// <summary>
		///   Sets form's resources.
		/// </summary>
		protected override void SetResources()
		{
		}
	}

	/// <summary>
	///   Cancel button for a dialog that shows progress of an operation as it runs in background.
	/// </summary>
	public sealed class ProgressDialogCancelButton : TorviviaButton
	{
		public ProgressDialogCancelButton()
		{
		}
	}

	/// <summary>
	///   Dialog that shows progress of an operation as it runs in background.
	/// </summary>
	public sealed class ProgressDialog : ProgressDialogManager<ProgressDialogForm, ProgressDialogCancelButton>
	{
		internal ProgressDialog(Settings settings) : base(settings)
		{
		}
	}

	/// <summary>
	///   Settings for showing progress dialog that shows progress of an operation as it runs in background.
	/// </summary>
	public sealed class ProgressSettings : ProgressDialog.Settings
	{
		public ProgressSettings()
		{
			GetIcon = () => TorviviaIcons.Torvivia;
			DialogTitle = ResourceStrings.Get("ProgressDialog.PleaseWait");
			GetImage = CommonImage.Waiting.GetImage;
			ImageSize = CommonImage.Waiting.Image.Size;
			CancelButtonText = ResourceStrings.Get("ButtonText.Cancel");
			GetCancelButtonImage = Images16.Cancel.GetImage;
			// This adapts the settings' parameter order to TorviviaMessageBox.Show, which takes
			// icon, buttons and default button before translate and caption.
			ShowMessageBox = (owner, msg, translate, caption, icon, buttons, defaultButton) => TorviviaMessageBox.Show(owner, msg, icon, buttons, defaultButton, translate, caption);
			// A dialog of another thread's work is made and shown on the main window's thread.
			SynchronizingObject = Program.MainForm;
		}
	}
}
