// Jobs 10-15 of JOBS.md: the joystick, looking round, walk/run, walls and footsteps.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Exercises the joystick, touch-look, walk/run toggle, wall stop, camera pull-in and footstep
/// components frame by frame, checking the animator values and transforms they leave. Every fact
/// builds fresh objects, since the Scene base constructor resets the engine for each test. Public
/// fields are wired by tuple assignment, and pointer events or collider changes alternate with Run
/// calls of 0.02 s frames. Stick, Walker and Pivot build fixtures shared by several facts, and Box
/// places a scaled collider as a wall or floor.
/// </summary>
public class MovementTests : Scene
{
    /// <summary>
    /// Only the screen position is filled in, so the handlers under test can read nothing else from
    /// the event.
    /// </summary>
    static PointerEventData At(float x, float y) => new PointerEventData { position = new Vector2(x, y) };

    Joystick Stick()
    {
        var j = Make<Joystick>();
        (j._animator, j._joy, j._joyBacking) = (Make<Animator>(), Make<Image>(), Make<Image>());
        (j.PointRotation, j.Root, j.JoyPanel, j.JoyCentr) = (new GameObject().transform, new GameObject().transform, new GameObject(), new GameObject());
        // PointRotation starts at yaw 30, so the body yaws expected below are this 30 plus the
        // turn of the drag.
        j.PointRotation.rotation = Quaternion.Euler(0, 30, 0);
        // One frame lets the joystick start before any pointer event reaches it.
        Run(1);
        return j;
    }

    [Fact]
    public void Job10_JoystickFollowsTheTouchSetsSpeedAndTurnsTheBody()
    {
        var j = Stick();
        j.OnPointerDown(At(100, 100));
        Assert.True(j._joy.enabled && j.JoyPanel.activeSelf);
        // The backing is expected to jump to the touch-down point, which becomes the centre for
        // later drags.
        Assert.Equal(new Vector3(100, 100, 0), j._joyBacking.rectTransform.position);
        j.OnDrag(At(100, 300));
        // A drag 200 up from the centre leaves the knob only 50 up, so the knob stays within 50
        // units of the backing.
        Assert.Equal(new Vector3(100, 150, 0), j._joy.rectTransform.position);
        Assert.Equal(1, j._animator.GetFloat("speed"));
        // A drag straight up adds no turn, so the body keeps PointRotation's yaw of 30.
        Assert.Equal(30, j.Root.eulerAngles.y, 3);
        j.OnDrag(At(100, 135));
        j.OnDrag(At(150, 150));
        // A diagonal drag gives a speed of 0.7 rather than full speed.
        Assert.Equal(0.7f, j._animator.GetFloat("speed"), 4);
        // That drag is 45 degrees off the up direction, so the expected yaw is 30 + 90 - 45 = 75.
        Assert.Equal(30 + 90 - 45, j.Root.eulerAngles.y, 3);
        j.OnDrag(At(150, 75));
        Assert.Equal(1, j._animator.GetFloat("speed"));
        // Down and to the right gives 180 - (90 - 22.5 - 30) = 142.5 degrees as the expected yaw.
        Assert.Equal(180 - (90 - 22.5f - 30), j.Root.eulerAngles.y, 3);
        j.OnPointerUp(At(150, 75));
        // Releasing hides both images, but speed is not zeroed at once.
        Assert.False(j._joy.enabled || j._joyBacking.enabled);
        Run(20);
        // After 20 frames, or 0.4 s, the speed has eased from 1 to between 0.3 and 0.5.
        Assert.InRange(j._animator.GetFloat("speed"), 0.3f, 0.5f);
        Run(30);
        // Thirty more frames bring it to zero, allowing a slight undershoot down to -0.03.
        Assert.InRange(j._animator.GetFloat("speed"), -0.03f, 0);
    }

    [Fact]
    public void Job10_ASidewaysDragTurnsNothingAndWithoutPovorotTheTouchDownYawIsKept()
    {
        var j = Stick();
        j.OnPointerDown(At(100, 100));
        j.OnDrag(At(150, 100));
        // A purely sideways drag leaves the yaw at 0 rather than PointRotation's 30, while speed
        // still reaches 1.
        Assert.Equal(0, j.Root.eulerAngles.y, 3);
        Assert.Equal(1, j._animator.GetFloat("speed"));
        j.Povorot = false;
        j.PointRotation.rotation = Quaternion.Euler(0, 90, 0);
        j.OnDrag(At(100, 150));
        // With Povorot off, the later change of PointRotation to 90 is ignored and the yaw of 30
        // from touch-down stays.
        Assert.Equal(30, j.Root.eulerAngles.y, 3);
    }

