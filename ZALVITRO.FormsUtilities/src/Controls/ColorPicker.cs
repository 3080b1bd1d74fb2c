/*
 * Shows a single-line color chooser by embedding a PropertyGrid that edits the one Color property
 * of a private container. The grid is shifted left inside a clipping panel so that only its right
 * part shows. Focusing the grid sends Alt+Down to open the color drop-down. SelectedColor reads
 * and writes the container directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
  [PublicAPI]public sealed class ColorPicker : UserControl
  {
    readonly Panel _panel;
    readonly PropertyGrid _propertyGrid;
    
    [PublicAPI]public ColorPicker( Color color )
    {
      base.Size = new Size( 210, 20 );

      _panel = new Panel {
          Location = new Point( 1, 1 ),
          Size = new Size( 208, 18) 
        };

      // The grid sits at x -191 in the 208-wide panel. Of its 400 pixels, only x 191 to 399 fall
      // inside the panel and show.
      _propertyGrid = new PropertyGrid {
          CommandsVisibleIfAvailable = false,
          HelpVisible = false,
          LineColor = Color.White,
          Location = new Point( -191, -1 ),
          Name = "_propertyGrid",
          PropertySort = PropertySort.NoSort,
          Size = new Size( 400, 20 ),
          TabIndex = 0,
          ToolbarVisible = false,
          SelectedObject = new ColorContainer { Color = color }
        };
        
      _propertyGrid.GotFocus += ( sender, args ) => SendKeys.Send( "%{down}" );

      _panel.Controls.Add( _propertyGrid );
      Controls.Add( _panel );

      var panel = new TransparentPanel { Location = Point.Empty, Size = new Size( 6, 20 ) };
      
      Controls.Add( panel );
      
      panel.BringToFront();
      
      BackColor = Color.White;
    }

    [PublicAPI]public ColorPicker() : this( Color.Black )
    {
    }

    /// <summary>Raises the Load event.</summary>
    /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );
      // The delegate is queued to the UI thread through Invoke, so it runs after this Load
      // handling has finished. There it focuses the grid and sends Alt+Down to open the drop-down.
      new Thread( () => Invoke( new Action(
          () => {
              if( _propertyGrid.Focus() )
                SendKeys.Send( "%{down}" );
          }
        ) 
      ) ).Start();
    }

    [DefaultValue( typeof( Color ), "White" )]
    public override Color BackColor
    {
      get{ return base.BackColor;  }
      // One assignment sets all three backgrounds, so the panel and grid always match the
      // control's color.
      set{ base.BackColor = _panel.BackColor = _propertyGrid.BackColor = value; }
    }

    public override Cursor Cursor
    {
      get{ return base.Cursor; }
      set{ base.Cursor = _panel.Cursor = _propertyGrid.Cursor = value;  }
    }

    [Browsable( false )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [PublicAPI]new public Size Size { get{ return base.Size; } }

    [Browsable( false )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [PublicAPI]public Color SelectedColor {
      get{ return ( (ColorContainer)_propertyGrid.SelectedObject ).Color;  }
      // Refresh is needed because the grid does not see a direct change to the container's
      // property.
      set{ ( (ColorContainer)_propertyGrid.SelectedObject ).Color = value; _propertyGrid.Refresh(); }
    }
    [DefaultProperty("Color")]
    private sealed class ColorContainer
    {
      public Color Color { get; set; }
    }
  }
}
