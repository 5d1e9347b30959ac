/*
 * Draws a rectangle whose corners are rounded by quarter arcs, with one vertical drag handle whose
 * value sets the corner size. createControler builds the handle and caps its length at half the
 * shorter side. updateControlersPosition keeps that cap after a resize, and each value change
 * rebuilds the outline through writePath. Serializing, deserializing and cloning carry the
 * handle's state, so the rounding survives a save or a copy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 角の丸い四角形、角をドラッグして丸めを調整する機能付き
	/// </summary>
	internal class oggRoundBox : oggSimpleFigure
	{
		#region protected variable
		protected const float defaultAngleValue = 0.2f;	//角を丸める割合のデフォルト値
		protected oggFigureLineControler angleCtrl;
		#endregion

	    #region public oggRoundBox Functions
	    public oggRoundBox( Control parentCtrl, Point _pos, int _width, int _height ) : base(parentCtrl, _pos, _width, _height)
	    {
			// angleCtrl is assigned only in createControler, so that must already have run when
			// this line registers the handle.
			controlers.Add(angleCtrl);
	    }

		public override oggSerializableObject ToSerialize()
		{
			oggSerializableRoundBox ss = new oggSerializableRoundBox();
			CopySerialize(ss);

			return ss;
		}

		public override void CopySerialize(oggSerializableObject obj)
		{
			base.CopySerialize(obj);

			if( obj is oggSerializableRoundBox )
			{
				oggSerializableRoundBox ss = (oggSerializableRoundBox)obj;

				ss.angleCtrl = angleCtrl.getSerializeObject();
			}
		}

		public override void FromSerialize(oggSerializableObject obj)
		{
			base.FromSerialize(obj);
            
			if( obj is oggSerializableRoundBox )
			{
				oggSerializableRoundBox ss = (oggSerializableRoundBox)obj;
				
				angleCtrl.setSerializeObject(ss.angleCtrl);
				// Rebuilds the path so that the restored corner size is drawn at once.
				writePath();
			}
		}

	    protected override void Clone(oggObject obj)
	    {
			base.Clone (obj);
	
			if( obj is oggRoundBox )
				((oggRoundBox)obj).angleCtrl.CopyFrom(angleCtrl);
	    }
	    public override oggObject Clone()
	    {
			oggRoundBox ss = new oggRoundBox(Parent, position, width, height);
			Clone(ss);
			return ss;
	    }

		protected override void createControler()
		{
			base.createControler ();
			int min;
			if( Height > Width )
				min = Width;
			else
				min = Height;
		
			if( angleCtrl == null )
			{
				angleCtrl = new oggFigureLineControler(
					new Point(-20, 0),
					min/2, 8, Color.Yellow, defaultAngleValue );
				angleCtrl.Orientation = Orientation.Vertical;
				angleCtrl.ValueChange += new oggFigureControler.ValueChangeEventhandler(angleCtrl_ValueChange);
			}
		}
		protected override void updateControlersPosition(SizeChangeEventArgs e)
		{
			base.updateControlersPosition(e);
			int min;
			if( Height > Width )
				min = Width;
			else
				min = Height;
			angleCtrl.Length = min/2;
		}


		protected override void addPath()
		{
			// ValueLength is used as the corner radius, so doubling it gives the side of each
			// arc's bounding square. The handle length is min/2, so a ValueLength equal to that
			// length gives a diameter equal to the shorter side, and those sides become full
			// semicircles.
			int angle = angleCtrl.ValueLength*2;

			// A zero diameter would make empty arcs, so a plain rectangle is drawn instead.
			if( angle == 0 )
			{
				path.AddRectangle(new Rectangle(0, 0, width, height) );
				return;
			}

			// The arcs go clockwise from the top-right corner, and the path joins each arc's end
			// to the next arc's start with a straight edge. Example: a diameter of 12 on a 100x60
			// box puts this arc's square at (88,0).
			path.AddArc(Width - angle,         0, angle, angle, 270, 90);
			path.AddArc(Width - angle, Height - angle, angle, angle,   0, 90);
			path.AddArc(            0, Height - angle, angle, angle,  90, 90);
			path.AddArc(            0,          0, angle, angle, 180, 90);
		}
		#endregion
		

		#region protected methods
		protected void angleCtrl_ValueChange(object sender, EventArgs e)
		{
			writePath();
		}
		#endregion

	    #region public override methods
		public override oggFigureType FigureType
		{
			get{ return oggFigureType.RoundBox; }
		}
	    #endregion
	}
}
