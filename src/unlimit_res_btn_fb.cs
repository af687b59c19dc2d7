using UnityEngine;

public class unlimit_res_btn_fb : xUIButton {

	bool	mIsFBInit = false;				// FB Init state
	bool	mIsUploading = false;			// Uploading...

	void onClick() {
	}
}
