/*
 * Serializes a figure's position, size and fix flag to XML and reads them back, and builds the
 * right figure object from a figure type. WriteXml wraps a FIGURE element, tagged with the type
 * name, around WriteElementXml, which derived types override to add their own properties. ReadXml
 * hands each property element to ReadElementXml. To restore a figure, getObjectFromType picks the
 * concrete object from the stored type name before ReadXml fills its fields.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;

namespace pelveRio
{
	[Serializable()]
	class oggSerializableObject
	{
		public const String FormatName = "oggObject";
		public oggFigureType FigureType;
		public Point position;
		public int width;
		public int height;
		public bool fix;

		public oggSerializableObject()
		{
		}

		public virtual void WriteXml(oggXmlWriter writer)
		{
			// 全体作成
			writer.WriteStartElement("FIGURE");

			// フィギュア・タイプ
			writer.WriteAttribute("Name", FigureType.ToString());

			// 要素を作成する
			WriteElementXml(writer);

			// 終わり
			writer.WriteEndElement();
		}

		public virtual void WriteElementXml(oggXmlWriter writer)
		{
			writer.Serialize(position, "POSITION");
			writer.Serialize(width, "WIDTH");
			writer.Serialize(height, "HEIGHT");
			writer.Serialize(fix, "FIX");
		}

		/// <summary>
		/// The do-while handles the current element before advancing, so the reader must already
		/// sit on the first property; reading stops once ReadToNextProperty returns false.
		/// </summary>
		public void ReadXml(oggXmlReader reader)
		{
			do
			{
				ReadElementXml(reader);
			}
			while (reader.ReadToNextProperty());
		}

		public virtual void ReadElementXml(oggXmlReader reader)
		{
			// Element names not listed here are skipped and leave their fields unchanged.
			switch (reader.Name)
			{
				case "POSITION":
					// The field's own runtime type tells Deserialize what to build, here Point.
					position = (Point)reader.Deserialize(position.GetType());
					break;

				case "WIDTH":
					width = (int)reader.Deserialize(width.GetType());
					break;

				case "HEIGHT":
					height = (int)reader.Deserialize(height.GetType());
					break;

				case "FIX":
					fix = (bool)reader.Deserialize(fix.GetType());
					break;
			}
		}

		/// <summary>
		/// Public fields are compared pairwise in reflection order; &amp;= keeps going after a
		/// mismatch, so every field is read.
		/// </summary>
		public Boolean oggEquals(oggSerializableObject obj)
		{
			Boolean ret = true;
			Object val1, val2;
			System.Reflection.FieldInfo[] fs1 = this.GetType().GetFields();
			System.Reflection.FieldInfo[] fs2 = obj.GetType().GetFields();
			// Objects with different field counts can't match, so this returns early.
			if (fs1.Length != fs2.Length)
				return false;

			for (int i = 0; i < fs1.Length; i++)
			{
				val2 = fs2[i].GetValue(obj);
				val1 = fs1[i].GetValue(this);

				ret &= val1.Equals(val2);
			}

			return ret;
		}

		#region 共通

		/// <summary>
		/// Type values not listed here yield null.
		/// </summary>
		public static oggSerializableObject getObjectFromType(oggFigureType type)
		{
			switch(type)
			{
				case oggFigureType.Text:
					return new oggSerializableText();

				case oggFigureType.Line:
					return new oggSerializableLineFigure();

				case oggFigureType.Image:
					return new oggSerializableImageFigure();

				case oggFigureType.Box:
					return new oggSerializableBox();

				case oggFigureType.Ellipse:
					return new oggSerializableEllipse();

				case oggFigureType.SuperEllipse:
					return new oggSerializableSuperEllipse();

				case oggFigureType.ThinkShout:
					return new oggSerializableThinkShout();

				case oggFigureType.ShoutA:
					return new oggSerializableShoutA();

				case oggFigureType.ShoutB:
					return new oggSerializableShoutB();

				case oggFigureType.RoundBox:
					return new oggSerializableRoundBox();

				case oggFigureType.RoundBoxBalloon:
					return new oggSerializableRoundBoxBalloon();

				case oggFigureType.EllipseBalloon:
					return new oggSerializableEllipseBalloon();

				case oggFigureType.ThinkBalloon:
					return new oggSerializableThinkBalloon();

				case oggFigureType.HandWriting:
					return new oggSerializableHandWriting();

				default:
					return null;
			}
		}

		public static oggSerializableObject getObjectFromType(string type)
		{
			// Enum.Parse matches the name case-sensitively and throws ArgumentException for an
			// unknown name.
			return getObjectFromType((oggFigureType)Enum.Parse(typeof(oggFigureType), type));
		}
		#endregion
	}

	/// <summary>
	/// Adds nothing, so it reads and writes exactly the base fields.
	/// </summary>
	class oggNoChangeObject : oggSerializableObject
	{
	}
}
