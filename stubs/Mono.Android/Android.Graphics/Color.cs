// Stand-in for Android.Graphics.Color (Mono.Android): an ARGB colour parsed from "#RRGGBB" or "#AARRGGBB".
using System;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public static Color ParseColor(string colorString)
        {
            // Color names such as "red", which Android accepts, throw here.
            if (colorString == null || colorString[0] != '#' || (colorString.Length != 7 && colorString.Length != 9))
                throw new ArgumentException("Unknown color");
            uint value = uint.Parse(colorString.Substring(1), NumberStyles.HexNumber);
            return new Color((int)(colorString.Length == 7 ? value | 0xFF000000 : value));
        }

        public static explicit operator int(Color c) => c.argb;
    }
}
