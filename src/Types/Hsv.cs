/*
 * Holds a color as hue in degrees plus saturation and value on a 0 to 255 scale, and converts it
 * to and from Color. HSVtoRGB splits the hue into six 60-degree sectors. RGBtoHSV takes V from the
 * largest channel, S from the channel spread and H from which channel is largest.
 */
using System;
using System.Drawing;

namespace pelveRio
{
	/// <summary>
	/// 色の相・彩度・明度を360度の色相で表すクラス
	/// </summary>
	internal class Hsv
	{
		#region メンバ

		/// <summary>
		/// 色相の半周分の範囲
		/// </summary>
		private const int dist = 180;

		/// <summary>
		/// 色相(Hue)
		/// </summary>
		public int H;
		/// <summary>
		/// 彩度(Saturation)
		/// </summary>
		public int S;
		/// <summary>
		/// 明度(Value)
		/// </summary>
		public int V;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="h">色相</param>
		/// <param name="s">彩度</param>
		/// <param name="v">明度</param>
		public Hsv(int h, int s, int v)
		{
			H = h;
			S = s;
			V = v;
		}

		#endregion

		#region 変換メソッド

		/// <summary>
		/// HSVからRGBに変換するメソッド
		/// </summary>
		/// <param name="hsv">変換する色のHSV</param>
		/// <returns>変換された色のRGB</returns>
		public static Color HSVtoRGB(Hsv hsv)
		{
			int mr, mg, mb;

			// Zero saturation means a gray, so all three channels equal V whatever the hue.
			if(hsv.S == 0)
			{
				mr = hsv.V;
				mg = hsv.V;
				mb = hsv.V;
			}
			else
			{
				// dist / 3.0 is 60, so H = 90 gives sector 1 and a place of 0.5 within that
				// sector.
				int radix = (int)Math.Floor(hsv.H / (dist / 3.0));
				double place = hsv.H / (dist / 3.0) - radix;

				// For V 200, S 255 and place 0.5 these give p = 0, q = 100 and t = 100, and sector
				// 1 then yields RGB (100, 200, 0).
				double p = hsv.V * (1 - hsv.S / 255.0);
				double q = hsv.V * (1 - hsv.S / 255.0 * place);
				double t = hsv.V * (1 - hsv.S / 255.0 * (1 - place));

				switch(radix)
				{
					case 0:
						mr = hsv.V;
						mg = (int)t;
						mb = (int)p;
						break;
					case 1:
						mr = (int)q;
						mg = hsv.V;
						mb = (int)p;
						break;
					case 2:
						mr = (int)p;
						mg = hsv.V;
						mb = (int)t;
						break;
					case 3:
						mr = (int)p;
						mg = (int)q;
						mb = hsv.V;
						break;
					case 4:
						mr = (int)t;
						mg = (int)p;
						mb = hsv.V;
						break;
					case 5:
						mr = hsv.V;
						mg = (int)p;
						mb = (int)q;
						break;
					// A hue of 360 or more, or below 0, lands here and gives black.
					default:
						mr = 0;
						mg = 0;
						mb = 0;
						break;
				}
			}

			// Color.FromArgb throws ArgumentException if any channel lies outside 0 to 255.
			return Color.FromArgb(mr, mg, mb);
		}

		/// <summary>
		/// RGBからHSVに変換するメソッド
		/// </summary>
		/// <param name="color">変換する色</param>
		/// <returns>変換された色</returns>
		public static Hsv RGBtoHSV(Color color)
		{
			double h = 60.0;
			Hsv hsv = new Hsv(0, 0, 0);
			int MaxValue = Math.Max(color.R, Math.Max(color.G, color.B));
			int MinValue = Math.Min(color.R, Math.Min(color.G, color.B));
			double d = MaxValue - MinValue;

			hsv.V = MaxValue;

			if(MaxValue == 0 || d == 0)
			{
				hsv.S = 0;
				hsv.H = 0;
			}
			else
			{
				// For RGB (200, 100, 0), d = 200 and S = 255; red is the largest channel, so H =
				// 60 * 100 / 200 = 30.
				hsv.S = (int)(d * 255 / MaxValue);
				if(color.R == MaxValue)
					hsv.H = (int)(h * (color.G - color.B) / d);
				else if(color.G == MaxValue)
					hsv.H = (int)(h * (2 + (color.B - color.R) / d));
				else
					hsv.H = (int)(h * (4 + (color.R - color.G) / d));
				// A red-dominant color whose blue exceeds its green gives a negative hue, so (255,
				// 0, 128) yields -30 and is stored as 330.
				if(hsv.H < 0)
					hsv.H += 360;
			}
			return hsv;
		}

		/// <summary>
		/// toRGBメソッド
		/// </summary>
		/// <returns></returns>
		public Color toRGB()
		{
			return Hsv.HSVtoRGB(this);
		}

		#endregion

		#region その他

		public override string ToString()
		{
			return "H:" + H + ", " +
				   "S:" + S + ", " +
				   "V:" + V;
		}

		#endregion
	}
}
