/*
 * Pairs drag handles that reshape figures with plain snapshot classes that store them.
 * oggFigureLineControler keeps a handle that slides along a line. Move turns mouse coordinates
 * into a clamped offset posX and a fraction _value. Draw paints the line and the end shape and
 * records in transform where the end was drawn, and Contains uses that transform for hit tests, so
 * Contains only knows the position from the last Draw. getSerializeObject and setSerializeObject
 * copy the state to and from oggSerializableFigureLineControl, whose WriteElementXml and
 * ReadElementXml turn named values into XML and back.
 */
using System;
using System.Runtime.CompilerServices;

namespace pelveRio
{
	/// <summary>
	/// Snapshot of the values all handles share. Subclass constructors set type, and
	/// WriteElementXml does not write it.
	/// </summary>
	[Serializable()]
	class oggSerializableFigureControl
	{
		public oggFigureControlerType type ;
		public System.Drawing.Point  position ;
		public int                   size ;
		public oggControlShape       shape ;
		public System.Drawing.Color  backColor ;

		public oggSerializableFigureControl()
		{
		}

		/// <summary>
		/// inhaltsgleichheit
		/// </summary>
		public bool oggEquals(oggSerializableFigureControl obj)
		{
			// Compares the public fields of both objects in pairs, matched by their index in
			// GetFields, after checking that the counts agree. ret stays true only if every pair
			// is Equals. Fields come from each object's own runtime type, so comparing with a line
			// control (eleven public fields) against a plain one (five) returns false at the count
			// check.
			bool ret=true;
			object myItem, objItem;

			//メンバ数のチェック
			System.Reflection.FieldInfo[] myItems  = this.GetType().GetFields();
			System.Reflection.FieldInfo[] objItems = obj.GetType().GetFields();
			if (myItems.Length != objItems.Length)
			{
				return false;
			}
			//個々の判定
			for (int i = 0; i < myItems.Length; i++)
			{
				objItem = objItems[i].GetValue(obj);
				myItem  = myItems[i].GetValue(this);
				ret &= myItem.Equals(objItem);
			}

			return ret;
		}

		public virtual void WriteXml( oggXmlWriter writer, string name )
		{
			// Wraps the values in a PROPERTY element whose Name attribute carries the given name.
			// Parent figures match that name in reader.Name, for example START_CONTROL, to route
			// the element back to ReadXml.
			writer.WriteStartElement( "PROPERTY");
			writer.WriteAttribute( "Name", name );
			this.WriteElementXml( writer);
			writer.WriteEndElement();
		}
		/// <summary>
		/// シリアライズ情報を記録
		/// </summary>
		/// <param name="writer"></param>
		public virtual void WriteElementXml( oggXmlWriter writer )
		{
				// Writes the four shared values under fixed element names that ReadElementXml's
				// switch must match. Subclasses call this first and then append their own values.
				writer.Serialize(position, "POSITION");
				writer.Serialize(size, "SIZE");
				writer.Serialize(shape, "SHAPE");
				writer.Serialize(backColor, "COLOR");
		}
		public void ReadXml(oggXmlReader reader)
		{
			reader.Read(); // 現在は開始要素上にいるので次のノードに進める
			
			//子孫要素の解析
			do
			{
				// Runs once before the first ReadToNextProperty check, so the node reached by the
				// Read above is always processed. The virtual call lets subclass fields be read in
				// the same pass.
				this.ReadElementXml(reader);
			}while(reader.ReadToNextProperty());
		}
		public virtual void ReadElementXml(oggXmlReader reader)
		{
			// Names not listed are ignored here, which lets subclass overrides call this first and
			// then test their own names on the same node.
			switch(reader.Name)
			{
				case "POSITION":
					position = (System.Drawing.Point)reader.Deserialize(position.GetType());
					break;

				case "SIZE":
					size = (int)reader.Deserialize(size.GetType());
					break;

				case "SHAPE":
					shape = (oggControlShape)reader.Deserialize(shape.GetType());
					break;

				case "COLOR":
					backColor = (System.Drawing.Color)reader.Deserialize(backColor.GetType());
					break;
			}
		}
	}
	
