using System;

namespace Services
{
    public static class StringTools
    {
        /// <summary>
        /// Convert double to string
        /// </summary>
        /// <param name="d">input</param>
        /// <returns>The string</returns>
        public static string DTS(this double d)
        {
            bool minus = false;
            if (d < 0)
            {
                d = -d;
                minus = true;
            }
            int int_d = (int)d;
            // Two decimals, truncated rather than rounded: 4.25 gives 425 - 400 = 25, so "4/25".
            // The product is taken in decimal, so 1.15 gives 115 and not the binary 114.99...
            // Whole numbers print with no fraction.
            int int_d_pict = (int)((decimal)d * 100) - int_d * 100;
            if (int_d == d)
                int_d_pict = 0;

            // Keeps two digits: 1.0625 gives 6, printed "1/06".
            string d_pict = int_d_pict.ToString().PadLeft(2, '0');

            string Out = "";
            // The minus sign goes after the number: -2 gives "2-".
            if (minus)
            {
                if (int_d_pict != 0)
                    Out = int_d + "/" + d_pict + "-";
                else
                    Out = int_d + "-";
            }
            else
            {
                if (int_d_pict != 0)
                    Out = int_d + "/" + d_pict;
                else
                    Out = int_d + "";
            }
            return Out;
        }
    }
}
