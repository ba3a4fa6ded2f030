/*
 * Layout data for drawing a caption and a description as lines of text at a top point, with the
 * total height derived from both parts' line counts and spacing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cyleno.Azure.Recovery
{
   internal class CommandRendererInfo
   {
      public CommandRendererInfo()
      {
         Caption = new CommandRendererMetrics();
         Description = new CommandRendererMetrics();
      }

      public CommandRendererMetrics Caption { get; private set; }
      public CommandRendererMetrics Description { get; private set; }

      public Point TopPoint { get; set; }

      public int TextHeight
      {
         // Each part adds its line count times its own spacing, so the two parts can use different
         // fonts and heights.
         get { return Caption.LineSpacing * Caption.Lines.Count + Description.LineSpacing * Description.Lines.Count; }
      }
   }

   internal class CommandRendererMetrics
   {
      public CommandRendererMetrics()
      {
         Lines = new List<String>();
      }

      public int LineHeight { get; set; }

      public int LineSpacing
      {
         // Spacing is the line height minus 20 percent, truncated: a height of 20 gives 20 - 4 =
         // 16, and 13 gives 13 - 2 = 11.
         get { return LineHeight - (int) (LineHeight * 0.2); }
      }

      public List<String> Lines { get; set; }
      public Font Font { get; set; }
   }
}