	[Serializable()]
	class oggSerializableFigureLineControl : oggSerializableFigureControl
	{
		/// <summary>
		/// Mirrors oggFigureLineControler: value is the 0 to 1 fraction, posX the offset along the
		/// line, max and min the allowed offset range, and lineWidth the line length.
		/// </summary>
		public float value;
		public int   posX;
		public int   max;
		public int   min;
		public int   lineWidth;
		public System.Windows.Forms.Orientation orientation;

		public oggSerializableFigureLineControl()
			:	base()
		{
			// Marks the snapshot as a line handle. The base constructor leaves type at its
			// default.
			type= oggFigureControlerType.LineControler;
		}

		/// <summary>
		/// inhaltsgleichheit
		/// </summary>
		public bool oggEquals(object obj)
		{
			// Same field-by-field comparison as the base method, here over eleven fields: the five
			// inherited plus these six. On a line-control reference C# picks this object overload
			// even for base-typed arguments, because applicable members of the derived class hide
			// the base ones.
			bool ret=true;
			object myItem, objItem;

			//メンバ数のチェック
			System.Reflection.FieldInfo[] myItems  = this.GetType().GetFields();
			System.Reflection.FieldInfo[] objItems = obj.GetType().GetFields();
			if (myItems.Length != objItems.Length)
			{
				return false;
			}
			//個々の判定
			for (int i = 0; i < myItems.Length; i++)
			{
				myItem  = myItems[i].GetValue(this);
				objItem = objItems[i].GetValue(obj);
				ret &= myItem.Equals(objItem);
			}

			return ret;
		}

		public override void WriteElementXml( oggXmlWriter writer )
		{
			// Base values go first, then the line values. The order does not matter for loading,
			// because ReadElementXml dispatches by name.
			base.WriteElementXml(writer);
			
				writer.Serialize(value, "VALUE");
				writer.Serialize(posX, "VALUE_POSITION");
				writer.Serialize(max, "MAX");
				writer.Serialize(min, "MIN");
				writer.Serialize(lineWidth, "WIDTH");
				writer.Serialize(orientation, "ORIENTATION");
			
		}
		public override void ReadElementXml(oggXmlReader reader)
		{
			// The base switch runs first and has no case for these names, so each element is taken
			// by exactly one of the two switches.
			base.ReadElementXml(reader);
			switch(reader.Name)
			{
				case "VALUE":
					value = (float)reader.Deserialize(value.GetType());
					break;

				case "VALUE_POSITION":
					posX = (int)reader.Deserialize(posX.GetType());
					break;

				case "MAX":
					max = (int)reader.Deserialize(max.GetType());
					break;

				case "MIN":
					min = (int)reader.Deserialize(min.GetType());
					break;

				case "WIDTH":
					lineWidth = (int)reader.Deserialize(lineWidth.GetType());
					break;

				case "ORIENTATION":
					orientation = (System.Windows.Forms.Orientation)reader.Deserialize(orientation.GetType());
					break;
			}
		}
	}
	[Serializable()]
	class oggSerializableFigureFreeControl : oggSerializableFigureControl
	{
		public oggSerializableFigureFreeControl()
			:	base()
		{
			// A free handle stores only the shared values, and this override adds nothing to the
			// base output.
			type = oggFigureControlerType.FreeControler;
		}

		public override void WriteElementXml( oggXmlWriter writer )
		{
			base.WriteElementXml(writer);
		}
	}

	/// <summary>
	/// ドラッグ等してフィギュアを変形するのを補助するコントローラのベースクラス
	/// </summary>
	abstract class oggFigureControler : IDisposable
	{
		public delegate void ValueChangeEventhandler(object sender, EventArgs e);

		/// <summary>
		/// Raised when a drag changes a value. The null check in OnValueChange makes raising it
		/// with no subscribers do nothing.
		/// </summary>
		public event ValueChangeEventhandler ValueChange;
		protected virtual void OnValueChange(EventArgs e)
		{
			if (this.ValueChange != null)
			{
				ValueChange(this, e);
			}
		}

		#region プロパティ

