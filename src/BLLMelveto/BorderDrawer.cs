namespace BLLMelveto;

using System;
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
        // The window's graphics cover its client area only, which the control's own border makes
        // smaller than width × height: the rectangle is kept inside it so that all four sides show.
        Size client = Control.FromHandle(m.HWnd).ClientSize;
        using Graphics g = Graphics.FromHwnd(m.HWnd);
        using Pen pen = new Pen(BorderColor);
        g.DrawRectangle(pen, 0, 0, Math.Min(width, client.Width) - 1, Math.Min(height, client.Height) - 1);
    }
}
