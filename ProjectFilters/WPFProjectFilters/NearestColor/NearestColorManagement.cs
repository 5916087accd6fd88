/*
 * Finds, among a list of given colours, the one nearest to a colour (the smallest distance between
 * their red, green and blue values), for ReplaceColorsInImageWithNearestGivenColors.
 */
using System.Collections;
using System.Drawing;

namespace WPFProjectFilters.NearestColor
{
    public class NearestColorManagement
    {
        public static Color GetNearestColorFromArrayOfGivenColors(Color color, ArrayList givenColors)
        {
            Color nearest = color;
            int nearestDistance = int.MaxValue;

            foreach (Color given in givenColors)
            {
                int dr = given.R - color.R;
                int dg = given.G - color.G;
                int db = given.B - color.B;
                int distance = dr * dr + dg * dg + db * db;

                if (distance < nearestDistance)
                {
                    nearestDistance = distance;
                    nearest = given;
                }
            }

            return nearest;
        }
    }//end public class NearestColorManagement
}
