/*
 * Turns a drag on a UI element into one of four moves on Manager. While dragging, an icon follows
 * the pointer. When the drag ends, its start and end local positions are compared to pick the
 * dominant axis and sign, and the icon then snaps back to the origin.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SwipeControl : MonoBehaviour,IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public GameObject m_DraggingIcon;
    private RectTransform m_DraggingPlane;

    private Vector3 _startPosition;
    private Vector3 _endPosition;

    public bool dragOnSurfaces = true;

    public void OnBeginDrag(PointerEventData eventData)
    {
        var canvas = FindInParents<Canvas>(gameObject);
        if (canvas == null)
            return;

        if (dragOnSurfaces)
            m_DraggingPlane = transform as RectTransform;
        else
            m_DraggingPlane = canvas.transform as RectTransform;

        SetDraggedPosition(eventData);

        // Recorded after the icon is moved under the pointer, so the start is where the drag began
        // rather than the icon's rest position.
        _startPosition = m_DraggingIcon.transform.localPosition;
    }

    public void OnDrag(PointerEventData data)
    {
        if (m_DraggingIcon != null)
            SetDraggedPosition(data);
    }

    private void SetDraggedPosition(PointerEventData data)
    {
        // With dragOnSurfaces, the plane follows whatever RectTransform is under the pointer; if
        // the screen point cannot be projected onto it, the icon is not moved.
        if (dragOnSurfaces && data.pointerEnter != null && data.pointerEnter.transform as RectTransform != null)
            m_DraggingPlane = data.pointerEnter.transform as RectTransform;

        var rt = m_DraggingIcon.GetComponent<RectTransform>();
        Vector3 globalMousePos;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_DraggingPlane, data.position, data.pressEventCamera, out globalMousePos))
        {
            rt.position = globalMousePos;
            rt.rotation = m_DraggingPlane.rotation;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (m_DraggingIcon != null)
        {
        }
        
        _endPosition = m_DraggingIcon.transform.localPosition;
        CheckDragDirection();

        //옴길 위치 초기화
        m_DraggingIcon.transform.localPosition = Vector3.zero;

        _endPosition = Vector3.zero;
    }

    private void CheckDragDirection()
    {
        // Differences are start minus end, so a drag to the right gives a negative _x. Example:
        // start (0,0), end (30,-10) gives _x -30 and _y 10; 30 >= 10, so Move(3) is called. Ties
        // go to the horizontal branch, and no movement calls nothing.
        float _x = _startPosition.x - _endPosition.x;
        float _y = _startPosition.y - _endPosition.y;
        
        float _absX = Mathf.Abs(_x);
        float _absY = Mathf.Abs(_y);

        if(_absX >= _absY)
        {
            if(_x < 0f)
            {
                Manager._manager.Move(3);
            }else if(_x > 0f)
            {
                Manager._manager.Move(2);
            }
        }else if(_absX < _absY)
        {
            if(_y < 0f)
            {
                Manager._manager.Move(0);
            }
            else if(_y > 0f)
            {
                Manager._manager.Move(1);
            }
        }
    }

    /// <summary>
    /// Checks the object itself, then walks up its parents, returning the first component of type
    /// T, or null if there is none.
    /// </summary>
    static public T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        var comp = go.GetComponent<T>();

        if (comp != null)
            return comp;

        Transform t = go.transform.parent;
        while (t != null && comp == null)
        {
            comp = t.gameObject.GetComponent<T>();
            t = t.parent;
        }
        return comp;
    }

}
