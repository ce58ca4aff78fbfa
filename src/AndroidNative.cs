using UnityEngine;

/// <summary>
/// Members with explicit numbers must keep those numbers if they are reordered.
/// </summary>
public enum AN_InAppType {
	Consumable		= 0,
	NonConsumable	= 1,
	Subscription	= 2
}

public enum AN_CameraCaptureType {
	Thumbnail		= 0,
	FullSizePhoto	= 1
}


/// <summary>
/// These match Android's Activity result codes: OK is -1, canceled is 0, first user is 1.
/// </summary>
public enum AdroidActivityResultCodes {
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
}

/// <summary>
/// Implicit values follow declaration order from 0, so inserting a member shifts every later value.
/// </summary>
public enum GK_TimeSpan {
	TODAY, // day
	WEEK, // week
	ALL_TIME, // for all-time
}

public enum GK_CollectionType {
	FRIENDS,
	GLOBAL
}

public enum GK_PhotoSize {
	GKPhotoSizeSmall, 
	GKPhotoSizeNormal
}


/// <summary>
/// RealTime is implicitly 1.
/// </summary>
public enum GK_MatchType {
	TurnBased = 0, 
	RealTime
}


public enum GK_InviteRecipientResponse {
	Accepted, 
	Declined, 
	Failed, 
	Incompatible, 
	UnableToConnect, 
	NoAnswer
}

public enum GK_MatchSendDataMode { 
	RELIABLE, 
	UNRELIABLE
}

public enum GK_PlayerConnectionState {
	Unknown = 0, 
	Connected = 1,
	Disconnected = 2
}


/// <summary>
/// None is 0 and so is the default; the rest count up in order to Fourth as 9.
/// </summary>
public enum GK_TurnBasedMatchOutcome {
	None,           // no outcome
	Quit,           // the player has resigned from the match
	Won,            // the player won the match
	Lost,           // the player has lost the match
	Tied,           // the player tied the match
	TimeExpired,    // the player ran out of time
	First,          // the player is first
	Second,         // the player is second
	Third,          // the player is third
	Fourth          // the player is fourth
} 

/// <summary>
/// Numbering starts at 1, so default value 0 names no member.
/// </summary>
public enum AN_SoomlaEventType {
	SOOMLA_EVENT_STARTED = 1,
	SOOMLA_EVENT_FINISHED = 2,
	SOOMLA_EVENT_CNACELED = 3,
	SOOMLA_EVENT_FAILED = 4
}

public enum AN_SoomlaSocialProvider {
	FACEBOOK = 1,
	TWITTER = 2,
	GOOGLE = 3,
	INSTAGRAM = 4
}

public enum AN_PlusBtnSize {
	SIZE_SMALL 		= 0,
	SIZE_MEDIUM 	= 1,
	SIZE_TALL 		= 2,
	SIZE_STANDARD 	= 3
}

public enum AN_PlusBtnAnnotation {
	ANNOTATION_NONE 	= 0,
	ANNOTATION_BUBBLE 	= 1,
	ANNOTATION_INLINE 	= 2
}




	
/// <summary>
/// JANUARY is 0, so values are zero-based months, as in java.util.Calendar.
/// </summary>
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

public enum AndroidCameraImageFormat {
	JPG,
	PNG
}

public enum AN_LicenseRequestResult {
	RESULT_LICENSED,
	RESULT_RETRY,
	RESULT_NOT_LICENSED,
	ERROR_CHECK_IN_PROGRESS,
	ERROR_INVALID_PACKAGE_NAME,
	ERROR_INVALID_PUBLIC_KEY,
	ERROR_MISSING_PERMISSION,
	ERROR_NON_MATCHING_UID,
	ERROR_NOT_MARKET_MANAGED,
	ERROR_UNKNOWN
}


/// <summary>
/// Yes is 0 and therefore the default. This is the reverse of false being 0.
/// </summary>
public enum AN_Bool {
	Yes, 
	No
}






/// <summary>
/// Numbering starts at 1, so default value 0 names no banner size.
/// </summary>
public enum GADBannerSize {
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}

public enum GADInAppResolution {
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3
}

public enum AndroidDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
