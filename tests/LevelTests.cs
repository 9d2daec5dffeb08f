/*
 * xUnit tests that build the level scene and drive Player one 0.02 s frame at a time through the
 * pointer, touches and keys in Input, then check the log, positions, components and the static
 * score and counter. Each test calls Start first: it zeroes score.points and counter.Counter,
 * which Player.Clear leaves alone, then builds the scene and runs the frame that sends every
 * Start. The timing checks count frames, because Player.Run(seconds) runs round(seconds / 0.02) of
 * them.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    GameObject ball;

    void Start(string script)
    {
        score.points = 0;
        counter.Counter = 0;
        Scenes.Level(script);
        Player.Frame();
        ball = Scenes.Find("ball");
    }

    /// <summary>
    /// Press on the ball where it is, jump held to (x, y) in a single frame, then release there on
    /// a third frame unless release is false.
    /// </summary>
    void Drag(float x, float y, bool release = true)
    {
        Scenes.Pointer(ball.transform.position, true);
        Player.Frame();
        Scenes.Pointer(new Vector3(x, y, 0), true);
        Player.Frame();
        if (!release) return;
        Scenes.Pointer(new Vector3(x, y, 0), false);
        Player.Frame();
    }

    // A rock with a Rigidbody thrown at the named object, arriving at the given speed.
    static void Throw(string at, float speed, string tag = "Untagged")
    {
        var target = Scenes.Find(at).transform.position;
        var rock = Scenes.Box("rock", target.x + 8, target.y, 2, typeof(Collider), typeof(Rigidbody));
        rock.tag = tag;
        rock.rigidbody.velocity = new Vector3(-speed, 0, 0);
        Player.Run(2);
    }

    [Fact]
    public void LevelSceneRunsFramesThroughItsScripts()
    {
        Start("shootBall");
        // Start is expected to have made a four-point band, shown the score label and moved limit
        // from x 60 to 40.
        Assert.Equal(4, ball.GetComponent<LineRenderer>().positions.Length);
        Assert.Contains("Label Points: 0", Player.log);
        Assert.Equal(40, Scenes.Find("limit").transform.position.x);
    }

    [Fact]
    public void ShotIsHeldDraggedAndLaunched()
    {
        Start("shootBall");
        Drag(45, -60, false);
        Assert.Contains("PlayOneShot rubberBand on ball", Player.log);
        Assert.Equal("(45.0, -60.0, 0.0)", ball.transform.position.ToString());
        Assert.Equal(4, ball.GetComponent<LineRenderer>().positions.Length);
        Scenes.Pointer(new Vector3(45, -60, 0), false);
        Player.Frame();
        var body = ball.rigidbody;
        Assert.Equal(2, body.mass);
        Assert.Equal(0.25f, body.angularDrag);
        Assert.Equal(RigidbodyConstraints.FreezePositionZ, body.constraints);
        Assert.Equal("bouncy", ball.collider.material.name);
        // The expected force is the pull (25, -40) from the ball's start, reversed and scaled,
        // since 3354.1 : 5366.6 is 25 : 40.
        Assert.Contains("AddForce (-3354.1, 5366.6, 0.0) on ball", Player.log);
        Assert.Equal(2, ball.GetComponent<LineRenderer>().positions.Length);
        Player.Frame();
        // The stub applies a force for one step only, so on mass 2 it adds ((-3354.1 / 2) * 0.02,
        // (5366.6 / 2) * 0.02), about (-33.5, 53.7), less 0.2 of gravity a step.
        Assert.True(body.velocity.x < -30 && body.velocity.y > 40);
    }

    [Fact]
    public void DragIsKeptWithinTheSlingLimits()
    {
        Start("shootBall");
        Drag(100, 100, false);
        // shootBall is expected to keep the ball within x -25 to 45 and y -60 to 10 for these
        // drags, while SlingshotController reaches y -100.
        Assert.Equal("(45.0, 10.0, 0.0)", ball.transform.position.ToString());
        Scenes.Pointer(new Vector3(-100, -200, 0), true);
        Player.Frame();
        Assert.Equal("(-25.0, -60.0, 0.0)", ball.transform.position.ToString());
        Start("SlingshotController");
        Drag(-100, -200, false);
        Assert.Equal("(-25.0, -100.0, 0.0)", ball.transform.position.ToString());
    }

    [Fact]
    public void PressAwayFromTheBallTakesNothing()
    {
        Start("shootBall");
        // (0, -50) is outside the ball's box, which spans x 16 to 24 and y -24 to -16, so the
        // press hits nothing.
        Scenes.Pointer(new Vector3(0, -50, 0), true);
        Player.Frame();
        Scenes.Pointer(new Vector3(10, -40, 0), true);
        Player.Frame();
        Assert.Equal("(20.0, -20.0, 0.0)", ball.transform.position.ToString());
        Assert.DoesNotContain("PlayOneShot rubberBand on ball", Player.log);
    }

    [Fact]
    public void TouchDragsAndLaunches()
    {
        foreach (var script in new[] { "shootBall", "SlingshotController" })
        {
            Start(script);
            // Only touches are set and mouseHeld stays false, so this tests the touch path; a
            // touch away from the ball must launch nothing in either script.
            Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(0, -50, 0));
            foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Ended })
            {
                Input.touches = new[] { new Touch { phase = phase } };
                Player.Frame();
            }
            Assert.False(ball.rigidbody);
        }
        Start("shootBall");
        Input.mousePosition = Camera.main.WorldToScreenPoint(ball.transform.position);
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
        {
            Input.touches = new[] { new Touch { phase = phase } };
            Player.Frame();
            // Moved after the Began frame, so Began lands on the ball, and Moved and Ended land at
            // (40, -30).
            Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(40, -30, 0));
        }
        Assert.Equal("(40.0, -30.0, 0.0)", ball.transform.position.ToString());
        Assert.True(ball.rigidbody);
    }

    [Fact]
    public void ArrowKeysLockAndMoveTheCamera()
    {
        Start("shootBall");
        var sling = ball.GetComponent<shootBall>();
        Input.keys.Add("right");
        Player.Run(1);
        Assert.True(sling.lockCamera);
        float x = Camera.main.transform.position.x;
        Assert.True(x < -240);
        Input.keys.Clear();
        Input.keys.Add("left");
        Player.Run(1);
        Assert.True(Camera.main.transform.position.x > x);
    }

    [Fact]
    public void ShotReachesPigAndTargetFollowedByTheCameraAndIsReloadedAfterTwentyFiveSeconds()
    {
        Start("shootBall");
        Drag(45, -60);
        Player.Run(8);
        Assert.Equal("hurtPig", Scenes.Find("pig").renderer.material.mainTexture.name);
        Assert.Equal(100, score.points);
        Assert.Equal(1, counter.Counter);
        Assert.True(Camera.main.transform.position.x < -230);
        // Release is in frame 4, at t 0.08 s. After 400 + 845 frames, at t 24.98 s, the ball still
        // has its Rigidbody, and 10 frames later, at t 25.18 s, it is gone, so reload comes about
        // 25 s after release.
        Player.Run(16.9f);
        Assert.True(ball.rigidbody);
        Player.Run(0.2f);
        Assert.False(ball.rigidbody);
        Assert.Equal("(20.0, -20.0, 0.0)", ball.transform.position.ToString());
        Assert.Equal(4, ball.GetComponent<LineRenderer>().positions.Length);
        var rock = Scenes.Find("dummyRock(Clone)");
        Assert.True(rock.rigidbody.velocity.y < -150);
        Assert.True(ball.GetComponent<shootBall>().resetCamera);
        Player.Run(30);
        Assert.Single(Player.objects, o => o.name == "dummyRock(Clone)");
    }

    [Fact]
    public void SettledBallIsReloadedAndLockedCameraIsFreedAfterAHundredSeconds()
    {
        Start("shootBall");
        Drag(45, -60);
        Player.Run(3);
        ball.transform.position = new Vector3(-100, 50, 0);
        ball.rigidbody.velocity = new Vector3(0.5f, 0, 0);
        Player.Run(23);
        Assert.False(ball.rigidbody);
        var sling = ball.GetComponent<shootBall>();
        Input.keys.Add("right");
        Player.Run(70);
        Input.keys.Clear();
        Assert.True(sling.lockCamera);
        float x = Camera.main.transform.position.x;
        Player.Run(5);
        Assert.False(sling.lockCamera);
        Assert.True(sling.youCanNowPlay && sling.resetCamera);
        Assert.True(Camera.main.transform.position.x > x + 10);
    }

    [Fact]
    public void SlingshotControllerReloadsFortySecondsAfterLaunch()
    {
        Start("SlingshotController");
        Drag(45, -60);
        Assert.Contains("AddForce (-3354.1, 5366.6, 0.0) on ball", Player.log);
        // Release is at 0.08 s; 1995 frames reach 39.98 s with the Rigidbody, and 5 more reach
        // 40.08 s without it.
        Player.Run(39.9f);
        Assert.True(ball.rigidbody);
        Assert.True(Camera.main.transform.position.z < 20);
        Player.Run(0.1f);
        Assert.False(ball.rigidbody);
        Assert.Equal("(20.0, -20.0, 0.0)", ball.transform.position.ToString());
        Assert.Single(Player.objects, o => o.name == "dummyRock(Clone)");
    }

    [Fact]
    public void PigIsHurtOnceOnlyByFastImpacts()
    {
        Start("shootBall");
        Throw("pig", 20);
        // At speed 20 the pig keeps no texture; two throws at speed 40 add 100 points only once.
        Assert.Null(Scenes.Find("pig").renderer.material.mainTexture);
        Throw("pig", 40);
        Throw("pig", 40);
        Assert.Equal("hurtPig", Scenes.Find("pig").renderer.material.mainTexture.name);
        Assert.Equal(100, score.points);
    }

    [Fact]
    public void TargetFallsOnceToABallOrAFastImpact()
    {
        Start("shootBall");
        Throw("target", 20);
        Assert.Equal(0, counter.Counter);
        Throw("target", 40);
        Assert.Equal(1, counter.Counter);
        Assert.DoesNotContain(Player.objects, o => o.name == "target");
        Assert.Contains("PlayClipAtPoint crash at (-140.0, 93.0, 0.0)", Player.log);
        Assert.Contains("Instantiate whitePuff at (-140.0, 93.0, 3.0)", Player.log);
        Player.Run(2.9f);
        Assert.Contains(Player.objects, o => o.name == "whitePuff(Clone)");
        // The clone must outlast the 145 frames after the throw run and be gone 10 frames later.
        Player.Run(0.2f);
        Assert.DoesNotContain(Player.objects, o => o.name == "whitePuff(Clone)");
        Start("shootBall");
        // A new scene resets the counter, so this count of 1 comes from a slow rock tagged ball.
        Throw("target", 5, "ball");
        Assert.Equal(1, counter.Counter);
    }

    [Fact]
    public void ScoreLabelShowsThePoints()
    {
        Start("shootBall");
        score.points = 300;
        Player.Frame();
        Assert.Equal("Label Points: 300", Player.log.Last(l => l.StartsWith("Label")));
    }

    [Fact]
    public void WallIsNineByNineCubes()
    {
        Start("shootBall");
        var cubes = Player.objects.Where(o => o.name == "Cube").Select(o => o.transform.position).ToList();
        // 81 distinct x, y pairs, all within 2 to 18, make a nine by nine grid.
        Assert.Equal(81, cubes.Select(p => (p.x, p.y)).Distinct().Count());
        Assert.All(cubes, p => Assert.True(p.x >= 2 && p.x <= 18 && p.y >= 2 && p.y <= 18));
    }

    [Fact]
    public void VoicePlaysOnceTwentyFiveSecondsIn()
    {
        Start("shootBall");
        Player.Run(24.9f);
        // Start plus 1245 frames ends at 24.92 s, before the voice; the next 1500 frames must log
        // it exactly once.
        Assert.DoesNotContain(Player.log, l => l.StartsWith("PlayClipAtPoint silly"));
        Player.Run(30);
        Assert.Single(Player.log, l => l.StartsWith("PlayClipAtPoint silly"));
    }

    [Fact]
    public void AnimationWrapsRoundItsFrames()
    {
        Start("shootBall");
        Player.Run(0.4f);
        var flag = Scenes.Find("flag").renderer.material;
        // One Start frame and 20 more give t = 0.42, so (int)4.2 = 4 and 4 % 3 = 1, which is
        // flag1.
        Assert.Equal("flag" + (int)(Time.time * 10) % 3, flag.mainTexture.name);
        Assert.Equal("flag1", flag.mainTexture.name);
    }
}
