/*
 * Fills a dropdown with the resolution presets that fit the screen width, largest first, and
 * applies the one picked in full screen. Start calls one Act method chosen by screen width. That
 * method appends its presets, writes the first one into the text label and sets its R flag. Act
 * then reads that flag to know which preset sits at index 0 and turns DD.value into a width and
 * height. Each Act method's list and its branch in Act must keep the same order, or an index
 * selects the wrong size.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmenaResolution : MonoBehaviour {
    /// <summary>
    /// Presets are appended, so any options already on the dropdown would sit ahead of them and
    /// shift every index Act expects.
    /// </summary>
    public Dropdown DD;
    /// <summary>
    /// Start sets just one flag through one Act method, and Act tests them from widest down.
    /// </summary>
    public bool R320, R480, R800, R960, R1280, R1920, R2560;
    public Text text;

    void Start () {
        // Picks the largest preset not wider than the screen. A width under 320 matches no branch,
        // so the list stays empty and no flag is set.
        if (Screen.width >= 2560)
            Act2560();
        else if (Screen.width >= 1920)
            Act1920();
        else if (Screen.width >= 1280)
            Act1280();
        else if (Screen.width >= 960)
            Act960();
        else if (Screen.width >= 800)
            Act800();
        else if (Screen.width >= 480)
            Act480();
        else if (Screen.width >= 320)
            Act320();
    }
	
	/// <summary>
	/// For widths of 2560 or more there are seven presets: index 0 is 2560*1440 and index 6 is
	/// 320*240.
	/// </summary>
	public void Act2560()
    {
        DD.options.Add(new Dropdown.OptionData("2560*1440"));
        DD.options.Add(new Dropdown.OptionData("1920*1080"));
        DD.options.Add(new Dropdown.OptionData("1280*720"));
        DD.options.Add(new Dropdown.OptionData("960*540"));
        DD.options.Add(new Dropdown.OptionData("800*480"));
        DD.options.Add(new Dropdown.OptionData("480*320"));
        DD.options.Add(new Dropdown.OptionData("320*240"));
        text.text = "2560*1440";
        R2560 = true;
    }

    /// <summary>
    /// Six presets from 1920*1080 down, with index 5 at 320*240.
    /// </summary>
    public void Act1920()
    {
        DD.options.Add(new Dropdown.OptionData("1920*1080"));
        DD.options.Add(new Dropdown.OptionData("1280*720"));
        DD.options.Add(new Dropdown.OptionData("960*540"));
        DD.options.Add(new Dropdown.OptionData("800*480"));
        DD.options.Add(new Dropdown.OptionData("480*320"));
        DD.options.Add(new Dropdown.OptionData("320*240"));
        text.text = "1920*1080";
        R1920 = true;
    }

    /// <summary>
    /// Five presets from 1280*720 down.
    /// </summary>
    public void Act1280()
    {
        DD.options.Add(new Dropdown.OptionData("1280*720"));
        DD.options.Add(new Dropdown.OptionData("960*540"));
        DD.options.Add(new Dropdown.OptionData("800*480"));
        DD.options.Add(new Dropdown.OptionData("480*320"));
        DD.options.Add(new Dropdown.OptionData("320*240"));
        text.text = "1280*720";
        R1280 = true;
    }

    /// <summary>
    /// Four presets from 960*540 down.
    /// </summary>
    public void Act960()
    {
        DD.options.Add(new Dropdown.OptionData("960*540"));
        DD.options.Add(new Dropdown.OptionData("800*480"));
        DD.options.Add(new Dropdown.OptionData("480*320"));
        DD.options.Add(new Dropdown.OptionData("320*240"));
        text.text = "960*540";
        R960 = true;
    }

    /// <summary>
    /// Three presets from 800*480 down.
    /// </summary>
    public void Act800()
    {
        DD.options.Add(new Dropdown.OptionData("800*480"));
        DD.options.Add(new Dropdown.OptionData("480*320"));
        DD.options.Add(new Dropdown.OptionData("320*240"));
        text.text = "800*480";
        R800 = true;
    }

    /// <summary>
    /// Two presets, 480*320 and 320*240.
    /// </summary>
    public void Act480()
    {
        DD.options.Add(new Dropdown.OptionData("480*320"));
        DD.options.Add(new Dropdown.OptionData("320*240"));
        text.text = "480*320";
        R480 = true;
    }

    /// <summary>
    /// Only 320*240, at index 0.
    /// </summary>
    public void Act320()
    {
        DD.options.Add(new Dropdown.OptionData("320*240"));
        text.text = "320*240";
        R320 = true;
    }

    /// <summary>
    /// Applies the chosen preset full screen. Each flag's branch mirrors the list its Act method
    /// built, so one index means different sizes: index 1 is 1920*1080 under R2560 but 1280*720
    /// under R1920. An index past the list, or no flag set, changes nothing.
    /// </summary>
    public void Act()
    {
        if (R2560)
        {
            if (DD.value == 0)
                Screen.SetResolution(2560, 1440, true);
            else if (DD.value == 1)
                Screen.SetResolution(1920, 1080, true);
            else if (DD.value == 2)
                Screen.SetResolution(1280, 720, true);
            else if (DD.value == 3)
                Screen.SetResolution(960, 540, true);
            else if (DD.value == 4)
                Screen.SetResolution(800, 480, true);
            else if (DD.value == 5)
                Screen.SetResolution(480, 320, true);
            else if (DD.value == 6)
                Screen.SetResolution(320, 240, true);
        }
        else if (R1920)
        {
            // Same mapping shifted by one, because this list starts at 1920*1080.
            if (DD.value == 0)
                Screen.SetResolution(1920, 1080, true);
            else if (DD.value == 1)
                Screen.SetResolution(1280, 720, true);
            else if (DD.value == 2)
                Screen.SetResolution(960, 540, true);
            else if (DD.value == 3)
                Screen.SetResolution(800, 480, true);
            else if (DD.value == 4)
                Screen.SetResolution(480, 320, true);
            else if (DD.value == 5)
                Screen.SetResolution(320, 240, true);
        }
        else if (R1280)
        {
            if (DD.value == 0)
                Screen.SetResolution(1280, 720, true);
            else if (DD.value == 1)
                Screen.SetResolution(960, 540, true);
            else if (DD.value == 2)
                Screen.SetResolution(800, 480, true);
            else if (DD.value == 3)
                Screen.SetResolution(480, 320, true);
            else if (DD.value == 4)
                Screen.SetResolution(320, 240, true);
        }
        else if (R960)
        {
            if (DD.value == 0)
                Screen.SetResolution(960, 540, true);
            else if (DD.value == 1)
                Screen.SetResolution(800, 480, true);
            else if (DD.value == 2)
                Screen.SetResolution(480, 320, true);
            else if (DD.value == 3)
                Screen.SetResolution(320, 240, true);
        }
        else if (R800)
        {
            if (DD.value == 0)
                Screen.SetResolution(800, 480, true);
            else if (DD.value == 1)
                Screen.SetResolution(480, 320, true);
            else if (DD.value == 2)
                Screen.SetResolution(320, 240, true);
        }
        else if(R480)
        {
            if (DD.value == 0)
                Screen.SetResolution(480, 320, true);
            else if (DD.value == 1)
                Screen.SetResolution(320, 240, true);
        }
        else if(R320)
        {
            if (DD.value == 0)
                Screen.SetResolution(320, 240, true);
        }
    }
}
