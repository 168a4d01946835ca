// Stand-in for iTween, the third-party tween library: MoveTo moves the object over the frames to a position or along
// a path, in the given time or at the given speed, then sends "oncomplete" to "oncompletetarget". Easing is not
// applied: the object arrives at the same place at the same time.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    private Vector3[] points;
    private float duration;
    private float elapsed;
    private string onComplete;
    private GameObject onCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("position", position, "time", time));
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        foreach (iTween running in target.GetComponents<iTween>())
            Destroy(running);
        Vector3 start = target.transform.position;
        Vector3[] points;
        if (args.Contains("path"))
        {
            Vector3[] path = (Vector3[])args["path"];
            // A missing movetopath counts as false here, unlike iTween, where it defaults to true.
            bool fromHere = args.Contains("movetopath") && (bool)args["movetopath"];
            points = new Vector3[path.Length + (fromHere ? 1 : 0)];
            if (fromHere)
                points[0] = start;
            path.CopyTo(points, fromHere ? 1 : 0);
        }
        else
            points = new Vector3[] { start, (Vector3)args["position"] };
        float length = 0f;
        for (int i = 1; i < points.Length; i++)
            length += Vector3.Distance(points[i - 1], points[i]);
        iTween tween = target.AddComponent<iTween>();
        tween.points = points;
        tween.duration = args.Contains("speed") ? length / System.Convert.ToSingle(args["speed"]) : args.Contains("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        float segment = t * (points.Length - 1);
        int i = Mathf.Min(Mathf.FloorToInt(segment), points.Length - 2);
        // Straight segments each take equal time here, unlike iTween, which follows a curve
        // through the points.
        transform.position = points.Length == 1 ? points[0] : Vector3.Lerp(points[i], points[i + 1], segment - i);
        if (t < 1f)
            return;
        Destroy(this);
        if (onComplete != null && onCompleteTarget != null)
            onCompleteTarget.SendMessage(onComplete, null, SendMessageOptions.DontRequireReceiver);
    }
}
