/*
 * Carries an error's number, kind, texts and creation time, and on request shows it in the
 * application's own message window as a modal dialog. HandleError maps the kind string to a title,
 * picture and button set. It may swap in developer details, chosen by the shared
 * AppPrimaryCurrentContext instance, which also picks the message system. It stores the dialog's
 * confirmation in IsOkOrCancel, which callers read after HandleError returns. ParentWindow must be
 * set beforehand for the dialog to be owned.
 */
using System;
using System.Windows;

namespace AppObjectsAndFunctions
{
    public class AppError
    {
        private int _iErrorNumber;
        private string _sErrorType;
        private string _sUserText;
        private string _sDeveloperDetails;        
        private string _sErrorDetails;
        /// <summary>
        /// Stamped with local time when the object is built, not when the dialog is shown.
        /// </summary>
        private DateTime _dtDateTime;
        /// <summary>
        /// Set by HandleError from the dialog; stays false until a dialog has been shown unless
        /// assigned directly.
        /// </summary>
        private bool _bIsOkOrCancel;
        /// <summary>
        /// Optional owner for the dialog; null leaves the dialog unowned.
        /// </summary>
        private Window parentWindow;

        /// <summary>
        /// Defaults to the error kind with all texts empty.
        /// </summary>
        public AppError()
        {
            _iErrorNumber = 0;
            _sErrorType = AppPrimaryDefs.ERROR_TYPE_ERROR;
            _sErrorDetails = "";
            _sUserText = "";
            _sDeveloperDetails = "";
            _sErrorDetails = "";
            _dtDateTime = System.DateTime.Now;
        }
        /// <param name="_iErrorNumberParam"></param>
        /// <param name="_sErrorDetailsParam"></param>
        /// <param name="_sDeveloperDetailsParam"></param>
        /// <param name="_sUserTextParam"></param>
        public AppError(
            int _iErrorNumberParam,
            string _sErrorDetailsParam,
            string _sDeveloperDetailsParam,
            string _sUserTextParam)
        {
            // Arguments come in the order details, developer details, user text.
            // AppStringOperations passes the exception message and stack trace as the developer
            // details.
            _iErrorNumber = _iErrorNumberParam;
            _sErrorType = AppPrimaryDefs.ERROR_TYPE_ERROR;
            _sUserText = _sUserTextParam;
            _sDeveloperDetails = _sDeveloperDetailsParam;
            _sErrorDetails = _sErrorDetailsParam;
            _dtDateTime = System.DateTime.Now;
        }

        public AppError(
            int _iErrorNumberParam,
            string _sErrorTypeParam,
            string _sErrorDetailsParam,
            string _sDeveloperDetailsParam,
            string _sUserTextParam)
        {
            _iErrorNumber = _iErrorNumberParam;
            // Any string is accepted, but one matching none of the four known kinds leaves the
            // title empty and the picture and button codes at 1.
            _sErrorType = _sErrorTypeParam;
            _sUserText = _sUserTextParam;
            _sDeveloperDetails = _sDeveloperDetailsParam;
            _sErrorDetails = _sErrorDetailsParam;
            _dtDateTime = System.DateTime.Now;
        }

        public void LogTheError()
        {

        }
        /// <param name="toScreen"></param>
        /// <param name="toDB"></param>
        public void HandleError(bool toScreen, bool toDB)
        {
            // Forwards false, which ends up as the window's IsShowingDetails value.
            this.HandleError(toScreen, toDB, false);
        }

