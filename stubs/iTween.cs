// Stand-in for the iTween tweening plug-in (outside code): the calls the game makes, written from
// those calls. A tween is a component on its target that runs in frames over its time, eases
// linearly, and whose last update lands exactly on the target value.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    public static class Defaults
    {
        public static EaseType easeType = EaseType.linear;
    }

    private float _time;
    private float _elapsed;
    private object _to;
    private Func<float, object> _valueAt;
    private Action<object> _onUpdate;
    private Action<object> _onComplete;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.position;
        Vector3 to = (Vector3)args["position"];
        Launch(target, args, to, t => Vector3.Lerp(from, to, t), v => target.transform.position = (Vector3)v);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.eulerAngles;
        Vector3 to = (Vector3)args["rotation"];
        Launch(target, args, to, t => Vector3.Lerp(from, to, t), v => target.transform.eulerAngles = (Vector3)v);
    }

    /// <summary>
    /// onupdate is either a System.Action&lt;object&gt; or a method name sent to onupdatetarget.
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        float from = Convert.ToSingle(args["from"]);
        float to = Convert.ToSingle(args["to"]);
        var onUpdate = args["onupdate"] as Action<object>;
        if (onUpdate == null)
        {
            string method = (string)args["onupdate"];
            var receiver = (GameObject)args["onupdatetarget"];
            onUpdate = v => receiver.SendMessage(method, v);
        }
        Launch(target, args, to, t => from + (to - from) * t, onUpdate);
    }

    private static void Launch(GameObject target, Hashtable args, object to, Func<float, object> valueAt, Action<object> onUpdate)
    {
        var tween = target.AddComponent<iTween>();
        tween._time = Convert.ToSingle(args["time"]);
        tween._to = to;
        tween._valueAt = valueAt;
        tween._onUpdate = onUpdate;
        tween._onComplete = args["oncomplete"] as Action<object>;
    }

    private void Update()
    {
        _elapsed += Time.deltaTime;
        if (_elapsed < _time)
        {
            _onUpdate(_valueAt(_elapsed / _time));
            return;
        }
        _onUpdate(_to);
        if (_onComplete != null)
            _onComplete(null);
        Destroy(this);
    }
}
