[System.Serializable]
public class JSPath : UnityEngine.MonoBehaviour
{
    protected UnityEngine.Vector3[] Path;
    protected int Index;

    public JSPath() => Path = new UnityEngine.Vector3[0];

    public virtual void Start()
    {}

    public virtual void GetJSPath(UnityEngine.Vector3[] path)
    {
        if (((System.Array)Path).Length > 0)
            Path = new UnityEngine.Vector3[0];

        // Progress restarts at the first waypoint whenever a new route arrives.
        Index = 0;
        Path = path;
    }

    public virtual void  CallJSPath(UnityEngine.Vector3 start, UnityEngine.Vector3 end)
    {
        UnityEngine.Vector3[] points = new UnityEngine.Vector3[2];
        points[0] = start;
        points[1] = end;
        ((UnityEngine.Component)this).gameObject.SendMessage("FindJSPath", (object)points);
    }
}
