// Jobs 20-25 of JOBS.md: picking up, hints, the inventory strip, item descriptions, weapons and batteries.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks item pickup, hint zones, the scrolling item strip, item descriptions and equipping by
/// building GameObjects, stepping frames and reading PlayerPrefs, component flags and transforms.
/// Player builds a PodborItems with 20 disabled slot images and one pistol prefab, and Pickup
/// places a trigger at x 5. Strip lays out 20 items for swiping, and Equipment builds an Ekip with
/// two EkipItems. Saved progress passes through PlayerPrefs keys, which tests set before acting and
/// read afterwards.
/// </summary>
public class InventoryTests : Scene
{
    /// <summary>The player with an empty 20-slot strip and a pistol prefab with its HUD parts.</summary>
    PodborItems Player()
    {
        var p = Make<PodborItems>("Player");
        p.tag = "Player";
        Add<CharacterController>(p);
        p.Parent = new GameObject("Strip").transform;
        // Each slot is an Image named Items1 under the strip parent and starts disabled; in Job20
        // an enabled slot image counts as taken, so enabling slot 0 sends the pickup to slot 1.
        p.Items = Enumerable.Range(0, 20).Select(i => Make<Image>("Items1", p.Parent)).Select(i => { i.enabled = false; return i.gameObject; }).ToArray();
        p.Scroll = Make<ScrollBar>().gameObject;
        p.Scroll.GetComponent<ScrollBar>().enabled = false;
        // The ScrollBar gets its own copy of the slot array; Job20 checks that the filled slot is
        // replaced there too.
        p.Scroll.GetComponent<ScrollBar>().Object = p.Items.ToArray();
        (p.ParentForActivno, p.ParentForFonVybora, p.FonForMessege) = (new GameObject().transform, new GameObject().transform, new GameObject());
        // The prefab sits under an inactive parent, and its Obj, ObjTwo and ObjThree children are
        // the parts a pickup moves under ParentForActivno and ParentForFonVybora.
        var pistol = Make<ParentForObject>("Pistol", Go(false).transform);
        Add<Image>(pistol);
        Add<VyvodMessege>(pistol);
        (pistol.Obj, pistol.ObjTwo, pistol.ObjThree) = (Make<Image>("Icon", pistol).gameObject, Go(), Go());
        pistol.ObjTwo.transform.parent = pistol.ObjThree.transform.parent = pistol.transform;
        p.Prefabs = new[] { pistol.gameObject };
        // Six empty Delete entries; Job20 expects the first one cleared when the player walks
        // away.
        p.Delete = new GameObject[6];
        return p;
    }

    /// <summary>
    /// The trigger sits at x 5, so the player reaches it by moving to (5, 0, 0); NamePlayerPrefs is
    /// the key saved as 1 once the item is taken.
    /// </summary>
    static PodborItemsTrigger Pickup(string key)
    {
        var t = Make<PodborItemsTrigger>("Pickup");
        (t.Pistol, t.NamePlayerPrefs) = (true, key);
        Add<Collider>(t).isTrigger = true;
        t.transform.position = new Vector3(5, 0, 0);
        return t;
    }

