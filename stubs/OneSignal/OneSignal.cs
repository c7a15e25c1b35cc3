// Stand-in for the OneSignal plug-in: the types OneSignalPlatform names (no push service here).
public class OneSignal {
	public enum LOG_LEVEL { NONE, ERROR, WARN, INFO, DEBUG }

	public delegate void NotificationReceived(string message);
}
