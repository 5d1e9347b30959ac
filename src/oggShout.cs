/*
 * Draws a shout shape: spikes around an outline shape, plus one straight tail running to a free
 * end handle, with a second handle that sets how far the spikes reach. The end handle's direction
 * from the figure center gives startRadian, the angle the tail leaves from, and addPath spreads
 * the spikes by the shared pricker weights. Handle drags, outline swaps, deserialization and
 * cloning refresh startRadian or the end handle's stored relative position before calling
 * writePath. Bounds and ImageBounds are estimated from the built path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 叫びの図形クラス
	/// </summary>
	internal class oggShoutA : oggSimpleFigure, oggIHaveOutline
	{
		protected const int maxWidth = 50;
	
		protected oggFigureFreeControler endCtrl;
		protected oggFigureLineControler widthCtrl;
		protected float startRadian = (float)(Math.PI * 0.3);
		protected PointF endRp;		//endCtrlの基点によする相対座標

		/// <summary>
		/// These 25 weights total 15.8, so a weight of 1 spans about 22.8 degrees of the outline;
		/// the first weight sizes the tail's gap.
		/// </summary>
		protected static float[] pricker = {			//叫びの形状用係数、この数の半分だけトゲが出る
			1f,0.3f,0.7f,0.3f,1.2f,
			0.5f,0.3f,0.9f,0.3f,0.8f,
			1.1f,0.2f,0.4f,0.8f,0.6f,
			1f,0.5f,0.8f,0.6f,1.1f,
			0.3f,0.5f,0.8f,0.6f,0.2f,
		};

		/// <summary>
		/// Shared by every instance and refilled in createControler; each angle in addPath is a
		/// running weight total divided by this, times 2π.
		/// </summary>
		protected static float sum = 0;
	
		protected oggOutline outline = new oggCircleOutline();

	    #region public oggShoutA Functions
	    public oggShoutA( Control parentCtrl, Point _pos, int _width, int _height ) : base(parentCtrl, _pos, _width, _height)
	    {
			controlers.Add(widthCtrl);
			controlers.Add(endCtrl);
	    }

		public override oggSerializableObject ToSerialize()
		{
			oggSerializableShoutA ss = new oggSerializableShoutA();
			CopySerialize(ss);

			return ss;
		}

		public override void CopySerialize(oggSerializableObject obj)
		{
			base.CopySerialize(obj);

			if( obj is oggSerializableShoutA )
			{
				oggSerializableShoutA ss = (oggSerializableShoutA)obj;

				ss.outline = outline.OutlineType;
				ss.endCtrl   = endCtrl.getSerializeObject();
				ss.widthCtrl = widthCtrl.getSerializeObject();
			}
		}

		public override void FromSerialize(oggSerializableObject obj)
		{
			base.FromSerialize(obj);
		
			if( obj is oggSerializableShoutA )
			{
				oggSerializableShoutA ss = (oggSerializableShoutA)obj;
				
				outline = oggOutline.getOutlineObject( ss.outline );
				endCtrl.setSerializeObject(ss.endCtrl);
				widthCtrl.setSerializeObject(ss.widthCtrl);
				updateRadiusFromEndPosition();
				writePath();
			}
		}

	    public override oggObject Clone()
	    {
			// Built from FigureType, so a subclass that overrides it gets its own type.
			// startRadian is then rederived from the copied end handle before drawing.
			oggShoutA ss = (oggShoutA)oggObject.getObjectFromType( FigureType, Parent, position, width, height );
			base.Clone( ss );
			ss.outline = oggOutline.getOutlineObject( outline.OutlineType );
			ss.endCtrl.CopyFrom( endCtrl );
			ss.widthCtrl.CopyFrom( widthCtrl );
			ss.endRp = endRp;
			ss.updateRadiusFromEndPosition();
			ss.writePath();
			return ss;
	    }

		protected override void createControler()
		{
			base.createControler();
			if( widthCtrl == null )
			{
				endCtrl = new oggFigureFreeControler( new Point(width/2, (int)(height * 1.3)), 0, 8, Color.Yellow, 0.0f );
				endCtrl.ValueChange	+= new oggFigureControler.ValueChangeEventhandler(endCtrl_ValueChange);

				widthCtrl = new oggFigureLineControler(new Point(Width, Height/2), maxWidth, 8, Color.Yellow, 0.3f);
				widthCtrl.Min = 10;
				widthCtrl.ShowLine = false;
				widthCtrl.ValueChange += new oggFigureControler.ValueChangeEventhandler(widthCtrl_ValueChange);
				saveRelationPosition();

				sum = 0f;
				for( int cnt = 0; cnt < pricker.Length; cnt++ )
					sum += pricker[cnt];
			}
			updateRadiusFromEndPosition();
		}

		protected void saveRelationPosition()
		{
			// X 50 on a width of 100 gives 0.5; a later resize with DW 20 then puts the handle at
			// 60 in updateControlersPosition.
			endRp.X = (float)endCtrl.Position.X / (float)Width;
			endRp.Y = (float)endCtrl.Position.Y / (float)Height;
		}

		private void endCtrl_ValueChange(object sender, EventArgs e)
		{
			updateRadiusFromEndPosition();
			writePath();
			saveRelationPosition();
		}

		protected void updateRadiusFromEndPosition()
		{
			oggVector2 absolutVec = new oggVector2( 1, 0 );
			// The tail's center angle is the angle from the +X unit vector to the end handle, seen
			// from the figure center.
			oggVector2 endVec = new oggVector2( endCtrl.Position ) - new oggVector2( width/2, height/2 );

			startRadian = oggVector2.Radian( absolutVec, endVec );
		}

		private void updateEndPositionFromRadius()
		{
			endCtrl.Position = outline.getPoint( new Rectangle(0, 0, width, height), startRadian );
		}
			
		protected override void updateControlersPosition(SizeChangeEventArgs e)
		{
			base.updateControlersPosition (e);
			widthCtrl.Position = new Point(width, height/2);
			endCtrl.Position = new Point((int)((Width + e.DW) * endRp.X), (int)((Height + e.DH) * endRp.Y));
		}
			
		private void widthCtrl_ValueChange(object sender, EventArgs e)
		{
			writePath();
		}

		protected override void addPath()
		{
			int max = pricker.Length;
			float length = 0;
			// This local is the spike scale factor and hides the field, so the figure's width is
			// written as this.width.
			float width = widthCtrl.Value + 1;
		
			// Backs off half the tail's weight so the tail's gap is centred on startRadian. The
			// tail is a straight line from the outline at rr to the end handle.
			double rr = startRadian - Math.PI * pricker[0]/sum;
			path.AddLine( outline.getPoint(
				new Rectangle(0, 0, this.width, height), rr ),
				endCtrl.Position);

			length = pricker[0];
			for( int cnt = 1; cnt < max; cnt++ )
			{
				// Spike tips lie on the outline rectangle scaled by this factor about its own
				// center: a factor of 1.3 on width 100 gives x -15 and width 130.
				width = pricker[cnt] * widthCtrl.Value + 1;
			
				// Each line runs from the base outline at the segment's start to the tip at its
				// midpoint. The path links consecutive lines, which draws each spike's return edge
				// to the next base point.
				path.AddLine(
					outline.getPoint(
						new Rectangle(0, 0, this.width, height),
						2*Math.PI*length/sum + rr),
					outline.getPoint(
						new Rectangle(
							(int)(-this.width*(width - 1)/2.0),
							(int)(-height*(width - 1)/2.0),
							(int)(this.width*width),
							(int)(height*width)),
						2*Math.PI*(length + pricker[cnt]*0.5)/sum + rr)
				);
				length += pricker[cnt];
			}
		}

		#endregion
		
	    #region public override methods
		public oggOutlineType OutlineType
		{
			set
			{
				outline = oggOutline.getOutlineObject(value);
				saveRelationPosition();
				writePath();
			}
		}

		public override oggFigureType FigureType
		{
			get{ return oggFigureType.ShoutA; }
		}


		//正確なBoundsが得られない事から、パスの範囲を基に近似値を得る
		public override Rectangle Bounds
		{
			get
			{
				// Path coordinates are relative to the figure, so position is added; the margins
				// make room for the selection stroke.
				RectangleF pathBounds = path.GetBounds();
				
				return new Rectangle(
					position.X + (int)Math.Round(pathBounds.X	)	- oggFigure.selectPathWidth	- 1,
					position.Y + (int)Math.Round(pathBounds.Y	)	- oggFigure.selectPathWidth	- 1,
					(int)Math.Round(pathBounds.Width	)	+ oggFigure.selectPathWidth*2	+ 3,
					(int)Math.Round(pathBounds.Height	)	+ oggFigure.selectPathWidth*2	+ 3
				);
			}
		}
		
		public override Rectangle ImageBounds
		{
			get
			{
				float	x, y,
						width, height;
				int		sub;
				RectangleF pathBounds;

				oggVector2 startPos;
				oggVector2 startLastPos;
				oggVector2 endPos;
				oggVector2 endVec;

				pathBounds = path.GetBounds();
				
				sub = (int)Math.Ceiling(BorderWidth/2.0);

				startPos = new oggVector2(
					outline.getPoint( 
						new Rectangle(0, 0, this.width, this.height), startRadian));
				startLastPos = new oggVector2 (
					outline.getPoint( 
						new Rectangle(0, 0, this.width, this.height), startRadian + Math.PI * pricker[0]/sum));
				endPos = new oggVector2( endCtrl.Position );

				// Extends past the tail tip, along the tail's direction, by sub (half the border,
				// rounded up) times the tail length over the distance from base center to base
				// edge: sub 2, length 100 and 20 give 10 px.
				endVec = oggVector2.Normalize(endPos - startPos);
				endVec = endPos + endVec * (sub *
					oggVector2.Length(endPos - startLastPos)/oggVector2.Length(startLastPos - startPos));
				
				x = Math.Min(pathBounds.X, endVec.X);
				y = Math.Min(pathBounds.Y, endVec.Y);
				width = Math.Max((pathBounds.Width + pathBounds.X), endVec.X) - x;
				height= Math.Max((pathBounds.Height + pathBounds.Y), endVec.Y) - y;
				
				if( shadow )
				{
					//影が付いてる場合は影分大きくする
					width += shadowWidth;
					height += shadowWidth;
				}

				return new Rectangle(
					position.X + (int)Math.Truncate(x) - sub,
					position.Y + (int)Math.Truncate(y) - sub,
					(int)Math.Round(width)  + sub*2 + 1,
					(int)Math.Round(height) + sub*2 + 1
				);
			}
		}
	    #endregion
	}
}
