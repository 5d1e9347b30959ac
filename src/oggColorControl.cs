/*
 * Draws a color picker with four parts: a ring of 16 hue segments, a row of recently chosen colors
 * that every instance shares, a transparent swatch with a row of grays, and a button that opens a
 * full color dialog. The constructor creates the path arrays, then Initialize lays out their
 * geometry from the control's width and fills in the hue and gray colors. Moving the mouse records
 * the swatch under the cursor in movingColor. A click copies that swatch into SelectedColor and
 * raises ChangeColor. Setting SelectedColor either points selectedColorInfo at a matching saved
 * color or pushes the color to the front of the saved list, with painting held off while that
 * happens.
 */
namespace pelveRio
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class oggColorControl : System.Windows.Forms.UserControl, oggILocalization
    {
        private const int WM_PAINT = 0xF;//15
        private const int WM_NOTIFY = 0X204E;//8270
        private System.ComponentModel.IContainer components;
        private System.Drawing.Pen selectedPen = new System.Drawing.Pen(System.Drawing.Color.Black, 2f);
        private Button colorButton;
        private int hueCount = 0x10;
        /// <summary>
        /// Side length of each square swatch; with topMargin 30 and margin 10 it comes to 30 - 15 =
        /// 15 pixels.
        /// </summary>
        private int cSize;
        private oggGraphicsPath[] hColorPath;
        private oggGraphicsPath[] saveColorPath;
        private oggGraphicsPath[] specColorPath;
        private float dist = 2f;
        private int topMargin = 30;
        private int margin = 10;
        private Color[] hColors;
        /// <summary>
        /// Number of visible saved-color slots; it is static, so each new instance recomputes it
        /// from its own width and all instances share the result.
        /// </summary>
        private static int saveCountMax = 5;
        private static int saveCount = 0;
        /// <summary>
        /// Saved colors, most recent first, shared by every instance; the array holds one slot more
        /// than saveCountMax so addSavedColor can shift the last visible entry without going out of
        /// range.
        /// </summary>
        private static Color[] saveColors;
        /// <summary>
        /// Index 0 is Transparent and the rest are grays; it is static and rebuilt by each new
        /// instance.
        /// </summary>
        private static Color[] specColors;
        private static int specCount = 0;
        /// <summary>
        /// Swatch under the mouse, set on every mouse move and read by the click handler and by
        /// Draw for the hover outline.
        /// </summary>
        private oggSelectingColor movingColor;
        /// <summary>
        /// Saved swatch matching SelectedColor, which Draw keeps outlined even when the mouse is
        /// elsewhere.
        /// </summary>
        private oggSelectingColor selectedColorInfo;
        private Color color;
        private oggColorDialog cDialog = new oggColorDialog();
        
        public event ChangeColorEventhandler ChangeColor;
        public delegate void ChangeColorEventhandler(object sender, System.EventArgs e);
        public oggColorControl()
        {
        	InitializeComponent();
        	
        	//Personal Part
            this.hColorPath = new oggGraphicsPath[this.hueCount];
            this.hColors = new Color[this.hueCount];
            for (int i = 0; i < this.hueCount; i++)
            {
                this.hColorPath[i] = new oggGraphicsPath();
            }
            this.cSize = this.topMargin - (int) (this.margin * 1.5);
            // With the designer width of 151 this gives (151 - 20) / 15 - 1 = 7 saved slots.
            saveCountMax = (this.Width-this.margin*2) / this.cSize - 1;
            this.saveColorPath = new oggGraphicsPath[saveCountMax];
            // 保存した色はどのコントロールでも同じなので、最初のコントロールで作る
            if (saveColors == null)
            {
                saveColors = new Color[saveCountMax + 1];
            }
            for (int j = 0; j < saveCountMax; j++)
            {
                this.saveColorPath[j] = new oggGraphicsPath();
            }
            // One transparent swatch at index 0 plus as many grays as there are saved slots, so 8
            // when saveCountMax is 7.
            specCount = saveCountMax+1;
            this.specColorPath = new oggGraphicsPath[specCount];
            specColors = new Color[specCount];
            for (int k = 0; k < specCount; k++)
            {
                this.specColorPath[k] = new oggGraphicsPath();
            }
            changeCulture();
            
            // Runs last because it fills the path and color arrays created above.
            this.Initialize();
        }
        
        public void changeCulture()
        {
        	colorButton.Text = oggResourceManager.GetString("OtherColor");
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.colorButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // colorButton
            // 
            this.colorButton.FlatAppearance.BorderSize = 0;
            this.colorButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleGreen;
            this.colorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colorButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.colorButton.Location = new System.Drawing.Point(3, 208);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new System.Drawing.Size(148, 23);
            this.colorButton.TabIndex = 1;
            this.colorButton.TabStop = false;
            this.colorButton.Text = "Other color...";
            this.colorButton.UseVisualStyleBackColor = true;
            this.colorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // oggColorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.colorButton);
            this.DoubleBuffered = true;
            this.Name = "oggColorControl";
            this.Size = new System.Drawing.Size(151, 243);
            this.ResumeLayout(false);

        }

        protected override void OnPaint(PaintEventArgs e)
        {
        	if (!this.stopPaint) {
                base.OnPaint(e);
                this.Draw(e.Graphics);
            }
        }
        
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Each pass starts from None and tests the sections in order, so a later match
            // overrides an earlier one; the position comes from Cursor.Position converted to
            // client coordinates, not from e.Location.
            this.movingColor.Section = oggColorSection.None;
            for (int i = 0; i < this.hueCount; i++)
            {
                if (this.hColorPath[i].IsVisible(base.PointToClient(System.Windows.Forms.Cursor.Position)))
                {
                    this.movingColor.Section = oggColorSection.HsvColors;
                    this.movingColor.Number = i;
                }
            }
            // Only filled saved slots are tested, so empty slots never become hover targets.
            for (int j = 0; j < saveCount; j++)
            {
                if (this.saveColorPath[j].IsVisible(base.PointToClient(System.Windows.Forms.Cursor.Position)))
                {
                    this.movingColor.Section = oggColorSection.SavedColors;
                    this.movingColor.Number = j;
                }
            }
            for (int k=0;k<specCount;k++)
            {
            	if (this.specColorPath[k].IsVisible(base.PointToClient(System.Windows.Forms.Cursor.Position))) {
            		this.movingColor.Section = oggColorSection.SpecialColors;
            		this.movingColor.Number = k;
            	}
            }
            this.Invalidate();
        }
        
        protected override void OnMouseClick(MouseEventArgs e)
        {
            switch (this.movingColor.Section)
            {
                case oggColorSection.HsvColors:
                    // Assigning through the SelectedColor setter also finds or adds the color in
                    // the saved list.
                    this.SelectedColor = this.hColors[this.movingColor.Number];
                    break;
                case oggColorSection.SavedColors:
                    this.SelectedColor = saveColors[this.movingColor.Number];
                    break;
                case oggColorSection.SpecialColors:
                    this.SelectedColor = specColors[this.movingColor.Number];
                    break;
                case oggColorSection.None:
                	break;
            }
            // Sends Escape to the active window before raising ChangeColor; the event is raised
            // even when no swatch was hit, and then SelectedColor is left unchanged.
            System.Windows.Forms.SendKeys.SendWait("{ESC}");
            this.OnChangeColor(new System.EventArgs());
            base.OnMouseClick(e);
        }
        
        private void addSavedColor(Color c)
        {
            // Shifts every saved color one slot toward the end and puts the current color at index
            // 0. Example with saveCount 7 and saveCountMax 7: entries 6..0 move to 7..1, slot 7 is
            // the spare slot past the visible range, and the count is capped back at 7, so the
            // oldest color drops out of view.
            int index = saveCount - 1;
            
            if (index >= 0)
            {
                for (int i = saveCount - 1; i >= 0; i--)
                {
                    saveColors[i + 1] = saveColors[i];
                }
            }

            // Stores this.color rather than the parameter; the only caller passes this.color, so
            // the two are the same.
            saveColors[0] = this.color;
            this.selectedColorInfo.Section = oggColorSection.SavedColors;
            // The newly added color now sits at index 0, so the selection highlight moves there.
            this.selectedColorInfo.Number = 0;

            saveCount ++;
            if (saveCount > saveCountMax)
            {
                saveCount = saveCountMax;
            }
        }
        
        private int existsSavedColor(Color c)
        {
            // Linear search over the filled slots using Color equality; returns the first matching
            // index, or -1 if none matches.
            for (int i = 0; i < saveCount; i++)
            {
                if (saveColors[i] == c)
                {
                    return i;
                }
            }
            return -1;
        }
        
        private void Draw(Graphics g)
        {
            
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            
            for (int i = 0; i < this.hueCount; i++)
            {
                SolidBrush brush = new SolidBrush(this.hColors[i]);
                this.DrawColorPath(g, this.hColorPath[i].GraphicsPath, brush);
                brush.Dispose();

                if ((this.movingColor.Section == oggColorSection.HsvColors) && (this.movingColor.Number == i))
                {
                    g.DrawPath(this.selectedPen, this.hColorPath[i].GraphicsPath);
                }
            }
            
            for (int i = 0; i < saveCount; i++)
            {
                SolidBrush brush = new SolidBrush(saveColors[i]);
                this.DrawColorPath(g, this.saveColorPath[i].GraphicsPath, brush);
                brush.Dispose();
                
                // A saved swatch is outlined both when the mouse is over it and when it matches
                // SelectedColor.
                if (((this.movingColor.Section == oggColorSection.SavedColors) && (this.movingColor.Number == i))||(this.selectedColorInfo.Section == oggColorSection.SavedColors)&&(this.selectedColorInfo.Number==i))
                {
                    g.DrawPath(this.selectedPen, this.saveColorPath[i].GraphicsPath);
                }
            }
            
            for (int i = 0; i < specCount; i++)
            {
                SolidBrush brush = new SolidBrush(specColors[i]);
                this.DrawColorPath(g, this.specColorPath[i].GraphicsPath, brush);
                brush.Dispose();
                
                if ((this.movingColor.Section == oggColorSection.SpecialColors) && (this.movingColor.Number == i))
                {
                    g.DrawPath(this.selectedPen, this.specColorPath[i].GraphicsPath);
                }
            }
            
            
            // Gray separator lines: one at y = topMargin below the saved row, and one at topMargin
            // + Width + cSize (196 for width 151) below the ring.
            g.DrawLine(Pens.Gray, new Point(this.margin, this.topMargin), new Point(this.Width - this.margin, this.topMargin));
            g.DrawLine(Pens.Gray, new Point(this.margin, this.topMargin + this.Width + this.cSize), new Point(this.Width - this.margin, this.topMargin + this.Width + this.cSize));
        }

        private void DrawColorPath(Graphics g, GraphicsPath path, SolidBrush brush)
        {
            g.DrawPath(Pens.Black, path);
            // A Transparent swatch is filled with a gray-and-white checkerboard so it stays
            // visible, and its outline is drawn again on top of the fill.
            if (brush.Color == System.Drawing.Color.Transparent)
            {
                System.Drawing.Drawing2D.HatchBrush hatch = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.LargeCheckerBoard, System.Drawing.Color.Gray, System.Drawing.Color.White);
                g.FillPath(hatch, path);
                g.DrawPath(Pens.Black, path);
                hatch.Dispose();
            }
            else
            {
                g.FillPath(brush, path);
            }
        }
        
        private void Initialize()
        {
            for (int i = 0; i < this.hueCount; i++)
            {
                this.createColorFigure(i);
                this.createColor(i);
            }
            for (int i = 0; i < saveCountMax; i++)
            {
                this.saveColorPath[i].Reset();
                this.saveColorPath[i].StartFigure();
                // The saved slots form a row at the top: x = margin + (cSize + 4) * i, so with
                // cSize 15 they sit 19 pixels apart from x 10 at y 10.
                this.saveColorPath[i].AddRectangle(new Rectangle(this.margin + (this.cSize + 4) * i, this.margin, this.cSize, this.cSize));
                this.saveColorPath[i].CloseFigure();
            }
            this.createSpecialColors();
        }
        
        private void createSpecialColors()
        {
            specColorPath[0].Reset();
            specColorPath[0].StartFigure();
            // The transparent swatch sits at the top right: x = Width - margin - cSize (126 for
            // width 151), y = margin + topMargin (40).
            specColorPath[0].AddRectangle(new Rectangle(this.Width-this.margin-this.cSize, this.margin+this.topMargin, this.cSize, this.cSize));
            specColorPath[0].CloseFigure();
            specColors[0] = System.Drawing.Color.Transparent;
            
            for (int i = 1; i < specCount; i++)
            {
                specColorPath[i].Reset();
                specColorPath[i].StartFigure();
                // The gray swatches line up below the ring at y = margin + topMargin + Width -
                // cSize (176 for width 151), 19 pixels apart from x 10.
                specColorPath[i].AddRectangle(new Rectangle(this.margin + (i-1) * (this.cSize + 4), this.margin + this.topMargin + this.Width - this.cSize, this.cSize, this.cSize));
                specColorPath[i].CloseFigure();
                // Gray level falls linearly from 255 at i = 1 to 0 at i = specCount - 1; with
                // specCount 8, i = 4 gives 255 * 3 / 6 = 127 after truncation.
                int clr = (int)((255d * (specCount - i - 1)) / (specCount - 2));
                specColors[i] = System.Drawing.Color.FromArgb(255, clr, clr, clr);
            }
        }
        
        private void createColor(int n)
        {
            // Hues are spaced evenly over oggHsv.Max in integer steps, and the other two
            // components stay fixed at 240.
            oggHsv hsv = new oggHsv(n * oggHsv.Max / this.hueCount, 240, 240);
            this.hColors[n] = hsv.toRGB();
        }
        
        private void createColorFigure(int n)
        {
            oggGraphicsPath path = this.hColorPath[n];
            // Each of the 16 segments spans 22.5 degrees and is centered on n * 22.5, with GDI+
            // angles running clockwise from the positive x axis; dist is trimmed off each side to
            // leave gaps between segments.
            float sub = 360f / this.hueCount;
            int left = this.margin;
            int top = this.topMargin + this.margin;
            int width = this.Width - (this.margin * 2);
            int height = this.Width - (this.margin * 2);
            float times = 8f;
            path.Reset();
            path.StartFigure();
            // The outer arc runs forward across the segment; for n = 0 it starts at -9.25 and
            // sweeps 18.5 degrees.
            path.AddArc(new Rectangle(left, top, width, height), (((n * sub) - (sub / 2f)) + this.dist), (sub - (this.dist * 2f)));
            // The inner ellipse is inset by one eighth on each side (about 75 percent of the outer
            // diameter) and is traced backward from the segment's far edge, so CloseFigure joins
            // the two arcs into a closed band.
            path.AddArc(new Rectangle(left + ((int) (width / times)), top + ((int) (height / times)), (int) (width * (1.0 - (2.0 / times))), (int) (height * (1.0 - (2.0 / times)))), (((n * sub) + (sub / 2f)) - this.dist), (-sub + (this.dist * 2f)));
            path.CloseFigure();
        }

        public System.Drawing.Color SelectedColor
        {
            get
            {
                return this.color;
            }
            set
            {
            	// While stopPaint is set, OnPaint and WndProc skip painting during the saved-list
            	// update; the finally block clears the flag and invalidates even if an exception
            	// is thrown.
            	this.stopPaint = true;
            	try {
	                this.color = value;
	                int n = this.existsSavedColor(this.color);
	                if (n >= 0)
	                {
	                    this.selectedColorInfo.Section = oggColorSection.SavedColors;
	                    this.selectedColorInfo.Number = n;
	                }
	                else {
	                    this.addSavedColor(this.color);
	                }
            	} finally {
            		this.stopPaint = false;
            		this.Invalidate();
            	}
            }
        }

        protected virtual void OnChangeColor(System.EventArgs e)
        {
            if (this.ChangeColor != null)
            {
                this.ChangeColor(this, e);
            }
        }
        
        private bool stopPaint;
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            int msg = m.Msg;
            // While stopPaint is set, paint and notify messages are dropped instead of being
            // passed to the base handler; all other messages go through as usual.
            if (msg == WM_PAINT || msg == WM_NOTIFY) {
                if (!this.stopPaint) {
                    base.WndProc(ref m);
                }
            }
            else {
                base.WndProc(ref m);
            }
        }

        private void colorButton_Click(object sender, System.EventArgs e)
        {
            // The dialog opens on the current color; OK follows the same steps as a swatch click,
            // while Cancel changes nothing and raises no event.
            this.cDialog.Color = this.SelectedColor;
            if (this.cDialog.ShowDialog() == DialogResult.OK)
            {
                this.SelectedColor = this.cDialog.Color;
                System.Windows.Forms.SendKeys.SendWait("{ESC}");
                this.OnChangeColor(new System.EventArgs());
                this.Invalidate();
            }
        }
        
    }
}
