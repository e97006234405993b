/*
 * Lazily creates one shared holder for the current world and game mode; as a plain class, it needs
 * no scene object.
 */
using UnityEngine;

public class InterfaceManager{
	public enum GameMode{
		Story,
		SpeedRun,
		Coin,
		FullRun,
	};

	public WorldObject.World nowWorld {get;set;}
	public GameMode gameMode{get;set;}

	static InterfaceManager singleTon=null;

	public static InterfaceManager Instance{
		get{ 
			if (singleTon == null) {
				singleTon = new InterfaceManager ();
			}
			return singleTon;
		}
	}
}
