/*
 * Holds setting key names as static strings so code can refer to a key through a field instead of
 * repeating its text. For example, APPLICATION_SETTINGS_DAMPING holds the DAMPING key that
 * SaveApplicationSettings writes as DAMPING=value.
 */
namespace LakeEffect
{
    public class AppLocalDefs
    {
        /// <summary>
        /// The constructor does nothing; every field is static, so no instance is needed to read
        /// the keys.
        /// </summary>
        public AppLocalDefs()
        {

        }

        public static string APPLICATION_SETTINGS_SHOW_TEXTS_AT_THE_TOP = "SHOW_TEXTS_AT_THE_TOP";
        public static string APPLICATION_SETTINGS_SHOW_IMAGES_AT_THE_TOP = "SHOW_IMAGES_AT_THE_TOP";
        public static string APPLICATION_SETTINGS_WHITE_LINE_IN_MIDDLE = "WHITE_LINE_IN_MIDDLE";

        public static string APPLICATION_SETTINGS_FLIPXYNONE = "FLIP_X_Y_NONE";
        public static string APPLICATION_SETTINGS_FIX_FOR_WHITE_LINE = "FIX_FOR_WHITE_LINE";


        public static string APPLICATION_SETTINGS_RIPPLE_GRANULARITY = "RIPPLE_GRANULARITY";
        public static string APPLICATION_SETTINGS_DAMPING = "DAMPING";
        public static string APPLICATION_SETTINGS_FPS = "FPS";
        public static string APPLICATION_SETTINGS_ANIMATION_SPEED = "ANIMATION_SPEED";
        public static string APPLICATION_SETTINGS_WAVE_SIZE = "WAVE_SIZE";


    }//end public class AppLocalDefs
}
