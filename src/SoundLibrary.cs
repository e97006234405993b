/*
 * Defines two enums inside an otherwise empty MonoBehaviour, naming background music tracks and
 * sound effects.
 */
using UnityEngine;

public class SoundLibrary : MonoBehaviour
{
	/// <summary>
	/// Entries number from zero in declaration order, so inserting or reordering one changes
	/// existing values.
	/// </summary>
	public enum BGM
	{
		electronic_sky,
		ocean,
		home,
		forest,
		ippatsu,
		sea_awake,
		waltz,
		stage_clear,
		ending,
	}
	
	public enum SE
	{
		water_drop,
		spin,
		cursor,
		ok,
		cansel,
		pausing,
		ride_table,
		miss,
		jump_1,
		jump_2,
		black_portal,
		ending_portal,
		jingle_piece_get,
	}
}
