/*
 * Turns the event system's pointer down, up, exit and click calls on this object into C# events.
 * Each event passes this gameObject and is raised only when something has subscribed to it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIClickListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerClickHandler
{
    /// <summary>
    /// Handlers receive the listener's object, so one handler can serve several buttons.
    /// </summary>
    public delegate void UIEventProxy(GameObject go);

    public event UIEventProxy OnClickDown;

    public event UIEventProxy OnClickExit;

    public event UIEventProxy OnClickUp;

    public event UIEventProxy OnClick;

    public void OnPointerUp(PointerEventData eventData)
    {
        if (OnClickUp != null)
        {
            OnClickUp(gameObject);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (OnClickExit != null)
        {
            OnClickExit(gameObject);
        }

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (OnClickDown != null)
        {
            OnClickDown(gameObject);
        }
    }


    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnClick != null)
        {
            OnClick(gameObject);
        }
    }
}
