/*
 * Provides a base form with no border or size grip, whose window style flags are fixed in
 * CreateParams. The constructor sets the base properties once, and the hiding properties then
 * report those values and refuse changes. DropShadow feeds CreateParams, which is read when the
 * window handle is made, so a HandleCreated flag is used to reject later changes that could no
 * longer take effect.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
  [PublicAPI]public class BorderlessForm : Form, IForm
  {
    #region Fields and constructor
    bool _handleCreated;
    bool _dropShadow;

    protected BorderlessForm()
    {
      _dropShadow = true;
      base.FormBorderStyle = FormBorderStyle.None;
      base.SizeGripStyle = SizeGripStyle.Hide;
      // The flag is never reset, so it stays true even if the handle is later recreated.
      HandleCreated += (s,e) => _handleCreated = true;
    }
    #endregion

    #region Base Form member overrides
    /// <summary>Should never be changed.</summary>
    [Description( "Should never be changed." )]
    [DefaultValue( FormBorderStyle.None )]
    [Category( "Appearance" )]
    [Browsable( false )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [PublicAPI]new public FormBorderStyle FormBorderStyle
    {
      // This property hides the base property rather than overriding it. Code holding the form as
      // a Form reaches the base setter, and only calls made through this type throw.
      get{ return FormBorderStyle.None; }
      set{ throw new NotSupportedException(); }
    }


    /// <summary>Should never be changed.</summary>
    [Description( "Should never be changed." )]
    [DefaultValue( true )]
    [Category( "WindowStyle" )]
    [Browsable( false )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [PublicAPI]new public bool ControlBox
    {
      get{ return true; }
      set{ throw new NotSupportedException(); }
    }


    /// <summary>Should never be changed.</summary>
    [Description( "Should never be changed." )]
    [DefaultValue( SizeGripStyle.Hide )]
    [Category( "WindowStyle" )]
    [Browsable( false )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [PublicAPI]new public SizeGripStyle SizeGripStyle
    {
      get{ return SizeGripStyle.Hide; }
      set{ throw new NotSupportedException(); }
    }


    // Fügt die Flags WS_CLIPCHILDREN und WS_MINIMIZEBOX sowie optional das CS_DROPSHADOW-Flag hinzu.
    protected override CreateParams CreateParams
    {
      get{
        CreateParams cp = base.CreateParams;
        cp.Style |= 0x02000000 | 0x00020000;
        // The shadow class style is added only when both this form's setting and the system's drop
        // shadow option are on.
        if( _dropShadow && SystemInformation.IsDropShadowEnabled)
          cp.ClassStyle |= (int)ClassStyle.DropShadow;
        return cp;
      }
    }
    #endregion

    #region New additional members
    /// <summary>Bestimmt ob das Formular Schatten wirft, falls diese vom System unterstützt werden.</summary>
    [DefaultValue( true )]
    [Description( "Bestimmt ob das Formular Schatten wirft, falls diese vom System unterstützt werden." )]
    [Category( "WindowStyle" )]
    [Browsable( true )]
    [EditorBrowsable( EditorBrowsableState.Always )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [PublicAPI]public bool DropShadow
    {
      get{ return _dropShadow; }
      set
      {
        // Assigning the current value is still allowed after the handle exists; only a real change
        // throws.
        if( value != _dropShadow && _handleCreated )
          throw new InvalidOperationException( "DropShadow cannot be changed after the handle has been created." );

        _dropShadow = value;
      }
    }
    #endregion

    /// <summary>
    /// Virtual so that a derived form can place added controls somewhere other than its own
    /// Controls collection.
    /// </summary>
    [PublicAPI]public virtual void AddControl(Control control)
    {
      Controls.Add( control );
    }
  }
}
