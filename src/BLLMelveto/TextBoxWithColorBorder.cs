/*
 * A Windows Forms text box that lets normal message handling run first, then passes each window
 * message and its size to a BorderDrawer. Setting BorderColor invalidates the control so it
 * repaints.
 */
namespace BLLMelveto;

using System.Drawing;
using System.Windows.Forms;

public class TextBoxWithColorBorder : TextBox
{

    protected override void WndProc(ref Message m)
    {
        base.WndProc(ref m);
        borderDrawer.DrawBorder(ref m, Width, Height);
    }

    public Color BorderColor
    {
        get { return borderDrawer.BorderColor; }
        set { borderDrawer.BorderColor = value; Invalidate(); }
    }

    private BorderDrawer borderDrawer = new BorderDrawer();
}
