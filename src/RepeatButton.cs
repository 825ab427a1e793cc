using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// A button that reports being held: onPress when the pointer goes down on it, onRelease when it
/// comes up.
/// </summary>
public class RepeatButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public UnityEvent onPress = new UnityEvent();
    public UnityEvent onRelease = new UnityEvent();

    public void OnPointerDown(PointerEventData eventData)
    {
        onPress.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        onRelease.Invoke();
    }
}