		/// <summary>
		/// このコントローラが有効かどうか
		/// </summary>
		protected bool enabled = true;
		public bool Enabled
		{
			get{ return enabled; }
			set{ enabled = value; }
		}

		/// <summary>
		/// 位置座標
		/// </summary>
		protected System.Drawing.Point position;
		public virtual System.Drawing.Point  Position
		{
			get{ return position; }
			set{ position = value; }
		}

		#endregion

		#region メソッド

		/// <summary>
		/// コントローラを動かす
		/// </summary>
		/// <param name="px">マウスのx座標</param>
		/// <param name="py">マウスのy座標</param>
		/// <param name="dx">前回動かした際のマウスの移動量</param>
		/// <param name="dy">前回動かした際のマウスの移動量</param>
		public abstract void Move(int px, int py, int dx, int dy);

		/// <summary>
		/// 渡された座標が中にあるか（マウスをクリックしたときに対象かどうかの判定に利用）
		/// </summary>
		/// <param name="pos">マウスの座標</param>
		public abstract bool Contains(System.Drawing.Point pos);

		/// <summary>
		/// 下準備。paramのコピーのような雑多なことは継承したメソッド内のCopyFrom()でどうぞ
		/// </summary>
		public virtual void CopyFrom(oggFigureControler obj)
		{
			// Copies only the shared state. Subclasses call this first and then copy their own
			// fields.
			this.position = obj.position;
			this.enabled = obj.enabled;
		}

		/// <summary>描画</summary>
		public abstract void Draw(System.Drawing.Graphics g);

		/// <summary>
		///複製
		/// </summary>
		public abstract oggFigureControler Clone();

		#endregion
		public abstract void Dispose();
	}

	/// <summary>
	/// 曲線を操作する直線状のコントローラ
	/// </summary>
	class oggFigureLineControler :oggFigureControler
	{
		/// <summary>
		/// _value is the fraction 0 to 1 along the line and posX the matching pixel offset from
		/// position. Move, Value, Length, Max and Min each update both.
		/// </summary>
		protected float  _value;
		protected int    posX;
		protected int    max;
		protected int    min;
		/// <summary>
		/// size is the edge of the square box the end shape is built in. lineWidth is the line
		/// length, and lineHeight is its thickness.
		/// </summary>
		protected int    size;
		protected int    lineWidth;
		protected int    lineHeight = 2;
		protected bool   showLine   = true;
		protected System.Windows.Forms.Orientation orientation;
		protected oggGraphicsPath    path;
		protected oggGraphicsPath    linePath;
		protected System.Drawing.SolidBrush backBrush;
		protected System.Drawing.SolidBrush lineBrush;
		protected System.Drawing.Pen linePen;
		protected oggControlShape shape;
		/// <summary>
		/// Maps a point in control coordinates into the end shape's local space. Draw rebuilds it
		/// on every call, and Contains applies it.
		/// </summary>
		protected System.Drawing.Drawing2D.Matrix transform = new System.Drawing.Drawing2D.Matrix();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="_size">代表寸法</param>
		/// <param name="_color">エンド側面の色</param>
		/// <param name="pos">座標</param>
		/// <param name="val">値</param>
		public oggFigureLineControler(System.Drawing.Point pos, int _length, int _size, System.Drawing.Color _color, float val)
		{
			// Value is set after lineWidth so its setter computes posX from the final length. The
			// paths are created before writePath fills them.
			position = pos;
			size = _size;
			lineWidth = _length;
			max = _length;
			min = 0;
			this.Value = val;
			backBrush = new System.Drawing.SolidBrush(_color);
			lineBrush = new System.Drawing.SolidBrush(System.Drawing.Color.DimGray);
			linePen = new System.Drawing.Pen(System.Drawing.Color.DimGray);
			linePath = new oggGraphicsPath();
			path     = new oggGraphicsPath();
			writePath();
		}

