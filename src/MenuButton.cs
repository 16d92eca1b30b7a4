/*
 * A Button that opens its ContextMenuStrip on a left mouse press, at the cursor or just below the
 * button, and draws a small down-pointing triangle near its right edge whenever a menu is
 * attached. ToggleMenu separately shows or hides the menu from code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FixMissingLink
{
    class MenuButton : Button
    {
        public ContextMenuStrip Menu { get; set; }
        public Boolean ShowMenuUnderCursor { get; set; }

        private bool menuOn;

        public void ToggleMenu()
        {
            // menuOn tracks only calls to this method, not menus opened by OnMouseDown or closed
            // by the user; Menu must be set before it is called.
            menuOn = !menuOn;

            if (menuOn)
                Menu.Show();
            else
                Menu.Hide();
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            if (Menu != null && mevent.Button == MouseButtons.Left)
            {
                // Both points are relative to the button; (0, Height) is the bottom-left corner,
                // so the menu opens directly below it.
                Point menuLocation = this.ShowMenuUnderCursor ?
                    mevent.Location : new Point(0, this.Height);
                Menu.Show(this, menuLocation);
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (Menu != null)
            {
                // A 100x30 client area gives points (86,14), (93,14) and (89,18): a triangle 7 px
                // wide and 4 px tall with its left corner 14 px from the right edge.
                int arrowX = ClientRectangle.Width - 14;
                int arrowY = ClientRectangle.Height / 2 - 1;
                Brush brush = Enabled ? SystemBrushes.ControlText : SystemBrushes.ButtonShadow;
                Point[] arrows = new Point[]{
                new Point(arrowX, arrowY),
                new Point(arrowX + 7, arrowY),
                new Point(arrowX + 3, arrowY + 4)};
                pevent.Graphics.FillPolygon(brush, arrows);
            }
        }
    }
}
