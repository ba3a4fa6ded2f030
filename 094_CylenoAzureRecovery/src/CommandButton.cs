/*
 * A WinForms user control that draws a clickable command tile: an image that depends on its state,
 * a caption and a description wrapped to the free width, a background that changes on hover and
 * press, and a focus frame. Mouse handlers set the `_hovered` and `_passed` flags and invalidate.
 * `OnPaintBackground` and then `OnPaint` read those flags and the color scheme to redraw
 * everything from scratch. Text layout always goes through `RecalcMetrix` and
 * `BuildRendererLines`. `TestTextRenderer` reuses that layout to shrink both fonts one unit at a
 * time until the text fits the height, and returns the result to its caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using Cyleno.Backup.UI.Common;

namespace Cyleno.Azure.Recovery.Controls
{
  [DefaultEvent("Click")]
  class CommandButton : UserControl
  {
    /// <summary>
    /// Margin kept clear at the right edge when wrapping text; `TestTextRenderer` also reserves it
    /// twice at the bottom.
    /// </summary>
    const int ControlBound = 10;

    /// <summary>
    /// The default caption top is one pixel above the client area.
    /// </summary>
    const int TopCaption = -1;
    const int LeftCaption = 11;

    /// <summary>
    /// The description starts 10 pixels below the point where the caption's last line advanced to,
    /// and 4 pixels further right.
    /// </summary>
    const int TopDeltaDescription = 10;
    const int LeftDeltaDescription = 4;

    private string _caption;
    private string _description;
    private Image _image;
    private Image _passImage;
    private Image _hoverImage;
    private Image _inactiveImage;

    /// <summary>
    /// `_hovered` is set while the pointer is over the control and `_passed` while a mouse button
    /// is held; leaving clears both.
    /// </summary>
    private bool _hovered;
    private bool _passed;

    private Font _captionFont;
    private Font _descriptionFont;

    private ContentAlignment _imageAling = ContentAlignment.TopLeft;

    /// <summary>
    /// Sentinel position: `RenderText` checks only X == -100 to fall back to the computed text
    /// origin, so any point passed to `SetTopPoint` with another X overrides it.
    /// </summary>
    private Point _topPoint = new Point(-100, -100);

    /// <summary>
    /// When true, the hover background is an ellipse instead of a full rectangle.
    /// </summary>
    private bool _roundSelection;
    private bool _stdFocusRectangle;

    private IContainer components;

    /// <summary>
    /// `SetColorScheme` swaps null for a new default scheme, so paint code can read `_colorScheme`
    /// without null checks.
    /// </summary>
    private IWelcomeColorScheme _colorScheme = new CDefaultColorScheme();

    public CommandButton()
    {
      InitializeComponent();

      // Background and content are painted in two passes, so buffering keeps the intermediate
      // state off screen.
      SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
    }

    public ContentAlignment ImageAling
    {
      get { return _imageAling; }
      set 
      { 
        _imageAling = value;
        Invalidate();
      }
    }

    public Image Image
    {
      get { return _image; }
      set
      {
        _image = value;
        Invalidate();
      }
    }

    public Image PassImage
    {
      get { return _passImage; }
      set
      {
        _passImage = value;
        Invalidate();
      }
    }

    public Image HoverImage
    {
      get { return _hoverImage; }
      set
      {
        _hoverImage = value; 
        Invalidate();
      }
    }

    public Image InactiveImage
    {
      get { return _inactiveImage; }
      set { _inactiveImage = value; Invalidate(); }
    }

    /// <summary>
    /// Text setters only invalidate; layout is not cached and is recomputed on every paint.
    /// </summary>
    [Browsable(true)]
    public string Caption
    {
      get { return _caption; }
      set
      {
        _caption = value;
        InvalidateText();
      }
    }

    public Font CaptionFont
    {
      get { return _captionFont; }
      set
      {
        _captionFont = value;
        InvalidateText();
      }
    }

    public Font DescriptionFont
    {
      get { return _descriptionFont; }
      set
      {
        _descriptionFont = value;
        InvalidateText();
      }
    }

    public string Description
    {
      get { return _description; }
      set
      {
        _description = value;
        InvalidateText();
      }
    }

    /// <summary>
    /// Does not invalidate, so the new origin appears on the next paint.
    /// </summary>
    public void SetTopPoint(Point point)
    {
      _topPoint = point;
    }

    public void SetColorScheme(IWelcomeColorScheme colorScheme)
    {
      _colorScheme = colorScheme ?? new CDefaultColorScheme();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      RenderControl(e.Graphics);
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      base.OnPaintBackground(e);
      RenderBackground(e.Graphics);
    }

    private void InvalidateText()
    {
      Invalidate();
    }

    /// <summary>
    /// Order matters: image, then text, then focus frame on top. Any exception thrown while
    /// drawing, for example from a null image or font, is caught and the rest of that paint is
    /// skipped.
    /// </summary>
    private void RenderControl(Graphics graphics)
    {
      try
      {
        RenderImage(graphics, GetImagePosition());

        RenderText(graphics, ClientRectangle);

        RenderFocus(graphics);
      }
      catch (Exception)
      {
        
      }
    }

    /// <summary>
    /// Picks the image: disabled uses `_inactiveImage`, hovered and pressed uses `_passImage`,
    /// hovered uses `_hoverImage`; each falls back to `_image` when null. The transformed copy is
    /// disposed right after drawing.
    /// </summary>
    private void RenderImage(Graphics hdc, Point pn)
    {
      Image image = _image;

      if (!Enabled)
      {
        image = _inactiveImage ?? _image;
      }
      else if (_hovered)
      {
        image = _passed ? _passImage ?? _image : _hoverImage ?? _image;
      }

      using (Image img = WelcomeImages.TransformImage(image, _colorScheme))
      {
        hdc.DrawImage(img, pn.X, pn.Y, img.Width, img.Height);
      }
    }

    /// <summary>
    /// Builds a font `pnt` units smaller in the same family, style and unit, for example 12 to 9
    /// for `pnt` 3. It is added to `fonts` so the caller disposes it unless removed.
    /// </summary>
    private Font RecalcFont(Font fnt, int pnt, List<IDisposable> fonts)
    {
      Font font = new Font(fnt.FontFamily, fnt.Size - pnt, fnt.Style, fnt.Unit);
      fonts.Add(font);
      return font;
    }

    /// <summary>
    /// Text box: X = image X + 110 + 11, width = client width − X − 10, height = client height − Y
    /// − 20. With a TopLeft image on the default 399×117 size, X is 131, width 258, and height 117
    /// + 1 − 20 = 98.
    /// </summary>
    public CommandRendererInfo TestTextRenderer()
    {
      using (Graphics hdc = CreateGraphics())
      {
        Point pn = new Point { X = GetImagePosition().X + 110 + LeftCaption, Y = TopCaption };

        int requiredWidth = ClientRectangle.Width - pn.X - ControlBound;
        int requiredHeight = ClientRectangle.Height - pn.Y - ControlBound * 2;

        List<IDisposable> fonts = new List<IDisposable>();

        try
        {
          CommandRendererInfo optimal = null;
          int originalHeight = requiredHeight;
          CommandRendererInfo originalInfo = RecalcMetrix(hdc, _captionFont, _caption, _descriptionFont, _description, requiredWidth);
          if(originalInfo.TextHeight > requiredHeight)
          {
            // Trial shrink steps n run from 1 to one less than the smaller font size truncated.
            // With 14 and 10 point fonts, n goes 1..9.
            int maximumDiff = (int) Math.Min(_captionFont.Size, _descriptionFont.Size);
            for (int n = 1; n != maximumDiff; n++)
            {
              Font capFnt = RecalcFont(_captionFont, n, fonts);
              Font descFnt = RecalcFont(_descriptionFont, n, fonts);

              CommandRendererInfo info = RecalcMetrix(hdc, capFnt, _caption, descFnt, _description, requiredWidth);

              // The fit test tightens by n each step and is strict. With a height of 98 and n = 2,
              // the text must be under 96.
              originalHeight = requiredHeight - n;
              if(info.TextHeight < originalHeight)
              {
                optimal = info;

                // The chosen fonts are taken out of the disposal list, so the returned info keeps
                // live fonts that the caller now owns; every other trial font is disposed in the
                // finally block.
                fonts.Remove(optimal.Caption.Font);
                fonts.Remove(optimal.Description.Font);

                break;
              }
            }
          }
          

          // If no step fits, the control's own fonts are returned unchanged, and `GetTopPoint`
          // then adds no offset.
          if(optimal == null)
          {
            optimal = originalInfo;
          }

          optimal.TopPoint = GetTopPoint(originalInfo, optimal, pn);

          return optimal;
        }
        finally
        {
          foreach (IDisposable font in fonts)
          {
            font.Dispose();
          }
        }
      }
    }

    /// <summary>
    /// Caption and description are wrapped separately against the same width. Each LineHeight is
    /// the height of the whole unwrapped text, or 0 when that text is null or empty.
    /// </summary>
    private CommandRendererInfo RecalcMetrix(Graphics hdc, Font captionFont, string caption, Font descriptionFont, string description, int requiredWidth)
    {
      CommandRendererInfo metrix = new CommandRendererInfo();

      int height = 0;
      metrix.Caption.Lines = BuildRendererLines(hdc, caption, captionFont, requiredWidth, ref height);
      metrix.Caption.LineHeight = height;
      metrix.Caption.Font = captionFont;

      int height2 = 0;
      metrix.Description.Lines = BuildRendererLines(hdc, description, descriptionFont, requiredWidth, ref height2); 
      metrix.Description.LineHeight = height2;
      metrix.Description.Font = descriptionFont;
      
      return metrix;
    }

    /// <summary>
    /// Paint-time layout always uses the current `_captionFont` and `_descriptionFont`, never the
    /// shrunk fonts from `TestTextRenderer`. The description is placed relative to where the
    /// caption's lines ended.
    /// </summary>
    private void RenderText(Graphics hdc, Rectangle clientRectangle)
    {
      Point pn = _topPoint.X == -100 ? new Point { X = GetImagePosition().X + 110 + LeftCaption, Y = TopCaption } : _topPoint;

      int requiredWidth = clientRectangle.Width - pn.X - ControlBound;

      CommandRendererInfo renderer = RecalcMetrix(hdc, _captionFont, _caption, _descriptionFont, _description,
        requiredWidth);

      int topPoint = RenderText(hdc, renderer.Caption, _colorScheme.ForeColor, pn);

      Point pn2 = new Point(pn.X + LeftDeltaDescription, topPoint + TopDeltaDescription);

      RenderText(hdc, renderer.Description, _colorScheme.ForeColor, pn2);
    }

    /// <summary>
    /// Moves the origin down by the truncated point difference between the original and optimal
    /// fonts, using the caption when it has lines and otherwise the description. For 12 → 9, Y goes
    /// from -1 to 2.
    /// </summary>
    private Point GetTopPoint(CommandRendererInfo originalInfo, CommandRendererInfo optimalInfo, Point originalPnt)
    {
      int topOffset = 0;
      if (originalInfo != null && optimalInfo != null)
      {
        if (optimalInfo.Caption.Lines.Count > 0)
        {
          topOffset = (int) (originalInfo.Caption.Font.Size - optimalInfo.Caption.Font.Size);
        }
        else if (optimalInfo.Description.Lines.Count > 0)
        {
          topOffset = (int) (originalInfo.Description.Font.Size - optimalInfo.Description.Font.Size);
        }
      }

      return new Point(originalPnt.X, originalPnt.Y + topOffset);
    }

    /// <summary>
    /// Draws one line per entry, stepping down by `metrics.LineSpacing`, and returns the Y after
    /// the last line. Two lines at spacing 20 from Y -1 return 39; no lines returns `pn.Y`.
    /// </summary>
    private static int RenderText(Graphics hdc, CommandRendererMetrics metrics, Color color, Point pn)
    {
      int height = pn.Y;

      Point curPn = pn;

      if (metrics.Lines.Count > 0)
      {
        foreach (string line in metrics.Lines)
        {
          TextRenderer.DrawText(hdc, line, metrics.Font, curPn, color);
          curPn = new Point(curPn.X, curPn.Y + metrics.LineSpacing); height = curPn.Y;
        }
      }

      return height;
    }

    /// <summary>
    /// Brushes are rebuilt from the scheme on each paint. The hover color applies while hovered,
    /// and the pass color replaces it while a button is also pressed.
    /// </summary>
    private void RenderBackground(Graphics graphics)
    {
      using (SolidBrush unselectedBrush = new SolidBrush(_colorScheme.BackColor))
      {
        using (SolidBrush selectedBrush = new SolidBrush(_colorScheme.HoverBackColor))
        {
          using (SolidBrush passBrush = new SolidBrush(_colorScheme.PassBackColor))
          {
            if (!_roundSelection)
            {
              SolidBrush brush = unselectedBrush;
              if (_hovered)
              {
                brush = _passed ? passBrush : selectedBrush;
              }

              graphics.FillRectangle(brush, ClientRectangle);
            }
            else
            {
              // Smoothing and compositing are raised for the ellipse and left that way on this
              // Graphics afterwards.
              SmoothingMode sm = graphics.SmoothingMode;
              if (sm != SmoothingMode.AntiAlias)
              {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
              }
              CompositingQuality cq = graphics.CompositingQuality;
              if (cq != CompositingQuality.HighQuality)
              {
                graphics.CompositingQuality = CompositingQuality.HighQuality;
              }
              if (_hovered)
              {
                // The ellipse box is 2 pixels narrower and shorter than the client area.
                Rectangle gfx = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 2,
                  ClientRectangle.Height - 2);
                SolidBrush brush = _passed ? passBrush : selectedBrush;
                graphics.FillEllipse(brush, gfx);
              }
              else
              {
                graphics.FillRectangle(unselectedBrush, ClientRectangle);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// With the standard style, a 1-pixel dotted frame uses width − 1 and height − 1 so its right
    /// and bottom edges stay visible. Otherwise a 3-pixel pen is centred on a rectangle inset by 1
    /// with width − 3, keeping the whole stroke inside.
    /// </summary>
    private void RenderFocus(Graphics graphics)
    {
      if (!HasFocus()) 
        return;

      if (_stdFocusRectangle)
      {
        using (Pen pen = new Pen(_colorScheme.StdFocusColor, 1))
        {
          pen.DashStyle = DashStyle.Dot;

          graphics.DrawRectangle(pen, ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1,
            ClientRectangle.Height - 1);
        }
      }
      else
      {
        using (Pen pen = new Pen(_colorScheme.FocusColor, 3))
        {
          graphics.DrawRectangle(pen, ClientRectangle.X + 1, ClientRectangle.Y + 1, ClientRectangle.Width - 3,
            ClientRectangle.Height - 3);
        }
      }
    }

    /// <summary>
    /// The frame is shown only when the control has focus and `Program.IsUserMouseInput` is false.
    /// </summary>
    private bool HasFocus()
    {
      return Focused && !Program.IsUserMouseInput;
    }

    /// <summary>
    /// Greedy word wrap. If the whole text measures narrower than the width, it stays one line.
    /// Otherwise words split on single spaces are appended until the next one overflows; the text
    /// so far becomes a line and that word starts the next. A single word wider than the width is
    /// never broken. Example: if "aa bb" fits but "aa bb cc" does not and cc is last, the lines are
    /// "aa bb" and "cc".
    /// </summary>
    private static List<string> BuildRendererLines(Graphics hdc, string text, Font fnt, int requiredWidth, ref int lineHeight)
    {
      List<string> lines = new List<string>();

      if(!String.IsNullOrEmpty(text))
      {
        // `Size.Empty` gives no wrap limit, so this is the single-line width; `NoPadding` drops
        // TextRenderer's extra side padding so widths match what `DrawText` needs.
        Size wholeSize = TextRenderer.MeasureText(hdc, text, fnt, Size.Empty, TextFormatFlags.NoPadding);
        lineHeight = wholeSize.Height;

        if(wholeSize.Width < requiredWidth)
        {
          lines.Add(text);
        }
        else
        {
          string[] strs = text.Split(new [] {' '});

          StringBuilder builder = new StringBuilder();

          for (int i = 0; i != strs.Length; i++)
          {
            string capital = builder.ToString();
            string chunk = strs[i];

            if(builder.Length == 0)
            {
              builder.Append(chunk);
            }
            else
            {
              builder.AppendFormat(" {0}", chunk);
            }
            
            Size sz = TextRenderer.MeasureText(hdc, builder.ToString(), fnt, Size.Empty, TextFormatFlags.NoPadding);

            if(sz.Width > requiredWidth)
            {
              lines.Add(capital);

              if(i == (strs.Length - 1))
              {
                lines.Add(chunk);
              }
              else
              {
                builder = new StringBuilder(chunk);
              }
            }
            else if(i == (strs.Length - 1))
            {
              lines.Add(builder.ToString());
            }
          }
        }
      }

      return lines;
    }

    /// <summary>
    /// MiddleCenter centres `_image` in the client area and reads its size. Every other alignment
    /// uses (10, 10).
    /// </summary>
    private Point GetImagePosition()
    {
      switch (_imageAling)
      {
        case ContentAlignment.TopLeft:
          return new Point(10, 10);
        case ContentAlignment.MiddleCenter:
          { 
            Rectangle clientRect = ClientRectangle;
            int imgX = (clientRect.Width - _image.Width)/2;
            int imgY = (clientRect.Height - _image.Height)/2;
            return new Point(imgX, imgY);
          }
        default:
          return new Point(10, 10);
      }
    }

    private void CommandMouseEnter()
    {
      _hovered = true;
      Invalidate();
    }

    private void CommandMouseLeave()
    {
      _hovered = false;
      _passed = false;
      Invalidate();
    }

    /// <summary>
    /// Any mouse button marks the tile pressed until release or leave.
    /// </summary>
    private void CommandMouseDown()
    {
      _passed = true;
      Invalidate();
    }

    private void CommandMouseUp()
    {
      _passed = false;
      Invalidate();
    }

    /// <summary>
    /// The mouse handlers run their state changes through `CWizardPageHelper.SafeCommandExecute`.
    /// </summary>
    private void CommandButton_MouseEnter(object sender, EventArgs e)
    {
      CWizardPageHelper.SafeCommandExecute(CommandMouseEnter);
    }

    private void CommandButton_MouseLeave(object sender, EventArgs e)
    {
      CWizardPageHelper.SafeCommandExecute(CommandMouseLeave);
    }

    /// <summary>
    /// Focus changes only repaint, so `RenderFocus` can add or drop the frame.
    /// </summary>
    private void CommandButton_Leave(object sender, EventArgs e)
    {
      Invalidate();
    }

    private void CommandButton_Enter(object sender, EventArgs e)
    {
      Invalidate();
    }

    private void CommandButton_MouseDown(object sender, MouseEventArgs e)
    {
      CWizardPageHelper.SafeCommandExecute(CommandMouseDown);
    }

    private void CommandButton_MouseUp(object sender, MouseEventArgs e)
    {
      CWizardPageHelper.SafeCommandExecute(CommandMouseUp);
    }

    /// <summary>
    /// Pressing Enter raises the same Click event as a mouse click.
    /// </summary>
    private void CommandButton_KeyPress(object sender, KeyPressEventArgs e)
    {
      if(e.KeyChar == '\r')
      {
        OnClick(new EventArgs());
      }
    }

    /// <summary>
    /// Standard designer disposal of the components container, followed by base disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // CommandButton
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Name = "CommandButton";
      this.Size = new System.Drawing.Size(399, 117);
      this.Enter += new System.EventHandler(this.CommandButton_Enter);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CommandButton_KeyPress);
      this.Leave += new System.EventHandler(this.CommandButton_Leave);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CommandButton_MouseDown);
      this.MouseEnter += new System.EventHandler(this.CommandButton_MouseEnter);
      this.MouseLeave += new System.EventHandler(this.CommandButton_MouseLeave);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CommandButton_MouseUp);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
