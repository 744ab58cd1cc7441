// Jobs 16-19 of JOBS.md: the flashlight switch, the hand flashlight, battery drain and candles.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the flashlight scripts frame by frame and checks what they leave in lights, transforms,
/// the animator and touch aiming. Battery and Hand build the two rigs the tests share. Battery is a
/// Batarejki with three mode objects that each carry a Light. Hand is a player holding a
/// FonarikVRuke, wired to its switch button, an UpravlenieFonarikom aimer and the two wall scripts.
/// Tests press buttons with Act, feed touches, step frames with Run, then read back flags,
/// intensities, parents and positions; most expected numbers trace back to frame counts or pixel
/// deltas.
/// </summary>
public class FlashlightTests : Scene
{
    /// <summary>
    /// Three mode objects each get a Light, and Fon1 to Fon3 point at their GameObjects, so a test
    /// switches a mode off through FonN and reads its flicker through FonLow, FonMedium or FonHigh.
    /// </summary>
    Batarejki Battery()
    {
        var b = Make<Batarejki>("Player");
        b.SpeedRazrjadki = 0.05f;
        b.TextZarjad = Make<Text>();
        b.FonLow = Make<MarganieFonarika>("Low");
        b.FonMedium = Make<MarganieFonarika>("Medium");
        b.FonHigh = Make<MarganieFonarika>("High");
        foreach (var f in new[] { b.FonLow, b.FonMedium, b.FonHigh }) Add<Light>(f);
        (b.Fon1, b.Fon2, b.Fon3) = (b.FonLow.gameObject, b.FonMedium.gameObject, b.FonHigh.gameObject);
        return b;
    }

    [Fact]
    public void Job18_BatteryDrainsAndTheActiveModeFlickersWithIt()
    {
        var b = Battery();
        // With Low switched off, Medium is the first active mode and alone flickers: its Ia and
        // Ix, expected 0.4 apart, bound the Light intensity, while Low's Ia stays 0.
        b.Fon1.SetActive(false);
        // Ten frames of 0.1 s; the asserted energy of 2.49 must also appear in the label text with
        // two decimals.
        Run(10, 0.1f);
        Assert.Equal(2.49f, b.Energy, 4);
        Assert.Equal("Заряд батареи: 2.49", b.TextZarjad.text);
        Assert.Equal(2.491f, b.FonMedium.Ia, 4);
        Assert.Equal(2.891f, b.FonMedium.Ix, 4);
        var light = b.FonMedium.GetComponent<Light>().intensity;
        Assert.InRange(light, 2.491f, 2.891f);
        Assert.Equal(0, b.FonLow.Ia);
    }

    [Fact]
    public void Job18_OnlyTheFirstActiveModeDrainsAndDrainingStopsAtTheFloor()
    {
        var b = Battery();
        // All modes stay on here, so Low is the first active one and Medium's Ia must stay 0;
        // energy 0.0035 falls by 0.003 to 0.0005 and no further.
        b.Energy = 0.0035f;
        Run(10, 0.1f);
        Assert.Equal(0.0005f, b.Energy, 4);
        Assert.Equal(0, b.FonMedium.Ia);
        // With every mode off nothing drains, so after five more frames energy is exactly the 1
        // set below.
        b.Fon1.SetActive(false);
        b.Fon2.SetActive(false);
        b.Fon3.SetActive(false);
        b.Energy = 1;
        Run(5, 0.1f);
        Assert.Equal(1, b.Energy);
    }