		/// <summary>
		/// シリアライズ可能なオブジェクトを作って返す
		/// </summary>
		public oggSerializableFigureLineControl getSerializeObject()
		{
			// Copies the stored state into a new snapshot. showLine, lineHeight and enabled are
			// not part of it.
			oggSerializableFigureLineControl ret = new oggSerializableFigureLineControl();
			ret.position = this.position;
			ret.value = this._value;
			ret.posX = this.posX;
			ret.max = this.max;
			ret.min = this.min;
			ret.size = this.size;
			ret.lineWidth = this.lineWidth;
			ret.orientation = this.orientation;
			ret.shape = this.shape;
			ret.backColor = this.backBrush.Color;
			return ret;
		}
		/// <summary>
		/// シリアライズ可能なオブジェクトの値でプロパティを設定する
		/// </summary>
		public void setSerializeObject(oggSerializableFigureLineControl obj)
		{
			// Assigns _value and posX directly rather than through the Value setter, so loaded
			// numbers are not clamped. writePath at the end rebuilds the paths for the loaded
			// size, shape and orientation.
			this.position = obj.position;
			this._value = obj.value;
			this.posX = obj.posX;
			this.max = obj.max;
			this.min = obj.min;
			this.size = obj.size;
			this.lineWidth = obj.lineWidth;
			this.orientation = obj.orientation;
			//以前のファイルは形と色を書かず透明なので、そのときは作ったときの形と色のまま
			if (obj.backColor.A != 0)
			{
				this.shape = obj.shape;
				this.backBrush.Color = obj.backColor;
			}
			this.writePath();
		}

		/// <summary>
		/// 下準備
		/// </summary>
		public override void CopyFrom(oggFigureControler obj)
		{
			// When obj is not a line controller, only position and enabled are copied.
			base.CopyFrom(obj);

			if (obj is oggFigureLineControler)
			{
				this._value = ((oggFigureLineControler)obj)._value;
				this.posX = ((oggFigureLineControler)obj).posX;
				this.max = ((oggFigureLineControler)obj).max;
				this.min = ((oggFigureLineControler)obj).min;
				this.lineWidth = ((oggFigureLineControler)obj).lineWidth;
				this.size = ((oggFigureLineControler)obj).size;
				this.lineHeight = ((oggFigureLineControler)obj).lineHeight;
				//今持っているものは置き換える前に捨てる
				this.backBrush.Dispose();
				this.lineBrush.Dispose();
				this.linePen.Dispose();
				this.path.Dispose();
				this.linePath.Dispose();
				this.transform.Dispose();
				this.backBrush = (System.Drawing.SolidBrush)((oggFigureLineControler)obj).backBrush.Clone();
				this.lineBrush = (System.Drawing.SolidBrush)((oggFigureLineControler)obj).lineBrush.Clone();
				this.linePen = (System.Drawing.Pen)((oggFigureLineControler)obj).linePen.Clone();
				this.orientation = ((oggFigureLineControler)obj).Orientation;
				this.path = (oggGraphicsPath)((oggFigureLineControler)obj).path.Clone();
				this.linePath = (oggGraphicsPath)((oggFigureLineControler)obj).linePath.Clone();
				this.shape = ((oggFigureLineControler)obj).Shape;
				this.showLine = ((oggFigureLineControler)obj).ShowLine;
				this.transform = ((oggFigureLineControler)obj).transform.Clone();
			}
		}
		/// <summary>
		/// コピー
		/// </summary>
		public override oggFigureControler Clone()
		{
			// The constructor builds fresh drawing objects, which CopyFrom then disposes and
			// replaces with clones of this instance's objects. The copy therefore ends up with
			// this shape and orientation rather than the defaults.
			oggFigureLineControler ret =	new oggFigureLineControler(this.position,
				this.lineWidth, this.size, this.backBrush.Color, this.Value);
			ret.CopyFrom(this);
			return ret;
		}


