// Stand-in for Xamarin.Forms.Color: an RGBA value, parsed from hex as Forms does, and the named colors the app uses.
using System;
using System.Globalization;

namespace Xamarin.Forms
{
    public struct Color
    {
        public double R { get; }
        public double G { get; }
        public double B { get; }
        public double A { get; }

        /// <summary>
        /// Stores the components as given, so values outside 0 to 1 stay; Xamarin.Forms clamps each
        /// one into that range.
        /// </summary>
        public Color(double r, double g, double b, double a)
        {
            R = r; G = g; B = b; A = a;
        }

        public Color(double r, double g, double b) : this(r, g, b, 1) { }

        public static Color FromRgba(double r, double g, double b, double a) => new Color(r, g, b, a);
        public static Color FromRgba(int r, int g, int b, int a) => new Color(r / 255.0, g / 255.0, b / 255.0, a / 255.0);
        public static Color FromRgb(double r, double g, double b) => new Color(r, g, b);
        public static Color FromRgb(int r, int g, int b) => FromRgba(r, g, b, 255);

        // "#RGB", "#ARGB", "#RRGGBB" or "#AARRGGBB"
        public static Color FromHex(string hex)
        {
            if (hex == null) throw new ArgumentNullException(nameof(hex));
            string h = hex.Trim().TrimStart('#');
            if (h.Length == 3 || h.Length == 4)
            {
                string e = "";
                foreach (char c in h) e += new string(c, 2);
                h = e;
            }
            if (h.Length == 6) h = "FF" + h;
            if (h.Length != 8) return Default;
            uint v = uint.Parse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return FromRgba((int)(v >> 16 & 0xFF), (int)(v >> 8 & 0xFF), (int)(v & 0xFF), (int)(v >> 24));
        }

        public static Color Default => new Color(-1, -1, -1, -1);
        public static readonly Color Transparent = FromRgba(255, 255, 255, 0);
        public static readonly Color Black = FromRgb(0, 0, 0);
        public static readonly Color White = FromRgb(255, 255, 255);
        public static readonly Color IndianRed = FromRgb(205, 92, 92);

        public Color MultiplyAlpha(double alpha) => new Color(R, G, B, A * alpha);

        public string ToHex() => A < 0 ? "Default" : string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}",
            (int)Math.Round(A * 255), (int)Math.Round(R * 255), (int)Math.Round(G * 255), (int)Math.Round(B * 255));

        /// <summary>
        /// Gives the hex form here; Xamarin.Forms' ToString lists A, R, G, B, hue, saturation and
        /// luminosity instead.
        /// </summary>
        public override string ToString() => ToHex();

        public static bool operator ==(Color a, Color b) => a.Equals(b);
        public static bool operator !=(Color a, Color b) => !a.Equals(b);
        public override bool Equals(object obj) => obj is Color c && c.R == R && c.G == G && c.B == B && c.A == A;
        public override int GetHashCode() => HashCode.Combine(R, G, B, A);
    }
}
