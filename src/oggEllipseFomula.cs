/*
 * Computes integer points on an ellipse of width w and height h centred at (dx, dy), and converts
 * between a ray angle from the centre and the parametric angle Point takes.
 */
using System;
using System.Drawing;

namespace pelveRio
{
    class oggEllipseFomula
    {
        public static Point Point(double radian, double w, double h, int dx, int dy)
        {
            double x, y;

            x = (Math.Cos(radian) * w) / 2;
            y = (Math.Sin(radian) * h) / 2;
            if (double.IsNaN(y)) y = 0;
            return new Point((int)Math.Round(x + dx), (int)Math.Round(y + dy));
        }

        public static double ConvRadius(double t, double w, double h)
        {
            return Math.Atan(h * Math.Tan(t) / w);
        }

        public static double ConvInterveningValue(double r, double w, double h)
        {
            double result;
            
            result = Math.Atan(w * Math.Tan(r) / h);
            // Atan only returns (-π/2, π/2), so angles beyond ±π/2 are shifted by π to land on the
            // left half.
            if (r > Math.PI / 2 || r < -Math.PI / 2) result += Math.PI;
            return result;
        }
    }
}
