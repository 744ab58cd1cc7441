// Jobs 26-29 of JOBS.md: doors and stairs, the counting door, save and continue, and the map.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Walks a player through door triggers, the item-counting door, saving and loading, and the map,
/// moving it with Walk and checking the flags, PlayerPrefs keys, loaded level and map camera. Every
/// fact builds fresh objects on an engine reset by the Scene constructor. Triggers are placed on
/// the x axis at 5, and moving the player between x 0 and x 5 with one frame each enters or leaves
/// them. Player, Door, Holder, CountingDoor and MapPlayer build fixtures, some of which share
/// PlayerPrefs keys that later steps read back.
/// </summary>
public class WorldTests : Scene
{
    static T Trigger<T>(float x) where T : Component, new()
    {
        var t = Make<T>("Trigger");
        // The collider is a trigger, so entering it is reported to scripts without a physical
        // block.
        Add<Collider>(t).isTrigger = true;
        t.transform.position = new Vector3(x, 0, 0);
        return t;
    }

    ActivZamka Player()
    {
        var p = Make<ActivZamka>("Player");
        p.tag = "Player";
        Add<CharacterController>(p);
        Add<PodborItems>(p).Mini = true;
        // PlayerController is added but disabled, so it takes no part in the frame updates; the
        // door still sets its rX.
        Add<PlayerController>(p).enabled = false;
        Add<AudioSource>(p);
        // DontDestroy keeps the player alive through the level load in Job26.
        Add<DontDestroy>(p);
        (p.ChernyiPerexod, p.DoorLocked) = (Go(false, p), Go(false, p));
        (p.OpenDoor, p.DoorZakryvanie, p.LestnicaSpusk, p.DoorClosedSound) = (Clip("open"), Clip("close"), Clip("stairs"), Clip("locked"));
        return p;
    }

    DoorTrigger Door(bool open)
    {
        var d = Trigger<DoorTrigger>(5);
        (d.x, d.y, d.z, d.yy, d.level, d.Open, d.NameDveri) = (10, 1, 20, 90, 3, open, "Door1");
        Add<OtpravlenieDannyxOZamke>(d).Zamok = Go();
        return d;
    }

    static void Walk(Component p, float x)
    {
        p.transform.position = new Vector3(x, 0, 0);
        // One frame after the move lets the engine report entering or leaving a trigger.
        Run(1);
    }

    [Fact]
    public void Job26_AnOpenDoorMovesThePlayerLoadsTheLevelAndCoversItForAMoment()
    {
        var p = Player();
        var door = Door(true);
        var kept = Make<DontDestroy>();
        Run(1);
        Walk(p, 5);
        // Standing in the door sets OkoloDveri, open, Dveri and Zamok before any action.
        Assert.True(p.OkoloDveri && p.open && p.Dveri && p.Zamok != null);
        p.StartAct();
        Assert.Equal(new Vector3(10, 1, 20), p.transform.position);
        // The door's yy of 90 is expected in PlayerController.rX.
        Assert.Equal(90, p.GetComponent<PlayerController>().rX, 3);
        Assert.False(p.GetComponent<PodborItems>().Mini);
        // ChernyiPerexod is shown at once, before the level changes.
        Assert.True(p.ChernyiPerexod.activeSelf);
        Assert.Equal("open", p.GetComponent<AudioSource>().lastPlayed.name);
        Run(1);
        Assert.Equal(3, Application.loadedLevel);
        // After the load the door is destroyed, while objects carrying DontDestroy, including the
        // player, survive.
        Assert.True(door == null && kept != null && p != null);
        Run(20);
        // Twenty frames later the cover is hidden again and the close sound has played.
        Assert.False(p.ChernyiPerexod.activeSelf);
        Assert.Equal("close", p.GetComponent<AudioSource>().lastPlayed.name);

        var stairs = Door(true);
        (stairs.Dveri, stairs.Lestnica) = (false, true);
        Run(1);
        Walk(p, 5);
        p.StartAct();
        Assert.Equal("stairs", p.GetComponent<AudioSource>().lastPlayed.name);
        Run(21);
        Assert.False(p.ChernyiPerexod.activeSelf);
    }