    /// <summary>The player with the hand flashlight rig, its switch button and the wall scripts.</summary>
    FonarikVRuke Hand()
    {
        var f = Make<FonarikVRuke>("Player");
        Add<Animator>(f);
        var aim = Add<UpravlenieFonarikom>(f);
        // The aimer starts disabled; raising the flashlight is expected to switch it on.
        aim.enabled = false;
        // Target is shared by FonarikVRuke, the aimer and both wall scripts, and starts at local
        // (0.515, 1.422, 0.6), the values the aim tests expect a and b to return to.
        f.Target = aim.Target = new GameObject("Target").transform;
        f.Target.parent = f.transform;
        f.Target.localPosition = new Vector3(0.515f, 1.422f, 0.6f);
        (f.ParentFonariku, f.ParentTelo, f.Fonarik) = (new GameObject("Hand"), new GameObject("Body"), new GameObject("Flashlight"));
        // The flashlight starts under the body with rotation Euler(10, 20, 30), which lowering it
        // must restore.
        f.Fonarik.transform.parent = f.ParentTelo.transform;
        f.Fonarik.transform.localRotation = Quaternion.Euler(10, 20, 30);
        var button = f.ButtonVklFonarika = Make<VklVyklFonarik>("Button");
        Add<Button>(button);
        (button.FonarikVRuk, button.Bat) = (f, Make<Batarejki>());
        // The button's own Batarejki is inactive, yet Job16 still reads its Energy while the light
        // fades up.
        button.Bat.gameObject.SetActive(false);
        f.Fon = button.Fonarik = new GameObject("Light");
        // The light root starts off and holds the three Light children the button toggles.
        f.Fon.SetActive(false);
        (button.Fonarik1, button.Fonarik2, button.Fonarik3) = (Make<Light>("1", f.Fon.transform).gameObject, Make<Light>("2", f.Fon.transform).gameObject, Make<Light>("3", f.Fon.transform).gameObject);
        (f.FRS, f.FRSR) = (Add<FonarikRukaStena>(f), Add<FonarikRukaStenaRight>(f));
        (f.FRS.enabled, f.FRS.Target, f.FRS.Children, f.FRS.UprFon) = (false, f.Target, f.ParentFonariku.transform, aim);
        (f.FRSR.enabled, f.FRSR.Target, f.FRSR.GO, f.FRSR.UprFon) = (false, f.Target, f.ParentFonariku.transform, aim);
        // One frame is stepped so every test starts from a rig that has already run once, with
        // both wall scripts disabled until a test enables them.
        Run(1);
        return f;
    }

    [Fact]
    public void Job16_APressHeldPastTheTimeTogglesTheLightWhichFadesUp()
    {
        var button = Hand().ButtonVklFonarika;
        // After 20 frames the light is still off and by 26 it is on, so the press must be held for
        // a time that ends between those frames.
        button.Act();
        Run(20);
        Assert.False(button.Fonarik.activeSelf);
        Run(6);
        Assert.True(button.Fonarik.activeSelf);
        // Light 1 starts at intensity 0 while the battery value climbs; the button stays disabled
        // until that value reaches about 2.5, some 260 frames later.
        Assert.Equal(0, button.Fonarik1.GetComponent<Light>().intensity);
        Assert.InRange(button.Bat.Energy, 0.005f, 0.03f);
        Assert.False(button.GetComponent<Button>().enabled);
        Run(260);
        Assert.InRange(button.Bat.Energy, 2.5f, 2.52f);
        Assert.True(button.GetComponent<Button>().enabled);
        // A second press turns the light off again and leaves the hand flashlight down.
        button.Act();
        Run(30);
        Assert.False(button.Fonarik.activeSelf);
        Assert.False(button.FonarikVRuk.Activno);
    }

    [Fact]
    public void Job16_VklDoesNothingWhileTheHandFlashlightIsUp()
    {
        var button = Hand().ButtonVklFonarika;
        // Vkl does nothing while Activno is set, so the light root stays inactive.
        button.FonarikVRuk.Activno = true;
        button.Vkl();
        Assert.False(button.Fonarik.activeSelf);
    }

    /// <summary>
    /// Sends a single touch, by default in the Moved phase, through the scene's touch helper.
    /// </summary>
    static void Touch(float x, float y, TouchPhase phase = TouchPhase.Moved) => Scene.Touch(phase, x, y);

