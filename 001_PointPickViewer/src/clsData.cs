/*
 * Holds one row of values (Col1, Col2, their paired LogCol1 and LogCol2, and Se) and can copy
 * itself field by field.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using clsImgAggrPrj;

namespace PointPickViewer
{
  public class clsData : ICloneable
  {
    public double Col1 { get; set; }
    /// <summary>
    /// Item1 未使用のまま、取っておく。
    /// </summary>
    public double LogCol1 { get; set; } = double.NaN;
    public double Col2 { get; set; }
    /// <summary>
    /// Item2 未使用のまま、取っておく。
    /// </summary>
    public double LogCol2 { get; set; } = double.NaN;
    public double Se { get; set; }

    /// <summary>
    /// Every property is a double, so this copy shares no state with the source.
    /// </summary>
    public clsData Clone()
    {
      return new clsData()
      {
        Col1 = this.Col1,
        LogCol1 = this.LogCol1,
        Col2 = this.Col2,
        LogCol2 = this.LogCol2,
        Se = this.Se
      };
    }

    /// <summary>
    /// Callers through ICloneable get an object, while direct callers get a typed clsData.
    /// </summary>
    object ICloneable.Clone()
    {
      return this.Clone();
    }

  }
}
