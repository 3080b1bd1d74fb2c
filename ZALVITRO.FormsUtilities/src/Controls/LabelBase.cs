/*
 * Lets a label leave the clipboard unchanged on double-click. When CopyTextOnDoubleClick is false,
 * WndProc saves the clipboard text as the double-click message arrives, before base handling.
 * OnDoubleClick then writes that text back and clears the saved copy.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
  public class LabelBase : Label
  {
    string _clipboardText;

    [DefaultValue( false )]
    [Description( "Overrides default behavior of Label to copy label text to clipboard on double click" )]
    [Category( "Behavior" )]
    [PublicAPI]
    public bool CopyTextOnDoubleClick { get; set; }

    protected override void OnDoubleClick( EventArgs e )
    {
      // Nothing is written when the clipboard held no text, or when copying is enabled and so
      // nothing was saved.
      if( !String.IsNullOrEmpty( _clipboardText ) )
        Clipboard.SetData(DataFormats.Text, _clipboardText);

      _clipboardText = null;
      base.OnDoubleClick(e);
    }

    protected override void WndProc( ref Message m )
    {
      if( !CopyTextOnDoubleClick && m.Msg == WindowMessage.LButtonDblClk )
      {
        IDataObject iData = Clipboard.GetDataObject();
        if( iData != null && iData.GetDataPresent(DataFormats.Text) )
          _clipboardText = (string)iData.GetData(DataFormats.Text);
      }
      base.WndProc( ref m );
    }
  }
}
