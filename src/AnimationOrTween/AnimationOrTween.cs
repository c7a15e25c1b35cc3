/*
 * Signed integer enums for play direction and enable or disable conditions: -1 means reverse, 0
 * means toggle or no action, 1 means forward.
 */
namespace AnimationOrTween {
	public enum Direction : int {
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum DisableCondition : int {
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum EnableCondition : int {
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