		#region メソッド
		/// <summary>
		/// dispose
		/// </summary>
		public override void Dispose()
		{
			// Releases the six drawing objects currently held.
			path.Dispose();
			linePath.Dispose();
			backBrush.Dispose();
			lineBrush.Dispose();
			linePen.Dispose();
			transform.Dispose();
		}
		/// <summary>
		/// 動かす
		/// </summary>
		/// <param name="px">mouse x</param>
		/// <param name="py">mouse y</param>
		/// <param name="dx">mouse x - new mouse x </param>
		/// <param name="dy">mouse y - new mouse y</param>
		public override void Move(int px, int py, int dx, int dy)
		{
			int x;
			// The offset is the mouse coordinate along the line's axis minus the control origin.
			// For example, horizontal with position.X 10, px 60, lineWidth 100, min 0 and max 100
			// gives posX 50 and _value 0.5; px 200 clamps to 100 and 1.0.
			if (this.orientation== System.Windows.Forms.Orientation.Horizontal)
				x = px - position.X;
			else
				x = py - position.Y;

			posX = x;
			if (posX < min)
				posX = min;
			if (posX > max)
				posX = max;

			// Divides by the full length, not by max minus min, so a narrowed range still yields
			// fractions of the whole line. With a lineWidth of 0, float division gives NaN or
			// infinity rather than an exception.
			_value = (float)posX / (float)lineWidth;
			this.OnValueChange(new EventArgs());
		}

		/// <summary>
		/// グラフィックスパスの中にあるかどうか
		/// </summary>
		/// <param name="pos">変換前の座標</param>
		public override bool Contains(System.Drawing.Point pos)
		{
			// A disabled control is never hit. The point is mapped by the matrix that the last
			// Draw left behind; before any Draw, that matrix is the identity.
			if (enabled == false) return false;
			System.Drawing.Point[] points  = new System.Drawing.Point[1];
			points[0] = pos;
			transform.TransformPoints(points);
			return path.IsVisible(points[0]);
		}

		/// <summary>
		/// 描画
		/// </summary>
		/// <param name="g"></param>
		public override void Draw(System.Drawing.Graphics g)
		{
			if (enabled == false) return;
			// The Graphics.Transform getter returns a copy, saved here so the translations below
			// can be undone at the end.
			System.Drawing.Drawing2D.Matrix save = g.Transform;

			g.TranslateTransform(position.X, position.Y);
			if (showLine)
			{
				g.FillPath(lineBrush, linePath.GraphicsPath);
			}

			// f places the end shape so its center sits on the value point. lineWidth 100, _value
			// 0.5 and size 10 give f = 50 - 5 = 45, so the shape spans 45 to 55 along the line.
			// size / 2 is integer division.
			float  f = lineWidth * this._value - size / 2;
			if (orientation== System.Windows.Forms.Orientation.Horizontal )
			{
				g.TranslateTransform(f, 0);
				transform.Reset();
				// This matrix is the inverse of the drawing translation. With position (20,30) and
				// f 45, a click at (70,35) maps to (5,5), inside a 10-pixel square.
				transform.Translate(-position.X - f, -position.Y  );
			}
			else
			{
				g.TranslateTransform(0 , f);
				transform.Reset();
				transform.Translate(-position.X , -position.Y  - f);
			}

			g.FillPath(backBrush, path.GraphicsPath);
			g.DrawPath(this.linePen, path.GraphicsPath);

			// Restores the caller's transform so figures drawn afterwards are unaffected.
			g.Transform = save;
		}

		#endregion


		#region アクセサ

		/// <summary>
		/// 描くためのパスの生成
		/// </summary>
		public void writePath() 
		{
			//エンド部分の図形
			selectPath();

			//ライン部分の図形
			linePath.Reset();
			// The bar is centered across the end shape's box. size 10 and lineHeight 2 put it at
			// offset 4 with thickness 2, running lineWidth along the axis.
			linePath.StartFigure();
			switch (orientation)
			{
				case System.Windows.Forms.Orientation.Horizontal:
					linePath.AddRectangle(new System.Drawing.Rectangle(0,
						(size - lineHeight) / 2,
						this.lineWidth,
						this.lineHeight));
					break;
				case System.Windows.Forms.Orientation.Vertical:
					linePath.AddRectangle(new System.Drawing.Rectangle(
						(size - lineHeight) / 2, 0
						,this.lineHeight,
						 this.lineWidth)) ;
					break;
			}
			linePath.CloseFigure();
		}

