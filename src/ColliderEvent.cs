/*
 * Forwards Unity's trigger enter, exit and stay callbacks to assignable actions. Each action
 * receives the parent object of the touching collider rather than the collider's own object.
 */
using UnityEngine;
using System;



public class ColliderEvent : MonoBehaviour
{
    public Action<GameObject> OnTriggerEnterYao;
    public Action<GameObject> OnTriggerExitYao;
    public Action<GameObject> OnTriggerStayYao;
    private void OnTriggerEnter(Collider other)
    {
        if (OnTriggerEnterYao != null)
        {
            // The parent is passed so that listeners get the object that owns the collider child.
            OnTriggerEnterYao(other.gameObject.transform.parent.gameObject);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (OnTriggerExitYao != null)
        {
            OnTriggerExitYao(other.gameObject.transform.parent.gameObject);
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (OnTriggerStayYao != null)
        {
            OnTriggerStayYao(other.gameObject.transform.parent.gameObject);
        }
    }

    /// <summary>
    /// Clearing the actions drops the references to subscribers once this component is gone.
    /// </summary>
    private void OnDestroy()
    {
        OnTriggerEnterYao = null;
        OnTriggerExitYao = null;
        OnTriggerStayYao = null;
    }
}
