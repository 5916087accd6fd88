/*
 * Stand-in for the licence logic, which the real code keeps hidden. It ALWAYS REFUSES: every
 * licence check returns false and leaves in Error a warning that the key was not accepted. It
 * holds no key and decodes nothing: CheckLicenseExtendedR and CheckLicenseExtendedR1 return their
 * input unchanged and GetLicenseNumberForLicense returns an empty string. Only the members that
 * the program calls are here.
 */
using System;

namespace AppObjectsAndFunctions
{
    public class AppLicenseOperations
    {
        public static int ERROR_LICENSE_KEY_NOT_ACCEPTED = 3001;
        public static string ERROR_LICENSE_KEY_NOT_ACCEPTED_DETAILS = "The license key was not accepted.";
        public static string ERROR_LICENSE_KEY_NOT_ACCEPTED_TEXT = "The license key was not accepted. Please check the key and try again.";

        /// <summary>
        /// Null until a check has refused; each refusal sets a new one.
        /// </summary>
        private AppError error;

        public AppLicenseOperations()
        {
            error = null;
        }

        /// <summary>
        /// The start passes two numbers here; the stand-in has no use for them.
        /// </summary>
        public AppLicenseOperations(int firstParam, int secondParam) : this()
        {
        }

        /// <summary>
        /// Every check ends here: the key is refused and the reason is left in Error.
        /// </summary>
        private bool RefuseTheKey()
        {
            error = new AppError(
                ERROR_LICENSE_KEY_NOT_ACCEPTED,
                AppPrimaryDefs.ERROR_TYPE_WARNING,
                ERROR_LICENSE_KEY_NOT_ACCEPTED_DETAILS,
                ERROR_LICENSE_KEY_NOT_ACCEPTED_DETAILS,
                ERROR_LICENSE_KEY_NOT_ACCEPTED_TEXT);
            return false;
        }

        public bool CheckLicense(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicense2D(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseImageCreatorScratchpad(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSilhouetteImageCreator(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseImageBorderProcessing(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseDrawACardFromTheDeck(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseTextFileSearchAndWordGeneration(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseDrawTextOnAPath(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicensePutImagesOnAPath(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseOverlayingandClickThroughWindows(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseRelaxWithTheseCoolEffects(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseLakeEffect(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseTemplateProgramCreator(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSP(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSP2D(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSPImageCreatorScratchpad(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSPSilhouetteImageCreator(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSPImageBorderTrimmPadRound(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSPDrawACardFromTheDeck(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSPTextFileSearchAndWordGeneration(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSPDrawTextOnAPath(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSPPutImagesOnAPath(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSPOverlayingAndClickThroughWindows(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSPRelaxWithTheseCoolEffects(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSPLakeEffect(string license)
        {
            return RefuseTheKey();
        }

        public bool CheckLicenseSPTemplateProgramCreator(string license)
        {
            return RefuseTheKey();
        }

        /// <summary>
        /// The real code turns the stored text into a key here; the stand-in decodes nothing.
        /// </summary>
        public string CheckLicenseExtendedR(string license)
        {
            return license;
        }

        public string CheckLicenseExtendedR1(string license)
        {
            return license;
        }

        public string GetLicenseNumberForLicense(string license)
        {
            return string.Empty;
        }

        public AppError Error
        {
            get { return error; }
        }

    }//end public class AppLicenseOperations
}
