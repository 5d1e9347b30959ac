/*
 * Shout variant that draws the tail and each spike as pairs of cubic Bézier curves instead of
 * straight lines, so curved sides meet at sharp points. It reuses the parent's handles, weights,
 * serialization copy and cloning. It replaces only the serialized object type, the figure type and
 * the way the path is built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 叫びタイプ2、トゲタイプ
	/// </summary>
	internal class oggShoutB : oggShoutA
	{
		#region public override Functions
		public oggShoutB( Control parentCtrl, Point _pos, int _width, int _height ) : base(parentCtrl, _pos, _width, _height)
		{
		}
				
		public override oggSerializableObject ToSerialize()
		{
			// CopySerialize is inherited, and it fills in the handle data only when this object
			// passes its oggSerializableShoutA type check.
			oggSerializableShoutB ss = new oggSerializableShoutB();
			CopySerialize(ss);

			return ss;
		}

		protected override void createControler()
		{
			base.createControler();
			if( widthCtrl == null )
			{
				endCtrl = new oggFigureFreeControler( new Point(width/2, (int)(height * 1.2)), 0, 8, Color.Yellow, 0.0f );
			}
			updateRadiusFromEndPosition();
	    }
			
		protected override void addPath()
		{
			Point[] pathPoint;

			int max = pricker.Length;
			float length = 0;
			float width = widthCtrl.Value + 1;
			
			pathPoint = new Point[4];
			double rr = startRadian - Math.PI * pricker[0]/sum;
			
			pathPoint[0] = outline.getPoint(
				new Rectangle(0, 0, this.width, height), 2*Math.PI*length/sum + rr);
			pathPoint[1] = outline.getPoint(
				new Rectangle(0, 0, this.width, height), 2*Math.PI*(length + pricker[0] *0.3)/sum + rr);
			// Both end points sit on the end handle, so the curve comes into the tip to a point.
			// It bends through the control point at 30% of the tail's segment.
			pathPoint[2] = endCtrl.Position;
			pathPoint[3] = endCtrl.Position;
			path.AddBeziers(pathPoint);
			// The return curve starts at the tip and lands on the outline at the end of the tail's
			// segment, bent by the point at 70%.
			pathPoint[0] = endCtrl.Position;
			pathPoint[1] = endCtrl.Position;
			pathPoint[2] = outline.getPoint(
				new Rectangle(0, 0, this.width, height), 2*Math.PI*(length + pricker[0] *0.7)/sum + rr);
			pathPoint[3] = outline.getPoint(
				new Rectangle(0, 0, this.width, height), 2*Math.PI*(length + pricker[0])/sum + rr);
			path.AddBeziers(pathPoint);


			length = pricker[0];
			for( int cnt = 1; cnt < max; cnt++ )
			{
				width = pricker[cnt] * widthCtrl.Value + 1;
				
				pathPoint[0] = outline.getPoint(
					new Rectangle(0, 0, this.width, height),
					2*Math.PI*length/sum + rr);
				pathPoint[1] = outline.getPoint(
					new Rectangle(0, 0, this.width, height),
					2*Math.PI*(length + pricker[cnt] *0.3)/sum + rr);
				// The tip lies at the segment's midpoint on the outline rectangle scaled by this
				// spike's factor. The control point and end point coincide there, which makes the
				// tip sharp.
				pathPoint[2] = outline.getPoint(
					new Rectangle(
					(int)(-this.width*(width - 1)/2.0),
					(int)(-height*(width - 1)/2.0),
					(int)(this.width*width),
					(int)(height*width)),
					2*Math.PI*(length + pricker[cnt]*0.5)/sum + rr);
				pathPoint[3] = outline.getPoint(
					new Rectangle(
					(int)(-this.width*(width - 1)/2.0),
					(int)(-height*(width - 1)/2.0),
					(int)(this.width*width),
					(int)(height*width)),
					2*Math.PI*(length + pricker[cnt]*0.5)/sum + rr);
				path.AddBeziers(pathPoint);

				pathPoint[0] = outline.getPoint(
					new Rectangle(
					(int)(-this.width*(width - 1)/2.0),
					(int)(-height*(width - 1)/2.0),
					(int)(this.width*width),
					(int)(height*width)),
					2*Math.PI*(length + pricker[cnt]*0.5)/sum + rr);
				pathPoint[1] = outline.getPoint(
					new Rectangle(
					(int)(-this.width*(width - 1)/2.0),
					(int)(-height*(width - 1)/2.0),
					(int)(this.width*width),
					(int)(height*width)),
					2*Math.PI*(length + pricker[cnt]*0.5)/sum + rr);
				pathPoint[2] = outline.getPoint(
					new Rectangle(0, 0, this.width, height),
					2*Math.PI*(length + pricker[cnt]*0.7)/sum + rr);
				pathPoint[3] = outline.getPoint(
					new Rectangle(0, 0, this.width, height),
					2*Math.PI*(length + pricker[cnt])/sum + rr);
				path.AddBeziers(pathPoint);
				
				length += pricker[cnt];
			}
		}
		#endregion

		#region public override method
		public override oggFigureType FigureType
		{
			get{ return oggFigureType.ShoutB; }
		}
		#endregion
	}
}
