/*
 * Stands in for AForge.IntRange of the AForge.NET library (not served by any registry here):
 * a range of whole numbers from Min to Max, as CallColorFiltering passes its channel ranges.
 */
namespace AForge
{
    public struct IntRange
    {
        private int min;
        private int max;

        public IntRange(int min, int max)
        {
            this.min = min;
            this.max = max;
        }

        public int Min
        {
            get { return min; }
            set { min = value; }
        }

        public int Max
        {
            get { return max; }
            set { max = value; }
        }
    }//end public struct IntRange
}
