/*
 * Implements a nestable, row-based designer. Each ImportFieldsDesignerControl holds a one-column
 * TableLayoutPanel whose rows can themselves be ImportFieldsDesignerControl instances, so a row's
 * Parent is the table and its Parent.Parent is the designer that owns it. The outermost designer,
 * found by GetParent walking up those pairs, keeps the one selected row for the whole tree in its
 * _selectedControl. Setting Selected swaps that shared selection, recolors the rows and rebuilds a
 * floating ImportFieldsDesignerMenuControl under the row. AddRow inserts rows at the selected
 * row's position, and MoveControl shifts the selected row one place and reopens its menu.
 */
using ZALVITRO.FormsUtilities;
using JetBrains.ReSharper.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
  public class ImportFieldsDesignerControl : UserControl
  {
    private Color _inactiveBackColor = Color.White;
    private Color _activeBackColor = Color.SlateGray;
    private bool _selected;
    /// <summary>
    /// Only meaningful on the outermost designer; nested rows read and write it through
    /// SelectedControl, which goes through GetParent.
    /// </summary>
    private ImportFieldsDesignerControl _selectedControl;
    private IContainer components;
    protected TableLayoutPanel controlTable;
    private ToolTip toolTip;

    [Category("Appearance")]
    [PublicAPI]
    [DefaultValue(typeof (Color), "White")]
    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color InactiveBackColor
    {
      get
      {
        return this._inactiveBackColor;
      }
      set
      {
        // The new color is always stored, but it only reaches BackColor while the row is not
        // selected; otherwise it applies at the next deselect.
        this._inactiveBackColor = value;
        if (this._selected)
          return;
        this.BackColor = value;
      }
    }

    [Category("Appearance")]
    [PublicAPI]
    [DefaultValue(typeof (Color), "SlateGray")]
    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color ActiveBackColor
    {
      get
      {
        return this._activeBackColor;
      }
      set
      {
        this._activeBackColor = value;
        if (!this._selected)
          return;
        this.BackColor = value;
      }
    }

    public ImportFieldsDesignerMenuControl MenuControl { get; private set; }

    public Guid GroupId { get; set; }

    public SelectionValue SelectionValue { get; set; }

    [NotNull]
    public IEnumerable<ImportFieldsDesignerControl> Childs
    {
      get
      {
        // ToArray returns a snapshot, so callers can add or remove rows in the table while
        // iterating the result.
        return this.controlTable.Controls.OfType<ImportFieldsDesignerControl>().ToArray<ImportFieldsDesignerControl>();
      }
    }

    public int Row
    {
      get
      {
        if (!(this.Parent is TableLayoutPanel))
          return 0;
        // The position is the child index within the table, the same order that AddControl and
        // MoveControl change, and not a cell lookup.
        return (this.Parent as TableLayoutPanel).Controls.GetChildIndex((Control) this);
      }
    }

    public bool Selected
    {
      set
      {
        this._selected = value;
        if (value)
        {
          if (((Control) this).CanFocus)
            ((Control) this).Focus();
          // Clears the previous row, which also hides its menu and nulls the shared selection,
          // before this row takes over.
          if (this.SelectedControl != null)
            this.SelectedControl.Selected = false;
          this.SelectedControl = this;
          this.BackColor = this.ActiveBackColor;
          this.ShowMenu(new Point?());
        }
        else
        {
          this.SelectedControl = (ImportFieldsDesignerControl) null;
          this.BackColor = this.InactiveBackColor;
          this.HideMenu();
        }
      }
    }

    public ImportFieldsDesignerControl SelectedControl
    {
      get
      {
        // Every row in one tree resolves to the same outermost designer, so all of them share a
        // single selection.
        return this.GetParent()._selectedControl;
      }
      private set
      {
        this.GetParent()._selectedControl = value;
      }
    }

    public ImportFieldsDesignerControl()
    {
      this.InitializeComponent();
      Padding padding = this.controlTable.Padding;
      // Sets the right padding to the vertical scrollbar width so rows keep clear of the scrollbar
      // when the control scrolls.
      this.controlTable.Padding = new Padding(padding.Left, padding.Top, SystemInformation.VerticalScrollBarWidth, padding.Bottom);
    }

    public void SetMenuControl(ImportFieldsDesignerMenuControl menuControl)
    {
      this.MenuControl = menuControl;
    }

    private void HideMenu()
    {
      if (this.MenuControl == null)
        return;
      this.MenuControl.HideMenu();
    }

    /// <summary>
    /// Requires this row to sit in another designer's table, since Parent.Parent is cast to this
    /// type. A lone row gets only Add and Delete, because moving it would change nothing.
    /// </summary>
    private void ShowMenu(Point? location = new Point?())
    {
      if (((ImportFieldsDesignerControl) this.Parent.Parent).Childs.Count<ImportFieldsDesignerControl>() == 1)
      {
        this.MenuControl = new ImportFieldsDesignerMenuControl(this.Parent.Parent, this.components);
        this.MenuControl.AddButton(new ImportFieldsDesignerMenuControl.ImportFieldsDesignerButton()
        {
          ButtonType = ImportFieldsDesignerMenuControl.ImportFieldsDesignerButtonType.Add
        });
        this.MenuControl.AddButton(new ImportFieldsDesignerMenuControl.ImportFieldsDesignerButton()
        {
          ButtonType = ImportFieldsDesignerMenuControl.ImportFieldsDesignerButtonType.Delete
        });
      }
      else
      {
        this.MenuControl = new ImportFieldsDesignerMenuControl(this.Parent.Parent, this.components);
        this.MenuControl.AddButton(new ImportFieldsDesignerMenuControl.ImportFieldsDesignerButton()
        {
          ButtonType = ImportFieldsDesignerMenuControl.ImportFieldsDesignerButtonType.Add
        });
        this.MenuControl.AddButton(new ImportFieldsDesignerMenuControl.ImportFieldsDesignerButton()
        {
          ButtonType = ImportFieldsDesignerMenuControl.ImportFieldsDesignerButtonType.MoveUp
        });
        this.MenuControl.AddButton(new ImportFieldsDesignerMenuControl.ImportFieldsDesignerButton()
        {
          ButtonType = ImportFieldsDesignerMenuControl.ImportFieldsDesignerButtonType.MoveDown
        });
        this.MenuControl.AddButton(new ImportFieldsDesignerMenuControl.ImportFieldsDesignerButton()
        {
          ButtonType = ImportFieldsDesignerMenuControl.ImportFieldsDesignerButtonType.Delete
        });
      }
      ImportFieldsDesignerMenuControl designerMenuControl = this.MenuControl;
      Point? nullable = location;
      // Left and Bottom are in the parent's coordinates, so the parent converts them. The default
      // anchors the menu at the row's bottom-left corner on screen.
      Point location1 = nullable ?? this.Parent.PointToScreen(new Point(this.Left, this.Bottom));
      designerMenuControl.ShowMenu(location1);
    }

    private bool IsParent
    {
      get
      {
        // A control with no parent or grandparent counts as the outermost designer.
        if (this.Parent != null && this.Parent.Parent != null)
          return !(this.Parent.Parent is ImportFieldsDesignerControl);
        return true;
      }
    }

    public ImportFieldsDesignerControl GetParent()
    {
      if (this.IsParent)
        return this;
      return (this.Parent.Parent as ImportFieldsDesignerControl).GetParent();
    }

    public ImportFieldsDesignerMenuControl AddMenuButton(ImportFieldsDesignerMenuControl.ImportFieldsDesignerButton button)
    {
      // Only the outermost designer creates a menu. Nested rows pass the button upward and cache
      // the menu the outermost designer returns.
      if (this.IsParent)
      {
        if (this.MenuControl == null)
          this.MenuControl = new ImportFieldsDesignerMenuControl(this, this.components);
        this.MenuControl.AddButton(button);
      }
      else
        this.MenuControl = (this.Parent.Parent as ImportFieldsDesignerControl).AddMenuButton(button);
      return this.MenuControl;
    }

    public void RemoveControl(Control control)
    {
      --this.controlTable.RowCount;
      this.controlTable.Controls.Remove(control);
    }

    protected void AddControl(Control control, int? index = null)
    {
      using (this.GetLayoutSuspender())
      {
        if (!index.HasValue)
          index = new int?(this.SelectedControl == null ? 0 : this.SelectedControl.Row);
        ++this.controlTable.RowCount;
        this.controlTable.Controls.Add(control);
        this.controlTable.Controls.SetChildIndex(control, index.Value);
      }
    }

    public void AddRow(ImportFieldsDesignerControl row, int? index = null)
    {
      row.Dock = DockStyle.Fill;
      // Rows share this designer's menu control instead of building their own.
      row.SetMenuControl(this.MenuControl);
      this.AddControl((Control) row, index);
    }

    public void AddRows(params ImportFieldsDesignerControl[] rows)
    {
      foreach (ImportFieldsDesignerControl row in rows)
        this.AddRow(row, new int?());
    }

    public void MoveControl(bool up, bool down)
    {
      ImportFieldsDesignerControl selectedControl = this.SelectedControl;
      // If both flags are false nothing happens. If both are true, up wins.
      if (!(this.SelectedControl.Parent is TableLayoutPanel parent) || !up && !down)
        return;
      int childIndex = parent.Controls.GetChildIndex((Control) selectedControl);
      // A row already at the top cannot move up.
      if (up && childIndex == 0)
        return;
      parent.Controls.SetChildIndex((Control) selectedControl, up ? childIndex - 1 : childIndex + 1);
      // The menu is rebuilt so it follows the row to its new position.
      selectedControl.ShowMenu(new Point?());
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a single-column table set to 100% width, docked to fill and sized to grow and shrink
    /// with its rows, inside an auto-scrolling, auto-sizing control with no margin.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      this.controlTable = new TableLayoutPanel();
      this.toolTip = new ToolTip(this.components);
      ((Control) this).SuspendLayout();
      ((ScrollableControl) this.controlTable).AutoScrollMargin = new Size(17, 0);
      ((Control) this.controlTable).AutoSize = true;
      this.controlTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.controlTable.ColumnCount = 1;
      this.controlTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      ((Control) this.controlTable).Dock = DockStyle.Fill;
      ((Control) this.controlTable).Location = new Point(0, 0);
      this.controlTable.Name = "controlTable";
      this.controlTable.RowCount = 1;
      this.controlTable.RowStyles.Add(new RowStyle());
      ((Control) this.controlTable).Size = new Size(0, 0);
      ((Control) this.controlTable).TabIndex = 0;
      ((ContainerControl) this).AutoScaleMode = AutoScaleMode.None;
      ((ScrollableControl) this).AutoScroll = true;
      ((Control) this).AutoSize = true;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      ((Control) this).Controls.Add((Control) this.controlTable);
      ((Control) this).Margin = new Padding(0);
      this.Name = nameof (ImportFieldsDesignerControl);
      ((Control) this).Size = new Size(0, 0);
      ((Control) this).ResumeLayout(false);
      ((Control) this).PerformLayout();
    }
  }
}