    [Fact]
    public void Job17_ADoublePressRaisesTheFlashlightIntoTheHandAndAimsItThenLowersIt()
    {
        var f = Hand();
        var animator = f.GetComponent<Animator>();
        var aim = f.GetComponent<UpravlenieFonarikom>();
        // This is set beforehand so the test can see raising the flashlight clear it.
        animator.SetBool("Walk -> Run", true);
        f.ButtonVklFonarika.Act();
        Run(5);
        // Two presses five frames apart count as a double press: Activno and layer 2 at weight 1
        // appear after one frame, the rest after 80 more.
        f.ButtonVklFonarika.Act();
        Run(1);
        Assert.True(f.Activno);
        Assert.Equal(1, animator.GetLayerWeight(2));
        Run(80);
        Assert.True(f.Act && f.Fon.activeSelf && aim.enabled && f.FRS.enabled && f.FRSR.enabled);
        Assert.False(animator.GetBool("Walk -> Run"));
        // Raised, the flashlight hangs from the hand at local (-0.195, 0.08, 0.031), and the
        // right-hand IK goal follows Target in position and rotation.
        Assert.Same(f.ParentFonariku.transform, f.Fonarik.transform.parent);
        Assert.Equal(new Vector3(-0.195f, 0.08f, 0.031f), f.Fonarik.transform.localPosition);
        Assert.Equal(1, animator.GetLayerWeight(1));
        Assert.True(animator.GetIKPositionWeight(AvatarIKGoal.RightHand) >= 1 && animator.GetIKRotationWeight(AvatarIKGoal.RightHand) >= 1);
        Assert.Equal(f.Target.position, animator.GetIKPosition(AvatarIKGoal.RightHand));
        Assert.True(f.Target.rotation == animator.GetIKRotation(AvatarIKGoal.RightHand));

        // The offsets fit 0.01 units per pixel with each move counted one touch later, which is
        // why the last touch repeats: -50 px in x, then -50 px in y, take (0.515, 1.422) to
        // (0.015, 0.922).
        Touch(1500, 800, TouchPhase.Began);
        Touch(1450, 800);
        Touch(1450, 750);
        Touch(1450, 750);
        Assert.Equal(new Vector3(0.015f, 0.922f, 0.6f), f.Target.localPosition);
        // Moves of -450 px in x and +329 px in y would overshoot by metres, so the asserted (-0.3,
        // 2) shows the limits on x and y.
        Touch(1000, 1079);
        Touch(1000, 1079);
        Assert.Equal(new Vector3(-0.3f, 2, 0.6f), f.Target.localPosition);

        // Two immediate presses lower it. After 40 frames the aimer is off, a and b are back at
        // their start, Target sits at z 2, and the flashlight is back under the body. Layer 2 only
        // drops to 0 after 60 more frames.
        f.ButtonVklFonarika.Act();
        f.ButtonVklFonarika.Act();
        Run(40);
        Assert.False(f.Activno || aim.enabled || f.FRS.enabled);
        Assert.Equal((0.515f, 1.422f), (aim.a, aim.b));
        Assert.Equal(new Vector3(0.515f, 1.422f, 2), f.Target.localPosition);
        Assert.Same(f.ParentTelo.transform, f.Fonarik.transform.parent);
        Assert.True(f.Fonarik.transform.localRotation == Quaternion.Euler(10, 20, 30));
        Assert.Equal(1, animator.GetLayerWeight(2));
        Run(60);
        Assert.False(f.Act);
        Assert.Equal(0, animator.GetLayerWeight(2));
    }

    [Fact]
    public void Job17_ATouchBeginningOutsideTheUpperRightQuarterDoesNotAim()
    {
        // This is a lone aimer without the rig. Its touch begins at x 100, outside the upper right
        // quarter, so the later moves change nothing.
        var aim = Make<UpravlenieFonarikom>();
        aim.Target = new GameObject().transform;
        Touch(100, 800, TouchPhase.Began);
        Touch(1500, 800);
        Touch(1400, 700);
        Touch(1300, 600);
        Assert.Equal((0.515f, 1.422f), (aim.a, aim.b));
        Assert.Equal(Vector3.zero, aim.Target.localPosition);
    }

    [Fact]
    public void Job17_TheAimingThumbKeepsAimingAfterTheJoystickThumbLifts()
    {
        var aim = Make<UpravlenieFonarikom>();
        aim.Target = new GameObject().transform;
        // The joystick thumb is held still while the aiming thumb moves: Began at 1500, then two
        // 10 px moves, give one counted move, 0.515 - 0.1 = 0.415.
        var stick = new Touch(TouchPhase.Stationary, 100, 100);
        Touch(100, 100, TouchPhase.Began);
        Touches(stick, new Touch(TouchPhase.Began, 1500, 800));
        Touches(stick, new Touch(TouchPhase.Moved, 1490, 800));
        Touches(stick, new Touch(TouchPhase.Moved, 1480, 800));
        Assert.Equal(0.415f, aim.a, 3);
        // The stick lifts in the same frame and aiming goes on: three more counted 10 px moves
        // bring a to 0.415 - 0.3 = 0.115, matched by Target x.
        Touches(new Touch(TouchPhase.Ended, 100, 100), new Touch(TouchPhase.Moved, 1470, 800));
        Touch(1460, 800);
        Touch(1450, 800);
        Assert.Equal(0.115f, aim.a, 3);
        Assert.Equal(0.115f, aim.Target.localPosition.x, 3);
    }

