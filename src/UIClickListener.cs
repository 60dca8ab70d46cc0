using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Turns pointer events into plain C# events carrying this GameObject, so a listener can tell which
/// object fired.
/// </summary>
public class UIClickListener : UnityEngine.MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerClickHandler
{
    public delegate void UIEventProxy(UnityEngine.GameObject gb);

    public event UIClickListener.UIEventProxy OnClickDown;

    public event UIClickListener.UIEventProxy OnClickExit;

    public event UIClickListener.UIEventProxy OnClickUp;

    public event UIClickListener.UIEventProxy OnClick;

    public void OnPointerUp(PointerEventData eventData)
    {
        if (OnClickUp != null)
        {
            OnClickUp(base.gameObject);
        }
    }

    /// <summary>
    /// Exit also fires while the pointer is not pressed, so listeners see it on any hover leaving.
    /// </summary>
    public void OnPointerExit(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (OnClickExit != null)
        {
            OnClickExit(base.gameObject);
        }

    }

    public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (OnClickDown != null)
        {
            OnClickDown(base.gameObject);
        }
    }


    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (OnClick != null)
        {
            OnClick(base.gameObject);
        }
    }
}
