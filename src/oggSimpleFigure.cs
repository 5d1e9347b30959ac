/*
 * Adds two blue lower-triangle line controls above a text figure, one on each half of its width,
 * whose values set the left and right text margins. A change to either control, or a load from a
 * serialized object, recomputes TextPosition and TextWidth through updateMargin. A size change
 * re-lays both controls along the new width. Subclasses supply the outline through addPath, which
 * writePath wraps between a path reset and a figure close, and report their figure type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
	internal abstract class oggSimpleFigure : oggTextFigure
	{
		protected oggFigureLineControler textLeftCtrl;
		protected oggFigureLineControler textRightCtrl;

		public oggSimpleFigure(Control parentCtrl, Point _pos, int _width, int _height)
			: base(parentCtrl, _pos, _width, _height)
		{
			// Both controls must exist before they are added; writePath also calls createControler
			// if they are still null, and the null check keeps them from being built twice.
			createControler();
			controlers.Add(textLeftCtrl);
			controlers.Add(textRightCtrl);
		}

		/// <summary>
		/// Serializeオブジェクトをやり取りするメソッド
		/// </summary>
		/// <param name="obj"></param>
		public override void CopySerialize(oggSerializableObject obj)
		{
			base.CopySerialize(obj);
			if (obj is oggSerializableSimpleFigure)
			{
				oggSerializableSimpleFigure sObj = (oggSerializableSimpleFigure)obj;
				sObj.textLeftCtrl = textLeftCtrl.getSerializeObject();
				sObj.textRightCtrl = textRightCtrl.getSerializeObject();
			}
		}

		/// <summary>
		/// Serializeオブジェクトをやり取りするメソッド
		/// </summary>
		/// <param name="obj"></param>
		public override void FromSerialize(oggSerializableObject obj)
		{
			base.FromSerialize(obj);
			if (obj is oggSerializableSimpleFigure)
			{
				oggSerializableSimpleFigure sObj = (oggSerializableSimpleFigure)obj;
				textLeftCtrl.setSerializeObject(sObj.textLeftCtrl);
				textRightCtrl.setSerializeObject(sObj.textRightCtrl);
				// Recomputes the text area from the restored control values.
				updateMargin();
			}
		}

		/// <summary>
		/// クローンメソッド
		/// </summary>
		/// <param name="obj">クローンされるオブジェクト</param>
		protected override void Clone(oggObject obj)
		{
			base.Clone(obj);
			if (obj is oggSimpleFigure)
			{
				((oggSimpleFigure)obj).textLeftCtrl.CopyFrom(textLeftCtrl);
				((oggSimpleFigure)obj).textRightCtrl.CopyFrom(textRightCtrl);
			}
		}

		protected virtual void createControler()
		{
			if (textLeftCtrl == null)
			{
				// With Width 100, the left control sits at x 0 and the right at x 52, each 48 long
				// and 20 above the figure.
				textLeftCtrl = new oggFigureLineControler(new Point(0, -20), Width / 2 - 2, 8, Color.Blue, 0);
				textLeftCtrl.Shape = oggControlShape.lowerTriangle;
				textLeftCtrl.ValueChange += new oggFigureControler.ValueChangeEventhandler(textCtrl_ValueChange);

				textRightCtrl = new oggFigureLineControler(new Point(Width / 2 + 2, -20), Width / 2 - 2, 8, Color.Blue, 1);
				textRightCtrl.Shape = oggControlShape.lowerTriangle;
				textRightCtrl.ValueChange += new oggFigureControler.ValueChangeEventhandler(textCtrl_ValueChange);
			}
		}

		protected abstract void addPath();

		protected virtual void updateControlersPosition(SizeChangeEventArgs e)
		{
			// Only the right control moves, because the left one always starts at x 0.
			textLeftCtrl.Length = Width / 2 - 2;
			textRightCtrl.Position = new Point(Width / 2 + 2, -20);
			textRightCtrl.Length = Width / 2 - 2;
		}

		private void textCtrl_ValueChange(object sender, EventArgs e)
		{
			updateMargin();
		}

		private void updateMargin()
		{
			// The text starts ValueLength pixels right of the figure's left edge.
			TextPosition = new Point(Position.X + textLeftCtrl.ValueLength, Position.Y);
			// The part of the right control not covered by its value is cut from the right: Width
			// 100, left ValueLength 10, right Length 48 and Value 0.75 give 100 - 10 - 12 - 1 =
			// 77.
			TextWidth = Width - textLeftCtrl.ValueLength - (int)(textRightCtrl.Length * (1 - textRightCtrl.Value)) - 1;
		}

		protected override void writePath()
		{
			if (textLeftCtrl == null)
			{
				createControler();
			}
			// The path is cleared and one closed figure is built from the segments that addPath
			// appends.
			path.Reset();
			path.StartFigure();
			addPath();
			path.CloseFigure();
		}

		/// <summary>SizeChangedイベント発行.</summary>
		/// <param name="e">SizeChangedイベントデータ.</param>
		protected override void OnSizeChange(SizeChangeEventArgs e)
		{
			base.OnSizeChange(e);
			updateControlersPosition(e);
		}

		public abstract oggFigureType FigureType
		{
			get;
		}
	}
}
