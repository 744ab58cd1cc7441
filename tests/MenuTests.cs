// Jobs 1-9 and 30-32 of JOBS.md: the start menu, its settings, the music and small scene scripts.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Exercises the start menu, the settings screens, the music player and a few small scene scripts
/// by building their GameObjects, calling their button methods and stepping frames. Results are
/// read back from shared engine state: RenderSettings fog, QualitySettings, Screen, PlayerPrefs,
/// Application and GUILayout. Colours, active flags and transforms are checked too. Alpha turns a
/// Graphic's colour alpha into the 0 to 255 scale the expected values use. Music builds a
/// MainCamera-tagged RandomMusic with a ten-slot playlist and a slider at 0.6.
/// </summary>
public class MenuTests : Scene
{
    static float Alpha(Graphic g) => g.color.a * 255;

    [Fact]
    public void Job1_StartSwingsTheCameraFadesTheMenuAndSpawnsSavedItems()
    {
        var menu = Make<ffff>("Menu");
        var load = Add<LoadGame>(menu);
        // The pivot starts rotated 20 degrees about y and disabled; the start sequence must
        // reparent the camera under it and later enable it.
        var pivot = Make<CameraStena>("Parent");
        pivot.transform.rotation = Quaternion.Euler(0, 20, 0);
        (pivot.Camera, pivot.PointRot, pivot.enabled) = (Make<Camera>().transform, pivot.transform, false);
        (load.Parent, load.Camera, load.CanvasStartMenu, load.CanvasPlayer) = (pivot.gameObject, pivot.Camera.gameObject, menu.gameObject, new GameObject());
        load.CanvasPlayer.SetActive(false);
        var buttons = Enumerable.Range(0, 3).Select(i => Make<Button>("B", menu)).ToArray();
        // Buttons start at alpha 114 and must fade to between 1 and 60 within 100 frames.
        foreach (var b in buttons) Add<Image>(b).color = new Color32(52, 52, 52, 114);
        (load.Button1, load.Button2, load.Button3) = (buttons[0].gameObject, buttons[1].gameObject, buttons[2].gameObject);
        (load.text1, load.text2, load.text3) = (Make<Text>(), Make<Text>(), Make<Text>());
        // Thirty names I0 to I29, each with a matching object, and bounds of -5 to 5 set through
        // Otx to Doy.
        load.Name = Enumerable.Range(0, 30).Select(i => "I" + i).ToArray();
        load.Object = load.Name.Select(n => new GameObject(n)).ToArray();
        (load.Otx, load.Dox, load.Oty, load.Doy) = (-5, 5, -5, 5);
        // Only I3, saved as 2, is expected to appear, as I3(Clone) at y 10; I4 at 1 and I5 at 3
        // produce nothing.
        PlayerPrefs.SetInt("I3", 2);
        PlayerPrefs.SetInt("I4", 1);
        PlayerPrefs.SetInt("I5", 3);
        // Fog end starts at 40 so the test can see it fall.
        RenderSettings.fogEndDistance = 40;

        // After 100 frames the camera hangs from the pivot, buttons and texts are fading and fog
        // is closing in, with the menu still up. After 400 more the player canvas is on, the menu
        // is off, and Skolko and Start are saved as 1.
        load.StartAct();
        Run(100);
        Assert.Same(pivot.transform, load.Camera.transform.parent);
        Assert.False(buttons[0].enabled);
        Assert.InRange(Alpha(buttons[0].GetComponent<Image>()), 1, 60);
        Assert.InRange(Alpha(load.text1), 1, 100);
        Assert.True(RenderSettings.fogStartDistance < -13.9f && RenderSettings.fogEndDistance < 40);
        Assert.Equal(1, menu.PP);
        Assert.True(menu.gameObject.activeSelf);
        Run(400);
        Assert.True(load.CanvasPlayer.activeSelf && pivot.enabled && !menu.gameObject.activeSelf);
        Assert.True(load.Camera.transform.localRotation == pivot.transform.localRotation);
        Assert.InRange(load.Camera.transform.localPosition.z, -22, -21);
        Assert.Equal(10, GameObject.Find("I3(Clone)").transform.position.y);
        Assert.Null(GameObject.Find("I4(Clone)"));
        Assert.Null(GameObject.Find("I5(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("Skolko"));
        Assert.Equal(1, PlayerPrefs.GetInt("Start"));
    }

    [Fact]
    public void Job1_FogClosesInToMinus14AndEndStopsAt14()
    {
        var load = Make<LoadGame>();
        // From an end of 20, 300 frames bring fog start to about -14 and fog end to about 14,
        // where both stop.
        RenderSettings.fogEndDistance = 20;
        load.StartTuman();
        Run(300);
        Assert.InRange(RenderSettings.fogStartDistance, -14.2f, -14);
        Assert.InRange(RenderSettings.fogEndDistance, 13.85f, 14.01f);
    }

    [Fact]
    public void Job2_NewGameWipesEveryKeyAndResetsTheButtons()
    {
        var wipe = Make<DeleteAllPrefs>();
        wipe.ButtonStart = Add<Image>(Make<Button>()).gameObject;
        wipe.ButtonContinue = Add<Image>(Make<Button>()).gameObject;
        PlayerPrefs.SetInt("Save", 1);
        // Act deletes every key, leaves Continue disabled at alpha 50, and leaves Start enabled at
        // alpha 114.
        wipe.Act();
        Assert.False(PlayerPrefs.HasKey("Save"));
        Assert.False(wipe.ButtonContinue.GetComponent<Button>().enabled);
        Assert.Equal(50, Alpha(wipe.ButtonContinue.GetComponent<Image>()), 1);
        Assert.True(wipe.ButtonStart.GetComponent<Button>().enabled);
        Assert.Equal(114, Alpha(wipe.ButtonStart.GetComponent<Image>()), 1);

        PlayerPrefs.SetInt("Start", 1);
        // deleteallprefs wipes the keys on its first frame without any call.
        Make<deleteallprefs>();
        Run(1);
        Assert.False(PlayerPrefs.HasKey("Start"));
    }

    [Fact]
    public void Job3_ExitShowsTheBackdropFadingInThenQuits()
    {
        var exit = Make<VklFonExit>();
        (exit.Fon, exit.Buttons, exit.img) = (new GameObject(), new GameObject(), Make<Image>());
        exit.Fon.SetActive(false);
        exit.Buttons.SetActive(false);
        exit.Scroll = Make<ScrollBar>().gameObject;
        // Act shows the backdrop and the buttons and disables scrolling; the image alpha reaches
        // 33 after 10 frames and has stopped at 201 by 110 frames.
        exit.Act();
        Assert.True(exit.Fon.activeSelf && exit.Buttons.activeSelf);
        Assert.False(exit.Scroll.GetComponent<ScrollBar>().enabled);
        Run(10);
        Assert.Equal(33, Alpha(exit.img), 1);
        Run(100);
        Assert.Equal(201, Alpha(exit.img), 1);
        // Exits sets Application.quitRequested.
        Add<Exit>(exit).Exits();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void Job4_MenuCameraJumpsInsideTheBoundsOnceAnInterval()
    {
        var shake = Make<ShumCameryStartMenu>();
        (shake.speed, shake.minX, shake.maxX, shake.minY, shake.maxY, shake.z) = (50, -1, 1, 2, 3, -5);
        int jumps = 0;
        for (int i = 0; i < 9; i++)
        {
            var before = shake.transform.localPosition;
            Run(1, 0.2f);
            var p = shake.transform.localPosition;
            if (p != before) jumps++;
            Assert.True(p == Vector3.zero || (p.x >= -1 && p.x <= 1 && p.y >= 2 && p.y <= 3 && p.z == -5));
        }
        Assert.Equal(3, jumps);
    }

    [Fact]
    public void Job5_TextureQualityButtonsSetTheLimitAndCrossFade()
    {
        var q = Make<SmenaKachestvaTextur>();
        (q.ButtonL, q.ButtonM, q.ButtonH, q.TL, q.TM, q.TH) = (Make<Image>(), Make<Image>(), Make<Image>(), Make<Text>(), Make<Text>(), Make<Text>());
        q.Canvas = Make<GraphicRaycaster>().gameObject;
        // Low sets masterTextureLimit to 2, Medium to 1 and High to 0. Raycasts are off during the
        // cross-fade and back on by 85 frames, with the chosen button opaque and High near alpha
        // 48.
        q.Low();
        Assert.Equal(2, QualitySettings.masterTextureLimit);
        Run(5);
        Assert.False(q.Canvas.GetComponent<GraphicRaycaster>().enabled);
        Run(80);
        Assert.True(q.Canvas.GetComponent<GraphicRaycaster>().enabled);
        Assert.True(Alpha(q.ButtonL) >= 250 && Alpha(q.TL) >= 250);
        Assert.InRange(Alpha(q.ButtonH), 47, 50);
        q.Medium();
        Assert.Equal(1, QualitySettings.masterTextureLimit);
        q.High();
        Assert.Equal(0, QualitySettings.masterTextureLimit);
    }

    [Fact]
    public void Job6_ShadowDropdownLeavesExactlyTheChosenLightOn()
    {
        var s = Make<SmenakachestvaShadowsFonarika>();
        (s.Low, s.Medium, s.High) = (new GameObject(), new GameObject(), new GameObject());
        var dd = Make<Dropdown>();
        s.DropDown = dd.gameObject;
        dd.value = 1;
        // Value 1 leaves only Medium on; value 3 matches no light, so the previous choice stands.
        s.Act();
        Assert.Equal(new[] { false, true, false }, new[] { s.Low.activeSelf, s.Medium.activeSelf, s.High.activeSelf });
        dd.value = 3;
        s.Act();
        Assert.True(s.Medium.activeSelf && !s.Low.activeSelf && !s.High.activeSelf);
    }

    [Fact]
    public void Job7_ResolutionListFitsTheScreenAndAPickSetsIt()
    {
        // Only sizes no wider than the 1280 screen are listed, largest first; index 2 picks
        // 800*480 full screen, and index 5, past the five entries, changes nothing.
        Screen.SetResolution(1280, 720, false);
        var r = Make<SmenaResolution>();
        (r.DD, r.text) = (Make<Dropdown>(), Make<Text>());
        Run(1);
        Assert.Equal("1280*720", r.text.text);
        Assert.Equal(new[] { "1280*720", "960*540", "800*480", "480*320", "320*240" }, r.DD.options.Select(o => o.text));
        r.DD.value = 2;
        r.Act();
        Assert.True(Screen.width == 800 && Screen.height == 480 && Screen.fullScreen);
        r.DD.value = 5;
        r.Act();
        Assert.Equal(800, Screen.width);
    }

    [Fact]
    public void Job7_A320WideScreenGetsThe320Entry()
    {
        // A 320 by 200 screen still lists 320*240, so the fit goes by width alone, and the default
        // index 0 applies it.
        Screen.SetResolution(320, 200, false);
        var r = Make<SmenaResolution>();
        (r.DD, r.text) = (Make<Dropdown>(), Make<Text>());
        Run(1);
        Assert.Equal(new[] { "320*240" }, r.DD.options.Select(o => o.text));
        Assert.Equal("320*240", r.text.text);
        r.Act();
        Assert.True(Screen.width == 320 && Screen.height == 240 && Screen.fullScreen);
    }

    [Fact]
    public void Job8_ControlModeSetsTheJoystickAndCrossFades()
    {
        var p = Make<PerekljuchenieUpravlenija>();
        (p.Button1, p.Button2, p.Tex1, p.Tex2) = (Make<Image>(), Make<Image>(), Make<Text>(), Make<Text>());
        // Button1 starts faint at alpha 50 and Button2 near opaque at 251; StarYes sets Povorot
        // and swaps them over 80 frames with raycasts off, and StarNo swaps them back.
        p.Button1.color = new Color32(67, 67, 67, 50);
        p.Button2.color = new Color32(67, 67, 67, 251);
        p.Joy = Make<Joystick>();
        p.Joy.gameObject.SetActive(false);
        p.Canvas = Make<GraphicRaycaster>().gameObject;
        Run(1);
        p.Joy.Povorot = false;
        p.StarYes();
        Assert.True(p.Joy.Povorot);
        Assert.False(p.Canvas.GetComponent<GraphicRaycaster>().enabled);
        Run(80);
        Assert.True(p.Canvas.GetComponent<GraphicRaycaster>().enabled);
        Assert.True(Alpha(p.Button1) >= 250 && Alpha(p.Button2) <= 50 && Alpha(p.Tex1) >= 250);
        p.StarNo();
        Run(80);
        Assert.False(p.Joy.Povorot);
        Assert.True(Alpha(p.Button1) <= 50 && Alpha(p.Button2) >= 250);
    }

    RandomMusic Music(params AudioClip[] clips)
    {
        var m = Make<RandomMusic>("Camera");
        m.tag = "MainCamera";
        Add<AudioSource>(m);
        // Slots past the given clips stay null; Job9 expects counting to stop at the first null.
        m.Music = new AudioClip[10];
        clips.CopyTo(m.Music, 0);
        m.slider = Make<Slider>();
        m.slider.value = 0.6f;
        return m;
    }

    [Fact]
    public void Job9_MusicPlaysCountedClipsOneAfterAnotherAndASceneSwapsThePlaylist()
    {
        var m = Music(Clip("a", 1), Clip("b", 1));
        var source = m.GetComponent<AudioSource>();
        // Both 1-second clips are counted: one plays within three frames at the slider's 0.6
        // volume, and a second play follows within 60 more frames.
        Run(3);
        Assert.Contains(source.lastPlayed.name, new[] { "a", "b" });
        Assert.Equal(0.6f, source.volume);
        Run(60);
        Assert.Equal(2, source.playCount);

        var next = Make<VklNuzhnoiMusic>();
        // A new list whose first clip differs replaces the playlist within 20 frames while the
        // volume fades down, and its clip c is playing within 200 more.
        next.AudioClip = new[] { Clip("c", 100) }.Concat(new AudioClip[9]).ToArray();
        Run(20);
        Assert.Equal("c", m.Music[0].name);
        Assert.True(source.volume < 0.6f);
        Run(200);
        Assert.Equal("c", source.lastPlayed.name);
    }

    [Fact]
    public void Job9_CountingStopsAtTheFirstEmptySlotOrTheTenth()
    {
        // The null in slot 1 ends counting, so b never plays.
        var m = Music(Clip("a", 1), null, Clip("b", 1));
        Run(200);
        Assert.Equal("a", m.GetComponent<AudioSource>().lastPlayed.name);

        // Clears the scene before the second music object is built.
        Engine.Reset();
        var full = Music(Enumerable.Range(0, 10).Select(i => Clip("t" + i, 1)).ToArray());
        Run(3);
        Assert.NotNull(full.GetComponent<AudioSource>().lastPlayed);

        // A list shorter than ten with no empty slot plays, and a level's list of that length swaps in.
        full.Music = new[] { Clip("s0"), Clip("s1") };
        (full.Podschet, full.Igraet) = (true, false);
        Run(2);
        Assert.Contains(full.GetComponent<AudioSource>().lastPlayed, full.Music);
        var shortList = Make<VklNuzhnoiMusic>();
        shortList.AudioClip = new[] { Clip("t0"), Clip("t1") };
        Run(1);
        Assert.Equal(shortList.AudioClip, full.Music);
    }

    [Fact]
    public void Job9_APlaylistStartingWithTheSameClipIsLeftAlone()
    {
        var a = Clip("a", 100);
        var m = Music(a, Clip("b", 1));
        Run(3);
        var next = Make<VklNuzhnoiMusic>();
        // The new list starts with the clip already first, so nothing is swapped: slot 1 keeps b
        // and the volume stays at 0.6.
        next.AudioClip = new[] { a, Clip("z", 1) }.Concat(new AudioClip[8]).ToArray();
        Run(10);
        Assert.Equal("b", m.Music[1].name);
        Assert.Equal(0.6f, m.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void Job30_ChapelSetsTheFarClip()
    {
        Make<Camera>().tag = "MainCamera";
        // Rast is copied to the MainCamera's farClipPlane on the first frame.
        Make<UvelProrisovkiCameraChapel>().Rast = 250;
        Run(1);
        Assert.Equal(250, GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().farClipPlane);
    }

    [Fact]
    public void Job31_FpsLabelShowsFramesPerSecond()
    {
        Make<FPS>();
        Run(60);
        // After 60 default frames, GUILayout.drawn holds a single label, 50.00.
        Assert.Equal(new[] { "50.00" }, GUILayout.drawn);
    }

    [Fact]
    public void Job32_PanelHidesAfterItsTimeAndCloseHidesItAtOnce()
    {
        var t = Make<IschezanieOgrSpasZaDonate>();
        (t.x, t.GO) = (1, new GameObject());
        Run(45);
        Assert.True(t.GO.activeSelf);
        Run(10);
        Assert.False(t.GO.activeSelf);
        Assert.InRange(t.x, 0.5f, 1);
        t.GO.SetActive(true);
        t.Otkl();
        Assert.False(t.GO.activeSelf);
        Assert.Equal(1, t.x);
    }
}
