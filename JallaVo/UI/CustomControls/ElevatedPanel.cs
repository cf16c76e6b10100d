/*
 * Paints the panel as a raised surface: a vertical gradient from ControlLightLight at the top to
 * Control at the bottom, framed by a raised inner 3D border. Everything is drawn in
 * OnPaintBackground.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JallaVo.UI.CustomControls
{
    /// <summary>
    /// Panel drawn as a raised surface with a light vertical gradient; transparent children show
    /// the gradient through.
    /// </summary>
    public class ElevatedPanel : Panel
    {
        public ElevatedPanel()
        {
            // ResizeRedraw repaints the whole gradient on each resize, since a stretched gradient
            // can't be updated in part; double buffering avoids flicker while it does.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle r = this.ClientRectangle;
            // A zero-width or zero-height client area is skipped because LinearGradientBrush
            // throws for an empty rectangle.
            if (r.Width <= 0 || r.Height <= 0)
                return;

            using (LinearGradientBrush br = new LinearGradientBrush(r, SystemColors.ControlLightLight,
                SystemColors.Control, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(br, r);
            }
            ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.RaisedInner);
        }
    }
}
