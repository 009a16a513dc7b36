using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Pelberen.Windows.Forms.Controls
{
  /// <summary>
  /// Specifies how text is aligned.
  /// </summary>
  public enum TextJustification
  {
    /// <summary>
    /// The text is left aligned
    /// </summary>
    Left = 0,
    /// <summary>
    /// The text is centered.
    /// </summary>
    Center = 1,
    /// <summary>
    /// The text is right aligned.
    /// </summary>
    Right = 2,
  }
}
