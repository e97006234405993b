/*
 * Turns pointer events on a UI element into PUSH, HOLD and RELEASE notifications carrying the
 * pointer's local position. With anyUpdate off, each event invokes EventCall right away. With it
 * on, events only record a state, and an owner calling pushUpdate each frame fires them, so HOLD
 * repeats on every call while held. Drags update the position in either mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class TouchPanel : MonoBehaviour,IPointerDownHandler,IDragHandler,IPointerUpHandler,IPointerExitHandler {
	[SerializeField] bool anyUpdate=false;
	public enum Type{
		PUSH,
		HOLD,
		RELEASE,
		NOPUSH,
	}
	public class TouchEvent : UnityEvent<Type,Vector2>{ }
	private TouchEvent eventCall=new TouchEvent();
	public UnityEvent<Type,Vector2> EventCall{ get { return eventCall; } }

    RectTransform rectTransform;
    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    Vector2 nowPos=Vector2.zero;
    Type pushType = Type.NOPUSH;
    /// <summary>
    /// Fires PUSH once and steps to HOLD, fires RELEASE once and steps to NOPUSH, and does nothing
    /// while in NOPUSH.
    /// </summary>
    public void pushUpdate(){
		if (!anyUpdate) {
			return;
		}
        switch (pushType)
        {
        case Type.PUSH: onPush(); pushType=Type.HOLD; break;
        case Type.HOLD: onMove(); break;
        case Type.RELEASE: onRelease(); pushType = Type.NOPUSH; break;
        }
    }
	public void OnPointerDown(PointerEventData eventData){
        nowPos = transform.InverseTransformPoint(eventData.position);
		if (!anyUpdate) {
			onPush ();
		} else {
			pushType = Type.PUSH;
		}
	}
    public void OnDrag(PointerEventData eventData){
        nowPos = transform.InverseTransformPoint(eventData.position);
		if (!anyUpdate) {
			onMove ();
		}
	}
    /// <summary>
    /// Leaving the element counts as a release, the same as lifting the pointer.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData){
        nowPos = transform.InverseTransformPoint(eventData.position);
		if (!anyUpdate) {
			onRelease ();
		} else {
			pushType = Type.RELEASE;
		}
	}
    public void OnPointerUp(PointerEventData eventData){
        nowPos = transform.InverseTransformPoint(eventData.position);
        if (!anyUpdate) {
			onRelease ();
		} else {
			pushType = Type.RELEASE;
		}
	}
    private Vector2 event2local(Vector2 v){
        return transform.InverseTransformPoint(v);
    }

	void onPush(){
		// In immediate mode, onPush and onRelease also set pushType, so getState reports the last
		// event.
		pushType = Type.PUSH;
		if (eventCall != null) {eventCall.Invoke (Type.PUSH,nowPos);}
	}
	void onRelease(){
		pushType = Type.RELEASE;
		if (eventCall != null) {eventCall.Invoke (Type.RELEASE,nowPos);}
	}
	void onMove(){
		if (eventCall != null) {eventCall.Invoke (Type.HOLD,nowPos);}
	}
	public Type getState(){
		return pushType;
	}
}
