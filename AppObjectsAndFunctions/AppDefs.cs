/*
 * Holds the names, the settings file and the error codes with their texts that the windows use
 * when they build an AppError. Each error has a number, a _DETAILS text and a _TEXT shown to the
 * user.
 */
using System;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// The fields are public static and not readonly, so any code can reassign them while the
    /// program runs; only NEWLINE and the settings entries start with a value here.
    /// </summary>
    public class AppDefs
    {
        /// <summary>
        /// The three names start empty and nothing in this class sets them, so any reader gets an
        /// empty string until other code assigns them.
        /// </summary>
        public static string APPLICATION_NAME = string.Empty;
        public static string APPLICATION_VERSION = string.Empty;
        public static string APPLICATION_POWERED_BY = string.Empty;
        /// <summary>
        /// Environment.NewLine is "\r\n" on Windows and "\n" under Mono on Unix, so texts joined
        /// with it follow the platform they run on.
        /// </summary>
        public static string NEWLINE = Environment.NewLine;

        /// <summary>
        /// The settings file in the working folder, one KEY=value line per setting.
        /// </summary>
        public static string FILES_APPLICATION_SETTINGS_FILE = "settings.txt";
        /// <summary>
        /// The character between key and value in each KEY=value line of the settings file. Files
        /// already written keep the old separator, so changing it alters how their saved lines
        /// split.
        /// </summary>
        public static char FILES_APPLICATION_SETTINGS_FILE_SEPARATOR = '=';

        /// <summary>
        /// The GUI error numbers run from 2001 to 2013 in steps of one, apart from AppPrimaryDefs'
        /// 1001 and 1002 for the start, so a new code should take 2014 and keep the three-field
        /// pattern.
        /// </summary>
        public static int ERROR_GUI_INITIALIZATION_ERROR = 2001;
        public static string ERROR_GUI_INITIALIZATION_ERROR_DETAILS = "The window could not be initialized.";
        public static string ERROR_GUI_INITIALIZATION_ERROR_TEXT = "There was an issue while starting. Some features may not work.";

        public static int ERROR_GUI_COULD_NOT_READ_PROPERTIES_FROM_FILE = 2002;
        public static string ERROR_GUI_COULD_NOT_READ_PROPERTIES_FROM_FILE_DETAILS = "The settings could not be read from the file.";
        public static string ERROR_GUI_COULD_NOT_READ_PROPERTIES_FROM_FILE_TEXT = "The saved settings could not be read. The default settings are used.";

        public static int ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY = 2003;
        /// <summary>
        /// Ends with a space, as the _DETAILS texts of 2006, 2007 and 2011 do (and AppPrimaryDefs'
        /// 1002), so any text joined after it stays one word apart; the other _DETAILS texts end
        /// with a full stop only.
        /// </summary>
        public static string ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS = "The selected action could not be completed. ";
        public static string ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_TEXT = "The selected action could not be completed.";

        public static int ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE = 2004;
        public static string ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE_DETAILS = "No image could be made from the Clipboard image.";
        public static string ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE_TEXT = "The image from the Clipboard could not be added to the canvas.";

        public static int ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE = 2005;
        public static string ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE_DETAILS = "No image could be made from the dropped file.";
        public static string ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE_TEXT = "The dropped file could not be added to the canvas as an image.";

        public static int ERROR_GUI_COULD_NOT_DELETE_POINTS = 2006;
        public static string ERROR_GUI_COULD_NOT_DELETE_POINTS_DETAILS = "The images could not be deleted. ";
        public static string ERROR_GUI_COULD_NOT_DELETE_POINTS_TEXT = "The images could not be deleted from the canvas.";

        public static int ERROR_GUI_COULD_NOT_NEW_POINT = 2007;
        public static string ERROR_GUI_COULD_NOT_NEW_POINT_DETAILS = "The new image could not be created. ";
        public static string ERROR_GUI_COULD_NOT_NEW_POINT_TEXT = "The new image could not be added to the canvas.";

        public static int ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION = 2008;
        public static string ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION_DETAILS = "The web page could not be opened.";
        public static string ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION_TEXT = "The web page could not be opened. Please open it in your browser.";

        /// <summary>
        /// This code, 2012 and 2013 report an edition limit rather than a failure; their _TEXT asks
        /// the user to buy the full version instead of describing something that went wrong.
        /// </summary>
        public static int ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE = 2009;
        public static string ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_DETAILS = "Working with external images needs the full version.";
        public static string ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_TEXT = "Please consider purchasing the full version to work with any image file.";

        /// <summary>
        /// GetImageFromClipboard expects its caller to have checked for a picture, so this code
        /// belongs to that check when the clipboard holds none.
        /// </summary>
        public static int ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD = 2010;
        public static string ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS = "The Clipboard holds no image.";
        public static string ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_TEXT = "There is no image in the Clipboard.";

        public static int ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS = 2011;
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS_DETAILS = "The pressed keys could not be handled. ";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS_TEXT = "There was an issue trying to handle the pressed keys.";

        public static int ERROR_GUI_THE_SETTINGS_IN_THIS_VIEW_ARE_ONLY_AVAILABLE_IN_THE_FULL_VERSION_OF_THE_APP = 2012;
        public static string ERROR_GUI_THE_SETTINGS_IN_THIS_VIEW_ARE_ONLY_AVAILABLE_IN_THE_FULL_VERSION_OF_THE_APP_DETAILS = "Changing these settings needs the full version.";
        public static string ERROR_GUI_THE_SETTINGS_IN_THIS_VIEW_ARE_ONLY_AVAILABLE_IN_THE_FULL_VERSION_OF_THE_APP_TEXT = "The settings in this view are only available in the full version of the application.";

        /// <summary>
        /// The limit of 10 appears only in this field's name and in both of its texts, not as a
        /// number of its own, so changing the limit means editing all three by hand.
        /// </summary>
        public static int ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS = 2013;
        public static string ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS = "The trial version holds at most 10 images on the canvas.";
        public static string ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT = "In trial mode no more than 10 images can be added to the canvas.";

    }//end public class AppDefs
}
