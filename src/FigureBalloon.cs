/*
 * Defines two speech-balloon figures, each a body shape plus a tail whose tip and base are dragged
 * through controller handles. oggRoundBoxBalloon draws a box, with or without rounded corners, and
 * picks the edge that carries the tail from where the tip lies against the box's two diagonals.
 * Two sliders on that edge set the tail base. oggEllipseBalloon sweeps an outline around the
 * figure and leaves an angular gap centred on a direction handle; a width handle sets the gap's
 * half-angle. Each controller's ValueChange handler recomputes derived angles, ratios and limits,
 * then calls writePath, which rebuilds path as a body figure followed by a second figure holding
 * the tail drawer's expanded shape.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

/// <summary>
/// 吹き出し
/// </summary>
namespace pelveRio
{
	#region 角付き吹出し

	/// <summary>
	/// 角捨てた長方形吹き出し
	/// </summary>
	class oggRoundBoxBalloon : oggRoundBox , oggIHaveTail
	{
		#region メンバ
		/// <summary>
		/// 尾コントローラ
		/// </summary>
		protected oggFigureFreeControler endCtrl;
		/// <summary>
		/// 左コントローラ
		/// </summary>
		protected oggFigureLineControler endLeftCtrl;
		/// <summary>
		/// 右コントローラ
		/// </summary>
		protected oggFigureLineControler endRightCtrl;
		/// <summary>
		/// 角丸コントローラの位置
		/// </summary>
		protected endOrienation angleCtrlOrientation;

		/// <summary>
		/// 吹出し尾描写インスタンス
		/// </summary>
		protected oggBalloonTail tail = new oggLineBalloonTail();

		/// <summary>
		/// シリアライズ用吹出し尾の形
		/// </summary>
		protected BalloonTailType type;

		/// <summary>
		/// 横比率
		/// </summary>
		protected float rx ;

		/// <summary>
		/// 縦比率
		/// </summary>
		protected float ry ;

		/// <summary>
		/// 最小幅
		/// </summary>
		protected int minWidth = 5 ;

		/// <summary>
		/// Ends of the tail base on the chosen edge, in the order the outline passes them.
		/// writePath sets them, and addExpandPath and ImageBounds reuse them afterwards.
		/// </summary>
		protected oggVector2 leftPos, rightPos;

		/// <summary>
		/// 先端コントローラの既定位置
		/// </summary>
		protected float defEndPoint = 0.5f;

		/// <summary>
		/// 左コントローラの既定位置
		/// </summary>
		protected float defLeftPoint = 0.6f;

		/// <summary>
		/// 右コントローラの既定位置
		/// </summary>
		protected float defRightPoint = 0.8f;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラク
		/// </summary>
		/// <param name="_pos">位置</param>
		/// <param name="_width">幅</param>
		/// <param name="_height">高さ</param>
		public oggRoundBoxBalloon(Control parentCtrl, Point _pos, int _width, int _height)
			: base(parentCtrl, _pos, _width, _height)
		{
			// 接続尾
			controlers.Add(endCtrl);
			// 接続尾の左
			controlers.Add(endLeftCtrl);
			// 接続尾の右
			controlers.Add(endRightCtrl);
		}
		#endregion


		#region シリアライズ メソッド

		/// <summary>
		/// Builds the balloon-specific serializable type so that CopySerialize's type check matches
		/// and the tail fields are filled in.
		/// </summary>
		public override oggSerializableObject ToSerialize()
		{
			oggSerializableRoundBoxBalloon obj = new oggSerializableRoundBoxBalloon();

			this.CopySerialize(obj);

			return obj;
		}
		/// <summary>
		/// The base copies the shared figure state first. The tail controllers, the tail type and
		/// the rx/ry tip ratios are added only when the target is the round-box serializable type.
		/// </summary>
		public override void CopySerialize(oggSerializableObject obj)
		{
			base.CopySerialize(obj);

			if( obj is oggSerializableRoundBoxBalloon )
			{
				oggSerializableRoundBoxBalloon roundBox = (oggSerializableRoundBoxBalloon)obj;

				roundBox.endCtrl = this.endCtrl.getSerializeObject();
				roundBox.endLeftCtrl = this.endLeftCtrl.getSerializeObject();
				roundBox.endRightCtrl = this.endRightCtrl.getSerializeObject();
				roundBox.angleCtrlOrientation = this.angleCtrlOrientation;
				roundBox.tailType = this.type;
				roundBox.rx = this.rx;
				roundBox.ry = this.ry;
			}

		}
		/// <summary>
		/// Assigns through the TailType property rather than the field, so the matching tail drawer
		/// is created and the path is rebuilt. rx and ry are restored afterwards, so they feed the
		/// next resize.
		/// </summary>
		public override void FromSerialize(oggSerializableObject obj)
		{
			base.FromSerialize(obj);

			if( obj is oggSerializableRoundBoxBalloon )
			{
				oggSerializableRoundBoxBalloon roundBox = (oggSerializableRoundBoxBalloon)obj;

				endCtrl.setSerializeObject( roundBox.endCtrl );
				endLeftCtrl.setSerializeObject( roundBox.endLeftCtrl );
				endRightCtrl.setSerializeObject( roundBox.endRightCtrl );

				this.angleCtrlOrientation = roundBox.angleCtrlOrientation;
				// Setting the property swaps the tail object through
				// oggBalloonTail.getBalloonTailObject and calls writePath.
				this.TailType = roundBox.tailType;

				this.rx = roundBox.rx;
				this.ry = roundBox.ry;
			}

		}
		#endregion


		#region クローン メソッド
		/// <summary>
		/// Fills a balloon that already exists: its controllers are overwritten in place with
		/// CopyFrom rather than replaced, so the event subscriptions made in createControler stay
		/// attached.
		/// </summary>
		protected override void Clone(oggObject obj)
		{
			base.Clone(obj);
			if( obj is oggRoundBoxBalloon )
			{
				oggRoundBoxBalloon roundBalloon = (oggRoundBoxBalloon)obj;
				roundBalloon.endCtrl.CopyFrom( this.endCtrl );
				roundBalloon.endLeftCtrl.CopyFrom( this.endLeftCtrl );
				roundBalloon.endRightCtrl.CopyFrom( this.endRightCtrl );
				roundBalloon.angleCtrlOrientation = this.angleCtrlOrientation;
				roundBalloon.type = this.type;
				// The copy gets the result of tail.Clone() instead of this tail instance.
				roundBalloon.tail = this.tail.Clone() ;
				roundBalloon.rx = this.rx;
				roundBalloon.ry = this.ry;
				roundBalloon.minWidth = this.minWidth;
				roundBalloon.defEndPoint = this.defEndPoint;
				roundBalloon.defLeftPoint = this.defLeftPoint;
				roundBalloon.defRightPoint = this.defRightPoint ;
			}
		}

		/// <summary>
		/// cloneメソッド
		/// </summary>
		/// <returns>clone object</returns>
		public override oggObject Clone()
		{
			// Constructed at the same position and size, then Clone(oggObject) copies the tail
			// state into it.
			oggRoundBoxBalloon box = new oggRoundBoxBalloon(this.Parent, this.position, this.width, this.height );
			Clone( box );
			return box;
		}
		#endregion

		#region コントローラ設定メソッド
		/// <summary>
		/// コントローラ作成メソッド
		/// </summary>
		protected override void createControler()
		{
			// The null guard lets this method run again, for example from writePath's fallback.
			// Later calls keep the existing controllers and only re-sync slider lengths and the
			// layout for the current edge.
			base.createControler();

			if( endCtrl == null )
			{
				// The tip starts below the box at (Width*0.5, Height*1.3); for a 100x50 box that
				// is (50,65), which getOrientation classifies as Bottom.
				endCtrl = new oggFigureFreeControler(new Point((int)( this.Width*defEndPoint), (int)(this.Height*1.3)), 0, 8, Color.Yellow, 0);
				endCtrl.ValueChange += new oggFigureControler.ValueChangeEventhandler( endCtrl_ValueChange);
				// rx and ry store the tip as fractions of the size, so a resize can keep it in the
				// same relative place.
				rx = (float)endCtrl.Position.X/(float)Width;
				ry = (float)endCtrl.Position.Y/(float)Height;

				// The side sliders start at (0,0); updateEndControlPosition moves them onto the
				// chosen edge just below.
				endLeftCtrl = new oggFigureLineControler( new Point( 0, 0 ), 0, 8, Color.Yellow, defLeftPoint );
				endLeftCtrl.ShowLine = false;
				endLeftCtrl.ValueChange += new oggFigureControler.ValueChangeEventhandler( endLeftRightCtrl_ValueChange);

				endRightCtrl = new oggFigureLineControler( new Point( 0, 0 ), 0, 8, Color.Yellow, defRightPoint );
				endRightCtrl.ShowLine = false;
				endRightCtrl.ValueChange += new oggFigureControler.ValueChangeEventhandler( endLeftRightCtrl_ValueChange);
			}

			setLength();

			endOrienation orientation = getOrientation();

			updateEndControlPosition(orientation);
		}

		/// <summary>
		/// コントローラ変更メソッド
		/// </summary>
		/// <param name="e">パス</param>
		protected override void updateControlersPosition(SizeChangeEventArgs e)
		{
			base.updateControlersPosition(e);

			// Scales the stored tip ratios by the new size. With Width 100, DW 20 and rx 0.5 the
			// tip X becomes 60, so the tail follows the resize instead of staying at a fixed pixel
			// offset.
			endCtrl.Position = new Point( (int)((this.Width+e.DW)*rx), (int)((this.Height+e.DH)*ry)  );

			updateEndControlPosition( getOrientation() );
		}
		#endregion

		#region 要求メソッド
		/// <summary>
		/// 描写IF
		/// </summary>
		/// <param name="g">描写グラフィック情報</param>
		internal override void DrawFigure(Graphics g)
		{
			base.DrawFigure(g);

			// The tail is drawn by its own drawer after the body, with the same pen and brush.
			tail.DrawExpandFigure(g, pathPen, backBrush );
		}


		/// <summary>
		/// 判定IF
		/// </summary>
		/// <param name="pos">マウスポインタ位置</param>
		/// <returns>判定結果</returns>
		public override bool Contains(Point pos)
		{
			bool isContains = base.Contains( pos );

			Point[] points = new Point[]{ pos };
			// transform maps the pointer into figure-local coordinates, the space the tail shape
			// was built in.
			transform.TransformPoints( points );

			// A non-short-circuit OR, so the tail test runs even when the body already contains
			// the point.
			return isContains | tail.Contains(points[0]) ;
		}
		#endregion

		#region 内部メソッド
		/// <summary>
		/// 先っちょコントローラの変更イベント
		/// </summary>
		/// <param name="sender">センダ</param>
		/// <param name="e">パス</param>
		private void endCtrl_ValueChange(object sender, EventArgs e)
		{
			// The edge can change while the tip is dragged, so slider lengths are re-synced before
			// the path is rebuilt.
			setLength();
			writePath();

			// Refreshes the tip ratios after every drag so the next resize scales from the new
			// position.
			rx = (float)endCtrl.Position.X/(float)Width;
			ry = (float)endCtrl.Position.Y/(float)Height;
		}

		/// <summary>
		/// 先っちょの左右コントローラの変更イベント
		/// </summary>
		/// <param name="sender">センダ</param>
		/// <param name="e">パス</param>
		private void endLeftRightCtrl_ValueChange(object sender, EventArgs e)
		{
			// Moving either base slider changes only the tail shape, so the path is rebuilt
			// without touching the tip ratios.
			writePath();
		}

		/// <summary>
		/// Makes both slider tracks as long as the edge that carries the tail: Width for the top or
		/// bottom, Height for the left or right.
		/// </summary>
		protected void setLength()
		{
			switch( getOrientation() )
			{
				case endOrienation.Top:
				case endOrienation.Bottom:
					endLeftCtrl.Length = Width;
					endRightCtrl.Length = Width;
					break;

				case endOrienation.Left:
				case endOrienation.Right:
					endLeftCtrl.Length = Height;
					endRightCtrl.Length = Height;
					break;
			}
		}


		/// <summary>
		/// パス作成メソッド
		/// </summary>
		protected override void writePath()
		{
			// angleCtrl is the corner-rounding controller. If it is missing, createControler is
			// run so the ValueLength read below does not fail.
			if( angleCtrl == null)
			{	// 保険
				createControler();
			}
			// The corner arc diameter is twice the controller's length; zero means square corners,
			// handled by the straight-line branch.
			int dim = 2*angleCtrl.ValueLength;

			path.Reset();
			path.StartFigure();

			endOrienation orientation = getOrientation();

			// Lays out the sliders and their Min/Max limits for the current edge before their
			// ValueLength values are read as tail base positions.
			updateEndControlPosition(orientation);

			// The outline runs clockwise in screen coordinates: right edge downward, bottom edge
			// right to left, left edge upward, then the top edge. On the edge that carries the
			// tail, the straight line is split at the two base points and tail.addPath inserts the
			// tail between them.
			if ( dim == 0)
			{
				if( orientation == endOrienation.Right )
				{
					leftPos = new oggVector2(Width, endLeftCtrl.ValueLength);
					rightPos = new oggVector2(Width, endRightCtrl.ValueLength);

					path.AddLine(Width, 0, leftPos.X, leftPos.Y );
					tail.addPath(path, (int)leftPos.X, (int)leftPos.Y, (int)rightPos.X, (int)rightPos.Y, endCtrl.Position.X, endCtrl.Position.Y);
					path.AddLine(rightPos.X, rightPos.Y, this.Width, this.Height);
				}
				else
				{
					path.AddLine(Width, 0, Width, Height);
				}

				if( orientation == endOrienation.Bottom )
				{
					// The bottom edge is walked from Width down to 0, so the first base point met
					// is the right slider's value. Taking it first keeps the points in path order.
					leftPos = new oggVector2(endRightCtrl.ValueLength, Height);
					rightPos =new oggVector2( endLeftCtrl.ValueLength, Height);

					path.AddLine(Width, Height, leftPos.X, leftPos.Y );
					tail.addPath(path, (int)leftPos.X, (int)leftPos.Y, (int)rightPos.X, (int)rightPos.Y, endCtrl.Position.X, endCtrl.Position.Y);
					path.AddLine(rightPos.X, rightPos.Y, 0, Height);
				}
				else
				{
					path.AddLine(Width, Height, 0, Height);
				}

				if( orientation == endOrienation.Left )
				{
					// The left edge is walked upward, so the right slider, whose value is larger,
					// is met first, as on the bottom edge.
					leftPos = new oggVector2(0, endRightCtrl.ValueLength);
					rightPos =new oggVector2( 0, endLeftCtrl.ValueLength);

					path.AddLine(0, Height, leftPos.X, leftPos.Y );
					tail.addPath(path, (int)leftPos.X, (int)leftPos.Y, (int)rightPos.X, (int)rightPos.Y, endCtrl.Position.X, endCtrl.Position.Y);
					path.AddLine(rightPos.X, rightPos.Y, 0, 0);
				}
				else
				{
					path.AddLine(0, Height, 0, 0);
				}

				// When the tail is not on the top, nothing is added here; CloseFigure draws the
				// top edge back to the start at (Width,0).
				if( orientation == endOrienation.Top )
				{
					leftPos = new oggVector2(endLeftCtrl.ValueLength, 0);
					rightPos = new oggVector2(endRightCtrl.ValueLength, 0);

					path.AddLine(0, 0, leftPos.X, leftPos.Y );
					tail.addPath(path, (int)leftPos.X, (int)leftPos.Y, (int)rightPos.X, (int)rightPos.Y, endCtrl.Position.X, endCtrl.Position.Y);
					path.AddLine(rightPos.X, rightPos.Y, Width, 0);
				}
			}
			else
			{
				// 右上隅
				path.AddArc(Width - dim, 0,
								 dim, dim, 270, 90);
				// GraphicsPath joins each new segment to the previous point with a straight line,
				// so the edges between corner arcs and tail points need no explicit AddLine.
				if( orientation == endOrienation.Right )
				{
					leftPos = new oggVector2( Width, endLeftCtrl.ValueLength);
					rightPos = new oggVector2( Width, endRightCtrl.ValueLength);

					tail.addPath(path, (int)leftPos.X, (int)leftPos.Y, (int)rightPos.X, (int)rightPos.Y, endCtrl.Position.X, endCtrl.Position.Y);
				}

				// 右下隅
				path.AddArc(Width-dim, Height-dim,
								 dim, dim, 0, 90);
				if( orientation == endOrienation.Bottom )
				{
					leftPos = new oggVector2( endRightCtrl.ValueLength, Height);
					rightPos = new oggVector2( endLeftCtrl.ValueLength, Height);

					tail.addPath(path, (int)leftPos.X, (int)leftPos.Y, (int)rightPos.X, (int)rightPos.Y, endCtrl.Position.X, endCtrl.Position.Y);
				}

				// 左下隅
				path.AddArc(0, Height-dim,
								 dim, dim, 90, 90);
				if( orientation == endOrienation.Left )
				{
					leftPos = new oggVector2( 0, endRightCtrl.ValueLength);
					rightPos = new oggVector2( 0, endLeftCtrl.ValueLength);

					tail.addPath(path, (int)leftPos.X, (int)leftPos.Y, (int)rightPos.X, (int)rightPos.Y, endCtrl.Position.X, endCtrl.Position.Y);
				}

				// 左上隅
				path.AddArc(0, 0,
								 dim, dim, 180, 90);
				if( orientation == endOrienation.Top )
				{
					leftPos = new oggVector2( endLeftCtrl.ValueLength, 0);
					rightPos = new oggVector2( endRightCtrl.ValueLength, 0);

					tail.addPath(path, (int)leftPos.X, (int)leftPos.Y, (int)rightPos.X, (int)rightPos.Y, endCtrl.Position.X, endCtrl.Position.Y);
				}
			}

			// Closes the body, then starts a second figure in the same path for the expanded tail
			// outline, built from the same base points and tip.
			path.CloseFigure();

			path.StartFigure();
			tail.addExpandPath( path, (int)leftPos.X, (int)leftPos.Y, (int)rightPos.X, (int)rightPos.Y, endCtrl.Position.X, endCtrl.Position.Y );
			path.CloseFigure();

			// Runs the layout again after the rebuild, so the sliders match the edge chosen for
			// this path.
			updateEndControlPosition(orientation);
		}

		/// <summary>
		/// 吹出し先表示メソッド
		/// </summary>
		/// <param name="ot">接続部の向き</param>
		protected void updateEndControlPosition(endOrienation ot)
		{
			// For each edge the sliders get that edge's direction and position. Left.Max is the
			// right value minus minWidth and Right.Min is the left value plus minWidth, so the
			// base stays at least minWidth wide. Both stay clear of a rounded corner by
			// angleCtrl.ValueLength.
			switch(ot)
			{
				case endOrienation.Bottom:
					endLeftCtrl.Orientation = Orientation.Horizontal ;
					endLeftCtrl.Position = new Point(0, this.Height - endLeftCtrl.Size/2);
					endLeftCtrl.Max = endRightCtrl.ValueLength - minWidth ;
					endLeftCtrl.Min = angleCtrl.ValueLength;
					endLeftCtrl.Length = Width;

					endRightCtrl.Orientation = Orientation.Horizontal ;
					endRightCtrl.Position = new Point(0, Height-endRightCtrl.Size/2);
					endRightCtrl.Max = Width - angleCtrl.ValueLength;
					endRightCtrl.Min = endLeftCtrl.ValueLength + minWidth;
					endRightCtrl.Length = Width;

					// The text controllers move to the side away from the tail: above the box for
					// a bottom tail and below it for a top tail.
					textLeftCtrl.Position = new Point(0, -20);
					textLeftCtrl.Shape = oggControlShape.lowerTriangle;
					textRightCtrl.Position = new Point(this.Width/2+2, -20);
					textRightCtrl.Shape = oggControlShape.lowerTriangle;
					break;

				case endOrienation.Left:
					endLeftCtrl.Orientation = Orientation.Vertical ;
					endLeftCtrl.Position = new Point( -endLeftCtrl.Size/2, 0 );
					endLeftCtrl.Max = endRightCtrl.ValueLength - minWidth ;
					endLeftCtrl.Min = angleCtrl.ValueLength;
					endLeftCtrl.Length = Height;

					endRightCtrl.Orientation = Orientation.Vertical ;
					endRightCtrl.Position = new Point( -endRightCtrl.Size/2, 0 );
					endRightCtrl.Max = Height - angleCtrl.ValueLength;
					endRightCtrl.Min = endLeftCtrl.ValueLength + minWidth;
					endRightCtrl.Length = Height;

					// The corner controller moves to the side opposite the tail. For Top and
					// Bottom, angleCtrlOrientation keeps its previous value.
					angleCtrlOrientation = endOrienation.Right;
					break;

				case endOrienation.Top:
					endLeftCtrl.Orientation = Orientation.Horizontal ;
					endLeftCtrl.Position = new Point(0, -endLeftCtrl.Size/2);
					endLeftCtrl.Max = endRightCtrl.ValueLength - minWidth ;
					endLeftCtrl.Min = angleCtrl.ValueLength;
					endLeftCtrl.Length = Width;

					endRightCtrl.Orientation = Orientation.Horizontal ;
					endRightCtrl.Position = new Point(0, -endRightCtrl.Size/2);
					endRightCtrl.Max = Width - angleCtrl.ValueLength;
					endRightCtrl.Min = endLeftCtrl.ValueLength + minWidth;
					endRightCtrl.Length = Width;

					textLeftCtrl.Position  = new Point(0, Height+20-textLeftCtrl.Size);
					textLeftCtrl.Shape = oggControlShape.upperTriangle;
					textRightCtrl.Position = new Point(Width/2+2, Height+20-textLeftCtrl.Size);
					textRightCtrl.Shape = oggControlShape.upperTriangle;
					break;

				case endOrienation.Right:
					endLeftCtrl.Orientation = Orientation.Vertical ;
					endLeftCtrl.Position = new Point( Width-endLeftCtrl.Size/2, 0 );
					endLeftCtrl.Max = endRightCtrl.ValueLength - minWidth ;
					endLeftCtrl.Min = angleCtrl.ValueLength;
					endLeftCtrl.Length = Height;

					endRightCtrl.Orientation = Orientation.Vertical ;
					endRightCtrl.Position = new Point( Width-endRightCtrl.Size/2, 0 );
					endRightCtrl.Max = Height - angleCtrl.ValueLength;
					endRightCtrl.Min = endLeftCtrl.ValueLength + minWidth;
					endRightCtrl.Length = Height;

					angleCtrlOrientation = endOrienation.Left;
					break;
			}

			switch( angleCtrlOrientation )
			{
				case endOrienation.Left:
					// Places the corner controller 20 pixels outside the box on the left or right
					// side chosen above.
					angleCtrl.Position = new Point(-20, 0);
					break;

				case endOrienation.Right:
					angleCtrl.Position = new Point(this.Width+20, 0);
					break;
			}
		}


		/// <summary>
		/// 接続先の部位を知るメソッド
		/// </summary>
		/// <returns>接続先の部位</returns>
		protected endOrienation getOrientation()
		{
			// The first test asks whether the tip is above the diagonal from (0,0) to
			// (Width,Height); the nested test asks whether it is above the diagonal from
			// (0,Height) to (Width,0). Above both is Top, and below both is Bottom. Example with
			// 100x50 and tip (50,65): 65<25 fails and 65<25 fails, so Bottom. The arithmetic is
			// integer, and a point exactly on a diagonal goes to the else branch.
			if( endCtrl.Position.Y < this.Height * endCtrl.Position.X  / Width  )	// 右上隅より上かどうか
			{
				// 右上隅　より上
				if( endCtrl.Position.Y < -this.Height *endCtrl.Position.X  / Width + this.Height )	// 左上隅より上かどうか
				{
					// 左上隅　より上
					return endOrienation.Top;
				}
				else
				{
					// 左上隅　以下
					return endOrienation.Right;
				}
			}
			else
			{
				// 右上隅　以下
				if( endCtrl.Position.Y < -this.Height *endCtrl.Position.X  / Width + this.Height )	// 左上隅より上かどうか
				{
					// 左上隅　より上
					return endOrienation.Left;
				}
				else
				{
					return endOrienation.Bottom;
				}
			}
		}

		/// <summary>
		/// Resets the tip and base sliders to per-tail-type presets; any other type uses the
		/// default fields.
		/// </summary>
		internal void setCtrlDefaultPoint()
		{
			float e, l, r;
			switch(type)
			{
				case BalloonTailType.Line:
					e = 0.4f;
					l = 0.5f;
					r = 0.8f;
					break;

				case BalloonTailType.Curve:
					e = 0.3f;
					l = 0.5f;
					r = 0.8f;
					break;

				case BalloonTailType.InCurve:
					e = 0.5f;
					l = 0.35f;
					r = 0.65f;
					break;

				case BalloonTailType.Cloud:
					e = 0.3f;
					l = 0.4f;
					r = 0.9f;
					break;

				default:
					e = defEndPoint;
					l = defLeftPoint;
					r = defRightPoint;
					break;
			}

			// The tip goes to e times Width and 1.3 times Height, below the box. For Line on a
			// 100x50 box that is (40,65), so the bottom edge is chosen.
			endCtrl.Position = new Point( (int)( this.Width*(e)), (int)(this.Height*1.3));
			// Slider values are fractions such as 0.5 and 0.8, set here as proportions rather than
			// pixels.
			this.endLeftCtrl.Value = l;
			this.endRightCtrl.Value = r;

			this.writePath();
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 吹出し尾の形
		/// </summary>
		public BalloonTailType TailType
		{
			get{
				return this.type;
			}
			set
			{
				this.type = value;
				// The tail drawer is replaced to match the type, and the path is rebuilt with it.
				this.tail = oggBalloonTail.getBalloonTailObject(this.type);
				writePath();
			}
		}

		/// <summary>
		/// 接続先
		/// </summary>
		public Point TailPosition
		{
			get
			{
				// Read-only; the tip moves only through the controller.
				return this.endCtrl.Position;
			}
		}


		/// <summary>
		/// 図形の種類を表すプロパティ
		/// </summary>
		public override oggFigureType FigureType
		{
			get { return oggFigureType.RoundBoxBalloon; }
		}

		/// <summary>
		/// 表示範囲取得プロパティ
		/// </summary>
		public override Rectangle Bounds
		{
			get
			{
				float x, y;

				// Joins the body path bounds with the tail drawer's ExpandBounds, then shifts the
				// result to the figure position.
				RectangleF myBounds = path.GetBounds() ;	// オブジェクトのバウンズ
				RectangleF tailBounds = (RectangleF)tail.ExpandBounds;	// 吹き出し尾のバウンズ

				x = Math.Min( myBounds.X, tailBounds.X );
				y = Math.Min( myBounds.Y, tailBounds.Y );

				myBounds.Width = Math.Max(myBounds.X+myBounds.Width, tailBounds.X+tailBounds.Width) - x;
				myBounds.Height = Math.Max(myBounds.Y+myBounds.Height, tailBounds.Y+tailBounds.Height) - y ;
				myBounds.X = x ;
				myBounds.Y = y;
				// Pads each side by selectPathWidth plus 1, and the size by twice selectPathWidth
				// plus 3, so the selection outline fits inside.
				return new Rectangle( position.X + (int)Math.Round(myBounds.X)-selectPathWidth-1,
															position.Y + (int)Math.Round(myBounds.Y)-selectPathWidth-1,
															(int)Math.Round(myBounds.Width)+selectPathWidth*2+3,
															(int)Math.Round(myBounds.Height)+selectPathWidth*2+3 );
			}
		}

		/// <summary>
		/// 画像表示範囲取得プロパティ
		/// </summary>
		public override Rectangle ImageBounds
		{
			get
			{
				float x, y, x2, y2;
				int bw;
				oggVector2 l, r, e;

				RectangleF myBounds = path.GetBounds() ;						// オブジェクトのバウンズ
				RectangleF tailBounds = (RectangleF)tail.ExpandBounds;		// 吹き出し尾のバウンズ

				// Half the border width, rounded up, is the stroke's reach beyond the geometry.
				bw = (int)Math.Ceiling(this.BorderWidth/2f);

				x = Math.Min( myBounds.X, tailBounds.X );
				y = Math.Min( myBounds.Y, tailBounds.Y );

				x2 = Math.Max(myBounds.X+myBounds.Width, tailBounds.X+tailBounds.Width) ;
				y2 = Math.Max(myBounds.Y+myBounds.Height, tailBounds.Y+tailBounds.Height) ;

				// l is the midpoint of the tail base and e is the tip; v is the unit direction
				// from base to tip.
				l = leftPos + (rightPos-leftPos)/2;
				e = new oggVector2(this.endCtrl.Position);

				oggVector2 v = oggVector2.Normalize(e-l);

				// Pushes the tip outward by bw scaled by the tail length over half the base width.
				// A tip 50 from a base of half-width 10 with bw 2 is extended by 10, so a long,
				// thin pointed stroke stays inside the image rectangle.
				v = e + v*(bw*(oggVector2.Length(e-leftPos)/oggVector2.Length(leftPos-l)));

				x = Math.Min(x,v.X);
				y = Math.Min(y,v.Y);
				x2 = Math.Max(x2,v.X);
				y2 = Math.Max(y2,v.Y);

				if (shadow)
				{
					// The shadow is offset to the right and down, so only the far edges grow.
					x2 += shadowWidth;
					y2 += shadowWidth;
				}

				x2 -= x;
				y2 -= y;


				// x2 and y2 are now the width and height; the rectangle is padded by bw on every
				// side plus 1.
				return new Rectangle( position.X+(int)Math.Truncate(x)-bw,
															position.Y+(int)Math.Truncate(y)-bw,
															(int)Math.Round(x2)+bw*2+1,
															(int)Math.Round(y2)+bw*2+1 ) ;
			}
		}
		#endregion
	}

	#endregion


	#region 楕円吹出し

	/// <summary>
	/// 楕円吹き出し
	/// </summary>
	class oggEllipseBalloon : oggBalloonFigure, oggIHaveOutline
	{
		#region メンバ

		/// <summary>
		/// 方向調節コントローラ
		/// </summary>
		protected oggFigureFreeControler orientCtrl;

		/// <summary>
		/// 幅調節コントローラ
		/// </summary>
		protected oggFigureFreeControler widthCtrl;

		/// <summary>
		/// 最大尖り角
		/// </summary>
		protected const float maxRadius = 40.0f;

		/// <summary>
		/// 最小尖り角
		/// </summary>
		protected const float minRadius = 5.0f;

		/// <summary>
		/// 方向角
		/// </summary>
		protected float orientRadius;

		/// <summary>
		/// 先端方向
		/// </summary>
		protected float endRadius;


		/// <summary>
		/// 尖り角
		/// </summary>
		protected float radius = 10.0f;

		/// <summary>
		/// 尖り幅
		/// </summary>
		protected float rWidth = 10.0f;

		/// <summary>
		/// 先端位置
		/// </summary>
		protected float endLength = 2.0f;

		/// <summary>
		/// 楕円軌道面
		/// </summary>
		protected oggOutline outline = new oggCircleOutline();

		/// <summary>
		/// 最小幅
		/// </summary>
		protected int minWidth = 5 ;
		#endregion


		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="_pos">位置</param>
		/// <param name="_width">幅</param>
		/// <param name="_height">高さ</param>
		public oggEllipseBalloon(Control parentCtrl,Point _pos, int _width, int _height)
			: base(parentCtrl,_pos, _width, _height)
		{
			// 尖り幅調節コントローラ
			controlers.Add(widthCtrl);

			// 方向コントローラ
			controlers.Add(orientCtrl);
		}
		#endregion


		#region シリアライズ メソッド

		/// <summary>
		/// Builds the ellipse serializable type so that CopySerialize fills in the ellipse-specific
		/// fields.
		/// </summary>
		public override oggSerializableObject ToSerialize()
		{
			oggSerializableEllipseBalloon obj = new oggSerializableEllipseBalloon();

			this.CopySerialize(obj);

			return obj;
		}
		public override void CopySerialize(oggSerializableObject obj)
		{
			base.CopySerialize(obj);

			if( obj is oggSerializableEllipseBalloon )
			{
				oggSerializableEllipseBalloon ellipse = (oggSerializableEllipseBalloon)obj;

				// Stores the handle states together with the derived angles, the base width and
				// the outline type; FromSerialize rebuilds the outline object from the type.
				ellipse.orientCtrl = this.orientCtrl.getSerializeObject();
				ellipse.widthCtrl = this.widthCtrl.getSerializeObject() ;
				ellipse.radius = this.radius;
				ellipse.orientRadius = this.orientRadius;
				ellipse.rWidth = this.rWidth;
				ellipse.outline = this.outline.OutlineType;
			}
		}
		public override void FromSerialize(oggSerializableObject obj)
		{
			base.FromSerialize(obj);

			if( obj is oggSerializableEllipseBalloon )
			{
				oggSerializableEllipseBalloon ellipse = (oggSerializableEllipseBalloon)obj;

				orientCtrl.setSerializeObject( ellipse.orientCtrl );
				widthCtrl.setSerializeObject( ellipse.widthCtrl );

				radius = ellipse.radius;
				orientRadius = ellipse.orientRadius;
				rWidth = ellipse.rWidth;
				// A new outline object is built from the stored type, and writePath redraws the
				// ellipse and tail with the restored values.
				outline = oggOutline.getOutlineObject( ellipse.outline );
				writePath();
			}

		}
		#endregion


		#region クローン メソッド

		/// <summary>
		/// cloneメソッド
		/// </summary>
		/// <param name="obj">cloneオブジェクト</param>
		protected override void Clone(oggObject obj)
		{
			base.Clone( obj );
			if( obj is oggEllipseBalloon )
			{
				oggEllipseBalloon balloon = (oggEllipseBalloon)obj;
				// Copies the tip-follow values endRadius and endLength along with the angles. The
				// copy gets a new outline object of the same type, and the path is rebuilt.
				balloon.orientCtrl.CopyFrom( this.orientCtrl );
				balloon.widthCtrl.CopyFrom( this.widthCtrl );
				balloon.radius = this.radius;
				balloon.orientRadius = this.orientRadius;
				balloon.endRadius = this.endRadius;
				balloon.rWidth = this.rWidth;
				balloon.endLength = this.endLength;
				balloon.outline = oggOutline.getOutlineObject( this.outline.OutlineType );
				balloon.writePath();
			}
		}

		/// <summary>
		/// cloneメソッド
		/// </summary>
		/// <returns>clone object</returns>
		public override oggObject Clone()
		{
			// Constructed at the same position and size, then Clone(oggObject) copies the ellipse
			// state into it.
			oggEllipseBalloon balloon = new oggEllipseBalloon(this.Parent, this.position, this.width, this.height );
			Clone( balloon );
			return balloon;
		}
		#endregion


		#region コントローラ設定メソッド

		/// <summary>
		/// コントローラ作成メソッド
		/// </summary>
		protected override void createControler()
		{
			base.createControler();
			if(orientCtrl == null)
			{
				// The direction handle starts at the bottom centre and the width handle slightly
				// to its right; both are projected onto the outline right after.
				orientCtrl = new oggFigureFreeControler(new Point(this.Width/2, this.Height), 45, 8, Color.Green, 0 );
				orientCtrl.Shape = oggControlShape.Diamond;
				orientCtrl.ValueChange += new oggFigureControler.ValueChangeEventhandler(orientCtrl_ValueChange);

				widthCtrl = new oggFigureFreeControler(new Point((int)(this.Width*0.6), this.Height), 45, 8, Color.Yellow, 0);
				widthCtrl.ValueChange += new oggFigureControler.ValueChangeEventhandler(widthCtrl_ValueChange);
			}

			// Derives orientRadius from the handle's starting position, then snaps the handles and
			// the tip to the outline.
			updateOrientCtrlFromPosition();
		}


		/// <summary>
		/// コントローラ変更メソッド
		/// </summary>
		/// <param name="e">パス</param>
		protected override void updateControlersPosition(SizeChangeEventArgs e)
		{
			base.updateControlersPosition(e);
			// endRp holds the tip as fractions of the size; it is scaled by the new size as in the
			// round box.
			this.endCtrl.Position = new Point( (int)((this.Width+e.DW)*endRp.X), (int)((this.Height+e.DH)*endRp.Y)  );

			this.updateOrientCtrlFromRadius();
			this.updateEndCtrl();
			this.updateWidthCtrlFromRadius();

			// Keeps rWidth as the pixel distance between the two handles after both were
			// re-projected for the new size.
			this.rWidth = (new oggVector2(this.widthCtrl.Position) - new oggVector2(this.orientCtrl.Position)).Length();
		}


		/// <summary>
		/// orientCtrlの位置更新メソッド
		/// </summary>
		protected void updateOrientCtrlFromRadius()
		{
			// Puts the direction handle on the outline at orientRadius degrees within the figure's
			// own rectangle.
			orientCtrl.Position =
				outline.getPoint(new Rectangle(0, 0, width, height), oggVector2.DegreeToRadian(orientRadius));
		}

		/// <summary>
		/// エンドコントローラの位置更新メソッド
		/// </summary>
		private void updateEndCtrl()
		{
			oggVector2 endVec;

			// The tip direction is the outline point at orientRadius+endRadius. Its distance is
			// the direction handle's distance from the centre times endLength: 50 px with
			// endLength 2 puts the tip 100 px out.
			Point p = outline.getPoint(new Rectangle(0, 0, width, height), oggVector2.DegreeToRadian(orientRadius + endRadius));
			oggVector2 center = new oggVector2(this.Width / 2, this.Height / 2);
			oggVector2 orient = new oggVector2(orientCtrl.Position) - center;
			endVec = new oggVector2(p) - center;

			endVec = oggVector2.Normalize(endVec) * orient.Length() * endLength;

			endCtrl.Position = (endVec + center).Point;
		}

		/// <summary>
		/// orientRadiusの更新メソッド
		/// </summary>
		protected void updateOrientRadius()
		{
			// orientRadius is the angle, in degrees, between the +X axis and the handle's offset
			// from the centre.
			oggVector2 rel_pos;

			oggVector2 unit = new oggVector2(1, 0);
			rel_pos = new oggVector2(orientCtrl.Position);
			oggVector2 center = new oggVector2(width / 2f, height / 2f);
			rel_pos -= center;

			orientRadius = oggVector2.RadianToDegree(oggVector2.Radian(unit, rel_pos));
		}


		/// <summary>
		/// orientCtrlの位置から設定する(更新用)
		/// </summary>
		protected void updateOrientCtrlFromPosition()
		{
			updateOrientRadius();
			updateOrientCtrlFromRadius();
			updateEndCtrl();
			updateWidthCtrlFromRadius();
		}

		/// <summary>
		/// widthCtrlの位置更新メソッド
		/// </summary>
		private void updateWidthCtrlFromRadius()
		{
			widthCtrl.Position =
				outline.getPoint(new Rectangle(0, 0, width, height), oggVector2.DegreeToRadian(orientRadius - radius));
		}

		/// <summary>
		/// 角radiusの更新メソッド
		/// </summary>
		private void updateWidthRadius()
		{
			// radius is the angle between the width handle and the direction handle as seen from
			// the centre, which is the half-angle of the tail gap.
			oggVector2 rel_pos;

			oggVector2 center = new oggVector2(width / 2f, height / 2f);
			rel_pos = new oggVector2(widthCtrl.Position);
			oggVector2 orient = new oggVector2(orientCtrl.Position);
			rel_pos -= center;
			radius = oggVector2.RadianToDegree(oggVector2.Radian(rel_pos, orient - center));

			// Clamps to 5..40 degrees; a NaN angle is also replaced by the maximum.
			if (radius > maxRadius || Single.IsNaN(radius))
			{
				radius = maxRadius;
			}
			else if (radius < minRadius)
			{
				radius = minRadius;
			}

		}

		/// <summary>
		/// 角radiusの更新メソッド
		/// </summary>
		private void updateWidthRadiusFromWidth()
		{
			oggVector2 rel_pos;

			oggVector2 center = new oggVector2(this.Width / 2, this.Height / 2);
			rel_pos = new oggVector2(orientCtrl.Position) - center;

			// Turns the stored base width back into a half-angle with asin(rWidth/distance): 10 px
			// at a distance of 50 gives about 11.5 degrees. A ratio above 1 makes Asin return NaN,
			// which the clamp replaces with 40.
			radius = oggVector2.RadianToDegree(Math.Asin(rWidth / (rel_pos).Length()));

			if (radius > maxRadius || Single.IsNaN(radius))
			{
				radius = maxRadius;
			}
			else if (radius < minRadius)
			{
				radius = minRadius;
			}
		}

		/// <summary>
		/// widthRadiusの位置から設定する(更新用)
		/// </summary>
		protected void updateWidthRadiusFromPosition()
		{
			// After a width drag: measure the angle, snap the handle onto the outline, then store
			// the resulting pixel width.
			updateWidthRadius();
			updateWidthCtrlFromRadius();
			this.rWidth = (new oggVector2(this.widthCtrl.Position) - new oggVector2(this.orientCtrl.Position)).Length();
		}

		/// <summary>
		/// 幅から設定する
		/// </summary>
		protected void updateWidthFromWidth()
		{
			// The reverse path: the stored pixel width sets the angle, and the handle follows.
			updateWidthRadiusFromWidth();
			updateWidthCtrlFromRadius();
		}

		/// <summary>
		/// マウスダウン処理
		/// </summary>
		/// <param name="pos">マウスポインタの位置</param>
		/// <returns>制御結果</returns>
		public override bool MouseDown(Point pos)
		{
			// Records the tip as an angle offset and a distance ratio against the direction
			// handle. Later moves of the direction handle then rotate and scale the tip with it
			// through updateEndCtrl.
			bool dirty = base.MouseDown(pos);

			oggVector2 v, e;
			oggVector2 center = new oggVector2(this.Width / 2, this.Height / 2);
			v = new oggVector2(this.orientCtrl.Position) - center;
			e = new oggVector2(this.endCtrl.Position) - center;

			this.endRadius = oggVector2.RadianToDegree(oggVector2.Radian(v, e));
			this.endLength = e.Length() / v.Length();

			return dirty;
		}
		#endregion


		#region 要求メソッド

		/// <summary>
		/// GraphicsPathに追加するメソッド
		/// </summary>
		protected override void addPath()
		{
			// A Cloud tail leaves the outline whole: a full 360-degree sweep with no gap, and the
			// tail appears only as the expanded figure.
			if(this.TailType == BalloonTailType.Cloud)
			{
				outline.AddGraphicPath(path, new Rectangle(0, 0, width, height), orientRadius + radius, 360);
				return;
			}

			// Starting at orientRadius+radius and sweeping 360-2*radius leaves a gap of 2*radius
			// centred on the direction handle.
			outline.AddGraphicPath(path, new Rectangle(0, 0, width, height), orientRadius + radius, 360 - radius * 2);

			PointF[] points = path.PathPoints;

			// The base points sit inside the gap, inset by BorderWidth degrees from each end. The
			// tail then runs from the side where the arc ends to the side where it started.
			this.leftPos = new oggVector2( outline.getPoint(new Rectangle(0, 0, width, height),
																		oggVector2.DegreeToRadian(orientRadius - radius + this.BorderWidth)) );
			this.rightPos = new oggVector2(outline.getPoint(new Rectangle(0, 0, width, height),
																		oggVector2.DegreeToRadian(orientRadius + radius - this.BorderWidth)) );

			this.tail.addPath(path, (int)leftPos.X, (int)leftPos.Y, (int)this.rightPos.X, (int)this.rightPos.Y, this.endCtrl.Position.X, this.endCtrl.Position.Y);
		}

		/// <summary>
		/// パス作成メソッド
		/// </summary>
		protected override void writePath()
		{
			base.writePath();

			PointF[] points;
			// Cloud has no gap in path, so a scratch path with the gapped arc supplies the gap
			// ends for the expanded tail.
			if(this.TailType == BalloonTailType.Cloud)
			{
				oggGraphicsPath pathBuffer = new oggGraphicsPath();
				pathBuffer.Reset();
				pathBuffer.StartFigure();
				pathBuffer.AddArc(new Rectangle(0, 0, width, height), orientRadius + radius, 360 - radius * 2);
				pathBuffer.CloseFigure();
				points = pathBuffer.PathPoints; 
			}
			else
			{
				 points = path.PathPoints; 
			}

			// The expanded tail is built as a separate figure between the last and first points of
			// the arc points, toward the tip.
			path.StartFigure();
			tail.addExpandPath(path,
									( int)points[points.Length-1].X, (int)points[points.Length-1].Y,
									(int)points[0].X, (int)points[0].Y,
									endCtrl.Position.X, endCtrl.Position.Y );
			path.CloseFigure();
		}
		#endregion


		#region イベント

		/// <summary>
		/// 方向コントローラの変更イベント
		/// </summary>
		/// <param name="sender">センダ</param>
		/// <param name="e">パス</param>
		private void orientCtrl_ValueChange(object sender, EventArgs e)
		{
			// Order matters: the direction handle moves first, then radius is recomputed from the
			// preserved rWidth, so the tail base keeps its pixel width while the handle travels
			// around the outline.
			updateOrientCtrlFromPosition();
			updateWidthFromWidth();
			writePath();
		}


		/// <summary>
		/// 幅コントローラの変更イベント
		/// </summary>
		/// <param name="sender">センダ</param>
		/// <param name="e">パス</param>
		private void widthCtrl_ValueChange(object sender, EventArgs e)
		{
			// A width drag changes only the gap angle and rWidth; the direction and tip stay as
			// they are.
			updateWidthRadiusFromPosition();
			writePath();
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 軌道円モードのプロパティ
		/// </summary>
		public oggOutlineType OutlineType
		{
			set
			{
				// Swaps the outline shape, then re-projects both handles onto it at their stored
				// angles before redrawing.
				this.outline = oggOutline.getOutlineObject(value);
				saveRelationPosition();
				updateWidthCtrlFromRadius();
				updateOrientCtrlFromRadius();
				writePath();
			}
		}

		/// <summary>
		/// 枠線幅のプロパティ
		/// </summary>
		public override float BorderWidth
		{
			get
			{
				return base.BorderWidth;
			}
			set
			{
				base.BorderWidth = value;
				// The base points are inset by BorderWidth degrees, so a border change reshapes
				// the tail and the path is rebuilt.
				writePath();
			}
		}

		/// <summary>
		/// 図形の種類を表すプロパティ
		/// </summary>
		public override oggFigureType FigureType
		{
			get { return oggFigureType.EllipseBalloon; }
		}
		#endregion

	}

	#endregion

}
