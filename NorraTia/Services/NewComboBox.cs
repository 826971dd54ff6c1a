/*
 * Draws a custom-painted box with a vertical gradient fill and a rounded border, and hosts a real
 * ComboBox on top of it that does the actual editing and selection. Text, Items and SelectedIndex
 * all read or write the inner ComboBox, so that control holds the state and this one only paints
 * around it. The inner box is placed at x = 5 in the constructor, but it is sized, given a font
 * and added to Controls only in OnSizeChanged, so nothing appears until the control first gets a
 * size. Selection changes in the inner box reach outside code through the SelectedIndexChanged
 * event declared here.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NorraTia.Services
{
    class NewComboBox : Control
    {
        private ComboBox combobox = new ComboBox();
        /// <summary>
        /// Null until the inner ComboBox first reports a selection change;
        /// Combobox_SelectedIndexChanged uses it to hold back the event on that first change.
        /// </summary>
        private string shownText;

        private int borderThickness = 1;    //边框宽度
        private int borderRadius;
        private Color borderColor = Color.Black;

        /// <summary>
        /// Radius of every corner arc in OnPaint; the default of 1 gives 2 x 2 pixel arc boxes, so
        /// the corners are barely rounded.
        /// </summary>
        private int cornerRadius = 1;
        /// <summary>
        /// Start and end colours of the vertical fill brush; OnPaint is the only place that reads
        /// them.
        /// </summary>
        private Color gradientTop;
        private Color gradientBottom;
        public NewComboBox()
        {
            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together mean OnPaint
            // draws everything into a buffer in one pass. ResizeRedraw repaints the whole surface
            // after a resize instead of only the newly exposed strip.
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UseTextForAccessibility
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);

            UpdateStyles();

            // The 5-pixel left offset pairs with the Width - 10 in OnSizeChanged, which leaves 5
            // pixels of painted frame on each side.
            combobox.Location = new System.Drawing.Point(5, 0);
            combobox.Text = "Admin";
            // Subscribed once here, so every selection change in the inner box passes through the
            // handler below before it reaches subscribers of this control.
            combobox.SelectedIndexChanged += Combobox_SelectedIndexChanged;
            combobox.Enabled = true;
            combobox.DropDownStyle = ComboBoxStyle.DropDown;

            combobox.FlatStyle = FlatStyle.Flat;
        }

        public int SelectedIndex
        {
            // Looks the current text up in Items, so it returns the position of the first item
            // equal to that text, or -1 when the typed text matches no item, whatever the inner
            // box reports as selected.
            get { return combobox.Items.IndexOf(this.Text); }
            set { }

        }


        public override string Text
        {
            get { return combobox.Text; }
            set { combobox.Text = value; }
        }

        public ComboBox.ObjectCollection Items
        {
            get { return combobox.Items; }
            // Appends rather than replaces: entries already in the inner box stay, so assigning
            // the same list twice duplicates every item.
            set
            {
                object[] items = new object[value.Count];
                value.CopyTo(items, 0);
                combobox.Items.AddRange(items);
            }
        }


        /// <summary>
        /// The args carry the inner box's text at the moment of the change, not an index.
        /// </summary>
        public delegate void TextBoxChangedHandle(object sender, TextChangeEventArgs e);
        public event TextBoxChangedHandle SelectedIndexChanged;
        public class TextChangeEventArgs : EventArgs
        {
            private string message;
            public TextChangeEventArgs(String message)
            {
                this.message = message;
            }

            public String Message
            {
                get { return message; }
            }
        }

        private void Combobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first change after construction only records the text; from the second change
            // on, subscribers are notified with the new text.
            if (shownText != null)
            {
                shownText = combobox.Text;
                // 显示文本后触发外部事件
                if (null != this.SelectedIndexChanged)
                {
                    this.SelectedIndexChanged(this, new TextChangeEventArgs(combobox.Text));
                }
            }
            else
            {
                shownText = combobox.Text;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        public int BorderRadius
        {
            get
            {
                return borderRadius;
            }
            set
            {
                borderRadius = value;
            }
        }

        public int BorderThickness
        {
            get { return borderThickness; }
            set { borderThickness = value; }
        }

        public Color BorderColor
        {
            get
            {
                return borderColor;
            }

            set
            {
                borderColor = value;
            }
        }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The font size follows the height: a 30-pixel-high control gets a 15-point font, and
            // that font in turn sets the inner ComboBox's height.
            combobox.Font = new Font("宋体", ClientRectangle.Height / 2);
            combobox.Width = ClientRectangle.Width - 10;
            // The inner box joins Controls here, so it only becomes visible once the control has
            // been sized.
            Controls.Add(combobox);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gp = e.Graphics;
            gp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            gp.InterpolationMode = InterpolationMode.HighQualityBicubic;
            gp.CompositingQuality = CompositingQuality.HighQuality;

            // Clearing with BackColor first matters because the gradient path below is two pixels
            // narrower and shorter than the client area, and those strips keep the back colour.
            SolidBrush bgbrush = new SolidBrush(this.BackColor);
            gp.FillRectangle(bgbrush, ClientRectangle);
            bgbrush.Dispose();

            //绘制圆角
            Rectangle cornerRectangle = new Rectangle(ClientRectangle.X,ClientRectangle.Y, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
            // Margin 0, so the fill reaches the rectangle's edges; for example, a 100 x 30 control
            // fills a 98 x 28 rounded shape from (0, 0).
            System.Drawing.Drawing2D.GraphicsPath borderPath = RoundedRectangle(cornerRectangle, cornerRadius, 0);
            Brush gBrush = new LinearGradientBrush(cornerRectangle, gradientTop, gradientBottom, LinearGradientMode.Vertical);
            gp.FillPath(gBrush, borderPath);
            gBrush.Dispose();
            borderPath.Dispose();

            //绘制边框
            cornerRectangle = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 2);
            // Same shape, one pixel wider but inset by margin 2, so the border lies inside the
            // filled area; for a 100 x 30 control its outline runs from (2, 2) to (97, 26).
            borderPath = RoundedRectangle(cornerRectangle, cornerRadius, 2);
            // The pen is BorderThickness wide and centred on the path, so a thick border spreads
            // to both sides of the outline.
            Pen borderPen = new Pen(borderColor, borderThickness);
            gp.DrawPath(borderPen, borderPath);
            borderPen.Dispose();
            borderPath.Dispose();
        }

        /// <summary>
        /// CornerRadius and the two gradient colour properties only store the value; the change
        /// shows the next time the control repaints, because the setters do not call Invalidate.
        /// </summary>
        public int CornerRadius
        {
            get { return this.cornerRadius; }
            set { this.cornerRadius = value; }
        }

        public Color GradientTopColor
        {
            get { return this.gradientTop; }
            set { this.gradientTop = value; }

        }

        public Color GradientBottomColor
        {
            get { return this.gradientBottom; }
            set { this.gradientBottom = value; }

        }

        /// <summary>
        /// Builds the outline from four quarter arcs, clockwise from the top-left corner (start
        /// angles 180, 270, 0 and 90, each sweeping 90 degrees). GraphicsPath joins each arc to the
        /// previous one with a straight line, and CloseFigure adds the left edge. Each arc sits in
        /// a 2r x 2r box inset by margin from the rectangle's sides.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath RoundedRectangle(System.Drawing.Rectangle rectangle, int cornerRadius, int margin)
        {
            System.Drawing.Drawing2D.GraphicsPath path =
                new System.Drawing.Drawing2D.GraphicsPath();
            path.AddArc(rectangle.X + margin, rectangle.Y + margin, cornerRadius * 2,
                cornerRadius * 2, 180, 90);
            path.AddArc(rectangle.X + rectangle.Width - margin - cornerRadius * 2,
                rectangle.Y + margin, cornerRadius * 2, cornerRadius * 2, 270, 90);
            path.AddArc(rectangle.X + rectangle.Width - margin - cornerRadius * 2,
                rectangle.Y + rectangle.Height - margin - cornerRadius * 2,
                cornerRadius * 2, cornerRadius * 2, 0, 90);
            path.AddArc(rectangle.X + margin, rectangle.Y + rectangle.Height
                - margin - cornerRadius * 2, cornerRadius * 2,
                cornerRadius * 2, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
