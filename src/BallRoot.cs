using UnityEngine;

/// <summary>
/// Base of Ball: shooting and post hits.
/// </summary>
public class BallRoot : MonoBehaviour
{
    protected virtual void Awake()
    {
    }

    protected virtual void Update()
    {
    }

    /// <summary>
    /// Raises Shoot and moves the ball to hitPoint over one second.
    /// </summary>
    public void Shoot(Vector3 hitPoint)
    {
        EventManager.Shoot.Invoke();
        iTween.MoveTo(gameObject, iTween.Hash("position", hitPoint, "time", 1f));
    }

    public void HitPost(Area area, Vector3 point)
    {
        EventManager.HitPost.Invoke();
    }
}
