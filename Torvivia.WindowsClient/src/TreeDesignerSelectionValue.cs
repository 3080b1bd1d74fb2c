/*
 * A tree-designer node for one selection value, made of a text box and a "default" check box. The
 * constructors only store the starting text, checked state and Id; the child controls are built in
 * the Load handler, so Text, IsChecked, SetChecked and FocusTextBox need Load to have run first.
 * Toggling the check box applies the Endpoints rule and then calls
 * MainDesignerControl.SelectionValue.UncheckAll with this node's Id.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Torvivia.WindowsClient.TorviviaServiceReference;
using System.Resources;
using JetBrains.ReSharper.Annotations;
using LanbeVo;
using Torvivia.WindowsClient;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
public class TreeDesignerSelectionValue :TreeDesignerControl
{
	#region Members

	private TextBox _textBox;
  private CheckBox _isDefaultCheckBox;
  /// <summary>
  /// Starting values are kept here because the text box and check box do not exist until Load.
  /// </summary>
  private readonly string _text = string.Empty;
  private readonly bool _checked;
  private IContainer components;

	#endregion Members

	#region Constructor

  public TreeDesignerSelectionValue(string text, Guid id, bool isChecked)
  {
    InitializeComponent();
    Id = id;
    _text = text;
    _checked = isChecked;
  }

  /// <summary>
  /// Builds an empty, unchecked value with a fresh Id.
  /// </summary>
  public TreeDesignerSelectionValue()
  {
    InitializeComponent();
    Id = Guid.NewGuid();
  }

  #endregion Constructor

  #region Public Properties

  public string Text
  {
    get { return _textBox.Text; }
  }

  public bool IsChecked
  {
    get { return _isDefaultCheckBox.Checked; }
  }

  public void SetChecked(bool value = false)
  {
    _isDefaultCheckBox.Checked = value;
  }

  public void FocusTextBox()
  {
    _textBox.Focus();
  }

  public Guid Id { get; private set; }

  #endregion Public Properties

  #region Private methods

  private void TreeDesignerSelectionValueLoad(object sender, EventArgs e)
  {
    Panel panel = new Panel()
    {
      Dock = DockStyle.Fill,
      Size = new Size(0, 22)
    };
    _isDefaultCheckBox = new CheckBox()
    {
      Dock = DockStyle.Left,
      AutoSize = true,
      Padding = new Padding(5),
      Checked = _checked
    };
    _textBox = new TextBox()
    {
      Dock = DockStyle.Fill,
      Text = _text
    };
    // Focusing the text box marks this node as selected.
    _textBox.Enter += (s, args) => { Selected = true; };
    // Shift+Return adds a vertical button through the menu control and marks the key as an input
    // key.
    _textBox.PreviewKeyDown += (s, a) =>
    {
      if (a.Shift)
      {
        switch (a.KeyCode)
        {
          case Keys.Return:
            MenuControl.AddVerticalButton();
            a.IsInputKey = true;
            break;
        }
      }
    };
    _isDefaultCheckBox.CheckedChanged += (s, e2) =>
    {
      var cb = s as CheckBox;
      if (cb != null && MainDesignerControl != null && MainDesignerControl.SelectionValue != null)
      {
        // In Endpoints style, a value whose first child has children of its own cannot be checked.
        // Resetting cb.Checked raises CheckedChanged again with Checked false, so that nested call
        // skips this rule and UncheckAll.
        if (MainDesignerControl.SelectionValue.SelectionStyle == SelectionStyle.Endpoints && cb.Checked)
        {
          var childs = Childs;
          if (childs.Length > 0)
          {
            var grandChilds = childs[0].Childs;
            if (grandChilds.Length > 0)
            {
              TorviviaMessageBox.ShowInfo("InputDialog.SelectionEndpointOnly", MessageBoxIcon.Asterisk);
              cb.Checked = false;
            }
          }
        }

        // Reads the state after any reset above, so a rejected check never reaches UncheckAll.
        if (IsChecked)
        {
          MainDesignerControl.SelectionValue.UncheckAll(Id);
        }
      }
    };
    panel.Controls.Add(_textBox);
    panel.Controls.Add(_isDefaultCheckBox);
    AddControl(panel);
  }


  void InitializeComponent()
  {
    this.SuspendLayout();
    // 
    // TreeDesignerSingleTextControl
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.AutoSize = true;
    this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
    this.Name = "TreeDesignerSingleTextControl";
    this.Size = new System.Drawing.Size(0, 0);
    this.Load += TreeDesignerSelectionValueLoad;
    this.ResumeLayout(false);
  }

  #endregion Private methods

  #region Dispose

  protected override void Dispose (bool disposing)
  {
    if (disposing && components != null) {
      components.Dispose ();
    }
    base.Dispose (disposing);
  }

  #endregion Dispose

}
}
