/*
 * Each frame copies into worldPost the world position of target, which Awake sets to this object's
 * transform.
 */
using UnityEngine;

public class GetWorldPost : MonoBehaviour {

    public Transform target;
    public Vector3 worldPost;

    void Awake()
    {
        target = transform;
    }
        
	void Update ()
    {
        if (target)
        {
            worldPost = target.position;
        }
    }
}
