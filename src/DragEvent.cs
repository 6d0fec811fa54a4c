/*
 * Moves a UI element with the pointer during a drag and raises the begin, drag and end callbacks
 * with its own GameObject before each move. Each event projects the screen point onto the plane of
 * the element's RectTransform and places the element there plus an offset. With precision on, the
 * offset is captured at drag start, so the point that was grabbed stays under the pointer. With
 * precision off, the offset is zero and the pivot snaps to the pointer.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragEvent : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IDragHandler, IEndDragHandler
{

    public System.Action<GameObject> OnBeginDragYao;
    public System.Action<GameObject> OnDragYao;
    public System.Action<GameObject> OnEndDragYao;

    [Header("是否精准拖拽")]
    public bool m_isPrecision;
    private Vector3 m_offset;
    private RectTransform m_rt;
    private void Start()
    {
        m_rt = gameObject.GetComponent<RectTransform>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (m_isPrecision)
        {
            Vector3 globalMousePos;
            RectTransformUtility.ScreenPointToWorldPointInRectangle(m_rt, eventData.position, eventData.pressEventCamera, out globalMousePos);
            // The offset runs from the pointer's world point to the element's current position and
            // is reused for every later event in the same drag.
            m_offset = transform.position - globalMousePos;
        }
        else
        {
            m_offset = Vector3.zero;
        }

        if (OnBeginDragYao != null)
        {
            OnBeginDragYao(this.gameObject);
        }

        // Repositioning at drag start as well means that, with a zero offset, the pivot jumps to
        // the pointer at once.
        SetDraggedPosition(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (OnDragYao != null)
        {
            OnDragYao(this.gameObject);
        }

        SetDraggedPosition(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    { 
        if (OnEndDragYao != null)
            {
                OnEndDragYao(this.gameObject);
            }

        SetDraggedPosition(eventData);
    }

    private void SetDraggedPosition(PointerEventData eventData)
    {
        Vector3 globalMousePos;
        // If the projection fails or Start has not yet cached the RectTransform, the element keeps
        // its current position.
        if (m_rt != null && RectTransformUtility.ScreenPointToWorldPointInRectangle(m_rt, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            m_rt.position = globalMousePos + m_offset;
        }
    }

    private void OnDestroy()
    {
        // Clearing the delegates releases the listeners they hold once this object is destroyed.
        OnBeginDragYao = null;
        OnDragYao = null;
        OnEndDragYao = null;
}
}