    [Fact]
    public void Job26_ALockedDoorOnlyShowsItsMessageUnlessItsKeyIs1AndLeavingDisarmsIt()
    {
        var p = Player();
        Door(false);
        Run(1);
        Walk(p, 5);
        p.StartAct();
        Assert.True(p.DoorLocked.activeSelf);
        Assert.Equal("locked", p.GetComponent<AudioSource>().lastPlayed.name);
        // A locked door leaves the player at x 5 and only shows the message with the locked clip.
        Assert.Equal(new Vector3(5, 0, 0), p.transform.position);
        Run(76);
        // The message stays for fewer than 76 frames.
        Assert.False(p.DoorLocked.activeSelf);
        Walk(p, 0);
        // Leaving the trigger clears Zamok, so StartAct after that shows nothing.
        Assert.Null(p.Zamok);
        p.StartAct();
        Assert.False(p.DoorLocked.activeSelf);

        // A value of 1 under the door's NameDveri key makes a door built as locked count as open.
        PlayerPrefs.SetInt("Door1", 1);
        Door(false);
        Run(1);
        Walk(p, 5);
        Assert.True(p.open);
    }

    PodborItems Holder(int held)
    {
        var p = Make<PodborItems>("Player");
        p.tag = "Player";
        Add<CharacterController>(p);
        // The first held slots are named Item0, Item1 and so on, and every other slot of the 20 is
        // named Items1.
        p.Items = Enumerable.Range(0, 20).Select(i => new GameObject(i < held ? "Item" + i : "Items1")).ToArray();
        return p;
    }

    TriggerDoorRoomSave CountingDoor()
    {
        var t = Trigger<TriggerDoorRoomSave>(5);
        (t.TriggerDveri, t.Text) = (Go(false), Go(false));
        return t;
    }

    [Fact]
    public void Job27_TheCountingDoorOpensOnlyWithEnoughItemsHeld()
    {
        var p = Holder(2);
        var t = CountingDoor();
        // Skolko is the number of items the door requires; two are held, so only the text appears.
        PlayerPrefs.SetInt("Skolko", 3);
        Walk(p, 5);
        Assert.True(t.Text.activeSelf && !t.TriggerDveri.activeSelf);
        Walk(p, 0);
        Assert.False(t.Text.activeSelf);
        // Renaming the third slot raises the held count to three, enough to open the door.
        p.Items[2].name = "Item2";
        Walk(p, 5);
        Assert.True(t.TriggerDveri.activeSelf && !t.Text.activeSelf);
        // Opening the door stores Podbor as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Podbor"));
    }

