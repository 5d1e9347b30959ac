/*
 * Shows five stacked swatches of black at falling opacity over a checkerboard and reports the one
 * that is clicked. The constructor builds one path and one brush per swatch. Moving the mouse sets
 * selected to the hovered index, and a click turns that index into an alpha value stored in
 * Opacity before ChangeOpacity is raised. The control owns its paths, brushes and pens and
 * releases them in Dispose.
 */
namespace pelveRio
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class oggOpacityControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        public event ChangeOpacityEventhandler ChangeOpacity;
        public delegate void ChangeOpacityEventhandler(object sender, System.EventArgs e);
        
        private int count = 5;
        /// <summary>
        /// Index of the hovered swatch, or -1 when the mouse is over none.
        /// </summary>
        private int selected = -1;
        private int pwidth = 15;
        private int margin = 5;
        private int padding = 5;
        /// <summary>
        /// Alpha value from the last click; it stays 0 until a swatch has been clicked.
        /// </summary>
        private int opacity;
        private oggGraphicsPath[] path;
        private Pen pen;
        private Pen selectPen;
        private SolidBrush[] brush;
        private System.Drawing.Drawing2D.HatchBrush hbrush;
        private Label label1;
        
        public oggOpacityControl() {
        	
        	this.InitializeComponent();
        	
        	this.path = new oggGraphicsPath[this.count];
            for (int i=0;i<this.count;i++) {
            	this.path[i] = new oggGraphicsPath();
            }
            this.brush = new System.Drawing.SolidBrush[this.count];
            for (int i=0;i<this.count;i++) {
            	// Each brush takes its alpha from getOpacity, giving 255, 204, 153, 102 and 51 for
            	// indexes 0 to 4.
            	this.brush[i] = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(this.getOpacity(i),0,0,0));
            }
            this.hbrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.LargeCheckerBoard, System.Drawing.Color.Gray, System.Drawing.Color.White);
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
                for (int i=0;i<this.count;i++) {
                	this.path[i].Dispose();
                	this.brush[i].Dispose();
                }
                this.hbrush.Dispose();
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
            this.label1.Location = new System.Drawing.Point(15, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(9, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = " ";
            // 
            // oggOpacityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.Name = "oggOpacityControl";
            this.Size = new System.Drawing.Size(36, 117);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        protected override void OnMouseClick(MouseEventArgs e) {
            base.OnMouseClick(e);
            
            // The selection is kept after a click, so clicking again without moving the mouse
            // raises the event again.
            if (this.selected >= 0) {
                this.opacity = this.getOpacity(this.selected);
                // Sends Escape to the active window before the event is raised, as the color
                // control does.
                System.Windows.Forms.SendKeys.SendWait("{ESC}");
                this.OnChangeOpacity(new System.EventArgs());
            }
        }
        
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            this.selected = -1;
            for (int i=0;i<this.count;i++) {
            	if (this.path[i].IsVisible(e.Location)) {
            		selected = i;
            	}
            }
            this.Invalidate();
        }
        
        private int getOpacity(int index) {
            // Rounds 255 * (count - index) / count; index 2 gives 255 * 3 / 5 = 153.
            return (int)System.Math.Round(255.0*(this.count-index)/this.count);
        }
        
        protected override void OnPaint(PaintEventArgs e) {
        	base.OnPaint(e);
        	
            for (int i=0;i<this.count;i++) {
            	// The checkerboard goes down first so the translucent black shows how see-through
            	// it is.
            	e.Graphics.FillPath(this.hbrush, this.path[i].GraphicsPath);
                e.Graphics.FillPath(this.brush[i], this.path[i].GraphicsPath);
                if (i==this.selected) {
                	e.Graphics.DrawPath(selectPen,this.path[i].GraphicsPath);
                }
                else {
                	e.Graphics.DrawPath(pen,this.path[i].GraphicsPath);
                }
            }
        }
        
        private void writePath() {
            for (int i=0;i<this.count;i++) {
            	this.path[i].Reset();
            	this.path[i].StartFigure();
            	// Squares of side 15 stacked at x 5, each 15 + 5 = 20 pixels below the one before:
            	// y = 5, 25, 45, 65, 85.
            	this.path[i].AddRectangle(new Rectangle(this.margin,(this.pwidth+this.padding)*i+this.margin,this.pwidth,this.pwidth));
            	this.path[i].CloseFigure();
            }
        }

        protected virtual void OnChangeOpacity(System.EventArgs e)
        {
            if (this.ChangeOpacity != null)
            {
                this.ChangeOpacity(this, e);
            }
        }

        public int Opacity
        {
            get {
                return this.opacity;
            }
        }

    }
}
