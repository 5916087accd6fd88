/*
 * What AppError hands to the message window: the picture and button codes
 * (AppPrimaryDefs.MESSAGE_WINDOW_PICTURE_TYPE_* and MESSAGE_WINDOW_BUTTON_TYPE_*), the texts and
 * the title, and whether the details are shown.
 */
using System;

namespace AppObjectsAndFunctions
{
    public class AppCustomMessageWindow
    {
        private int pictureType;
        private int buttonType;
        private string userText;
        private string errorDetails;
        private string developerDetails;
        private string title;
        private bool isShowingDetails;

        public AppCustomMessageWindow(int pictureTypeParam, int buttonTypeParam, string userTextParam, string errorDetailsParam, string developerDetailsParam, string titleParam)
        {
            pictureType = pictureTypeParam;
            buttonType = buttonTypeParam;
            userText = userTextParam;
            errorDetails = errorDetailsParam;
            developerDetails = developerDetailsParam;
            title = titleParam;
            isShowingDetails = false;
        }

        public int PictureType
        {
            get { return pictureType; }
        }

        public int ButtonType
        {
            get { return buttonType; }
        }

        public string UserText
        {
            get { return userText; }
        }

        /// <summary>
        /// AppError has already put the developer details here when ShowDeveloperDetails is on.
        /// </summary>
        public string ErrorDetails
        {
            get { return errorDetails; }
        }

        public string DeveloperDetails
        {
            get { return developerDetails; }
        }

        public string Title
        {
            get { return title; }
        }

        public bool IsShowingDetails
        {
            get { return isShowingDetails; }
            set { isShowingDetails = value; }
        }

    }//end public class AppCustomMessageWindow
}
