/*
 * Builds one ordered catalogue of filter option values taken from AppFilterDefinitions and exposes
 * it as a List<Object>. GetInstance creates a single shared instance on its first call and returns
 * that instance on every later call. The constructor fills the list in a fixed group order: 27
 * channel replacements, 33 channel value settings, 3 channel switches, 10 jitter entries, 10 water
 * wave entries and 11 individual filters, 94 in all. The list is typed as Object and holds values
 * from several definition groups, so a caller must check an entry's runtime type before using it.
 * FilterEnumerations hands out the live list, so changes made through it are seen by every holder
 * of the instance.
 */
using ProjectFilters;
using System;
using System.Collections.Generic;

namespace WPFProjectFilters
{
    /// <summary>
    /// GetInstance shares one copy, but the constructor is public, so code that calls new gets a
    /// separate instance with its own freshly built list, and GetInstance never returns that
    /// instance.
    /// </summary>
    public class AppFilterCurrentContext
    {
        /// <summary>
        /// Each entry's position comes from the order of the Add calls in the constructor, so
        /// inserting or moving an entry there shifts the index of every entry after it.
        /// </summary>
        private List<Object> filterEnumerations;
        /// <summary>
        /// Stays null until the first GetInstance call, which stores the shared instance here.
        /// </summary>
        private static AppFilterCurrentContext _appFilterCurrentInstance;

        public static AppFilterCurrentContext GetInstance()
        {
            // Only the first call runs the constructor; every later call skips this branch and
            // returns the stored object and its list.
            if (_appFilterCurrentInstance == null)
            {
                // Builds the full 94-entry list once, on this first call.
                _appFilterCurrentInstance = new AppFilterCurrentContext();
            }

            return _appFilterCurrentInstance;
        }

