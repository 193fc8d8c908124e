// Stand-in for Khendys.Controls (not served here): only the colour names the code passes to the rich text box.
namespace Khendys.Controls
{
    public enum RtfColor { Black, Blue, Red, White }
}
