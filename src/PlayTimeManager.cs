/// <summary>
/// Holds the play time records; DebugTimer keeps a PlayTime of its own.
/// </summary>
public class PlayTimeManager {
	public class PlayTime {
	}
}
