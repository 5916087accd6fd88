/*
 * One colour of a picture's palette, as GetColorPallete counts them: the colour's four channels
 * and how many pixels have it.
 */
namespace WPFProjectFilters
{
    public class AppColorPaletteChip
    {
        private int alpha;
        private int red;
        private int green;
        private int blue;
        private int timesInPalette;

        public int Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }
        public int Red
        {
            get { return red; }
            set { red = value; }
        }
        public int Green
        {
            get { return green; }
            set { green = value; }
        }
        public int Blue
        {
            get { return blue; }
            set { blue = value; }
        }
        public int TimesInPalette
        {
            get { return timesInPalette; }
            set { timesInPalette = value; }
        }
    }//end public class AppColorPaletteChip
}
