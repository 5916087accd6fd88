/*
 * Holds the display and animation settings in one object that the rest of the program reaches
 * through GetInstance, so a value set in one place is seen wherever that instance is used. There
 * is no logic beyond plain get and set properties. Nothing checks ranges, so any value stored here
 * is exactly what SaveApplicationSettings later writes out.
 */
namespace LakeEffect
{
    public class AppLocalCurrentContext
    {
        private bool showTextsAtTheTop;
        private bool showInitialImagesAtTheTop;
        private bool showWhiteLineInMiddle;
        private byte flipXYNone;
        private byte fixForWhiteLineAtHighSize;
        private short rippleGranularity;
        private int damping;
        private int fps;
        /// <summary>
        /// WaterSound and AdditionalWaterEffect are kept here but are not among the values
        /// SaveApplicationSettings writes to the file.
        /// </summary>
        private string waterSound;
        private int animationSpeed;
        private double waveSize;
        private int additionalWaterEffect;

        /// <summary>
        /// Created on the first GetInstance call and kept for the life of the process; every later
        /// call returns this same object.
        /// </summary>
        private static AppLocalCurrentContext _appLocalInstance;

        public static AppLocalCurrentContext GetInstance()
        {
            if (_appLocalInstance == null)
            {
                _appLocalInstance = new AppLocalCurrentContext();
            }
            return _appLocalInstance;
        }

        /// <summary>
        /// The constructor is public, so an object made with new is separate from the shared one,
        /// and changes to it are not seen through GetInstance. Only the three display flags start
        /// true; numeric settings start at zero and WaterSound at null.
        /// </summary>
        public AppLocalCurrentContext()
        {
            showTextsAtTheTop = true;
            showInitialImagesAtTheTop = true;
            showWhiteLineInMiddle = true;
        }

        public bool ShowTextsAtTheTop
        {
            get { return showTextsAtTheTop; }
            set { showTextsAtTheTop = value; }
        }

        public bool ShowInitialImagesAtTheTop
        {
            get { return showInitialImagesAtTheTop; }
            set { showInitialImagesAtTheTop = value; }
        }

        public bool ShowWhiteLineInMiddle
        {
            get { return showWhiteLineInMiddle; }
            set { showWhiteLineInMiddle = value; }
        }

        public short RippleGranularity
        {
            get { return rippleGranularity; }
            set { rippleGranularity = value; }
        }

        public int Damping
        {
            get { return damping; }
            set { damping = value; }
        }

        public int Fps
        {
            get { return fps; }
            set { fps = value; }
        }

        public string WaterSound
        {
            get { return waterSound; }
            set { waterSound = value; }
        }

        public int AnimationSpeed
        {
            get { return animationSpeed; }
            set { animationSpeed = value; }
        }

        public double WaveSize
        {
            get { return waveSize; }
            set { waveSize = value; }
        }

        public int AdditionalWaterEffect
        {
            get { return additionalWaterEffect; }
            set { additionalWaterEffect = value; }
        }

        public byte FlipXYNone
        {
            get { return flipXYNone; }
            set { flipXYNone = value; }
        }

        public byte FixForWhiteLineAtHighSize
        {
            get { return fixForWhiteLineAtHighSize; }
            set { fixForWhiteLineAtHighSize = value; }
        }

    }//end public class AppLocalCurrentContext
}
