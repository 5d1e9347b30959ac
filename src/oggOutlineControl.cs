/*
 * Lists one sample shape for each value of the oggOutlineType enum in a vertical column and
 * reports which one is clicked. The constructor reads the enum values into types and builds a path
 * for each by asking oggOutline.getOutlineObject for that type's drawer. Moving the mouse tracks
 * the hovered index, and a click stores the matching type in OutlineType and then raises
 * ChangeOutlineType. The control owns its paths, brush and pens and releases them in Dispose.
 */
namespace pelveRio
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class oggOutlineControl : System.Windows.Forms.UserControl
    {

        private System.ComponentModel.IContainer components;
        public event ChangeOutlineTypeEventhandler ChangeOutlineType;
        public delegate void ChangeOutlineTypeEventhandler(object sender, System.EventArgs e);
        
        private int selected = -1;
        private int pwidth = 48;
        private int pheight = 40;
        private int margin = 10;
        private int padding = 10;
        /// <summary>
        /// Holds the enum's default value until the first click on a shape.
        /// </summary>
        private oggOutlineType outlineType;
        private oggOutlineType[] types;
        private oggGraphicsPath[] path;
        private Pen pen;
        private Pen selectPen;
        private SolidBrush brush;
        private Label label1;
        
        public oggOutlineControl()
        {
        	
        	InitializeComponent();
        	
        	//Personal Part
            this.types = (oggOutlineType[])System.Enum.GetValues(typeof(oggOutlineType));
            this.path = new oggGraphicsPath[this.types.Length];
            for (int i=0;i<this.types.Length;i++) {
            	this.path[i] = new oggGraphicsPath();
            }
            this.brush = new System.Drawing.SolidBrush(System.Drawing.Color.PowderBlue);
            this.pen = new System.Drawing.Pen(System.Drawing.Color.DimGray,1);
            this.selectPen = new System.Drawing.Pen(System.Drawing.Color.Black,2);
            this.writePath();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                for (int i=0;i<this.types.Length;i++) {
                	this.path[i].Dispose();
                }
                this.brush.Dispose();
                this.pen.Dispose();
                this.selectPen.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(59, 214);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(9, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = " ";
            // 
            // oggOutlineControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.Name = "oggOutlineControl";
            this.Size = new System.Drawing.Size(60, 288);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        protected override void OnMouseClick(MouseEventArgs e) {
            base.OnMouseClick(e);
            
            if (this.selected >= 0) {
                // The selection is cleared after the event, so a second click without moving the
                // mouse does nothing until the next mouse move.
                this.outlineType = this.types[this.selected];
                System.Windows.Forms.SendKeys.SendWait("{ESC}");
                this.OnChangeOutline(new System.EventArgs());
                this.selected = -1;
            }
        }
        
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            this.selected = -1;
            for (int i=0;i<types.Length;i++) {
            	
            	// If several shapes contained the point, the last one tested would win; with the
            	// spacing used in writePath the shapes do not overlap.
            	if (path[i].IsVisible(e.Location)) {
            		selected = i;
            	}
            }
            this.Invalidate();
        }
        
        protected override void OnPaint(PaintEventArgs e) {
        	base.OnPaint(e);
            for (int i=0;i<this.types.Length;i++) {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                e.Graphics.FillPath(this.brush, this.path[i].GraphicsPath);
                if (i==this.selected) {
                	e.Graphics.DrawPath(selectPen,this.path[i].GraphicsPath);
                }
                else {
                	e.Graphics.DrawPath(pen,this.path[i].GraphicsPath);
                }
            }
        }
        
        private void writePath() {
            for (int i=0;i<this.types.Length;i++) {
            	this.path[i].Reset();
            	this.path[i].StartFigure();
            	oggOutline drawer = oggOutline.getOutlineObject(this.types[i]);
            	// Each shape fills a 48 by 40 box at x 10, spaced 50 pixels apart down the column
            	// (y = 10, 60, 110, ...), and the drawer is given the full 0 to 360 degree range.
            	drawer.AddGraphicPath(this.path[i],new System.Drawing.Rectangle(this.margin,(this.pheight+this.padding)*i+this.margin,this.pwidth,this.pheight),0f,360f);
            	this.path[i].CloseFigure();
            }
        }

        protected virtual void OnChangeOutline(System.EventArgs e)
        {
            if (this.ChangeOutlineType != null)
            {
                this.ChangeOutlineType(this, e);
            }
        }

        public oggOutlineType OutlineType
        {
            get {
                return this.outlineType;
            }
        }

    }
}
