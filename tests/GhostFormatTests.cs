/*
 * Round-trips a ghost recording through each serializer component and prints the read-back values
 * as fixed-decimal text, so each format's precision shows in its expected string. RoundTrip also
 * checks the format's version and that an empty recording reads back empty. It then checks that
 * writing and reading under a culture that uses a comma as the decimal separator gives the same
 * text. The last test reads the ghost file saved after a won race and compares it with the live
 * traffic seed and the finish time.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Each ghost format writes a ghost and reads it back with the precision its comments state.</summary>
public class GhostFormatTests
{
    static GhostBike Ghost(params float[] xs)
    {
        // Every header field gets a non-default value, so a field that a format drops fails the
        // tuple comparison below.
        GhostBike ghost = new GhostBike { Time = 45.678f, Bike = eBike.KawasakiZx10, Category = eBikeCategory.silver,
            Driver = eDriver.Kim, PlayerName = "Ana", Country = "ES", TrafficSeed = 77, Weather = eWeather.snow,
            Night = true, Color = new Color(0.6f, 0.4f, 1f) };
        // Each x feeds a state's position x, rotation z and velocity x, so a single number shows
        // the precision of all three.
        foreach (float x in xs)
            ghost.States.Add(new sGhostState { position = new Vector3(x, 5f, 2.345f), rotation = new Vector3(0f, 0f, x),
                velocity = new Vector3(x, 0f, 30.5f), time = 1.239f });
        return ghost;
    }

    /// <summary>Writes a ghost with two states and reads it back; returns time, paint and states as text.</summary>
    static string RoundTrip<T>(float version) where T : GhostBikeSerializerAbstract
    {
        GameStart.Setup();
        T format = new GameObject().AddComponent<T>();
        Assert.Equal(version, format.GetMatchVersion());
        // A recording with no states must read back with none.
        Assert.Empty(format.Deserialize(format.Serialize(Ghost())).States);

        // The same text is written and read on a device whose decimal separator is a comma.
        string text = format.Serialize(Ghost(12.345f, -1.234f));
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Assert.Equal(text, format.Serialize(Ghost(12.345f, -1.234f)));
        GhostBike back = format.Deserialize(text);
        CultureInfo.CurrentCulture = culture;
        Assert.Equal((eBike.KawasakiZx10, eBikeCategory.silver, eDriver.Kim, "Ana", "ES", 77, eWeather.snow, true),
            (back.Bike, back.Category, back.Driver, back.PlayerName, back.Country, back.TrafficSeed, back.Weather, back.Night));
        // Colour components use default float formatting and the states use F2, so 12.345 written
        // and floored comes back as "12.34".
        return back.Time.ToString("F3") + " " + back.Color.r + "," + back.Color.g + "," + back.Color.b + string.Concat(back.States.Select(s =>
            $" {s.position.x:F2},{s.position.y:F2},{s.position.z:F2},{s.rotation.z:F2},{s.velocity.x:F2},{s.velocity.z:F2},{s.time:F2}"));
    }

    [Fact]
    public void JsonKeepsTimeAndPaintAndFloorsStatesToHundredths()
    {
        // JSON keeps the time at 45.678 but floors the states to hundredths: 12.345 becomes 12.34,
        // -1.234 becomes -1.24, 2.345 becomes 2.34 and 1.239 becomes 1.23.
        Assert.Equal("45.678 0.6,0.4,1 12.34,0.00,2.34,12.34,12.34,30.50,1.23 -1.24,0.00,2.34,-1.24,-1.24,30.50,1.23",
            RoundTrip<GhostBikeSerializer_JSon>(1f));
    }

    [Fact]
    public void LSonRoundsToTwoDecimalsAndKeepsPaint()
    {
        // LSon rounds everything to two decimals, the time included: 45.678 becomes 45.68, 12.345
        // becomes 12.35, -1.234 becomes -1.23 and 1.239 becomes 1.24.
        Assert.Equal("45.680 0.6,0.4,1 12.35,0.00,2.35,12.35,12.35,30.50,1.24 -1.23,0.00,2.35,-1.23,-1.23,30.50,1.24",
            RoundTrip<GhostBikeSerializer_LSon>(0f));
    }

    [Fact]
    public void SimpleFormatRoundsToTwoDecimalsAndKeepsPaint()
    {
        Assert.Equal("45.680 0.6,0.4,1 12.35,0.00,2.35,12.35,12.35,30.50,1.24 -1.23,0.00,2.35,-1.23,-1.23,30.50,1.24",
            RoundTrip<GhostBikeSerializer_SimpleFormat>(0f));
    }

    [Fact]
    public void AWonRaceIsSavedAsAGhostFileWithItsTrafficSeed()
    {
        EndlessTests.AfterDemo("click UiMenuMap OnRaceIASelected");
        // The private flag is turned on so the manager writes a file when the race is won.
        GameStart.Set(Main.Instance.GhostBikeManager, "_saveGhostFile", true);
        // Exactly one output line must report the save. The path is the text after its first ": ".
        string saved = Play.Then("click UiMenuMap OnPlay", "wait 65").Split('\n').Single(l => l.StartsWith("Ghost saved"));
        string path = saved.Substring(saved.IndexOf(": ") + 2).Trim();
        GhostBike ghost = Main.Instance.GhostBikeManager.GetComponent<GhostBikeSerializer_JSon>().Deserialize(System.IO.File.ReadAllText(path));
        // The file is deleted after reading, so no file is left behind.
        System.IO.File.Delete(path);
        Assert.Equal(Object.FindObjectOfType<InGameItems.IACarSpawner>().TrafficSeed, ghost.TrafficSeed);
        Assert.Equal(Game.Instance.getFinishRaceTime(), ghost.Time, 0.01f);
        Assert.True(ghost.States.Count > 100);
    }
}
