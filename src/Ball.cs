/*
 * Ball component that sets its shot direction and easing when it wakes, and lets a bot fire it
 * only once.
 */
using UnityEngine;

public class Ball : BallRoot

{
    public AnimationCurve Curve;

    public Interpolate.EaseType EaseType { get; private set; }

    public Direction ShootDirection { get; private set; }

    private bool _shootFlag = true;

    protected override void Awake()
    {
        base.Awake();

        ShootDirection = Direction.Both;
        EaseType = Interpolate.EaseType.EaseInOutCubic;
    }

    protected override void Update()
    {
        base.Update();
    }

    public void ShootByBot(Vector3 hitPoint)
    {
        if (!_shootFlag)
            return;

        // The flag is cleared before shooting and nothing in this class sets it back, so every
        // later bot call returns without shooting.
        _shootFlag = false;

        Shoot(hitPoint);
    }
}
