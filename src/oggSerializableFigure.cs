/*
 * Declares the serializable snapshot of each figure kind for saving to XML. Each constructor
 * stamps FigureType. WriteElementXml calls the base first and appends this level's values under
 * element names; ReadElementXml lets the base handle its names, then switches on reader.Name for
 * its own and ignores the rest. Nested handle snapshots are written with WriteXml under a property
 * name and read back through their own ReadXml when that name comes up. Because reading dispatches
 * by name, element order does not matter, but each written name must match a case at the same
 * level.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace pelveRio
{
#region フィギュア
//シリアライズ

	[Serializable()]
	class oggSerializableLineFigure :oggSerializableObject
	{
		/// <summary>
		/// Border and cap settings of a line figure. The two end handles are created with the
		/// object, so ReadElementXml can fill them in place.
		/// </summary>
		public float borderWidth;
		public System.Drawing.Color borderColor;
		public bool shadow;
		public System.Drawing.Drawing2D.DashStyle borderDashStyle;
		public oggLineCapType startCapType;
		public oggLineCapType endCapType;
		public oggSerializableFigureFreeControl startCtrl = new oggSerializableFigureFreeControl();
		public oggSerializableFigureFreeControl endCtrl = new oggSerializableFigureFreeControl();
		
		public oggSerializableLineFigure()
		{
			// Identifies the kind of figure this snapshot restores.
			this.FigureType = oggFigureType.Line;
		}

		public override void WriteElementXml( oggXmlWriter writer )
		{
			base.WriteElementXml(writer);
			writer.Serialize(borderWidth, "BORDER_WIDTH");
			writer.Serialize(borderColor, "BORDER_COLOR");
			writer.Serialize(shadow, "SHADOW");
			writer.Serialize(startCapType, "START_CAPTYPE");
			writer.Serialize(endCapType, "END_CAPTYPE");
			writer.Serialize(borderDashStyle, "BORDER_DASHSTYLE");
			// The handles are written as PROPERTY elements named START_CONTROL and END_CONTROL.
			// These are the names the switch below matches to hand reading to each handle's
			// ReadXml.
			startCtrl.WriteXml(writer, "START_CONTROL");
			endCtrl.WriteXml(writer, "END_CONTROL");
		}
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			switch(reader.Name)
			{
				case "BORDER_WIDTH":
					borderWidth = (float)reader.Deserialize(borderWidth.GetType());
					break;

				case "BORDER_COLOR":
					borderColor = (System.Drawing.Color)reader.Deserialize(borderColor.GetType());
					break;

				case "SHADOW":
					shadow = (bool)reader.Deserialize(shadow.GetType());
					break;

				case "START_CAPTYPE":
					startCapType = (oggLineCapType)reader.Deserialize(startCapType.GetType());
					break;

				case "END_CAPTYPE":
					endCapType = (oggLineCapType)reader.Deserialize(endCapType.GetType());
					break;

				case "BORDER_DASHSTYLE":
					borderDashStyle = (System.Drawing.Drawing2D.DashStyle)reader.Deserialize(borderDashStyle.GetType());
					break;

				case "START_CONTROL":
					// The handle's ReadXml steps into the PROPERTY element and reads its children.
					// A free handle keeps only the shared values such as POSITION.
					startCtrl.ReadXml(reader);
					break;

				case "END_CONTROL":
					endCtrl.ReadXml(reader);
					break;
			}
		}
	}


	[Serializable()]
	class oggSerializableText : oggSerializableTextFigure
	{
		public oggSerializableText()
		{
			// Keeps everything from oggSerializableTextFigure and only sets its kind.
			this.FigureType = oggFigureType.Text;
		}
	}

	/// <summary>四角</summary>
	[Serializable()]
	class oggSerializableBox :oggSerializableSimpleFigure
	{
		public oggSerializableBox()
		{
			// Box and Ellipse add no data; only FigureType tells them apart from other simple
			// figures.
			this.FigureType = oggFigureType.Box;
		}
	}

	/// <summary>楕円</summary>
	[Serializable()]
	class oggSerializableEllipse :oggSerializableSimpleFigure
	{
		public oggSerializableEllipse()
		{
			this.FigureType = oggFigureType.Ellipse;
		}

	}

	/// <summary>
	/// 超楕円
	/// </summary>
	[Serializable()]
	class oggSerializableSuperEllipse :oggSerializableSimpleFigure
	{
		/// <summary>
		/// Outline style, stored under OUTLINE.
		/// </summary>
		public oggOutlineType outline;

		public oggSerializableSuperEllipse()
		{
			this.FigureType = oggFigureType.SuperEllipse;
		}

		public override void WriteElementXml( oggXmlWriter writer )
		{
			base.WriteElementXml(writer);
			writer.Serialize(outline, "OUTLINE");
		}
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			switch(reader.Name)
			{
				case "OUTLINE":
					outline = (oggOutlineType)reader.Deserialize(outline.GetType());
					break;
			}
		}

	}


#region ShoutA

	/// <summary>マジシャンA</summary>
	[Serializable()]
	class oggSerializableShoutA :oggSerializableSimpleFigure
	{
		public oggOutlineType outline;
		/// <summary>
		/// widthCtrl is a line handle and stores its slide value, range and orientation. endCtrl is
		/// a free handle with only the shared values.
		/// </summary>
		public oggSerializableFigureLineControl widthCtrl = new oggSerializableFigureLineControl();
		public oggSerializableFigureFreeControl endCtrl = new oggSerializableFigureFreeControl();

		public oggSerializableShoutA()
		{
			this.FigureType = oggFigureType.ShoutA;
		}

		public override void WriteElementXml( oggXmlWriter writer )
		{
			base.WriteElementXml(writer);

			writer.Serialize(outline, "OUTLINE");
			// END_CONTROL is written before WIDTH_CONTROL, but loading matches by name, so this
			// order is not required.
			endCtrl.WriteXml(writer, "END_CONTROL");
			widthCtrl.WriteXml(writer, "WIDTH_CONTROL");
		}
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			switch(reader.Name)
			{

				case "OUTLINE":
					outline = (oggOutlineType)reader.Deserialize(outline.GetType());
					break;

				case "END_CONTROL":
					endCtrl.ReadXml(reader);
					break;
				case "WIDTH_CONTROL":
					widthCtrl.ReadXml(reader);
					break;
			}
		}

	}


	/// <summary>マジシャンB</summary>
	[Serializable()]
	class oggSerializableShoutB : oggSerializableShoutA
	{
		public oggSerializableShoutB()
		{
			// Runs after the ShoutA constructor, so FigureType ends as ShoutB. All fields and XML
			// handling are inherited unchanged.
			this.FigureType = oggFigureType.ShoutB;
		}
	}


#endregion

#region ThinkShout

	/// <summary>マジシャンT</summary>
	[Serializable()]
	class oggSerializableThinkShout :oggSerializableSimpleFigure
	{
		public oggOutlineType outline;
		/// <summary>
		/// Width handle, written and read back under WIDTH_CONTROL.
		/// </summary>
		public oggSerializableFigureLineControl widthCtrl = new oggSerializableFigureLineControl();
		
		public oggSerializableThinkShout()
		{
			this.FigureType = oggFigureType.ThinkShout;
		}
		public override void WriteElementXml( oggXmlWriter writer )
		{
				base.WriteElementXml(writer);
				writer.Serialize(outline, "OUTLINE");
				widthCtrl.WriteXml(writer, "WIDTH_CONTROL");
		}
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			switch(reader.Name)
			{
				case "OUTLINE":
					outline = (oggOutlineType)reader.Deserialize(outline.GetType());
					break;

				case "WIDTH_CONTROL":
					widthCtrl.ReadXml(reader);
					break;
			}
		}
	}

	/// <summary>考え中の吹き出しフィギュア</summary>
	[Serializable()]
	class oggSerializableThinkBalloon : oggSerializableBalloonFigure
	{
		public oggOutlineType outline;
		/// <summary>
		/// orientCtrl is a free handle and widthCtrl a line handle. Both are read in place from
		/// ORIENT_CONTROL and WIDTH_CONTROL.
		/// </summary>
		public oggSerializableFigureFreeControl orientCtrl = new oggSerializableFigureFreeControl();
		public oggSerializableFigureLineControl widthCtrl = new oggSerializableFigureLineControl();

		public oggSerializableThinkBalloon()
		{
			this.FigureType = oggFigureType.ThinkBalloon;
		}

		public override void WriteElementXml( oggXmlWriter writer )
		{
			base.WriteElementXml(writer);
			writer.Serialize(outline, "OUTLINE");
			orientCtrl.WriteXml(writer, "ORIENT_CONTROL");
			widthCtrl.WriteXml(writer, "WIDTH_CONTROL");
		}
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			switch(reader.Name)
			{
				case "OUTLINE":
					outline = (oggOutlineType)reader.Deserialize(outline.GetType());
					break;

				case "ORIENT_CONTROL":
					orientCtrl.ReadXml(reader);
					break;

				case "WIDTH_CONTROL":
					widthCtrl.ReadXml(reader);
					break;
			}
		}
	}
#endregion
#region 長四角フィギュア
	/// <summary>長四角角丸フィギュア</summary>
	[Serializable()]
	class oggSerializableRoundBox :oggSerializableSimpleFigure
	{
		/// <summary>
		/// Line handle stored under ANGLE_CONTROL. RoundBoxBalloon inherits it, and its XML,
		/// through the base calls.
		/// </summary>
		public oggSerializableFigureLineControl angleCtrl = new oggSerializableFigureLineControl();
		public oggSerializableRoundBox()
		{
			this.FigureType = oggFigureType.RoundBox;
		}

		public override void WriteElementXml( oggXmlWriter writer )
		{
			base.WriteElementXml(writer);
			angleCtrl.WriteXml(writer, "ANGLE_CONTROL");
		}
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			switch(reader.Name)
			{
				case "ANGLE_CONTROL":
					angleCtrl.ReadXml(reader);
					break;
			}
		}

	}
#endregion
#region RoundBoxBalloon

	/// <summary>長四角楕円風フィギュア</summary>
	[Serializable()]
	class oggSerializableRoundBoxBalloon :oggSerializableRoundBox
	{
		public oggSerializableFigureFreeControl endCtrl = new oggSerializableFigureFreeControl();
		public oggSerializableFigureLineControl endLeftCtrl = new oggSerializableFigureLineControl();
		public oggSerializableFigureLineControl endRightCtrl = new oggSerializableFigureLineControl();
		/// <summary>
		/// Besides the three tail handles, stores as plain values the angle handle's end
		/// orientation, the tail type, and rx and ry.
		/// </summary>
		public endOrienation angleCtrlOrientation;
		public BalloonTailType tailType;
		public float rx,ry;
		
		public oggSerializableRoundBoxBalloon()
		{
			this.FigureType = oggFigureType.RoundBoxBalloon;
		}

		public override void WriteElementXml( oggXmlWriter writer )
		{
			// The base call writes the simple-figure values and ANGLE_CONTROL before the tail
			// handles.
			base.WriteElementXml(writer);
			endCtrl.WriteXml(writer, "END_CONTROL");
			endLeftCtrl.WriteXml(writer, "LEFT_CONTROL");
			endRightCtrl.WriteXml(writer, "RIGHT_CONTROL");
			writer.Serialize(angleCtrlOrientation, "ANGLECTRL_ORIENTATION");
			writer.Serialize(tailType, "TAIL_TYPE");
			writer.Serialize(rx, "RX");
			writer.Serialize(ry, "RY");
		}
		public override void ReadElementXml(oggXmlReader reader)
		{
			// The RoundBox level handles ANGLE_CONTROL before this switch looks at the node.
			base.ReadElementXml(reader);
			switch(reader.Name)
			{
				case "END_CONTROL":
					endCtrl.ReadXml(reader);
					break;
				case "LEFT_CONTROL":
					endLeftCtrl.ReadXml(reader);
					break;
				case "RIGHT_CONTROL":
					endRightCtrl.ReadXml(reader);
					break;
				case "ANGLECTRL_ORIENTATION":
					angleCtrlOrientation = (endOrienation)reader.Deserialize(angleCtrlOrientation.GetType());
					break;
				case "TAIL_TYPE":
					tailType = (BalloonTailType)reader.Deserialize(tailType.GetType());
					break;
				case "RX":
					rx = (float)reader.Deserialize(rx.GetType());
					break;
				case "RY":
					ry = (float)reader.Deserialize(ry.GetType());
					break;
			}
		}
	}
#endregion
#region EllipseBalloon

	/// <summary>楕円形フィギュア</summary>
	[Serializable()]
	class oggSerializableEllipseBalloon : oggSerializableBalloonFigure
	{
		public oggSerializableFigureFreeControl orientCtrl = new oggSerializableFigureFreeControl();
		/// <summary>
		/// Unlike ThinkBalloon's, this widthCtrl is a free handle, so WIDTH_CONTROL under this
		/// figure carries only the shared handle values.
		/// </summary>
		public oggSerializableFigureFreeControl widthCtrl = new oggSerializableFigureFreeControl();
		/// <summary>
		/// orientRadius, radius and rWidth are written under ORIENTATION_RADIUS, RADIUS and
		/// TAIL_WIDTH; the XML names differ from the field names.
		/// </summary>
		public float orientRadius,radius,rWidth;
		public oggOutlineType outline;

		public oggSerializableEllipseBalloon()
		{
			this.FigureType = oggFigureType.EllipseBalloon;
		}

		public override void WriteElementXml( oggXmlWriter writer )
		{
			base.WriteElementXml(writer);
			orientCtrl.WriteXml(writer, "ORIENT_CONTROL"); 
			widthCtrl.WriteXml(writer, "WIDTH_CONTROL");
			writer.Serialize(orientRadius, "ORIENTATION_RADIUS");
			writer.Serialize(radius, "RADIUS");
			writer.Serialize(rWidth, "TAIL_WIDTH");
			writer.Serialize(outline, "OUTLINE");
		}
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			switch(reader.Name)
			{
				case "ORIENT_CONTROL":
					orientCtrl.ReadXml(reader);
					break;
				case "WIDTH_CONTROL":
					widthCtrl.ReadXml(reader);
					break;
				case "ORIENTATION_RADIUS":
					orientRadius = (float)reader.Deserialize(orientRadius.GetType());
					break;
				case "RADIUS":
					radius = (float)reader.Deserialize(radius.GetType());
					break;
				case "TAIL_WIDTH":
					rWidth = (float)reader.Deserialize(rWidth.GetType());
					break;
				case "OUTLINE":
					outline = (oggOutlineType)reader.Deserialize(outline.GetType());
					break;
			}
		}

	}


	/// <summary>手書きフィギュア</summary>
	[Serializable()]
	class oggSerializableHandWriting : oggSerializableEllipseBalloon
	{
		public oggSerializableHandWriting()
		{
			// Reuses the ellipse balloon's fields and XML, differing only in FigureType.
			this.FigureType = oggFigureType.HandWriting;
		}
	}
#endregion
#endregion

}
