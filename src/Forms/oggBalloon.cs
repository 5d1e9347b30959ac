/*
 * Enumerates four balloon tail shapes: line, curve, inward curve and cloud.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace pelveRio
{
	public enum BalloonTailType
	{
		Line,
		Curve,
		InCurve,
		Cloud,
	}
}
