using Firebase.Analytics;

/// <summary>
/// Hands the game's events to Firebase Analytics.
/// </summary>
public static class AnalyticsService {
	public static void LogEvent (string Name)
	{
		FirebaseAnalytics.LogEvent (Name);
	}
}