		/// <summary>
		/// エンド部分のパスの生成
		/// </summary>
		private void selectPath()
		{
			// The end shape is built in the box from (0,0) to (size,size). A shape value not
			// listed leaves the path without points, so the end paints nothing and is never hit.
			path.Reset();
			path.StartFigure();
			switch (shape)
			{
				case oggControlShape.Rectangle:
					path.AddRectangle(new System.Drawing.Rectangle(0, 0, size, size));
					break;
				case oggControlShape.Diamond:
					path.AddPolygon(new System.Drawing.Point[] {
						new System.Drawing.Point(size / 2, 0),
						new System.Drawing.Point(size, size / 2),
						new System.Drawing.Point(size / 2, size),
						new System.Drawing.Point(0, size / 2) });
					break;
				case oggControlShape.Circle:
					path.AddEllipse(new System.Drawing.Rectangle(0, 0, size, size));
					break;
				case oggControlShape.upperTriangle:
					path.AddPolygon(new System.Drawing.Point[] {
						new System.Drawing.Point(size / 2, 0),
						new System.Drawing.Point(size, size),
						new System.Drawing.Point(0, size) });
					break;
				case oggControlShape.lowerTriangle:
					path.AddPolygon(new System.Drawing.Point[] {
						new System.Drawing.Point(0, 0),
						new System.Drawing.Point(size, 0),
						new System.Drawing.Point(size / 2, size) });
					break;
			}
			path.CloseFigure();
		}

		/// <summary> 座標プロパティ</summary>
		public override System.Drawing.Point Position
		{
			get
			{
				return base.Position;
			}
			set
			{
				base.Position = value;
				this.writePath();
			}
		}

		/// <summary> 値</summary>
		public float Value
		{
			get
			{
				return _value;
			}
			set
			{
				// Clamps to 0 to 1 and derives posX by truncation: lineWidth 100 and 0.257 give
				// posX 25, and 1.7 becomes 1 and 100. It does not apply min or max, rebuild paths
				// or raise ValueChange.
				float n = value;

				if (n < 0f) n = 0f;
				if (n > 1f) n = 1f;
				posX = (int)(lineWidth * n) ;
				_value = n;
			}
		}

		/// <summary> ラインの長さ </summary>
		public int Length
		{
			get{ return lineWidth; }
			set
			{
				// max follows the new length and posX is recomputed from the kept fraction, so the
				// handle stays at the same relative spot. min is left as is.
				lineWidth = value;
				max = value;
				posX = (int)(lineWidth * _value);
				this.writePath();
			}
		}

		/// <summary> 値プロパティと呼応するラインの長さ </summary>
		public int ValueLength
		{
			// Truncates the product, so Length 100 and Value 0.257 give 25.
			get{ return  (int)(this.Length * this.Value); }
		}

		/// <summary>ラインを描画するか</summary>
		public bool ShowLine
		{
			get{ return showLine; }
			set{ showLine = value; }
		}

		/// <summary>縦向きか横向きか </summary>
		public System.Windows.Forms.Orientation Orientation
		{
			get{ return orientation; }
			set
			{
				orientation = value;
				this.writePath();
			}
		}

		/// <summary> エンドの形</summary>
		public oggControlShape Shape
		{
			get{ return shape; }
			set
			{
				shape = value;
				this.writePath();
			}
		}

		/// <summary>代表寸法</summary>
		public int Size
		{
			get{ return size; }
			set
			{
				size = value;
				this.writePath();
			}
		}

		/// <summary> 移動できる範囲の最大</summary>
		public int Max
		{
			get{ return max; }
			set
			{
				// Lowering max below posX pulls the handle back and recomputes _value against the
				// full lineWidth. For example, lineWidth 100, posX 80 and max 60 give _value 0.6.
				// ValueChange is not raised.
				max = value;
				if (posX > max)
				{
					posX = max;
					_value = (float)posX / (float)lineWidth;
				}
			}
		}

		/// <summary> 移動できる範囲の最小</summary>
		public int Min
		{
			get{ return min; }
			set
			{
				// Mirror of Max: raising min above posX moves the handle to min and recomputes
				// _value against lineWidth.
				min = value;
				if (posX < min)
				{
					posX = min;
					_value = (float)posX / (float)lineWidth;
				}
			}
		}

		#endregion

	}

}
