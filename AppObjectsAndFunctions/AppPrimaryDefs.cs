/*
 * Holds the names, pages, error kinds and message window codes that every part of the program
 * shares. The fields are static and settable: App.OnStartup fills the names for the edition it
 * starts before any window opens.
 */
using System;
using System.Windows.Media;

namespace AppObjectsAndFunctions
{
    public class AppPrimaryDefs
    {
        /// <summary>
        /// Appended to the user's application data folder, so it starts with a backslash.
        /// </summary>
        public static string FOLDER_ADD_ONS = string.Empty;
        public static string APPLICATION_NAME = string.Empty;
        public static string APPLICATION_CAPTION_TITLE_TEXT = string.Empty;
        public static string APPLICATION_VERSION = string.Empty;
        public static string APPLICATION_POWERED_BY = string.Empty;
        public static string APPLICATION_STARTUP_SHORTCUT_NAME = string.Empty;
        public static string APPLICATION_STARTUP_SHORTCUT_NAME_BAT = string.Empty;
        public static string LICENSE_FILE = string.Empty;
        public static string PURCHASE_PAGE = string.Empty;
        public static string MOVIES_PAGE = string.Empty;
        public static ImageSource ICON;

        public static string NEWLINE = Environment.NewLine;

        public static string ERROR_TYPE_ERROR = "ERROR";
        public static string ERROR_TYPE_WARNING = "WARNING";
        public static string ERROR_TYPE_INFO = "INFO";
        public static string ERROR_TYPE_QUESTION = "QUESTION";

        public static string ERROR_TYPE_ERROR_TITLE = "Error!";
        public static string ERROR_TYPE_WARNING_TITLE = "Warning!";
        public static string ERROR_TYPE_INFO_TITLE = "Information!";
        public static string ERROR_TYPE_QUESTION_TITLE = "Question!";

        public static int MESSAGE_WINDOW_PICTURE_TYPE_ERROR = 1;
        public static int MESSAGE_WINDOW_PICTURE_TYPE_WARNING = 2;
        public static int MESSAGE_WINDOW_PICTURE_TYPE_INFO = 3;
        public static int MESSAGE_WINDOW_PICTURE_TYPE_QUESTION = 4;

        public static int MESSAGE_WINDOW_BUTTON_TYPE_OK = 1;
        public static int MESSAGE_WINDOW_BUTTON_TYPE_YES_NO = 2;

        public enum MESSAGE_SYSTEM_USED_IS { INTERNAL, GARMEDOR };

        public static int ERROR_MAIN_WHILE_CREATING_APPLICATION_FOLDER_FOR_LICENSE_FILE = 1001;
        public static string ERROR_MAIN_WHILE_CREATING_APPLICATION_FOLDER_FOR_LICENSE_FILE_DETAILS = "The folder that holds the license file could not be created.";
        public static string ERROR_MAIN_WHILE_CREATING_APPLICATION_FOLDER_FOR_LICENSE_FILE_TEXT = "The application could not create its license folder. The license cannot be saved.";

        public static int ERROR_MAIN_WHILE_CHECKING_THE_LICENSE = 1002;
        public static string ERROR_MAIN_WHILE_CHECKING_THE_LICENSE_DETAILS = "The license could not be checked. ";
        public static string ERROR_MAIN_WHILE_CHECKING_THE_LICENSE_TEXT = "There was an issue while checking the license.";

    }//end public class AppPrimaryDefs
}
