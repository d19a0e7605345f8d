/*
 * Checks single scene components: camera moves, bot shots, goalpost hits and the vertex gradient.
 * Coroutines are driven by Host.Run, and handlers on the static EventManager are removed in
 * finally. Mesh and ColorAt build and read a VertexHelper so gradient colors can be checked per
 * vertex.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PiecesTests : SceneTest
{
    [Fact]
    public void CameraMovesToFrontViewAndBack()
    {
        StartScene();
        var cameras = (CameraManager)Object.FindObjectOfType(typeof(CameraManager));
        // Only the main camera moves, and the front and back cameras stay inactive.
        Assert.False(cameras.FrontCamera.gameObject.activeSelf);
        Assert.False(cameras.BackCamera.gameObject.activeSelf);
        Camera main = cameras.MainCamera;

        // Each move finishes within 1.1 s. The front view sets z -19, a 6 degree tilt and a 40
        // degree field of view; the default view sets z -120, level, and 80 degrees.
        cameras.StartCoroutine(cameras.IEMoveMainCameraToFrontPos());
        Host.Run(1.1f);
        Assert.Equal(new Vector3(0, 1.7f, -19), main.transform.position);
        Assert.Equal(new Vector3(6, 0, 0), main.transform.eulerAngles);
        Assert.Equal(40f, main.fieldOfView);

        cameras.StartCoroutine(cameras.IEMoveMainCameraToDefaultPos());
        Host.Run(1.1f);
        Assert.Equal(new Vector3(0, 1.7f, -120), main.transform.position);
        Assert.Equal(new Vector3(0, 0, 0), main.transform.eulerAngles);
        Assert.Equal(80f, main.fieldOfView);
    }

    [Fact]
    public void BotShootsOnlyOnFirstCall()
    {
        StartScene();
        var ball = (Ball)Object.FindObjectOfType(typeof(Ball));
        int shots = 0;
        System.Action count = () => shots++;
        EventManager.Shoot += count;
        try
        {
            // The first bot shot raises Shoot once and puts the ball at the target. A second shot
            // neither raises Shoot nor moves the ball.
            ball.ShootByBot(new Vector3(1, 2, 0));
            Host.Run(1.1f);
            Assert.Equal(1, shots);
            Assert.Equal(new Vector3(1, 2, 0), ball.transform.position);

            ball.ShootByBot(new Vector3(-1, 1, 0));
            Host.Run(1.1f);
            Assert.Equal(1, shots);
            Assert.Equal(new Vector3(1, 2, 0), ball.transform.position);
        }
        finally
        {
            EventManager.Shoot -= count;
        }
    }

    [Fact]
    public void PostHitByBallOrFakeBallRaisesHitPostAndClearsKeeperTouch()
    {
        StartScene();
        GameObject pole = ((Pole)Object.FindObjectOfType(typeof(Pole))).gameObject;
        // A decoy tagged FakeBall with a Ball component, the real ball and a plain object each hit
        // the pole in turn.
        var fake = new GameObject("Decoy") { tag = "FakeBall" };
        fake.AddComponent<Ball>();
        GameObject[] balls = { ((Ball)Object.FindObjectOfType(typeof(Ball))).gameObject, fake, new GameObject("Other") };
        int hits = 0;
        System.Action count = () => hits++;
        EventManager.HitPost += count;
        try
        {
            foreach (GameObject ball in balls)
            {
                // The flag is set to 1 before each hit. Ball and decoy raise HitPost once and
                // clear it to 0, and the plain object changes neither.
                Keeper.Instance.IsTouchedTheBall = 1;
                hits = 0;
                pole.SendMessage("OnCollisionEnter", new Collision(ball, new Vector3(1, 1, 0)));
                bool isBall = ball != balls[2];
                Assert.Equal(isBall ? 1 : 0, hits);
                Assert.Equal(isBall ? 0 : 1, Keeper.Instance.IsTouchedTheBall);
            }
        }
        finally
        {
            EventManager.HitPost -= count;
        }
    }

    /// <summary>
    /// Each height becomes one vertex at x 0 colored (1,1,1,1), a marker the untouched test reads
    /// back.
    /// </summary>
    private static VertexHelper Mesh(params float[] heights)
    {
        var helper = new VertexHelper();
        foreach (float y in heights)
            helper.AddVert(new UIVertex { position = new Vector3(0, y, 0), color = new Color32(1, 1, 1, 1) });
        return helper;
    }

    private static Color32 ColorAt(VertexHelper helper, int i)
    {
        var vertex = new UIVertex();
        helper.PopulateUIVertex(ref vertex, i);
        return vertex.color;
    }

    [Fact]
    public void GradientBlendsFromBottomToTopColor()
    {
        var gradient = new GameObject("Label").AddComponent<Gradient>();
        gradient.bottomColor = new Color32(0, 0, 0, 255);
        gradient.topColor = new Color32(200, 100, 50, 255);
        // With heights 5, 10 and 0, the lowest is 0 and the highest 10, so the vertex at 5 sits
        // halfway and gets (200/2, 100/2, 50/2) = (100, 50, 25). The top vertex takes topColor and
        // the bottom vertex bottomColor.
        VertexHelper helper = Mesh(5, 10, 0);

        gradient.ModifyMesh(helper);

        Assert.Equal(new Color32(100, 50, 25, 255), ColorAt(helper, 0));
        Assert.Equal(gradient.topColor, ColorAt(helper, 1));
        Assert.Equal(gradient.bottomColor, ColorAt(helper, 2));
    }

    [Fact]
    public void GradientLeavesInactiveOrEmptyMeshUntouched()
    {
        var gradient = new GameObject("Label").AddComponent<Gradient>();
        // An empty mesh must not throw. After that, the disabled component leaves the marker
        // colors from Mesh as they are.
        gradient.ModifyMesh(new VertexHelper());
        gradient.enabled = false;
        VertexHelper helper = Mesh(0, 10);

        gradient.ModifyMesh(helper);

        Assert.Equal(new Color32(1, 1, 1, 1), ColorAt(helper, 1));
    }
}