    [Fact]
    public void Job11_DragTurnsTheViewWithinThePitchLimitsAndObnResetsIt()
    {
        var p = Make<PlayerController>("Player");
        Add<CharacterController>(p);
        (p._touchZone, p.PointRotation, p.slider) = (Make<TouchZone>(), new GameObject(), Make<Slider>());
        // The slider is set to 100 before the first frame, and the rotation amounts below are the
        // ones expected at this value.
        p.slider.value = 100;
        Run(1);
        p._touchZone.OnPointerDown(At(0, 0));
        p._touchZone.OnDrag(At(50, -100));
        Run(1);
        // One drag of (50, -100) gives rY 2 and rX 1 after one frame, and PointRotation's yaw
        // follows rX.
        Assert.Equal(new Vector3(2, 1, 0), new Vector3(p.rY, p.rX, 0));
        Assert.Equal(1, p.PointRotation.transform.eulerAngles.y, 3);
        Run(1);
        // A frame with no new drag leaves rY at 2, so each drag is applied once and not again on
        // later frames.
        Assert.Equal(2, p.rY);
        p._touchZone.OnDrag(At(50, -10000));
        Run(1);
        // A huge drag shows the pitch is clamped at 80 downward and at -50 upward.
        Assert.Equal(80, p.rY);
        p._touchZone.OnDrag(At(50, 10000));
        Run(1);
        Assert.Equal(-50, p.rY);
        p.transform.rotation = Quaternion.Euler(0, 45, 0);
        p.Obn();
        // Obn sets the pitch to 15 and takes the yaw from the body's yaw of 45.
        Assert.Equal(new Vector3(15, 45, 0), new Vector3(p.rY, p.rX, 0));
    }

    [Fact]
    public void Job12_RunTogglesButNotWhileTheHandFlashlightIsUp()
    {
        var s = Make<SmenaWalkNaRun>();
        s._animator = Make<Animator>();
        s.FonarikVRuk = Make<FonarikVRuke>();
        // The hand flashlight object is inactive here, and its Activno flag is what blocks running
        // below.
        s.FonarikVRuk.gameObject.SetActive(false);
        s.Smena();
        Assert.True(s._animator.GetBool("Walk -> Run"));
        s.Smena();
        Assert.False(s._animator.GetBool("Walk -> Run"));
        s.FonarikVRuk.Activno = true;
        s.Smena();
        // While Activno is true, Smena leaves the bool false instead of toggling it.
        Assert.False(s._animator.GetBool("Walk -> Run"));
    }

    static Collider Box(string name, Vector3 at, Vector3 size)
    {
        var c = Make<Collider>(name);
        (c.transform.position, c.transform.localScale) = (at, size);
        return c;
    }

    OstanovkaPeredStenoi Walker()
    {
        var o = Make<OstanovkaPeredStenoi>();
        (o._animator, o.Joy) = (Make<Animator>(), Make<Joystick>());
        // The joystick object is inactive, so only the mX and mXX values of 0.8 feed the walker.
        o.Joy.gameObject.SetActive(false);
        (o.Joy.mX, o.Joy.mXX) = (0.8f, 0.8f);
        o._animator.SetFloat("speed", 1);
        return o;
    }

    [Fact]
    public void Job13_WalkerSlowsToAStopBeforeAWallAndRampsUpWhenClear()
    {
        var o = Walker();
        // The wall is centred 0.8 ahead and is 0.2 thick, so its near face is 0.7 in front of the
        // walker.
        var wall = Box("Wall", new Vector3(0, 0, 0.8f), new Vector3(2, 2, 0.2f));
        Run(20);
        // After 20 frames speed has fallen from 1 to about 0.6, a gradual slowdown rather than a
        // stop.
        Assert.InRange(o._animator.GetFloat("speed"), 0.55f, 0.65f);
        Run(40);
        Assert.True(o.Stena);
        Assert.InRange(o._animator.GetFloat("speed"), 0, 0.1f);
        o._animator.SetFloat("speed", 0.9f);
        Run(1);
        // While Stena holds, a speed set from outside is forced back to 0 within one frame.
        Assert.Equal(0, o._animator.GetFloat("speed"));
        wall.gameObject.SetActive(false);
        Run(1);
        // The first clear frame restarts speed at 0.22.
        Assert.Equal(0.22f, o._animator.GetFloat("speed"), 3);
        Run(40);
        Assert.False(o.Razg);
        // When Razg ends, speed settles at the joystick's 0.8 rather than the starting 1.
        Assert.Equal(0.8f, o._animator.GetFloat("speed"), 1);
    }

