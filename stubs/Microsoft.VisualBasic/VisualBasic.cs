// Stand-in for the Visual Basic runtime, which no registry serves for Mono: only the members the page calls.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Microsoft.VisualBasic
{
    public static class Information
    {
        public static bool IsDBNull(object expression)
        {
            return expression is DBNull;
        }
    }

    public static class Conversion
    {
        public static double Val(object expression)
        {
            if (expression is string text)
            {
                // Unlike Visual Basic's Val, this reads no exponent or &H hex: "2E3" gives 2, not
                // 2000.
                var number = Regex.Match(text, @"^\s*[-+]?(\d+\.?\d*|\.\d+)").Value;
                return number.Length == 0 ? 0 : double.Parse(number, CultureInfo.InvariantCulture);
            }
            return Convert.ToDouble(expression, CultureInfo.InvariantCulture);
        }
    }

    public static class Interaction
    {
        public static object IIf(bool expression, object truePart, object falsePart)
        {
            return expression ? truePart : falsePart;
        }
    }
}
