/*
 * Draws a thought bubble as a ring of Bézier bumps around an outline shape, plus a tail that the
 * inherited tail object builds toward the end handle. A green free handle, orientCtrl, picks the
 * angle startRadian where the tail leaves the ring and is snapped back onto the outline. A line
 * handle sets how far the bumps bulge. Each press records the end handle's angle and distance
 * relative to orientCtrl, so dragging orientCtrl afterwards swings the end handle with it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace pelveRio
{
	/// <summary>
	/// 思考吹き出し用の図形
	/// </summary>
	internal class oggThinkBalloon : oggBalloonFigure, oggIHaveOutline
	{
		private const int maxWidth = 50;

		/// <summary>
		/// The ten weights total 8.6; each weight's share of 2π is the arc given to one bump.
		/// </summary>
		private static float[] pricker = {			//思考の形状用係数
			0.5f,0.8f,0.7f,1f ,1.2f,
			0.8f,0.9f,0.9f,0.8f, 1f
		};
		private static float sum = 0;

		private oggFigureFreeControler orientCtrl;
		private oggFigureLineControler widthCtrl;
		private float startRadian;
		protected float endRadius;		//開始位置と終了位置のradian
		protected float endLength = 2;	//開始までの距離と終了までの距離の比例

		protected oggOutline outline = new oggCircleOutline();
		private oggGraphicsPath cloudPath = new oggGraphicsPath();

	    #region public oggThinkBalloon Functions
	    public oggThinkBalloon( Control parentCtrl, Point _pos, int _width, int _height ) : base(parentCtrl, _pos, _width, _height)
	    {
			controlers.Add(widthCtrl);
			controlers.Add(orientCtrl);
	    }
			
		public override oggSerializableObject ToSerialize()
		{
			oggSerializableThinkBalloon ss = new oggSerializableThinkBalloon();
			CopySerialize(ss);

			return ss;
		}

		public override void CopySerialize(oggSerializableObject obj)
		{
			base.CopySerialize(obj);

			if( obj is oggSerializableThinkBalloon )
			{
				oggSerializableThinkBalloon ss = (oggSerializableThinkBalloon)obj;

				ss.outline = outline.OutlineType;
				ss.orientCtrl = orientCtrl.getSerializeObject();
				ss.widthCtrl = widthCtrl.getSerializeObject();
			}
		}

		public override void FromSerialize(oggSerializableObject obj)
		{
			base.FromSerialize(obj);
		
			if( obj is oggSerializableThinkBalloon )
			{
				oggSerializableThinkBalloon ss = (oggSerializableThinkBalloon)obj;
				
				outline = oggOutline.getOutlineObject( ss.outline );
				orientCtrl.setSerializeObject(ss.orientCtrl);
				widthCtrl.setSerializeObject(ss.widthCtrl);
				// Derives the angle from the restored handle and re-records the relative end
				// position before redrawing. endRadius and endLength are not restored and keep
				// their values until the next press.
				updateRadiusFromOrientPosition();
				saveRelationPosition();
				writePath();
			}
		}

	    public override oggObject Clone()
	    {
			oggThinkBalloon ss = new oggThinkBalloon( Parent, position, width, height );
			base.Clone( ss );
			return ss;
	    }

		protected override void createControler()
		{
			base.createControler();
			if( widthCtrl == null )
			{
				endCtrl.Position = new Point(
			        (int)(width * 0.3 ),
			        (int)(height * 1.3)
			    );

				orientCtrl = new oggFigureFreeControler( new Point((int)(width * 0.4 ), height),
					0, 8, Color.Green, 0.0f );
				orientCtrl.ValueChange	+= new oggFigureControler.ValueChangeEventhandler(orientCtrl_ValueChange);

				widthCtrl = new oggFigureLineControler(new Point(Width, Height/2), maxWidth, 8, Color.Yellow, 0.3f);
				widthCtrl.Min = 10;
				widthCtrl.ShowLine = false;
				widthCtrl.ValueChange += new oggFigureControler.ValueChangeEventhandler(widthCtrl_ValueChange);

				sum = 0f;
				for( int cnt = 0; cnt < pricker.Length; cnt++ )
					sum += pricker[cnt];
			}
			updateRadiusFromOrientPosition();		//必ず保存値＞位置情報の順にしないと放射線を保存出来ない
			updateOrientPositionFromRadius();	//かと言ってorientCtrlをここで読み直してもダメです。
		}

		private void orientCtrl_ValueChange(object sender, EventArgs e)
		{
			updateRadiusFromOrientPosition();
			// Snaps the dragged handle onto the outline at its new angle, then moves the end
			// handle to keep the offset saved at press time.
			updateOrientPositionFromRadius();
			updateEndCtrl();
			saveRelationPosition();
			writePath();
		}

		private void updateRadiusFromOrientPosition()
		{
			oggVector2 absolutVec = new oggVector2( 1, 0 );
			oggVector2 startVec = new oggVector2( orientCtrl.Position ) - new oggVector2( width/2, height/2 );

			startRadian = oggVector2.Radian( absolutVec, startVec );
		}
		private void updateOrientPositionFromRadius()
		{
			orientCtrl.Position = outline.getPoint( new Rectangle(0, 0, width, height), startRadian );
		}
		private void updateEndCtrl()
		{
			oggVector2 endVec;
			oggVector2 centerVec;

			oggGraphicsPath endCtrlPath = new oggGraphicsPath();
			endCtrlPath.Reset();
			endCtrlPath.StartFigure();
			endCtrlPath.AddArc(new Rectangle( 0, 0, width, height), startRadian + endRadius, 360f);
			Point endPos = outline.getPoint( new Rectangle(0, 0, width, height), startRadian + endRadius);
			
			//位置を割り出す原点
			centerVec = new oggVector2( Width/2, Height/2 );
			
			endVec = new oggVector2( endPos.X, endPos.Y ) - centerVec;
			// The end handle goes along the direction startRadian + endRadius, at endLength times
			// that outline point's distance from the center: center (50,30), outline point (50,60)
			// and endLength 2 give (50,90).
			endVec *= endLength;

			endCtrl.Position = (endVec + centerVec).Point;
		}

		#endregion
		
		#region protected functions
		protected override void updateControlersPosition(SizeChangeEventArgs e)
		{
			base.updateControlersPosition (e);
			// The base's stored fractions endRp place the end handle in proportion to the new
			// size. orientCtrl is put back on the outline at the unchanged startRadian.
			endCtrl.Position = new Point((int)((Width + e.DW) * endRp.X), (int)((Height + e.DH) * endRp.Y));
			widthCtrl.Position = new Point(width, height/2);
			updateOrientPositionFromRadius();
		}

		private void widthCtrl_ValueChange(object sender, EventArgs e)
		{
			writePath();
		}
		
		public override bool MouseDown(Point pos)
		{
			bool isSelectedAnyControler = base.MouseDown(pos);

			// Runs after base.MouseDown on every press, so the offset that updateEndCtrl uses
			// matches the handles as they stand when a drag begins.
			saveEndCtrlRelatedPosition();

			return isSelectedAnyControler;
		}

		private void saveEndCtrlRelatedPosition()
		{
			oggVector2 startVec;
			oggVector2 endVec;
			oggVector2 center = new oggVector2(Width/2, Height/2);

			startVec = new oggVector2( orientCtrl.Position ) - center;
			endVec = new oggVector2( endCtrl.Position ) - center;
			
			// The angle from orientCtrl's direction to the end handle's direction, and the ratio
			// of their distances from the center.
			endRadius = oggVector2.Radian( startVec, endVec );
			endLength = oggVector2.Length(endVec)/oggVector2.Length(startVec);
		}
		#endregion

		#region public override Methods
		protected override void addPath()
		{
			Point[] pathPoint;

			int max;
			float width;
			float length = 0;

			// Bulge scale factor, the same for every bump; the local hides the field, so the
			// figure's width is this.width.
			width = widthCtrl.Value + 1;

			double rr = startRadian - Math.PI * pricker[0]/sum;

			if( type != BalloonTailType.Cloud )
			{
				// Nine bumps come from pricker[1..9], and pricker[0]'s segment stays open for the
				// tail. 9*3+1 = 28 points give AddBeziers one start point plus three per curve.
				max = pricker.Length - 1;
				pathPoint = new Point[max*3 + 1];
				
				// leftPos and rightPos mark the ends of the open segment where the tail joins;
				// with pricker[0] at 0.5 the gap is 2π·0.5/8.6, about 21 degrees.
				leftPos.Point = outline.getPoint(
					new Rectangle(0, 0, this.width, height), rr );
				rightPos.Point = outline.getPoint(
					new Rectangle(0, 0, this.width, height), rr + Math.PI * pricker[0]/sum*2 );

				length = pricker[0];
				for( int cnt = 0; cnt < max; cnt++ )
				{
					// Each bump starts on the outline, and its two control points lie on the
					// scaled outline at 20% and 80% of the next segment. The following start point
					// ends this curve.
					pathPoint[cnt*3] =
						outline.getPoint(
						new Rectangle(0, 0, this.width, height),
						2*Math.PI*length/sum + rr);
					pathPoint[cnt*3+1] = outline.getPoint(
						new Rectangle(
						(int)(-this.width*(width - 1)/2.0),
						(int)(-height*(width - 1)/2.0),
						(int)(this.width*width),
						(int)(height*width)),
						2*Math.PI*(length + pricker[cnt + 1]*0.2)/sum + rr);
					pathPoint[cnt*3+2] = outline.getPoint(
						new Rectangle(
						(int)(-this.width*(width - 1)/2.0),
						(int)(-height*(width - 1)/2.0),
						(int)(this.width*width),
						(int)(height*width)),
						2*Math.PI*(length + pricker[cnt + 1]*0.8)/sum + rr);
					length += pricker[cnt + 1];
				}
			}
			else
			{
				// All ten weights become bumps, so the ring closes with no gap for the tail.
				max = pricker.Length;
				pathPoint = new Point[max*3 + 1];
				leftPos.Point = outline.getPoint(
					new Rectangle(0, 0, this.width, height), rr );
				rightPos.Point = outline.getPoint(
					new Rectangle(0, 0, this.width, height), rr + Math.PI * pricker[0]/sum*2 );
							
				pathPoint[0] = outline.getPoint(
					new Rectangle(0, 0, this.width, height),
					2*Math.PI*length/sum + rr);
				pathPoint[1] = outline.getPoint(
					new Rectangle(
					(int)(-this.width*(width - 1)/2.0),
					(int)(-height*(width - 1)/2.0),
					(int)(this.width*width),
					(int)(height*width)),
					2*Math.PI*(length + pricker[0]*0.2)/sum + rr);
				pathPoint[2] = outline.getPoint(
					new Rectangle(
					(int)(-this.width*(width - 1)/2.0),
					(int)(-height*(width - 1)/2.0),
					(int)(this.width*width),
					(int)(height*width)),
					2*Math.PI*(length + pricker[0]*0.8)/sum + rr);
				
				length = pricker[0];
				for( int cnt = 1; cnt < max; cnt++ )
				{
					pathPoint[cnt*3] =
						outline.getPoint(
						new Rectangle(0, 0, this.width, height),
						2*Math.PI*length/sum + rr);
					pathPoint[cnt*3+1] = outline.getPoint(
						new Rectangle(
						(int)(-this.width*(width - 1)/2.0),
						(int)(-height*(width - 1)/2.0),
						(int)(this.width*width),
						(int)(height*width)),
						2*Math.PI*(length + pricker[cnt]*0.2)/sum + rr);
					pathPoint[cnt*3+2] = outline.getPoint(
						new Rectangle(
						(int)(-this.width*(width - 1)/2.0),
						(int)(-height*(width - 1)/2.0),
						(int)(this.width*width),
						(int)(height*width)),
						2*Math.PI*(length + pricker[cnt]*0.8)/sum + rr);
					length += pricker[cnt];
				}
			}

			// In both branches length has reached sum here, so the last point sits at rr + 2π,
			// back on leftPos.
			pathPoint[max*3] =
				outline.getPoint(
				new Rectangle(0, 0, this.width, height),
				2*Math.PI*length/sum + rr);
			path.AddBeziers(pathPoint);
			
			//しっぽ機能追加
			tail.addPath( path,	
				(int)leftPos.X, (int)leftPos.Y,
				(int)rightPos.X,(int)rightPos.Y,
				endCtrl.Position.X, endCtrl.Position.Y);
		}

		protected override void writePath()
	    {
			base.writePath();
			//雲を基本図形にしてもう一度Tailを作る、重なりを作らないように足りない部分は雲で書く
			cloudPath.Reset();
			cloudPath.StartFigure();
			// cloudPath is an ellipse over the whole figure, not the bumpy ring. The tail is
			// expanded onto it using the same anchor points as the drawn tail.
			cloudPath.AddEllipse( 0, 0, width, height );
			cloudPath.CloseFigure();
			tail.addExpandPath( cloudPath, 
				(int)leftPos.X, (int)leftPos.Y,
				(int)rightPos.X,(int)rightPos.Y,
				endCtrl.Position.X, endCtrl.Position.Y);
	    }
		#endregion

	    #region public override methods
		public oggOutlineType OutlineType
		{
			set
			{
				outline = oggOutline.getOutlineObject(value);
				// After the outline is swapped, orientCtrl is snapped onto the new shape at the
				// same angle before the redraw.
				saveRelationPosition();
				updateOrientPositionFromRadius();
				writePath();
			}
		}

		public override oggFigureType FigureType
		{
			get{ return oggFigureType.ThinkBalloon; }
		}
	    #endregion
	}
}
