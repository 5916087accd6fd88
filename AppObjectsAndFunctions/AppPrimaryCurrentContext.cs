/*
 * Holds the state that the start sets once for the whole program: the working and licence
 * folders, the licence values read at start, and how messages are shown. Every caller reaches the
 * one instance through GetInstance. CallToInitialize must run after App.OnStartup has set
 * AppPrimaryDefs.FOLDER_ADD_ONS, since both folders are built from it.
 */
using System;
using System.IO;

namespace AppObjectsAndFunctions
{
    public class AppPrimaryCurrentContext
    {
        private string workingFolder;
        private string licenseFileFolder;
        private string primaryA;
        private string primaryBNumber;
        private string primaryBType;
        private bool showDeveloperDetails;
        private AppPrimaryDefs.MESSAGE_SYSTEM_USED_IS messageSystemUsed;

        private static AppPrimaryCurrentContext _appPrimaryInstance;

        public static AppPrimaryCurrentContext GetInstance()
        {
            if (_appPrimaryInstance == null)
            {
                _appPrimaryInstance = new AppPrimaryCurrentContext();
            }
            return _appPrimaryInstance;
        }

        public AppPrimaryCurrentContext()
        {
            CallToInitialize();
        }

        /// <summary>
        /// FOLDER_ADD_ONS starts with a backslash, so it is appended to the application data
        /// folder and not combined with it. The licence values start empty: callers compare them
        /// with String.Empty, so they are never null.
        /// </summary>
        public void CallToInitialize()
        {
            string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            workingFolder = applicationData + AppPrimaryDefs.FOLDER_ADD_ONS;
            licenseFileFolder = applicationData + AppPrimaryDefs.FOLDER_ADD_ONS;
            primaryA = string.Empty;
            primaryBNumber = string.Empty;
            primaryBType = string.Empty;
            showDeveloperDetails = false;
            messageSystemUsed = AppPrimaryDefs.MESSAGE_SYSTEM_USED_IS.INTERNAL;
        }

        /// <summary>
        /// True when the startup shortcut named in AppPrimaryDefs is in the user's Startup folder.
        /// </summary>
        public bool GetStatusOfRunningOnStartUp()
        {
            string startupFolder = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            return File.Exists(Path.Combine(startupFolder, AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME));
        }

        public string WorkingFolder
        {
            get { return workingFolder; }
            set { workingFolder = value; }
        }

        public string LicenseFileFolder
        {
            get { return licenseFileFolder; }
            set { licenseFileFolder = value; }
        }

        public string PrimaryA
        {
            get { return primaryA; }
            set { primaryA = value; }
        }

        public string PrimaryBNumber
        {
            get { return primaryBNumber; }
            set { primaryBNumber = value; }
        }

        public string PrimaryBType
        {
            get { return primaryBType; }
            set { primaryBType = value; }
        }

        public bool ShowDeveloperDetails
        {
            get { return showDeveloperDetails; }
            set { showDeveloperDetails = value; }
        }

        public AppPrimaryDefs.MESSAGE_SYSTEM_USED_IS MessageSystemUsed
        {
            get { return messageSystemUsed; }
            set { messageSystemUsed = value; }
        }

    }//end public class AppPrimaryCurrentContext
}
