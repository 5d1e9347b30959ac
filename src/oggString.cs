/*
 * Value holders for laid-out text: a styled string that carries its font's ascent, and a table
 * column's width, horizontal extent, tallest height and largest ascent.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace pelveRio {
	public struct oggString {			// 表示する文字	
		public string				str;	// 文字列
		public Color				color;	// フォントカラー
		public Font				font;	// フォント
		public float				ascent;	// ベリースロープからのヘイト
		public HorizontalAlignment	align;	// 位置揃え

		public oggString (string s, Color c, Font f, HorizontalAlignment a) {
			str		= s;
			color		= c;
			font		= f;
			align		= a;

			FontFamily fam = font.FontFamily;
			// Cell ascent is in font design units and is scaled by the font's height over its line
			// spacing. For example, height 20, spacing 1000 and ascent 800 give 16.
			ascent   = f.GetHeight () / fam.GetLineSpacing  (f.Style) * 
			          fam.GetCellAscent (f.Style);
		}
	}

	public struct oggColumn {			// テーブル内の列	
		public float	width;		// 行幅
		public float	maxHeight;	// 最大の高さ
		public float	maxAscent;	// 最大のベリースロープからのヘイト
		public HorizontalAlignment	align;	// 整列

		public float	start;		// 横方向の開始位置
		public float	end;		// 終了位置

		public oggColumn (float _width, float _maxHeight, float _maxAscent, HorizontalAlignment _align, float _start, float _end) {
			width	= _width;
			maxHeight= _maxHeight;
			maxAscent = _maxAscent;
			align	= _align;
			start	= _start;
			end	= _end;
		}
	}
}
