/*
 * A WinForms control that shows a preview of one page of a content item at a time, with
 * previous/next paging, an annotation-layer toggle and a button that opens a modal edit dialog.
 * The page list comes from the constructor and is refetched through an optional callback whenever
 * content events fire for this item. Those event handlers are attached in Load and detached in
 * Dispose. Resizing or paging runs LoadPreviewImage, which picks a fixed preview size, and then
 * SetCurrentImage, which fetches the page image and may draw the annotation layer over it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
  public sealed class ImageViewer : UserControl
  {
    private readonly TorviviaContent _content;
    private readonly IContentSource _contentSource;
    /// <summary>
    /// Can become null when the reload callback returns null; the PageInfos getter then retries the
    /// reload on its next access.
    /// </summary>
    private IList<PageInfo> _pageInfos;
    private int _pageIndex;
    /// <summary>
    /// Last preview size chosen by LoadPreviewImage. The chosen sizes are never below 126, so
    /// setting this to 0 forces the next load to redraw.
    /// </summary>
    private int _size;
    /// <summary>
    /// Optional; when it is null, ReloadPageInfos does nothing and the list given to the
    /// constructor stays in use.
    /// </summary>
    private readonly Func<Guid, IList<PageInfo>> _getPageInfo;
    /// <summary>
    /// Guards reloads and redraws. C# locks are reentrant, so ReloadPageInfos can lock again inside
    /// a handler that already holds this lock.
    /// </summary>
    private readonly object _sync = new object();

    private IContainer components;
    private TransparentButton prevButton;
    private TransparentButton nextButton;
    private TransparentButton expandButton;
    private TransparentButton annotationsSwitch;
    private ToolTip toolTip;

    [CanBeNull]
    private IList<PageInfo> PageInfos
    {
      get
      {
        // The retry only helps when a reload callback exists; otherwise a null list stays null.
        if (_pageInfos == null)
        {
          ReloadPageInfos();
        }

        return _pageInfos;
      }
    }

    /// <summary>
    /// Returns false for negative indexes and for indexes at or past the count.
    /// AdjustButtonVisibility relies on this to test whether neighbouring pages exist.
    /// </summary>
    private bool TryGetPageInfo(int pageIndex, out PageInfo pageInfo)
    {
      pageInfo = default(PageInfo);
      if (pageIndex < 0)
      {
        return false;
      }

      var pageInfos = PageInfos;
      if (pageInfos == null || pageInfos.Count <= pageIndex)
      {
        return false;
      }

      pageInfo = pageInfos[pageIndex];
      return true;
    }

    private bool _annotationsVisible = true;

    private ImageViewer()
    {
      InitializeComponent();
    }

    public ImageViewer(
      [NotNull] IEnumerable<PageInfo> pageInfos,
      [NotNull] TorviviaContent content,
      IContentSource contentSource = null,
      Func<Guid, IList<PageInfo>> getPageInfo = null)
    {
      // ToArray copies the sequence, so later changes to the caller's collection do not reach this
      // control.
      _pageInfos = pageInfos.ToArray();
      _content = content;
      _contentSource = contentSource;
      InitializeComponent();

      // Sets the initial paging buttons from the list passed in; _pageInfos is not null here, so
      // no reload is attempted.
      this.InvokeAction(AdjustButtonVisibility, false);

      _getPageInfo = getPageInfo;
    }

    #region EVENT HANDLERS

    private void ImageViewerLoad(object sender, EventArgs e)
    {
      prevButton.Image = Images16.NavigateLeft.Image;
      nextButton.Image = Images16.NavigateRight.Image;
      expandButton.Image = Images16.Expand.Image;
      annotationsSwitch.Image = Images16.AnnotationOff.Image;

      toolTip.SetToolTip(annotationsSwitch, ResourceStrings.Get("ImageViewer.AnnotationsInvisible"));
      toolTip.SetToolTip(expandButton, ResourceStrings.Get("ImageViewer.Expand"));
      toolTip.SetToolTip(nextButton, ResourceStrings.Get("ImageViewer.NextPage"));
      toolTip.SetToolTip(prevButton, ResourceStrings.Get("ImageViewer.PreviousPage"));

      // Handlers are registered on the holder for this content id, and Dispose removes the same
      // three.
      ContentEventHolder.Get(_content.Id).IconChanged += OnPreviewImageChanged;
      ContentEventHolder.Get(_content.Id).LayerImageChanged += OnLayerImageChanged;
      ContentEventHolder.Get(_content.Id).StreamChanged += OnStreamChanged;
    }

    protected override void Dispose(bool disposing)
    {
      ContentEventHolder.Get(_content.Id).IconChanged -= OnPreviewImageChanged;
      ContentEventHolder.Get(_content.Id).LayerImageChanged -= OnLayerImageChanged;
      ContentEventHolder.Get(_content.Id).StreamChanged -= OnStreamChanged;
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Like the image handlers, this is marshalled to the control and runs under the lock, then
    /// recomputes which paging buttons apply to the new page count.
    /// </summary>
    private void OnStreamChanged(Guid contentId)
    {
      if (contentId != _content.Id)
      {
        return;
      }

      this.InvokeAction(() => {
        lock (_sync)
        {
          ReloadPageInfos();
          AdjustButtonVisibility();
        }
      }, false);
    }

    private void OnPreviewImageChanged(Guid contentId)
    {
      if (contentId == _content.Id)
      {
        this.InvokeAction(() => {
          lock (_sync)
          {
            // Redraws at the current _size without choosing a new size; only LoadPreviewImage
            // changes the size.
            ReloadPageInfos();
            SetCurrentImage();
          }
        }, false);
      }
    }

    private void OnLayerImageChanged(Guid contentId)
    {
      if (contentId == _content.Id)
      {
        this.InvokeAction(() => {
          lock (_sync)
          {
            ReloadPageInfos();
            SetCurrentImage();
          }
        }, false);
      }
    }

    private void ReloadPageInfos()
    {
      if (_getPageInfo == null)
      {
        return;
      }

      lock (_sync)
      {
        _pageInfos = _getPageInfo(_content.Id);
      }
    }

    private void LoadPreviewImage()
    {
      lock (_sync)
      {
        PageInfo pageInfo;
        if (!TryGetPageInfo(_pageIndex, out pageInfo))
        {
          return;
        }

        // Worked example with the default 44x230 control and RelativeWidth 0.7: aspect is about
        // 0.191 and 0.7 is above it, so size = round(44 / 0.7) = 63, which rounds up to 126.
        var targetHeight = Height;
        var targetWidth = Width;
        var targetAspect = (double)targetWidth / targetHeight;

        int size;
        if (pageInfo.RelativeWidth < 1)
        {
          if (pageInfo.RelativeWidth < targetAspect)
          {
            size = targetHeight;
          }
          else
          {
            size = (int)Math.Round(targetHeight * targetAspect / pageInfo.RelativeWidth);
          }
        }
        else if (pageInfo.RelativeWidth < targetAspect)
        {
          size = (int)Math.Round(targetWidth * pageInfo.RelativeWidth / targetAspect);
        }
        else
        {
          size = targetWidth;
        }

        // Maps the computed size to one of seven fixed sizes, so small resizes fall into the same
        // size and reuse the current image.
        if (size > 1200)
        {
          size = 1260;
        }
        else if (size > 600)
        {
          size = 630;
        }
        else if (size > 400)
        {
          size = 420;
        }
        else if (size > 300)
        {
          size = 315;
        }
        else if (size > 200)
        {
          size = 210;
        }
        else if (size > 135)
        {
          size = 140;
        }
        else
        {
          size = 126;
        }

        // No redraw when the size is unchanged; paging resets _size to 0 to get past this check.
        if (size == _size)
        {
          return;
        }

        _size = size;
        SetCurrentImage();
      }
    }

    /// <summary>
    /// Every caller holds _sync while this runs.
    /// </summary>
    private void SetCurrentImage()
    {
      PageInfo pageInfo;
      if (!TryGetPageInfo(_pageIndex, out pageInfo))
      {
        return;
      }

      using (this.GetLayoutSuspender(true))
      {
        var pagePreview = _content.GetPreviewImage(pageInfo.PageNo, _size, true);
        if (pagePreview == null)
        {
          // Shows a placeholder of the requested size when there is no preview for the page.
          BackgroundImage = EmptyImage.Get(_size).Image;
          return;
        }

        Image layerPreview = null;
        // The layer is fetched only when the toggle is on and the page reports an annotation
        // layer.
        if (_annotationsVisible && pageInfo.HasAnnotationLayer)
        {
          layerPreview = _content.GetPreviewLayerImage(pageInfo.PageNo, _size, true);
        }

        if (layerPreview == null)
        {
          BackgroundImage = pagePreview;
          return;
        }

        // The bitmap takes the page preview's size, and the layer is drawn over the page at the
        // origin.
        using (var compoundPreview = new Bitmap(pagePreview.Width, pagePreview.Height))
        {
          using (var graphics = Graphics.FromImage(compoundPreview))
          {
            graphics.DrawImage(pagePreview, 0, 0);
            graphics.DrawImage(layerPreview, 0, 0);
          }

          // A copy is stored because the using block disposes compoundPreview.
          BackgroundImage = compoundPreview.Copy(ImageFormat.Png);
        }
      }
    }

    private void ImageViewerSizeChanged(object sender, EventArgs e)
    {
      LoadPreviewImage();
    }

    private void AdjustButtonVisibility()
    {
      PageInfo _;
      nextButton.Visible = TryGetPageInfo(_pageIndex + 1, out _);
      prevButton.Visible = TryGetPageInfo(_pageIndex - 1, out _);
    }

    private void NextButtonClick(object sender, EventArgs e)
    {
      // Next is visible only when the following page exists, so the index stays in range.
      _pageIndex++;
      _size = 0;
      AdjustButtonVisibility();
      LoadPreviewImage();
    }

    private void PrevButtonClick(object sender, EventArgs e)
    {
      _pageIndex--;
      _size = 0;
      AdjustButtonVisibility();
      LoadPreviewImage();
    }

    /// <summary>
    /// Static, so all ImageViewer instances share one zoom state.
    /// </summary>
    private static bool PreviewIsZoomed { get; set; }

    private void ImageViewerDoubleClick(object sender, EventArgs e)
    {
      // change the size of thumbnail zone
      if (PreviewIsZoomed)
      {
        // Collapses the area back to 126, which is the smallest preview size.
        Program.MainForm.Toolbox.PreviewBoxHeight = 126;
        PreviewIsZoomed = false;
      }
      else if (BackgroundImage != null)
      {
        Program.MainForm.Toolbox.PreviewBoxMaxSize();
        // Grows the area to the current image height plus a 10-pixel margin.
        Program.MainForm.Toolbox.PreviewBoxHeight = BackgroundImage.Height + 10;
        PreviewIsZoomed = true;
      }
    }

    private void ExpandButtonClick(object sender, EventArgs e)
    {
      var pageInfos = PageInfos;
      if (pageInfos == null)
      {
        return;
      }

      // Opens the dialog modally at the current page with the current list, and disposes it after
      // it closes.
      using (var imageViewer = new ImageEditDialog(_content, _contentSource, ImageEditDialog.State.Default, null, _pageIndex, pageInfos))
      {
        imageViewer.ShowDialog();
      }
    }

    private void AnnotationsSwitchClick(object sender, EventArgs e)
    {
      _annotationsVisible = !_annotationsVisible;
      // The icon and tooltip name the state the next click will switch to.
      annotationsSwitch.Image = (_annotationsVisible ? Images16.AnnotationOff : Images16.AnnotationOn).Image;
      toolTip.SetToolTip(
        annotationsSwitch,
        _annotationsVisible
          ? ResourceStrings.Get("ImageViewer.AnnotationsInvisible")
          : ResourceStrings.Get("ImageViewer.AnnotationsVisible"));

      lock (_sync)
      {
        // Redraws at the current size without reloading the page list.
        SetCurrentImage();
      }
    }

    #endregion

    /// <summary>
    /// prevButton starts hidden because the first page has no predecessor; Resize drives
    /// LoadPreviewImage through ImageViewerSizeChanged.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      prevButton = new TransparentButton();
      nextButton = new TransparentButton();
      expandButton = new TransparentButton();
      annotationsSwitch = new TransparentButton();
      toolTip = new ToolTip(components);
      SuspendLayout();
      // 
      // prevButton
      // 
      prevButton.Anchor = AnchorStyles.Left;
      prevButton.Image = DefaultImage16.NavigateLeft;
      prevButton.Location = new Point(0, 104);
      prevButton.Name = "prevButton";
      prevButton.TabIndex = 0;
      prevButton.Visible = false;
      prevButton.Click += PrevButtonClick;
      // 
      // nextButton
      // 
      nextButton.Anchor = AnchorStyles.Right;
      nextButton.Image = DefaultImage16.NavigateRight;
      nextButton.Location = new Point(24, 104);
      nextButton.Name = "nextButton";
      nextButton.TabIndex = 1;
      nextButton.Click += NextButtonClick;
      // 
      // expandButton
      // 
      expandButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      expandButton.Image = DefaultImage16.Expand;
      expandButton.Location = new Point(22, 0);
      expandButton.Name = "expandButton";
      expandButton.TabIndex = 2;
      expandButton.Click += ExpandButtonClick;
      // 
      // annotationsSwitch
      // 
      annotationsSwitch.Image = DefaultImage16.AnnotationOff;
      annotationsSwitch.Location = new Point(0, 0);
      annotationsSwitch.Name = "annotationsSwitch";
      annotationsSwitch.TabIndex = 3;
      annotationsSwitch.UseVisualStyleBackColor = true;
      annotationsSwitch.Click += AnnotationsSwitchClick;
      // 
      // ImageViewer
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = Color.LightGray;
      BackgroundImageLayout = ImageLayout.Center;
      Controls.Add(annotationsSwitch);
      Controls.Add(expandButton);
      Controls.Add(nextButton);
      Controls.Add(prevButton);
      Name = "ImageViewer";
      Size = new Size(44, 230);
      Load += ImageViewerLoad;
      DoubleClick += ImageViewerDoubleClick;
      Resize += ImageViewerSizeChanged;
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
