/*
 * Keeps a waypoint route for this object; CallJSPath asks any FindJSPath handler on the same
 * GameObject for a route, and GetJSPath stores the route it receives.
 */
using UnityEngine;

[System.Serializable]
public class JSPath : MonoBehaviour
{
    protected Vector3[] Path;
    protected int Index;

    public JSPath() => Path = new Vector3[0];

    public virtual void Start()
    {}

    public virtual void GetJSPath(Vector3[] path)
    {
        if (Path.Length > 0)
            Path = new Vector3[0];

        // Progress restarts at the first waypoint whenever a new route arrives.
        Index = 0;
        Path = path;
    }

    public virtual void CallJSPath(Vector3 start, Vector3 end)
    {
        // SendMessage passes a single argument, so start and end travel together as one
        // two-element array.
        gameObject.SendMessage("FindJSPath", new Vector3[] { start, end });
    }
}