        public AppFilterCurrentContext()
        {
            // Each instance starts with a list of its own, so two instances share entries only if
            // the setter is given the same list.
            filterEnumerations = new List<Object>();
            
            // REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRR);
            // The three letter positions each run through R, G, B with the last letter changing
            // fastest, giving all 27 combinations at indexes 0 to 26. RRR is index 0, this RRG is
            // 1, and RBB closes the R-first block at 8.
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRG);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRB);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGR);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGG);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGB);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RBR);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RBG);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RBB);

            // The G-first block takes indexes 9 to 17.
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GRR);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GRG);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GRB);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GGR);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GGG);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GGB);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBR);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBG);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBB);

            // The B-first block takes indexes 18 to 26, and BBB is the last channel replacement
            // entry.
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BRR);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BRG);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BRB);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGR);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGG);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGB);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BBR);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BBG);
            filterEnumerations.Add(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BBB);

            //SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE0);
            // Channel value entries start at index 27 with BLUE0, so this BLUE25 is index 28. Each
            // colour has 11 entries whose suffixes go from 0 to 225 in steps of 25 and then jump
            // to 255, so BLUE255 is index 37.
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE25);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE50);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE75);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE100);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE125);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE150);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE175);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE200);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE225);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE255);

            // The green block takes indexes 38 to 48 and uses the same 11 suffixes as blue.
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN0);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN25);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN50);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN75);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN100);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN125);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN150);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN175);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN200);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN225);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN255);

            // The red block takes indexes 49 to 59. This group runs blue, green, red, which
            // differs from the R, G, B order of the replacement group above.
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED0);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED25);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED50);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED75);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED100);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED125);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED150);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED175);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED200);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED225);
            filterEnumerations.Add(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED255);

            //SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL
            filterEnumerations.Add(AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.RED_WITH_GREEN);
            // The three switch entries take indexes 60 to 62, one for each pair of channels. No
            // entry names a pair in reverse order, such as GREEN_WITH_RED.
            filterEnumerations.Add(AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.RED_WITH_BLUE);
            filterEnumerations.Add(AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.GREEN_WITH_BLUE);

            //JITTER
            filterEnumerations.Add(AppFilterDefinitions.JITTER.JITTER_RADIUS_1);
            // Jitter entries take indexes 63 to 72 with radius suffixes 1 to 10 in ascending
            // order, so this radius 2 entry is index 64.
            filterEnumerations.Add(AppFilterDefinitions.JITTER.JITTER_RADIUS_2);
            filterEnumerations.Add(AppFilterDefinitions.JITTER.JITTER_RADIUS_3);
            filterEnumerations.Add(AppFilterDefinitions.JITTER.JITTER_RADIUS_4);
            filterEnumerations.Add(AppFilterDefinitions.JITTER.JITTER_RADIUS_5);
            filterEnumerations.Add(AppFilterDefinitions.JITTER.JITTER_RADIUS_6);
            filterEnumerations.Add(AppFilterDefinitions.JITTER.JITTER_RADIUS_7);
            filterEnumerations.Add(AppFilterDefinitions.JITTER.JITTER_RADIUS_8);
            filterEnumerations.Add(AppFilterDefinitions.JITTER.JITTER_RADIUS_9);
            filterEnumerations.Add(AppFilterDefinitions.JITTER.JITTER_RADIUS_10);

            //WATER_WAVE
            filterEnumerations.Add(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_2);
            // Water wave entries take indexes 73 to 82 with even suffixes 2 to 20, so this one is
            // index 74.
            filterEnumerations.Add(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_4);
            filterEnumerations.Add(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_6);
            filterEnumerations.Add(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_8);
            filterEnumerations.Add(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_10);
            filterEnumerations.Add(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_12);
            filterEnumerations.Add(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_14);
            filterEnumerations.Add(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_16);
            filterEnumerations.Add(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_18);
            // This is the last parameterised entry, at index 82. The 11 individual filters after
            // it fill indexes 83 to 93, with SEPIA first and GRAYSCALE_Y last.
            filterEnumerations.Add(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_20);

            /****************************************Individual Filters************************************************/
            //Sepia
            filterEnumerations.Add(AppFilterDefinitions.INDIVIDUAL_FILTERS.SEPIA);
            
            //Blur
            filterEnumerations.Add(AppFilterDefinitions.INDIVIDUAL_FILTERS.BLUR);

            //Invert
            filterEnumerations.Add(AppFilterDefinitions.INDIVIDUAL_FILTERS.INVERT);

            //Oil Painting
            filterEnumerations.Add(AppFilterDefinitions.INDIVIDUAL_FILTERS.OIL_PAINTING);

            //Mirror_Horizontal
            filterEnumerations.Add(AppFilterDefinitions.INDIVIDUAL_FILTERS.MIRROR_HORIZONTAL);

            //Mirror_Vertical
            filterEnumerations.Add(AppFilterDefinitions.INDIVIDUAL_FILTERS.MIRROR_VERTICAL);

            //Mirror_Horizontal_And_Vertical
            filterEnumerations.Add(AppFilterDefinitions.INDIVIDUAL_FILTERS.MIRROR_HORIZONTAL_AND_VERTICAL);

            //Sharpen
            filterEnumerations.Add(AppFilterDefinitions.INDIVIDUAL_FILTERS.SHARPEN);

            //Grayscale BT709
            filterEnumerations.Add(AppFilterDefinitions.INDIVIDUAL_FILTERS.GRAYSCALE_BT709);

            //Grayscale RMY
            filterEnumerations.Add(AppFilterDefinitions.INDIVIDUAL_FILTERS.GRAYSCALE_RMY);

            //Grayscale Y
            filterEnumerations.Add(AppFilterDefinitions.INDIVIDUAL_FILTERS.GRAYSCALE_Y);
            /********************************************************************************************************/
        }

        /// <summary>
        /// Returns the list object the instance holds, not a copy, so an Add or Remove made through
        /// it changes what every later GetInstance caller sees.
        /// </summary>
        public List<Object> FilterEnumerations
        {
            get { return filterEnumerations; }
            // Replaces the whole catalogue reference. The constructor's entries are dropped unless
            // the new list contains them, and assigning null makes later reads return null.
            set { filterEnumerations = value; }
        }

    }
}
