/*
 * Range and precision for a slider editor; Max defaults to double.MaxValue, leaving the upper end
 * open.
 */
namespace Common.Controls
{
  public class PropertyGridEditorSlider
  {
    private double min = 0;
    private double max = double.MaxValue;
    private int precision = 1;

    public double Min { get { return min; } set { min = value; } }
    public double Max { get { return max; } set { max = value; } }
    /// <summary>
    /// Negative values are clamped, so setting -2 stores 0.
    /// </summary>
    public int Precision { get { return precision; } set { value = (value < 0) ? 0 : value; precision = value; } }
  }
}
