/*
 * Keeps its own list of figures and draws them in list order. For the clipboard, it serializes
 * each figure along with the top-left corner of the union of their image bounds.
 */
using System.Collections.Generic;
using System.Drawing;

namespace pelveRio
{
	/// <summary>
	/// 選択された図形をひとまとめにしてクリップボードに渡すためのクラス
	/// </summary>
	class oggAggregation
	{
		private List<oggObject> figures;

		public oggAggregation(List<oggObject> _figures)
		{
			// The list is copied, so later changes to the caller's list do not alter this group.
			figures = new List<oggObject>(_figures);
		}

		/// <summary>
		/// まとまりの位置と、各図形のシリアライズ
		/// </summary>
		public oggSerializableAggregation ToSerialize()
		{
			oggSerializableAggregation sAg = new oggSerializableAggregation();
			sAg.position = ImageBounds.Location;
			sAg.figures = new oggSerializableObject[figures.Count];
			for (int i = 0; i < figures.Count; i++)
			{
				sAg.figures[i] = figures[i].ToSerialize();
			}
			return sAg;
		}

		public void DrawImage(Graphics g)
		{
			foreach (oggObject fig in figures)
			{
				fig.DrawImage(g);
			}
		}

		/// <summary>
		/// 全図形の画像範囲を合わせた範囲
		/// </summary>
		public Rectangle ImageBounds
		{
			get
			{
				Rectangle bounds = Rectangle.Empty;
				foreach (oggObject fig in figures)
				{
					bounds = bounds.IsEmpty ? fig.ImageBounds : Rectangle.Union(bounds, fig.ImageBounds);
				}
				return bounds;
			}
		}
	}
}
