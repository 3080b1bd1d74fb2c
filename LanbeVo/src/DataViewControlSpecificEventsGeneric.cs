/*
 * Event arguments for mouse actions on a single row, generic over the type of control that raised
 * them, plus an argument type for selection changes. The click variant carries the button and
 * click count. The general mouse variant carries the button, a location in screen coordinates and
 * a flag for whether the press can lead to a click. All values are readonly and fixed at
 * construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.Annotations;

namespace LanbeVo
{
  #region DataViewItem(Mouse)[Search|List]EventArgs

  public class DataViewItemMouseClickEventArgs<TControl> : EventArgs
  {
    [NotNull]
    public readonly TControl Control;
    
    [NotNull]
    public readonly IDataRow Item;

    public readonly MouseButtons Button;
    
    public readonly int Clicks;

    public DataViewItemMouseClickEventArgs( [NotNull] TControl control, [NotNull] IDataRow item, MouseButtons button, int clicks )
    {
      Control = control;
      Item = item;
      Button = button;
      Clicks = clicks;
    }
  }
  
  public class DataViewItemMouseEventArgs<TControl> : EventArgs
  {
    [NotNull]
    public readonly TControl Control;
    
    [NotNull]
    public readonly IDataRow Item;
    
    public readonly MouseButtons Button;
    
    public readonly Point ScreenLocation;

    /// <summary>
    /// False unless the caller passes true as the constructor's last argument.
    /// </summary>
    public readonly bool MouseDownCanLeadToClick;

    public DataViewItemMouseEventArgs( [NotNull] TControl control, [NotNull] IDataRow item, MouseButtons button, Point screenLocation, bool mouseDownCanLeadToClick = false )
    {
      Control = control;
      Item = item;
      ScreenLocation = screenLocation;
      Button = button;
      MouseDownCanLeadToClick = mouseDownCanLeadToClick;
    }
  }
  #endregion DataViewItem(Mouse)[Search|List]EventArgs

  #region DataViewSelectionChangedEventArgs

  public class DataViewSelectionChangedEventArgs : EventArgs
  {
    public readonly bool Direct;

    /// <summary>
    /// Omitting the argument yields Direct set to false.
    /// </summary>
    public DataViewSelectionChangedEventArgs( bool direct = false )
    {
      Direct = direct;
    }
  }
  #endregion DataViewSelectionChangedEventArgs
}