    [Fact]
    public void Job20_WalkingIntoAPickupAndPressingPickUpPutsItIntoTheFirstFreeSlot()
    {
        var p = Player();
        p.Items[0].GetComponent<Image>().enabled = true;
        var pickup = Pickup("Pistol1");
        // One frame away from the pickup and one overlapping it set Pistol; Podbor plus a frame
        // then saves the key, removes the pickup and fills slot 1 with the clone.
        Run(1);
        p.transform.position = new Vector3(5, 0, 0);
        Run(1);
        Assert.True(p.Pistol);
        p.Podbor();
        Run(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Pistol1"));
        Assert.True(pickup == null && !p.Pistol);
        var item = p.Items[1];
        Assert.Equal("Pistol(Clone)", item.name);
        Assert.Same(item, p.Scroll.GetComponent<ScrollBar>().Object[1]);
        Assert.Same(p.Parent, item.transform.parent);
        Assert.Same(p.Scroll, item.GetComponent<VyvodMessege>().Scroll);
        var parts = item.GetComponent<ParentForObject>();
        Assert.Same(p.ParentForActivno, parts.Obj.transform.parent);
        Assert.Equal("Icon", parts.Obj.name);
        Assert.Same(p.ParentForFonVybora, parts.ObjThree.transform.parent);
        // The clone is scaled to 2 in x, while the prefab keeps its name Pistol.
        Assert.Equal(2, item.transform.localScale.x);
        Assert.Equal("Pistol", p.Prefabs[0].name);
    }

    [Fact]
    public void Job20_ATakenPickupRemovesItselfAndLeavingOrAFullStripKeepsTheOffer()
    {
        // The key is saved before this pickup exists, so its first frame removes it.
        PlayerPrefs.SetInt("Taken", 1);
        var taken = Pickup("Taken");
        var p = Player();
        var pickup = Pickup("Free");
        pickup.transform.position = new Vector3(-5, 0, 0);
        Run(1);
        Assert.True(taken == null);
        p.transform.position = new Vector3(-5, 0, 0);
        Run(1);
        // With every slot taken, Podbor places nothing and the offer stays; walking back to the
        // origin withdraws it and clears Delete[0] and NamePP.
        foreach (var slot in p.Items) slot.GetComponent<Image>().enabled = true;
        p.Podbor();
        Run(1);
        Assert.True(p.Pistol && pickup != null);
        p.transform.position = Vector3.zero;
        Run(1);
        Assert.True(!p.Pistol && p.Delete[0] == null && p.NamePP == null);
    }

    [Fact]
    public void Job21_AHintZoneShowsItsMessageStopsThePlayerAndCloseGivesTheJoystickBack()
    {
        var p = Player();
        (p.Joys, p._animator, p.MiniText, p.JoyPanel, p.JoyCentr) = (Make<Joystick>(), Make<Animator>(), Make<Text>(), Go(), Go());
        p.Joys.gameObject.SetActive(false);
        var close = p.FonMiniText = Make<OtklFonMiniMessege>().gameObject;
        close.SetActive(false);
        close.GetComponent<OtklFonMiniMessege>().Joys = p.Joys;
        var zone = Make<VyvodMiniMessege>();
        (zone.Messege, zone.transform.position) = ("Find the key", new Vector3(5, 0, 0));
        Add<Collider>(zone).isTrigger = true;
        // Speed is set to 1 first so the test can see it held at 0 while the message is open.
        p._animator.SetFloat("speed", 1);
        Run(1);
        p.transform.position = zone.transform.position;
        Run(1);
        // Podbor inside the zone shows the message and the close button and turns off the
        // joystick, its panel and its centre.
        p.Podbor();
        Assert.True(close.activeSelf && !p.Joys.enabled && !p.JoyPanel.activeSelf && !p.JoyCentr.activeSelf);
        Assert.Equal("Find the key", p.MiniText.text);
        Run(60);
        Assert.Equal(0, p._animator.GetFloat("speed"));
        // Otkl re-enables the joystick and hides the close button; leaving the zone then clears
        // Mini.
        close.GetComponent<OtklFonMiniMessege>().Otkl();
        Assert.True(p.Joys.enabled && !close.activeSelf);
        p.transform.position = Vector3.zero;
        Run(1);
        Assert.False(p.Mini);
    }

    ScrollBar Strip()
    {
        // Twenty 150 by 150 items sit 200 apart along x under one strip object, so centring item 1
        // puts the strip near x -200.
        var s = Make<ScrollBar>();
        s.Scroll = new GameObject("Strip");
        s.Object = Enumerable.Range(0, 20).Select(i => Make<Image>("Item", s.Scroll.transform).gameObject).ToArray();
        for (int i = 0; i < 20; i++)
        {
            Add<UmenshenieIkinki>(s.Object[i].GetComponent<Image>());
            s.Object[i].transform.localPosition = new Vector3(200 * i, 0, 0);
            ((RectTransform)s.Object[i].transform).sizeDelta = new Vector2(150, 150);
        }
        return s;
    }

    static float Width(GameObject o) => ((RectTransform)o.transform).sizeDelta.x;

    [Fact]
    public void Job22_TheStripFollowsASwipeSnapsAndGrowsTheCentredItem()
    {
        var s = Strip();
        // After 40 frames the centred item 0 has grown to 225, 1.5 times its 150 size.
        Run(40);
        Assert.Equal(225, Width(s.Object[0]));
        Touch(TouchPhase.Began, 1000, 540);
        // A -200 px swipe moves the strip -140, 0.7 of the finger travel.
        Touch(TouchPhase.Moved, 800, 540);
        Assert.Equal(-140, s.Scroll.transform.localPosition.x, 2);
        // A move that follows a Stationary phase is not tracked, so the 1000 px move leaves x at
        // -140.
        Touch(TouchPhase.Stationary, 800, 540);
        Touch(TouchPhase.Moved, 1800, 540);
        Assert.Equal(-140, s.Scroll.transform.localPosition.x, 2);
        // Moving back and releasing lets the strip snap to item 1 within 60 frames, growing it to
        // 225 and leaving both neighbours at 150.
        Touch(TouchPhase.Moved, 800, 540);
        Touch(TouchPhase.Ended, 800, 540);
        Run(60);
        Assert.InRange(s.Scroll.transform.localPosition.x, -200, -180);
        Assert.Equal(225, Width(s.Object[1]));
        Assert.Equal(150, Width(s.Object[0]));
        Assert.Equal(150, Width(s.Object[2]));
        var at = s.Scroll.transform.localPosition.x;
        Touch(TouchPhase.Began, 1000, 540);
        // A mostly vertical drag keeps xxx at 0 and leaves the strip where it was.
        Touch(TouchPhase.Moved, 500, 900);
        Touch(TouchPhase.Moved, 500, 100);
        Assert.Equal(0, s.xxx);
        Assert.Equal(at, s.Scroll.transform.localPosition.x, 1);

        var grab = Make<DryganeiZaxvatObject>();
        // Clamp(x, -1, min) keeps the smaller of x and min, and Clamp(x, max, 2) keeps the larger
        // of x and max, so over 200 frames the pair records the smallest and largest scale of the
        // pulse.
        float min = 1, max = 1;
        for (int i = 0; i < 200; i++)
        {
            Run(1);
            min = Mathf.Clamp(grab.transform.localScale.x, -1, min);
            max = Mathf.Clamp(grab.transform.localScale.x, max, 2);
        }
        Assert.InRange(min, 0.85f, 0.9f);
        Assert.InRange(max, 1.1f, 1.11f);
    }

    [Fact]
    public void Job23_PressingAnItemFadesTheBackdropUpThenShowsItsDescription()
    {
        var v = Make<VyvodMessege>();
        (v.Messege, v.ParentTwo, v.Scroll) = (Go(false), Add<Image>(Make<Text>()).gameObject, Make<ScrollBar>().gameObject);
        v.Scroll.SetActive(false);
        v.ParentTwo.SetActive(false);
        // Act shows the backdrop and disables scrolling at once; the description appears between
        // 10 and 25 frames later, with the backdrop at alpha 200 of 255.
        v.Act();
        Assert.True(v.ParentTwo.activeSelf && !v.Scroll.GetComponent<ScrollBar>().enabled);
        Run(10);
        Assert.False(v.Messege.activeSelf);
        Run(15);
        Assert.True(v.Messege.activeSelf);
        Assert.Equal(200, v.ParentTwo.GetComponent<Image>().color.a * 255, 1);
        // A second Act hides the description and re-enables scrolling at once, while the backdrop
        // takes up to 25 frames to go inactive.
        v.Act();
        Assert.True(!v.Messege.activeSelf && v.Scroll.GetComponent<ScrollBar>().enabled);
        Run(25);
        Assert.False(v.ParentTwo.activeSelf);
    }

    Ekip Equipment(out EkipItems item, out EkipItems other)
    {
        var e = Make<Ekip>("Player");
        e.tag = "Player";
        (e.MessegeSnimite, e.MessegeBatarejaFull) = (Go(false), Go(false));
        // Batarejki is added disabled; Job25 sets its Energy directly.
        Add<Batarejki>(e).enabled = false;
        item = Make<EkipItems>();
        other = Make<EkipItems>();
        foreach (var i in new[] { item, other })
            (i.Ikonka, i.Messege) = (Add<Image>(Make<Text>("Icon")).gameObject, Make<Image>("Item").gameObject);
        // Only the first item's icon starts inactive; the second item's icon stays active.
        item.Ikonka.SetActive(false);
        Run(1);
        return e;
    }

    [Fact]
    public void Job24_AWeaponIsHeldOneAtATimeAndASecondPressTakesItOff()
    {
        var e = Equipment(out var pistol, out var knife);
        // With the pistol held, the knife is refused: the MessegeSnimite object shows, Nozh stays
        // false, and the message clears within 76 frames.
        pistol.Act();
        Assert.True(e.Pistol && pistol.Ikonka.activeSelf);
        knife.ActNozh();
        Assert.True(e.MessegeSnimite.activeSelf && !e.Nozh);
        Run(76);
        Assert.False(e.MessegeSnimite.activeSelf);
        // A second press disables the icon image at once and unequips after 51 frames; only then
        // can the knife be equipped.
        pistol.Act();
        Assert.False(pistol.Ikonka.GetComponent<Image>().enabled);
        Assert.True(e.Pistol);
        Run(51);
        Assert.False(e.Pistol || pistol.Ikonka.activeSelf || pistol.Messege.activeSelf);
        Assert.True(pistol.Ikonka.GetComponent<Image>().enabled);
        knife.ActNozh();
        Assert.True(e.Nozh);
    }

    [Fact]
    public void Job25_ABatteryRechargesOnlyBelow24AndIsUsedUp()
    {
        var e = Equipment(out var slot2, out var slot1);
        var battery = e.GetComponent<Batarejki>();
        // Energy 1 with Skolko 3 and Batarejka2 2: using the slot sets energy to 2.5, lowers
        // Skolko to 2 and raises Batarejka2 to 3. It also renames Messege to Items1 and disables
        // both images, and the icon is destroyed after 51 frames.
        battery.Energy = 1;
        PlayerPrefs.SetInt("Skolko", 3);
        PlayerPrefs.SetInt("Batarejka2", 2);
        slot2.ActBatarejka2();
        Assert.Equal(2.5f, battery.Energy);
        Assert.Equal(2, PlayerPrefs.GetInt("Skolko"));
        Assert.Equal(3, PlayerPrefs.GetInt("Batarejka2"));
        Assert.Equal("Items1", slot2.Messege.name);
        Assert.False(slot2.Messege.GetComponent<Image>().enabled || slot2.Ikonka.GetComponent<Image>().enabled);
        Run(51);
        Assert.True(slot2.Ikonka == null);

        // At 2.4 the battery is refused: the full message shows for up to 151 frames and Skolko is
        // unchanged. At 2.3 it is used, Batarejka1 reads 4, and this slot's icon is renamed Items1
        // but survives 60 frames.
        battery.Energy = 2.4f;
        slot1.ActBatarejka();
        Assert.True(e.MessegeBatarejaFull.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("Skolko"));
        Run(151);
        Assert.False(e.MessegeBatarejaFull.activeSelf);
        battery.Energy = 2.3f;
        slot1.ActBatarejka();
        Assert.Equal(4, PlayerPrefs.GetInt("Batarejka1"));
        Assert.Equal("Items1", slot1.Ikonka.name);
        Run(60);
        Assert.True(slot1.Ikonka != null);
    }
}