        public void HandleError(bool toScreen, bool toDB, bool isShowingDetails)
        {

            // With toScreen false the method shows nothing, and IsOkOrCancel keeps its previous
            // value.
            if (toScreen)
            {
                String errorTitle = "";
                // Kinds are compared by exact, case-sensitive string equality.
                if (_sErrorType.Equals(AppPrimaryDefs.ERROR_TYPE_ERROR))
                {
                    errorTitle = AppPrimaryDefs.ERROR_TYPE_ERROR_TITLE;
                }
                else if (_sErrorType.Equals(AppPrimaryDefs.ERROR_TYPE_WARNING))
                {
                    errorTitle = AppPrimaryDefs.ERROR_TYPE_WARNING_TITLE;
                }
                else if (_sErrorType.Equals(AppPrimaryDefs.ERROR_TYPE_INFO))
                {
                    errorTitle = AppPrimaryDefs.ERROR_TYPE_INFO_TITLE;
                }
                else if (_sErrorType.Equals(AppPrimaryDefs.ERROR_TYPE_QUESTION))
                {
                    errorTitle = AppPrimaryDefs.ERROR_TYPE_QUESTION_TITLE;
                }

                // 1 is kept as the fallback when the kind matches none of the four constants.
                int messageWindowPictureType = 1;

                if (_sErrorType.Equals(AppPrimaryDefs.ERROR_TYPE_ERROR))
                {
                    messageWindowPictureType = AppPrimaryDefs.MESSAGE_WINDOW_PICTURE_TYPE_ERROR;
                }
                else if (_sErrorType.Equals(AppPrimaryDefs.ERROR_TYPE_WARNING))
                {
                    messageWindowPictureType = AppPrimaryDefs.MESSAGE_WINDOW_PICTURE_TYPE_WARNING;
                }
                else if (_sErrorType.Equals(AppPrimaryDefs.ERROR_TYPE_INFO))
                {
                    messageWindowPictureType = AppPrimaryDefs.MESSAGE_WINDOW_PICTURE_TYPE_INFO;
                }
                else if (_sErrorType.Equals(AppPrimaryDefs.ERROR_TYPE_QUESTION))
                {
                    messageWindowPictureType = AppPrimaryDefs.MESSAGE_WINDOW_PICTURE_TYPE_QUESTION;
                }
                // Only the question kind gets yes/no buttons; error, warning and info all get OK.
                int messageWindowButtonType = 1;
                if (_sErrorType.Equals(AppPrimaryDefs.ERROR_TYPE_ERROR))
                {
                    messageWindowButtonType = AppPrimaryDefs.MESSAGE_WINDOW_BUTTON_TYPE_OK;
                }
                else if (_sErrorType.Equals(AppPrimaryDefs.ERROR_TYPE_WARNING))
                {
                    messageWindowButtonType = AppPrimaryDefs.MESSAGE_WINDOW_BUTTON_TYPE_OK;
                }
                else if (_sErrorType.Equals(AppPrimaryDefs.ERROR_TYPE_INFO))
                {
                    messageWindowButtonType = AppPrimaryDefs.MESSAGE_WINDOW_BUTTON_TYPE_OK;
                }
                else if (_sErrorType.Equals(AppPrimaryDefs.ERROR_TYPE_QUESTION))
                {
                    messageWindowButtonType = AppPrimaryDefs.MESSAGE_WINDOW_BUTTON_TYPE_YES_NO;
                }

                if (AppPrimaryCurrentContext.GetInstance().ShowDeveloperDetails)
                {
                    // This overwrites the stored details, so ErrorDetails returns the developer
                    // text afterwards, and later calls keep it even if the flag is switched off.
                    _sErrorDetails = _sDeveloperDetails;
                }

                if (AppPrimaryCurrentContext.GetInstance().MessageSystemUsed == AppPrimaryDefs.MESSAGE_SYSTEM_USED_IS.INTERNAL)
                {
                    // The window gets both the shown details and the developer details, plus the
                    // picture and button codes chosen above.
                    CustomMessageWindow mess = new CustomMessageWindow(new AppCustomMessageWindow(
                        messageWindowPictureType,
                        messageWindowButtonType,
                        _sUserText,
                        _sErrorDetails,
                        _sDeveloperDetails,
                        errorTitle) { IsShowingDetails = isShowingDetails });
                    // Keeps the dialog above other windows even when no owner is set.
                    mess.Topmost = true;
                    if (parentWindow != null)
                    {
                        mess.Owner = parentWindow;
                    }
                    // Blocks until the user closes the dialog, so the result read next is final.
                    mess.ShowDialog();
                    // Lets a caller act on the answer after HandleError returns, e.g. to proceed
                    // only when a yes/no question was confirmed.
                    this._bIsOkOrCancel = mess.IsOKOrCancel;
                    return;
                }
                else if (AppPrimaryCurrentContext.GetInstance().MessageSystemUsed == AppPrimaryDefs.MESSAGE_SYSTEM_USED_IS.GARMEDOR)
                {
                    // The other message system returns without showing anything or changing
                    // IsOkOrCancel.
                    return;                    
                }
            }
        }

        public int ErrorNumber
        {
            get
            {
                return _iErrorNumber;
            }
            set
            {
                _iErrorNumber = value;
            }
        }
        public string ErrorType
        {
            get
            {
                return _sErrorType;
            }
            set
            {
                _sErrorType = value;
            }
        }
        public string UserText
        {
            get
            {
                return _sUserText;
            }
            set
            {
                _sUserText = value;
            }
        }
        public string ErrorDetails
        {
            get
            {
                return _sErrorDetails;
            }
            set
            {
                _sErrorDetails = value;
            }
        }
        public string DeveloperDetails
        {
            get
            {
                return _sDeveloperDetails;
            }
            set
            {
                _sDeveloperDetails = value;
            }
        }
        /// <summary>
        /// Callers may set this, but HandleError overwrites it whenever the internal dialog is
        /// shown.
        /// </summary>
        public bool IsOkOrCancel
        {
            get { return this._bIsOkOrCancel; }
            set { this._bIsOkOrCancel = value; }
        }
        public DateTime ErrorDateTime
        {
            get
            {
                return _dtDateTime;
            }
            set
            {
                _dtDateTime = value;
            }
        }
        /// <summary>
        /// Only read when HandleError creates the dialog, so it must be assigned before that call.
        /// </summary>
        public Window ParentWindow
        {
            get
            {
                return this.parentWindow;
            }
            set
            {
                this.parentWindow = value;
            }
        }
    }
}
