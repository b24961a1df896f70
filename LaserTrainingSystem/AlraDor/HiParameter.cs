/*
 * Holds one setting as text converted with the invariant culture, so the file reads back the same
 * under any machine locale. The typed getters parse that text on every call and throw
 * FormatException when it does not fit the type asked for.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace AlraDor.HiParameters
{
    /// <summary>
    /// One stored setting, kept as invariant text (a colour as its ARGB number).
    /// </summary>
    public class HiParameter
    {
        internal string Value { get; private set; }

        internal HiParameter(object value)
        {
            SetValue(value);
        }

        internal void SetValue(object value)
        {
            if (value is Color)
            {
                // Opaque red is stored as "-65536", because the alpha byte 255 sets the sign bit;
                // int.Parse in ValueColor reads the minus sign back.
                Value = ((Color)value).ToArgb().ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                Value = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public string ValueString()
        {
            return Value;
        }

        public int ValueInt()
        {
            return int.Parse(Value, CultureInfo.InvariantCulture);
        }

        public bool ValueBool()
        {
            // bool.Parse accepts "True" or "False" in any letter case, which covers what
            // Convert.ToString gives for a bool.
            return bool.Parse(Value);
        }

        public float ValueFloat()
        {
            return float.Parse(Value, CultureInfo.InvariantCulture);
        }

        public Color ValueColor()
        {
            return Color.FromArgb(int.Parse(Value, CultureInfo.InvariantCulture));
        }
    }
}
