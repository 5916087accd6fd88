/*
 * Holds the state that the windows share while the program runs: the active licence key, whether
 * action labels and sound are on, and the queues of images that deleting an image clears. Every
 * caller reaches the one instance through GetInstance.
 */
using System.Collections.Generic;

namespace AppObjectsAndFunctions
{
    public class AppCurrentContext
    {
        private string activeLicenseKey;
        private bool showActionLabel;
        private bool soundActivated;
        private List<object> backgroundQueue;
        private List<object> normalImageQueue;

        private static AppCurrentContext _appInstance;

        public static AppCurrentContext GetInstance()
        {
            if (_appInstance == null)
            {
                _appInstance = new AppCurrentContext();
            }
            return _appInstance;
        }

        public AppCurrentContext()
        {
            CallToInitialize();
        }

        /// <summary>
        /// The key starts empty, never null, since callers compare it with String.Empty.
        /// </summary>
        public void CallToInitialize()
        {
            activeLicenseKey = string.Empty;
            showActionLabel = true;
            soundActivated = false;
            backgroundQueue = new List<object>();
            normalImageQueue = new List<object>();
        }

        public string ActiveLicenseKey
        {
            get { return activeLicenseKey; }
            set { activeLicenseKey = value; }
        }

        public bool ShowActionLabel
        {
            get { return showActionLabel; }
            set { showActionLabel = value; }
        }

        public bool SoundActivated
        {
            get { return soundActivated; }
            set { soundActivated = value; }
        }

        public List<object> BackgroundQueue
        {
            get { return backgroundQueue; }
        }

        public List<object> NormalImageQueue
        {
            get { return normalImageQueue; }
        }

    }//end public class AppCurrentContext
}
