/// <summary>
/// Integer enums for iOS features: Game Center leaderboard span, scope and send mode, date picker
/// modes, dialog results, gallery image format, StoreKit error codes, purchase states and iAd
/// placement. Every value is set explicitly, so each member's meaning rests on its number, not its
/// position; GCBoardTimeSpan and GCCollectionType list theirs in descending order.
/// </summary>
public enum GCBoardTimeSpan : int {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0,
}

public enum GCCollectionType : int {
	GLOBAL = 1,
	FRIENDS = 0,
}

public enum GameCenterDataSendType : int {
	RELIABLE = 0,
	UNRELIABLE = 1,
}

/// <summary>
/// No member is 0, so default(IOSDateTimePickerMode) matches no named mode.
/// </summary>
public enum IOSDateTimePickerMode : int {
	Time = 1,
	Date = 2,
	DateAndTime = 3,
	CountdownTimer = 4,
}

public enum IOSDialogResult : int {
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
}

public enum IOSGalleryLoadImageFormat : int {
	PNG = 0,
	JPEG = 1,
}

public enum IOSTransactionErrorCode : int {
	SKErrorUnknown = 0,
	SKErrorClientInvalid = 1,
	SKErrorPaymentCancelled = 2,
	SKErrorPaymentInvalid = 3,
	SKErrorPaymentNotAllowed = 4,
	SKErrorStoreProductNotAvailable = 5,
}

public enum InAppPurchaseState : int {
	Purchased = 0,
	Failed = 1,
	Deferred = 2,
	Restored = 3,
}

public enum iAdGravity : int {
	TOP = 0,
	BOTTOM = 1,
}
