/*
 * Holds a colour as integer hue, saturation and value, and converts it to and from
 * System.Drawing.Color. Hue runs from 0 to Max (240) instead of 360 degrees, so each of the six
 * colour sectors spans Dist / 3 = 40. Saturation and value use 0 to 255, like the RGB channels.
 * RGBtoHSV and HSVtoRGB share this scale, and toRGB forwards to HSVtoRGB.
 */
using System;
using System.Drawing;

namespace pelveRio
{
	/// <summary>
	/// 色の相・彩度・明度をHSV表色形で表すクラス
	/// </summary>
	internal class oggHsv
	{
		#region メンバ

		/// <summary>
		/// ボール一個分の色相表示範囲
		/// </summary>
		public const int Dist = 120; 

		/// <summary>
		/// 色相の最大値
		/// </summary>
		public const int Max = Dist * 2; 

		/// <summary>
		/// 色相(Hue)
		/// </summary>
		int _h;
		/// <summary>
		/// 彩度(Saturation)
		/// </summary>
		int _s;
		/// <summary>
		/// 明度(Value)
		/// </summary>
		int _v;

		#endregion

		#region プロパティ

		public int H
		{
			get
			{
				return this._h;
			}
			set
			{
				this._h = value;
			}
		}

		public int S
		{
			get
			{
				return this._s;
			}
			set
			{
				this._s = value;
			}
		}

		public int V
		{
			get
			{
				return this._v;
			}
			set
			{
				this._v = value;
			}
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="h">色相</param>
		/// <param name="s">彩度</param>
		/// <param name="v">明度</param>
		public oggHsv(int h, int s, int v)
		{
			this._h = h;
			this._s = s;
			this._v = v;
		}
		#endregion

		#region 変換メソッド

		/// <summary>
		/// HSVからRGBに変換するメソッド
		/// </summary>
		/// <param name="hsv">変換する色のHSV</param>
		/// <returns>変換された色のRGB</returns>
		public static Color HSVtoRGB(oggHsv hsv)
		{
			int mr, mg, mb;

			// Zero saturation means grey, so every channel takes V and hue is ignored.
			if(hsv._s == 0)
			{
				mr = hsv._v;
				mg = hsv._v;
				mb = hsv._v;
			}
			else
			{
				// radix picks the sector and place is the fraction within it. For example, H 60
				// gives radix 1 and place 0.5; with S and V at 255, q is 127, giving the colour
				// (127, 255, 0).
				int radix = (int)Math.Floor((double)hsv._h / (Dist / 3.0));
				double place = (double)hsv._h / (Dist / 3.0) - (double)radix;

				double p = hsv._v * (1 - hsv._s / 255.0);
				double q = hsv._v * (1 - hsv._s / 255.0 * place);
				double t = hsv._v * (1 - hsv._s / 255.0 * (1 - place));

				switch(radix)
				{
					case 0:
						mr = hsv._v;
						mg = (int)t;
						mb = (int)p;
						break;
					case 1:
						mr = (int)q;
						mg = hsv._v;
						mb = (int)p;
						break;
					case 2:
						mr = (int)p;
						mg = hsv._v;
						mb = (int)t;
						break;
					case 3:
						mr = (int)p;
						mg = (int)q;
						mb = hsv._v;
						break;
					case 4:
						mr = (int)t;
						mg = (int)p;
						mb = hsv._v;
						break;
					case 5:
						mr = hsv._v;
						mg = (int)p;
						mb = (int)q;
						break;
					// Reached when H is negative or 240 or more, which gives black.
					default:
						mr = 0;
						mg = 0;
						mb = 0;
						break;
				}
			}

			// Color.FromArgb throws ArgumentException if a channel falls outside 0 to 255, as
			// happens here when V does.
			return Color.FromArgb(mr, mg, mb);
		}

		/// <summary>
		/// RGBからHSVに変換するメソッド
		/// </summary>
		/// <param name="color">変換する色</param>
		/// <returns>変換された色</returns>
		public static oggHsv RGBtoHSV(Color color)
		{
			double h;
			oggHsv hsv = new oggHsv(0, 0, 0);	
			int MaxValue, MinValue;
			double d;

			MaxValue = Math.Max(color.R, Math.Max(color.G, color.B));
			MinValue = Math.Min(color.R, Math.Min(color.G, color.B));

			d = MaxValue - MinValue;

			// The 40-unit sector width, which plays the role of 60 degrees on this hue scale.
			h = Dist / 3.0;

			hsv._v = MaxValue;

			if(MaxValue == 0 || d == 0)
			{
				hsv._s = 0;
				hsv._h = 0;
			}
			else
			{
				// The spread divided by the maximum, scaled to 255 and truncated; grey and black
				// skip this branch and get 0.
				hsv._s = (int)(d * 255 / MaxValue);
				// Ties go to the first branch that matches, so (255, 255, 0) takes the red branch:
				// 40 * 255 / 255 = 40.
				if(color.R == MaxValue)
					hsv._h = (int)(h * (color.G - color.B) / d);
				else if(color.G == MaxValue)
					hsv._h = (int)( h * (2 + (color.B - color.R) / d));
				else
					hsv._h = (int)(h * (4 + (color.R - color.G) / d));
				// Only the red branch can go negative, down to -40. For example, (255, 0, 128)
				// gives -20, which wraps to 220.
				if(hsv._h < 0)
					hsv._h = hsv._h + Max;
			}
			return hsv;
		}

		/// <summary>
		/// toRGBメソッド
		/// </summary>
		/// <returns></returns>
		public Color toRGB()
		{
			return oggHsv.HSVtoRGB(this);
		}

		#endregion

		#region その他

		public override string ToString()
		{
			return "H:" + _h + ", " +
				   "S:" + _s + ", " +
				   "V:" + _v;
		}

		#endregion
	}
}