    [Fact]
    public void Job17_WallsNearTheHandPullTheTargetInAndCapTheReach()
    {
        var f = Hand();
        var aim = f.GetComponent<UpravlenieFonarikom>();
        // Only the left wall script runs; since a collider's size is its world scale, the wall box
        // spans x and y from -2 to 2 and z from 0.4 to 0.6.
        f.FRS.enabled = true;
        var wall = Make<Collider>("Wall");
        (wall.transform.position, wall.transform.localScale) = (new Vector3(0, 0, 0.5f), new Vector3(4, 4, 0.2f));
        f.Target.localPosition = new Vector3(0.1f, 0, 0.6f);
        Run(1);
        // One frame sets OgrAMin to 0.2 and pulls Target z to 0.56; over 60 frames x rises to 0.3
        // and z settles between 0.2 and 0.25, with Dlinna equal to z.
        Assert.Equal(0.2f, aim.OgrAMin);
        Assert.Equal(0.56f, f.Target.localPosition.z, 3);
        Run(60);
        Assert.Equal(0.3f, f.Target.localPosition.x, 2);
        Assert.InRange(f.Target.localPosition.z, 0.2f, 0.25f);
        Assert.Equal(f.Target.localPosition.z, aim.Dlinna);
        // With the wall gone, Stena clears, and z, Dlinna and OgrAMin return to 0.6, 0.6 and -0.3.
        wall.gameObject.SetActive(false);
        Run(60);
        Assert.False(f.FRS.Stena);
        Assert.Equal((0.6f, 0.6f, -0.3f), (f.Target.localPosition.z, aim.Dlinna, aim.OgrAMin));

        f.FRSR.enabled = true;
        f.FRSR.GO.position = new Vector3(0, 1.422f, 0.6f);
        f.Target.localPosition = new Vector3(1.2f, 1.422f, 0.6f);
        (wall.transform.position, wall.transform.localScale) = (new Vector3(0.95f, 0, 0.6f), new Vector3(0.2f, 4, 4));
        wall.gameObject.SetActive(true);
        Run(1);
        Assert.Equal(0.85f, aim.OgrAMax, 3);
        Assert.Equal(0.85f, f.Target.localPosition.x, 3);
        (aim.enabled, aim.a) = (true, 0.2f);
        Touch(1500, 800, TouchPhase.Began);
        Touch(1530, 800);
        Touch(1530, 800);
        Assert.Equal(0.5f, f.Target.localPosition.x, 3);
        wall.gameObject.SetActive(false);
        Run(1);
        // Without the wall the cap goes back to 1.4.
        Assert.Equal(1.4f, aim.OgrAMax);
    }

    [Fact]
    public void Job19_EachCandleReRollsItsOwnLightOnceItsInterval()
    {
        // Two candles with their own ranges share a 0.75 s interval; 40 frames of 0.1 s make 4 s,
        // and 4 / 0.75 = 5.33 gives five rolls each, counted as intensity changes and checked
        // against that candle's range.
        var ranges = new[] { (0.35f, 0.7f), (1.1f, 1.6f) };
        var candles = new Light[2];
        var rolls = new int[2];
        for (int i = 0; i < 2; i++)
        {
            var c = Make<MorganieSvetaSvechi>();
            (c.min, c.max, c.timeInterval) = (ranges[i].Item1, ranges[i].Item2, 0.75f);
            candles[i] = Add<Light>(c);
        }
        for (int frame = 0; frame < 40; frame++)
        {
            var before = new[] { candles[0].intensity, candles[1].intensity };
            Run(1, 0.1f);
            for (int i = 0; i < 2; i++)
                if (candles[i].intensity != before[i])
                {
                    rolls[i]++;
                    Assert.InRange(candles[i].intensity, ranges[i].Item1, ranges[i].Item2);
                }
        }
        Assert.Equal(new[] { 5, 5 }, rolls);
    }
}
