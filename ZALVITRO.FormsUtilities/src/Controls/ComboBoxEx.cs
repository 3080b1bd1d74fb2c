/*
 * Widens the drop-down list before it opens so the longest item text fits, adding scroll bar width
 * when the list will scroll. It never narrows the list.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
  [PublicAPI]public class ComboBoxEx : ComboBox
  {
    protected override void OnDropDown(EventArgs e)
    {
      // Skipping an empty list keeps Max from throwing on a sequence with no elements.
      if( Items.Count > 0 )
      {
        Font font = Font;
        int maxSize;
        using( Graphics g = CreateGraphics() )
          maxSize = ( from object item in Items select (int)g.MeasureString( item.ToString(), font ).Width ).Max();

        if( Items.Count > MaxDropDownItems )
          maxSize += SystemInformation.VerticalScrollBarWidth;

        if( maxSize > DropDownWidth )
          DropDownWidth = maxSize;
      }
      base.OnDropDown( e );
    }
  }
}
