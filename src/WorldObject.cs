/// <summary>
/// Holds the world enum: LanguageManager.WorldName's members in the same order, numbered 0 to
/// count-1.
/// </summary>
public class WorldObject{
	public enum World{
		Center,
		Red,
		Yellow,
		Green,
		Sky,
		Blue,
		Purple,
		Black,
		RoadToEnd,
		SpeedRunRoom,
		DebugArea,
	};
}
