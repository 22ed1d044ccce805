/*
 * Turns pointer presses on this UI object into two inspector-wired UnityEvents, keyDown on press
 * and keyUp on release, so a button can act as a hold control.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class btncontrol : MonoBehaviour , IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {
	[SerializeField]
    private UnityEvent keyDown = new UnityEvent();
	[SerializeField]
    private UnityEvent keyUp = new UnityEvent();

	void Start () {
		
	}
	void Update () {
		
	}
    public void OnPointerDown(PointerEventData eventData)
	{
		keyDown.Invoke();
	}
	/// <summary>
	/// OnPointerUp fires keyUp even if the pointer has left the object.
	/// </summary>
	public void OnPointerUp(PointerEventData eventData)
	{
		keyUp.Invoke();
	}

	public void OnPointerExit (PointerEventData eventData)
	{
	}
}
