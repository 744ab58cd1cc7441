// Jobs 16-19 of JOBS.md: the flashlight switch, the hand flashlight, battery drain and candles.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlashlightTests : Scene
{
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
        b.Fon1.SetActive(false);
        Run(10, 0.1f);
        Assert.Equal(2.49f, b.Energy, 4);
        Assert.Equal("Заряд батареи: 2.49", b.TextZarjad.text);
        Assert.Equal(2.491f, b.FonMedium.Ia, 4);
        Assert.Equal(2.891f, b.FonMedium.Ix, 4);
        var light = b.FonMedium.GetComponent<Light>().intensity;
        Assert.InRange(light, 2.491f, 2.891f);
        Assert.Equal(0, b.FonLow.Ia);
    }
}