    [Fact]
    public void Job27_Skolko0OrPodbor1OpensAtOnceAndLeavingABedClosesTheDoor()
    {
        var p = Holder(0);
        var t = CountingDoor();
        Walk(p, 5);
        // With Skolko unset, the door opens even with nothing held.
        Assert.True(t.TriggerDveri.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Podbor"));
        PlayerPrefs.SetInt("Skolko", 5);
        var bed = CountingDoor();
        bed.Krovat = true;
        bed.transform.position = new Vector3(-5, 0, 0);
        // Skolko is now 5, but Podbor was set to 1 above, so the bed door opens with nothing held.
        Walk(p, -5);
        Assert.True(bed.TriggerDveri.activeSelf);
        Walk(p, 0);
        // Leaving a door marked Krovat closes it again.
        Assert.False(bed.TriggerDveri.activeSelf);
    }

    [Fact]
    public void Job28_SaveKeepsHeldItemsAndTheNextStartSpawnsThem()
    {
        var p = Holder(2);
        // The two held items carry the save keys Pistol and Lom.
        foreach (var (item, key) in p.Items.Take(2).Zip(new[] { "Pistol", "Lom" })) item.AddComponent<SavaNaPremdete>().Name = key;
        var keys = new[] { "Pistol", "Lom", "Nozh", "Batarejka1", "Batarejka2", "Topor" };
        foreach (var (key, value) in keys.Zip(new[] { 1, 1, 1, 3, 4, 4 })) PlayerPrefs.SetInt(key, value);
        Make<Save>().Saves();
        // Saving turns Pistol and Lom from 1 to 2 and Batarejka1 and Batarejka2 from 3 and 4 to 5,
        // and leaves Nozh at 1 and Topor at 4.
        Assert.Equal(new[] { 2, 2, 1, 5, 5, 4 }, keys.Select(PlayerPrefs.GetInt));
        Assert.Equal(1, PlayerPrefs.GetInt("Save"));

        Application.LoadLevel(0);
        Run(1);
        // Batarejka1 is set back to 3 before the start-of-game reset runs.
        PlayerPrefs.SetInt("Batarejka1", 3);
        Make<ObnuleniePPPodborStart>().NamePP = keys;
        var load = Make<LoadGame>();
        Run(1);
        // After one frame Pistol, Lom and Batarejka2 keep their values, Nozh and Topor become 0,
        // and Batarejka1 goes from 3 to 2.
        Assert.Equal(new[] { 2, 2, 0, 2, 5, 0 }, keys.Select(PlayerPrefs.GetInt));
        // Nozh reads 0 because its key has been deleted, not set to 0.
        Assert.False(PlayerPrefs.HasKey("Nozh"));
        // Name gets 30 entries, the six keys and then "none", and Object holds one prefab named
        // after each entry.
        load.Name = keys.Concat(Enumerable.Repeat("none", 24)).ToArray();
        load.Object = load.Name.Select(n => new GameObject(n)).ToArray();
        load.Star();
        Run(1);
        Assert.NotNull(GameObject.Find("Lom(Clone)"));
        Assert.NotNull(GameObject.Find("Batarejka1(Clone)"));
        // Only some saved keys are spawned: Lom and Batarejka1 get clones, and Batarejka2, at 5,
        // does not.
        Assert.Null(GameObject.Find("Batarejka2(Clone)"));
        // Loading also sets Skolko to 3.
        Assert.Equal(3, PlayerPrefs.GetInt("Skolko"));
    }

    VkljuchenieKarty MapPlayer(out ScriptMap map)
    {
        var p = Make<VkljuchenieKarty>("Player");
        p.tag = "Player";
        Add<Collider>(p);
        // The player stands at (30, 0, 40), and opening the map is expected to centre the camera
        // over this point.
        p.transform.position = new Vector3(30, 0, 40);
        (p.Controller, p.CanvasController) = (Make<Camera>().gameObject, Go());
        map = Make<ScriptMap>("Map");
        (map.Map, map.PodMap, map.Canvas, map.Kursor, map.Camera) = (map.gameObject, Go(false, map), Go(false, map), Go(true, map), Go(true, map));
        map.Camera.transform.position = new Vector3(0, 50, 0);
        var move = Add<MoveMap>(map);
        (move.Camera, move.Left, move.Right, move.Up, move.Botton, move.Sliders) = (map.Camera, Go(), Go(), Go(), Go(), Make<Slider>());
        (move.Left.transform.localPosition, move.Right.transform.localPosition, move.Up.transform.localPosition, move.Botton.transform.localPosition) = (new Vector3(100, 0, 0), new Vector3(-100, 0, 0), new Vector3(0, 100, 0), new Vector3(0, 20, 0));
        // Slider value 400 becomes the camera's local z and sets the cursor scale through ZoomMap.
        move.Sliders.value = 400;
        var zoom = Add<ZoomMap>(map);
        (zoom.CameraMap, zoom.Kursor, zoom.slider) = (map.Camera, map.Kursor, move.Sliders);
        return p;
    }

    [Fact]
    public void Job29_TheMapOpensOnThePlayerPansZoomsAndClosesBack()
    {
        var p = MapPlayer(out var map);
        RenderSettings.fog = true;
        Run(1);
        // One frame lets the player find the map object.
        Assert.Same(map.gameObject, p.Map);
        p.Act();
        // Act hides fog, the player's camera and its canvas, and shows the map canvas and PodMap.
        Assert.False(RenderSettings.fog || p.Controller.GetComponent<Camera>().enabled || p.CanvasController.activeSelf);
        Assert.True(map.Canvas.activeSelf && map.PodMap.activeSelf);
        Assert.Equal(new Vector3(30, 50, 40), map.Camera.transform.position);
        Touch(TouchPhase.Began, 500, 500);
        Touch(TouchPhase.Moved, 520, 480);
        Touch(TouchPhase.Stationary, 520, 480);
        Touch(TouchPhase.Moved, 1800, 480);
        // After the first pans, and a touch at x 1800, the camera is at local (50, 70) with z 400
        // taken from the slider.
        Assert.Equal(new Vector3(50, 70, 400), map.Camera.transform.localPosition);
        // The cursor scale is the slider value over 150 on x and z, with y kept at 1.
        Assert.Equal(new Vector3(400 / 150f, 1, 400 / 150f), map.Kursor.transform.localScale);
        Touch(TouchPhase.Moved, 600, 400);
        Touch(TouchPhase.Ended, 600, 400);
        // Further panning stops at x 100 and y 100, the Left and Up marker positions.
        Assert.Equal(new Vector3(100, 100, 400), map.Camera.transform.localPosition);
        map.Exit();
        Assert.True(RenderSettings.fog && p.Controller.GetComponent<Camera>().enabled && p.CanvasController.activeSelf);
        Assert.False(map.Canvas.activeSelf || map.PodMap.activeSelf);
        RenderSettings.fog = false;
        p.Act();
        map.Exit();
        // Exit restores fog to its value at Act, so fog that was off stays off.
        Assert.False(RenderSettings.fog);
    }

    [Fact]
    public void Job29_ATouchBeginningInTheSliderStripDoesNotPan()
    {
        var p = MapPlayer(out var map);
        Run(1);
        p.Act();
        var at = map.Camera.transform.localPosition;
        Touch(TouchPhase.Began, 1800, 500);
        Touch(TouchPhase.Moved, 1750, 300);
        // A touch that begins at x 1800 is in the slider strip, so the camera's x and y do not
        // move.
        Assert.Equal((at.x, at.y), (map.Camera.transform.localPosition.x, map.Camera.transform.localPosition.y));
    }

    [Fact]
    public void Job29_TheFloorPicksTheMapByHeightOrZone()
    {
        var p = MapPlayer(out var hall);
        var maps = Enumerable.Range(0, 4).Select(i => Make<ScriptMap>("Floor" + i)).ToArray();
        // Every floor map starts with Act set to false.
        foreach (var m in maps) m.Act = false;
        foreach (var (y, floor) in new[] { (0.5f, 0), (3f, 1), (8f, 2) })
        {
            p.transform.position = new Vector3(0, y, 0);
            // A new picker is made for each height and chooses the map during the next frame.
            var pick = Make<VoborEtaztaHoll>();
            (pick.MapDown, pick.MapUp, pick.Map3Etazh) = (maps[0].gameObject, maps[1].gameObject, maps[2].gameObject);
            Run(1);
            // Height 0.5 picks MapDown, 3 picks MapUp and 8 picks Map3Etazh, and the chosen map
            // also gets the player assigned.
            Assert.Same(maps[floor].gameObject, p.Map);
            Assert.Same(p.gameObject, maps[floor].Player);
        }
        var zone = Trigger<PereklKartyHoll>(5);
        zone.map = maps[3].gameObject;
        Walk(p, 5);
        // Entering the zone trigger switches the player to the zone's map, overriding the floor
        // choice.
        Assert.Same(zone.map, p.Map);
        Assert.Same(p.gameObject, maps[3].Player);
    }
}
