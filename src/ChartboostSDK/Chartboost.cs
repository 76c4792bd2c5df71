namespace ChartboostSDK
{
	/// <summary>
	/// Status bar behavior while Chartboost UI is on screen.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect,
	}

	/// <summary>
	/// Describes the type of level for which a track level info event happened
	/// </summary>
	public enum CBLevelType
	{
		/// <summary>
		/// These values are explicit and start at 1, not 0. Keep the numbers when reordering or
		/// adding members.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5,		
	}

	/// <summary>
	/// Describes the reason why a click failed
	/// </summary>
	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal,
	}                
}
