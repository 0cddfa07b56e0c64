using UnityEngine;

/// <summary>
/// Values follow declaration order, so GLOBAL is 0 and the default.
/// </summary>
public enum GPCollectionType {
	GLOBAL,
	FRIENDS
}

public  enum GPLogLevel {
	VERBOSE,
	INFO,
	WARNING,
	ERROR
}

/// <summary>
/// TYPE_STANDARD is 0, so an unset field reads as standard.
/// </summary>
public enum GPAchievementType {
	TYPE_STANDARD,
	TYPE_INCREMENTAL
}

/// <summary>
/// STATE_UNLOCKED is 0, so an unset field of this type reads as unlocked.
/// </summary>
public enum GPAchievementState {
	STATE_UNLOCKED 	= 0,
	STATE_REVEALED 	= 1,
	STATE_HIDDEN	= 2
}

/// <summary>
/// STATE_UNCONFIGURED is 0, so a field that was never assigned reads as unconfigured.
/// </summary>
public enum GPConnectionState {
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}

/// <summary>
/// The first three values match Android's activity result codes, and the games codes run from 10001
/// to 10008.
/// </summary>
public enum GP_GamesActivityResultCodes {
	RESULT_OK					= -1,  	// RESULT_OK
	RESULT_CANCELED				= 0,  	// RESULT_CANCELED
	RESULT_FIRST_USER			= 1,  	// RESULT_FIRST_USER
	RESULT_RECONNECT_REQUIRED  	= 10001,	//RESULT_RECONNECT_REQUIRED
	RESULT_SIGN_IN_FAILED		= 10002,	//RESULT_SIGN_IN_FAILED
	RESULT_LICENSE_FAILED		= 10003,	//RESULT_LICENSE_FAILED
	RESULT_APP_MISCONFIGURED		= 10004,	//RESULT_APP_MISCONFIGURED
	RESULT_LEFT_ROOM				= 10005,	//RESULT_LEFT_ROOM
	RESULT_NETWORK_FAILURE		= 10006,	//RESULT_NETWORK_FAILURE
	RESULT_SEND_REQUEST_FAILED	= 10007,	//RESULT_SEND_REQUEST_FAILED
	RESULT_INVALID_ROOM			= 10008
}

/// <summary>
/// Values are declared in reverse order (TODAY 0, WEEK 1, ALL_TIME 2), so convert by value, not by
/// position.
/// </summary>
public enum GPBoardTimeSpan {
	ALL_TIME		= 2,
	WEEK			= 1,
	TODAY			= 0
}

/// <summary>
/// The values are not contiguous: they jump from 7 to 14 and from 15 to 2000, so none of them
/// should be used as an array index.
/// </summary>
public enum GP_AppStateStatusCodes {
	/**
     * Successful operation.
     */
	STATUS_OK = 0,

	
	STATUS_INTERNAL_ERROR = 1,

	/**
     * You are not connected to the Google Play Services Service. You will
     * need to call {@link GoogleApiClient#connect()} and wait for
     * {@link GoogleApiClient.ConnectionCallbacks#onConnected} to be called.
     */
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,

	/**
     * A possibly transient error was encountered while trying to contact the
     * Google Play Services service.  Operations running in this state may succeed
     * if you wait and retry them, although the operation may be slow to become
     * available again.
     * <p>
     * This result can be returned when you request the current value of an App
     * State key while in this state.  The value present in the result represents a
     * stale local cache.
     *
     * @see AppStateBuffer#getStatusCode()
     */
	STATUS_NETWORK_ERROR_STALE_DATA = 3,

	/**
     * A possibly transient error was encountered while trying to contact the
     * Google Play Services service, and no data was available for the request
     * operation.  Operations running in this state may succeed if you wait and
     * retry them, although the operation may be slow to become available again.
     *
     * @see AppStateBuffer#getStatusCode()
     */
	STATUS_NETWORK_ERROR_NO_DATA = 4,

	/**
     * A possibly transient error was encountered while trying to contact the
     * Google Play Services service, and no data was available for the request
     * operation.  Operations running in this state may succeed if you wait and
     * retry them, although the operation may be slow to become available again.
     *
     * @see AppStateBuffer#getStatusCode()
     */
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,

	/**
     * An error occurred that we think was an internal bug, and we are unsure if
     * this operation would succeed if repeated.
     *
     * @see AppStateBuffer#getStatusCode();
     */
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,

	/**
     * Something was wrong with the client's usage of the App State API.  This
     * may be caused by specifying any of the following as part of making an API
     * call:
     * <p>
     * <ul>
     * <li>An invalid Application ID that does not match your application.</li>
     *
     * <li>A null or otherwise malformed set of scopes to authorize a request.</li>
     *
     * <li>An AppState key that is out of bounds, although this condition is
     * currently handled by an IllegalArgumentException being thrown.</li>
     *
     * <li>Updates for an AppState that conflicts with or is shadowed by a
     * pending update.</li>
     * </ul>
     *
     * @see AppStateBuffer#getStatusCode();
     * @see PendingResult#await();
     * @see PendingResult#cancel();
     */
	STATUS_DEVELOPER_ERROR = 7,




	/**
	 * This result indicates that the operation failed because it was interrupted.
	 * The operation is not guaranteed to have failed or succeeded, and it may not
	 * be safe to retry it.
	 */
	STATUS_INTERRUPTED = 14,
	
	/**
	 * The operation timed out.  It is unknown whether this operation will succeed.
	 */
	STATUS_TIMEOUT = 15,
	
	
	/**
	 * Your write failed because you had an out-of-date idea of the server state -
	 * you should retry this operation, although it's possible that your write will
	 * not succeed if the problem was caused by trying to write data which was out of
	 * your limit - for example, a state key.
	 */
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	
	/**
	 * Your attempt to write has left an App State state key totalling too much data.
	 */
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	
	/**
	 * An update was made to a state key which was never created.
	 */
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	
	/**
	 * An attempt to add a new state key failed because it already exists.
	 */
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}


/// <summary>
/// Values start at 1, so 0 is not a request type.
/// </summary>
public enum GPGameRequestType {
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}