    [Fact]
    public void Job13_AWallNamedIgnorPNeverStopsThePlayer()
    {
        var o = Walker();
        Box("IgnorP", new Vector3(0, 0, 0.8f), new Vector3(2, 2, 0.2f));
        Run(60);
        // A collider named IgnorP in the same place leaves speed at 1 for all 60 frames.
        Assert.Equal(1, o._animator.GetFloat("speed"));
    }

    CameraStena Pivot()
    {
        var c = Make<CameraStena>();
        // At a scale of 0.1 the camera's local z of -22 puts it 2.2 world units behind the pivot.
        c.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        c.transform.position = new Vector3(0, 1.65f, 0);
        (c.PointRot, c.Camera) = (c.transform, Make<Camera>("Camera", c).transform);
        c.Camera.localPosition = new Vector3(0, 0, -22);
        return c;
    }

    [Fact]
    public void Job14_CameraIsPulledInFrontOfAWallAndEasesBack()
    {
        var c = Pivot();
        var wall = Box("Wall", new Vector3(0, 1.65f, -1), new Vector3(4, 4, 0.2f));
        Run(1);
        // A wall whose near face is 0.9 behind the pivot pulls the camera in to local -6.3 in one
        // frame and raises the pivot to 1.6 + 1.3 / 6.
        Assert.Equal(-6.3f, c.Camera.localPosition.z, 3);
        Assert.Equal(1.6f + 1.3f / 6, c.PointRot.localPosition.y, 3);
        wall.gameObject.SetActive(false);
        Run(100);
        Assert.True(c.Stena);
        // After 100 frames with the wall gone, Stena is still set and the camera is between -20
        // and -15, so it returns gradually.
        Assert.InRange(c.Camera.localPosition.z, -20, -15);
        Run(400);
        Assert.False(c.Stena);
        // After 400 more frames Stena clears and the camera is back within 0.2 of its start of
        // -22.
        Assert.InRange(c.Camera.localPosition.z, -22, -21.8f);
    }

    [Fact]
    public void Job14_AWallBetween218And23AwayLeavesTheCamera()
    {
        var c = Pivot();
        // The near face here is 2.25 behind the pivot, past the camera's 2.2, so the camera stays
        // where it is.
        Box("Wall", new Vector3(0, 1.65f, -2.35f), new Vector3(4, 4, 0.2f));
        Run(5);
        Assert.False(c.Stena);
        Assert.Equal(-22, c.Camera.localPosition.z);
    }

    [Fact]
    public void Job15_OneStepSoundPerContactWithTheSurfacesClipAndVolume()
    {
        var s = Make<ZvukShagov>("Foot");
        var source = Add<AudioSource>(s);
        (s.transform.position, s.transform.rotation) = (new Vector3(0, 0.05f, 0), Quaternion.Euler(90, 0, 0));
        (s._animator, s.slider) = (Make<Animator>(), Make<Slider>());
        (s.slider.value, s.Doska, s.Kover, s.Lestnica, s.Plitka, s.Zemlja, s.Parket) = (0.5f, Clip("d"), Clip("k"), Clip("l"), Clip("p"), Clip("z"), Clip("pa"));
        // Speed 6 is the numerator of every expected volume.
        s._animator.SetFloat("speed", 6);
        var floor = Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10));
        var plays = 0;
        foreach (var (tag, clip, divisor) in new[] { ("Doska", "d", 5f), ("Kover", "k", 3f), ("Lestnica", "l", 7f), ("Plitka", "p", 6f), ("Zemlja", "z", 20f), ("Parket", "pa", 2f) })
        {
            floor.tag = tag;
            foreach (var run in new[] { false, true })
            {
                s._animator.SetBool("Walk -> Run", run);
                // Each floor is hidden for one frame and shown again so that every case starts a
                // fresh contact.
                floor.gameObject.SetActive(false);
                Run(1);
                floor.gameObject.SetActive(true);
                Run(3);
                Assert.Equal(++plays, source.playCount);
                Assert.Equal(clip, source.lastPlayed.name);
                // Volume is speed divided by the surface's divisor, halved when walking, times the
                // slider's 0.5; Doska while walking gives 6 / 5 / 2 * 0.5 = 0.3.
                Assert.Equal(6 / divisor / (run ? 1 : 2) * 0.5f, source.lastVolume, 4);
            }
        }
    }
}
