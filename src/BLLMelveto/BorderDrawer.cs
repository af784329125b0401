namespace BLLMelveto;

using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Draws a one-pixel border of BorderColor around a text box each time it paints.
/// </summary>
public class BorderDrawer
{
    private const int WM_PAINT = 0x000F;

    public Color BorderColor { get; set; } = Color.Black;

    public void DrawBorder(ref Message m, int width, int height)
    {
        if (m.Msg != WM_PAINT) return;
        using Graphics g = Graphics.FromHwnd(m.HWnd);
        using Pen pen = new Pen(BorderColor);
        g.DrawRectangle(pen, 0, 0, width - 1, height - 1);
    }
}
