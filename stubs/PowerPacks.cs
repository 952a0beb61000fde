// Stand-in for Microsoft.VisualBasic.PowerPacks (ShapeContainer, Shape, RectangleShape), which is
// not to be had on this machine. It holds only the members that FormMain and FormHelp set: the
// container draws each shape's BackgroundImage where the shape stands and raises the shape's
// Click, MouseHover and MouseLeave.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public class ShapeContainer : Control
    {
        private readonly ShapeCollection shapes;
        private Shape hovered;

        public ShapeContainer()
        {
            shapes = new ShapeCollection(this);
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
        }

        public ShapeCollection Shapes
        {
            get { return shapes; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Shape shape in shapes)
                shape.Draw(e.Graphics);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Shape shape = ShapeAt(e.Location);
            if (shape == hovered)
                return;
            if (hovered != null)
                hovered.RaiseMouseLeave();
            hovered = shape;
            Cursor = shape != null && shape.Cursor != null ? shape.Cursor : Cursors.Default;
            if (hovered != null)
                hovered.RaiseMouseHover();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hovered != null)
                hovered.RaiseMouseLeave();
            hovered = null;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Shape shape = ShapeAt(e.Location);
            if (shape != null)
                shape.RaiseClick();
        }

        /// <summary>
        /// The last shape added is drawn last, so it is the one on top.
        /// </summary>
        private Shape ShapeAt(Point point)
        {
            for (int i = shapes.Count - 1; i >= 0; i--)
                if (shapes[i].Bounds.Contains(point))
                    return shapes[i];
            return null;
        }
    }

    public class ShapeCollection : List<Shape>
    {
        private readonly ShapeContainer owner;

        public ShapeCollection(ShapeContainer owner)
        {
            this.owner = owner;
        }

        public new void AddRange(IEnumerable<Shape> items)
        {
            foreach (Shape shape in items)
            {
                shape.Parent = owner;
                Add(shape);
            }
            owner.Invalidate();
        }
    }

    public abstract class Shape
    {
        private Image backgroundImage;

        public event EventHandler Click;
        public event EventHandler MouseHover;
        public event EventHandler MouseLeave;

        public ShapeContainer Parent { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Setting Location or Size here does not invalidate the container, so the shape is not
        /// redrawn until something else repaints. In PowerPacks, moving or resizing a shape redraws
        /// it.
        /// </summary>
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Cursor Cursor { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; }

        public Image BackgroundImage
        {
            get { return backgroundImage; }
            set
            {
                backgroundImage = value;
                if (Parent != null)
                    Parent.Invalidate();
            }
        }

        public Rectangle Bounds
        {
            get { return new Rectangle(Location, Size); }
        }

        internal void Draw(Graphics graphics)
        {
            if (backgroundImage == null)
                return;
            Rectangle target = Bounds;
            // Any layout other than Zoom stretches the image over the whole bounds in this stub.
            // In Windows Forms, None and Center draw the image at its own size and Tile repeats
            // it.
            if (BackgroundImageLayout == ImageLayout.Zoom)
            {
                float scale = Math.Min((float)target.Width / backgroundImage.Width, (float)target.Height / backgroundImage.Height);
                Size size = new Size((int)(backgroundImage.Width * scale), (int)(backgroundImage.Height * scale));
                target = new Rectangle(target.X + (target.Width - size.Width) / 2, target.Y + (target.Height - size.Height) / 2, size.Width, size.Height);
            }
            graphics.DrawImage(backgroundImage, target);
        }

        internal void RaiseClick()
        {
            if (Click != null) Click(this, EventArgs.Empty);
        }

        internal void RaiseMouseHover()
        {
            if (MouseHover != null) MouseHover(this, EventArgs.Empty);
        }

        internal void RaiseMouseLeave()
        {
            if (MouseLeave != null) MouseLeave(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Colours and the border style are kept as set; only the background image is drawn.
    /// </summary>
    public class RectangleShape : Shape
    {
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public DashStyle BorderStyle { get; set; }
        public Color FillColor { get; set; }
        public Color FillGradientColor { get; set; }
        public Color SelectionColor { get; set; }
    }
}
