/*
 * Destroys its game object timeOut seconds after waking, first detaching child transforms when
 * detachChildren is set, so the children are not destroyed with it.
 */
using UnityEngine;

[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
    public float timeOut;
    public bool detachChildren;

    public TimedObjectDestructor()
    {
        timeOut = 1.0f;
    }

    public void Awake()
    {
        Invoke("DestroyNow", timeOut);
    }

    public void DestroyNow()
    {
        if (detachChildren)
            transform.DetachChildren();
        DestroyObject(gameObject);
    }
}
