/*
 * Writes the shared display and animation settings to a settings file in the working folder.
 * SaveApplicationSettings reads each value from the one AppLocalCurrentContext instance and builds
 * one KEY=value line per setting in a fixed order. It then passes the whole text to
 * AppFileOperations.CreateTextFile, so values must already be set on that instance when the call
 * is made.
 */
using AppObjectsAndFunctions;
using System.IO;
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;



namespace LakeEffect
{
    public class AppSettingsOperations
    {
        public AppSettingsOperations()
        {
        }

        public void SaveApplicationSettings()
        {
            string fileString = string.Empty;

            // Bools concatenate as True or False, so the default gives SHOW_TEXTS_AT_THE_TOP=True;
            // every line, including the last, ends with AppDefs.NEWLINE.
            fileString = "SHOW_TEXTS_AT_THE_TOP=" + AppLocalCurrentContext.GetInstance().ShowTextsAtTheTop + AppDefs.NEWLINE;
            fileString = fileString + "SHOW_IMAGES_AT_THE_TOP=" + AppLocalCurrentContext.GetInstance().ShowInitialImagesAtTheTop + AppDefs.NEWLINE;
            fileString = fileString + "WHITE_LINE_IN_MIDDLE=" + AppLocalCurrentContext.GetInstance().ShowWhiteLineInMiddle + AppDefs.NEWLINE;
            // Byte and other numeric values are written as plain numbers, so a FlipXYNone of 2
            // gives FLIP_X_Y_NONE=2.
            fileString = fileString + "FLIP_X_Y_NONE=" + AppLocalCurrentContext.GetInstance().FlipXYNone + AppDefs.NEWLINE;
            fileString = fileString + "FIX_FOR_WHITE_LINE=" + AppLocalCurrentContext.GetInstance().FixForWhiteLineAtHighSize + AppDefs.NEWLINE;
            fileString = fileString + "RIPPLE_GRANULARITY=" + AppLocalCurrentContext.GetInstance().RippleGranularity + AppDefs.NEWLINE;
            fileString = fileString + "DAMPING=" + AppLocalCurrentContext.GetInstance().Damping + AppDefs.NEWLINE;
            fileString = fileString + "FPS=" + AppLocalCurrentContext.GetInstance().Fps + AppDefs.NEWLINE;
            fileString = fileString + "ANIMATION_SPEED=" + AppLocalCurrentContext.GetInstance().AnimationSpeed + AppDefs.NEWLINE;
            fileString = fileString + "WAVE_SIZE=" + AppLocalCurrentContext.GetInstance().WaveSize + AppDefs.NEWLINE;

            string workFolder = AppPrimaryCurrentContext.GetInstance().WorkingFolder;
            string fileName = AppDefs.FILES_APPLICATION_SETTINGS_FILE;
            // Path.Combine adds a separator between the folder and the file name only when the
            // folder does not already end with one.
            string filePath = Path.Combine(workFolder, fileName);

            AppFileOperations appFileOperations = new AppFileOperations();

            appFileOperations.CreateTextFile(filePath, fileString);
        }//end public void SaveApplicationSettings()

    }//end public class AppSettingsOperations
}
