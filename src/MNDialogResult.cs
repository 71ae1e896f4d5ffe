/// <summary>
/// Which button or action closed a native dialog.
/// </summary>
public enum MNDialogResult
{
    /// <summary>
	/// button YES tapped. </summary>
	YES,

	/// <summary>
	/// button NO tapped.(never use Rate and Remind application)
	/// </summary>
	NO,

	/// <summary>
	/// button RATE tapped. </summary>
	RATED,

	/// <summary>
	/// button REMIND me later tapped. </summary>
	REMIND,

	/// <summary>
	/// button No thanks tapped. </summary>
	DECLINED,

	/// <summary>
	/// dialog is closed (clicking outside or back button)
	/// </summary>
	CLOSED
}
