/*
 * Pairs an anchor id with a Transform; both are set by the constructor and can't be changed from
 * outside the class.
 */
using UnityEngine;

public class AnchoredObject
{
    public AnchoredObject(string anchorId, Transform target)
    {
        this.anchorId = anchorId;
        this.target = target;
    }

    public string anchorId { get; private set; }

    public Transform target { get; private set; }
}
