// The start: does the host's part for the game's first scene. It makes the objects the scene holds,
// sets the fields the Inspector sets, runs frames on the stand-in engine, presses Start as the
// button's On Click does, and prints what the screen would show whenever it changes.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Creates a named GameObject, puts it under parent when one is given, and adds a new T, which
    /// it returns. The object starts at the world origin, and the parent setter keeps the world
    /// pose, so under a parent at the origin its local position stays zero until set.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component, new()
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Builds one start-menu button under the canvas: a Button whose object also gets a translucent
    /// grey Image, and a black Text child showing the name. The Text goes out through label so Main
    /// can store it in LoadGame's text fields.
    /// </summary>
    static GameObject MenuButton(string name, GameObject canvas, out Text label)
    {
        var button = Make<Button>(name, canvas).gameObject;
        button.AddComponent<Image>().color = new Color32(52, 52, 52, 114);
        label = Make<Text>(name + " text", button);
        label.text = name;
        label.color = new Color32(0, 0, 0, 255);
        return button;
    }

    static int Main()
    {
        // Reset comes first because it clears saved keys and sets the fog range to 0..300, so the
        // Pistol key and the fog values below would be wiped if set before it.
        Engine.Reset();
        PlayerPrefs.SetInt("Pistol", 2);
        RenderSettings.fog = true;
        RenderSettings.fogStartDistance = 0;
        RenderSettings.fogEndDistance = 40;

        // The main camera sits in a rig that shakes it while the menu is up.
        var rig = Make<ShumCameryStartMenu>("Menu camera rig");
        (rig.speed, rig.minX, rig.maxX, rig.minY, rig.maxY, rig.z) = (50, -0.05f, 0.05f, 1.95f, 2.05f, -30);
        var camera = Make<Camera>("Main Camera", rig.gameObject).gameObject;
        camera.tag = "MainCamera";
        camera.transform.localRotation = Quaternion.Euler(0, 40, 0);
        var sound = camera.AddComponent<AudioSource>();
        var music = camera.AddComponent<RandomMusic>();
        music.Camera = camera;
        // There are ten slots, but only the first three get clips, of 2, 3 and 4 seconds (44100
        // samples per second times 2 + i); the other seven stay null.
        music.Music = new AudioClip[10];
        for (int i = 0; i < 3; i++) music.Music[i] = AudioClip.Create("Track " + (i + 1), 44100 * (2 + i), 1, 44100, false);
        music.slider = Make<Slider>("Music volume");
        music.slider.value = 0.7f;

        // The player, with the camera pivot, the game canvas and the flashlight's battery.
        var player = Make<Batarejki>("Player");
        player.tag = "Player";
        var pivot = Make<CameraStena>("Parent", player.gameObject);
        pivot.transform.localPosition = new Vector3(0, 1.65f, 0);
        pivot.Camera = camera.transform;
        pivot.PointRot = pivot.transform;
        // Left disabled, so the engine sends it no Start or Update until some script enables it;
        // the last printout shows whether one did.
        pivot.enabled = false;
        var canvasPlayer = new GameObject("Game canvas");
        canvasPlayer.SetActive(false);
        player.SpeedRazrjadki = 0.5f;
        player.TextZarjad = Make<Text>("Battery text", canvasPlayer);
        var modes = new[] { "Low", "Medium", "High" }.Select(n => Make<MarganieFonarika>("Flashlight " + n, player.gameObject)).ToArray();
        // Each flashlight object gets a Light, and only the first one, Low, starts active.
        foreach (var m in modes) { m.gameObject.AddComponent<Light>(); (m.Ra, m.Rx) = (8, 10); m.gameObject.SetActive(m == modes[0]); }
        (player.FonLow, player.FonMedium, player.FonHigh) = (modes[0], modes[1], modes[2]);
        (player.Fon1, player.Fon2, player.Fon3) = (modes[0].gameObject, modes[1].gameObject, modes[2].gameObject);
        player.gameObject.AddComponent<FPS>();

        // The start menu, with LoadGame's item lists: 30 names and prefabs.
        var menu = Make<ffff>("Start menu canvas").gameObject;
        var load = menu.AddComponent<LoadGame>();
        load.Button1 = MenuButton("Start", menu, out load.text1);
        load.Button2 = MenuButton("Continue", menu, out load.text2);
        load.Button3 = MenuButton("New Game", menu, out load.text3);
        var wipe = menu.AddComponent<DeleteAllPrefs>();
        (wipe.ButtonStart, wipe.ButtonContinue) = (load.Button1, load.Button2);
        (load.Parent, load.Camera, load.CanvasPlayer, load.CanvasStartMenu) = (pivot.gameObject, camera, canvasPlayer, menu);
        (load.Otx, load.Dox, load.Oty, load.Doy) = (-5, 5, -5, 5);
        var prefabs = new GameObject("Prefabs");
        // The originals sit under this inactive root, so FindObjectsOfType in Show, which returns
        // components of active objects only, leaves them out of the item list.
        prefabs.SetActive(false);
        load.Name = new string[30];
        load.Object = new GameObject[30];
        for (int i = 0; i < 30; i++)
        {
            // Item 0 is named Pistol, the same string as the key set to 2 at the start.
            load.Name[i] = i == 0 ? "Pistol" : "Item" + i;
            load.Object[i] = Make<Collider>(load.Name[i], prefabs).gameObject;
        }

        string shown = null;
        int frame = 0;
        // Builds the text of what the screen shows and prints it, tagged with the current frame,
        // only when it differs from the last text, so unchanged frames print nothing.
        void Show()
        {
            var items = UnityEngine.Object.FindObjectsOfType<Collider>().Select(c => c.name + " at " + c.transform.position);
            var state = string.Join("\n  ", new[]
            {
                "canvas up: " + (menu.activeInHierarchy ? "start menu" : canvasPlayer.activeInHierarchy ? "game" : "none"),
                $"fog: {(int)Math.Round(RenderSettings.fogStartDistance)} .. {(int)Math.Round(RenderSettings.fogEndDistance)}",
                "items spawned: " + (items.Any() ? string.Join(", ", items) : "none") + ", Skolko " + PlayerPrefs.GetInt("Skolko"),
                $"music: {sound.lastPlayed?.name ?? "none"} at {sound.volume:F2}, tracks started {sound.playCount}",
                "FPS label: " + string.Join(" ", GUILayout.drawn),
                player.TextZarjad.text,
            });
            if (state != shown) Console.WriteLine($"frame {frame}:\n  {state}");
            shown = state;
        }

        // 60 frames of the default 0.02 seconds, that is 1.2 seconds of engine time with the menu
        // up, before Start is pressed.
        for (; frame < 60; frame++) { Engine.Frame(); Show(); }
        Console.WriteLine("press Start");
        load.StartAct();
        // Runs until the game canvas comes up, or at most to frame 3000, 60 seconds of engine
        // time; then 30 more frames show what follows the switch.
        for (; frame < 3000 && !canvasPlayer.activeInHierarchy; frame++) { Engine.Frame(); Show(); }
        for (int end = frame + 30; frame < end; frame++) { Engine.Frame(); Show(); }
        Console.WriteLine($"camera at {camera.transform.localPosition} under {camera.transform.parent.name}; CameraStena enabled: {pivot.enabled}; Start key {PlayerPrefs.GetInt("Start")}, ffff.PP {menu.GetComponent<ffff>().PP}");
        return canvasPlayer.activeInHierarchy ? 0 : 1;
    }
}
