/*
 * Plain mutable record of one scanned page; nothing here sets defaults or checks values.
 */
using System;
using System.Drawing;

namespace ClickScan
{
  public class ScannedPage
  {
    public int Index { get; set; }
    public string RawFileName { get; set; }
    public string OutputFileName { get; set; }
    public bool IsPostProcessed { get; set; }
    public Bitmap ThumbnailImage { get; set; }
  }
}
