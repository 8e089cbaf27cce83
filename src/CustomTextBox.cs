/*
 * A TextBox that empties its text whenever it is clicked or pressed with the mouse, and repaints
 * itself on focus, key, mouse-move and text changes. Once its Enabled state changes it switches on
 * user painting, after which OnPaint draws the text in black over the base painting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace JALVORIO.NVC_3000.MONITOR
{
    public class CustomTextBox : TextBox
    {
        public CustomTextBox()
        {
            
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // Null and the font already in use are ignored, so only a different non-null font
                // reaches base.Font.
                if ((Font != value) && value != null)
                    base.Font = value;
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Refresh();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            this.Refresh();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Refresh();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Turning on UserPaint makes the control call OnPaint, so the custom text drawing
            // below takes effect only after the first Enabled change.
            SetStyle(ControlStyles.UserPaint, true);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Clicking and pressing the mouse (see OnMouseDown) both empty the box before
            // repainting.
            this.Text = "";
            this.Refresh();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.Refresh();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            this.Refresh();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Text = "";
            this.Refresh();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            this.Refresh();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws the text with a black brush one pixel left of and one pixel below the origin,
            // then disposes the brush.
            Brush bush = new SolidBrush(Color.Black);
            e.Graphics.DrawString(this.Text, this.Font, bush, -1, 1);
            bush.Dispose();
        }

    }
}
