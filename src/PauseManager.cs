/// <summary>
/// A plain lazily created singleton that tells its listeners true on pause and false on resume.
/// </summary>
public class PauseManager{
	System.Action<bool> listeners = null;

	static PauseManager singleTon=null;

	public static PauseManager Instance{
		get{ 
			if (singleTon == null) {
				singleTon = new PauseManager ();
			}
			return singleTon;
		}
	}

	public void addSingle(System.Action<bool> listener){
		listeners += listener;
	}

	public void setPause(bool isPause){
		if (listeners != null) {
			listeners (isPause);
		}
	}
}
