using UnityEngine;

namespace NativeDialogModes
{
   /*! \enum eModes
	*  \brief Switch single webview dialog OR Fast-App-Switch share dialog
	*/
    public enum eModes { WEBVIEW_DIALOG_MODE, FAST_APP_SWITCH_SHARE_DIALOG }
}
