/*
 * Shared enumerations for camera capture mode, dialog outcomes, calendar months and activity
 * result codes. The internal AN_Types class is empty.
 */
using UnityEngine;

internal class AN_Types  {

}

public enum AN_CameraCaptureType {
	Thumbnail,
	FullSizePhoto
}



public enum AndroidDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}

public enum AndroidMonth {
	JANUARY,
	FEBRUARY,
	MARCH,
	APRIL,
	MAY,
	JUNE,
	JULY,
	AUGUST,
	SEPTEMBER,
	OCTOBER,
	NOVEMBER,
	DECEMBER
}

public enum AdroidActivityResultCodes {
	/// <summary>
	/// These follow Android's activity result values, where OK is -1 and canceled is 0.
	/// </summary>
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
}
