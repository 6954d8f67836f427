/*
 * Tests drive scenes through the Play base class: each loads a scene with Engine.Load, advances
 * frames with Hold (a frame count, with an optional input held for those frames), then checks
 * fields, on-screen labels, the current scene, the save file in the data folder, or the output and
 * log text. Tests that need saved records write the file before loading the scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Plays the other screens: the title menu, the volume, achievements and the web player.</summary>
public class ScreenTests : Play
{
    [Fact]
    public void TitleMenuMovesWithinItsEndsAndEscapeGoesToQuit()
    {
        Engine.Load("TitleScreen");
        TitleScreen title = Find<TitleScreen>("TitleScreen");
        // Up at item 0 leaves the selection at 0, so the menu stops at its top instead of
        // wrapping.
        Hold(1, "UpArrow");
        Assert.Equal(0, title.selected);
        // Frames with no input release the key; the selection ends at 2 because three held frames
        // of DownArrow count as one step (0 to 1), and the Vertical axis gives the second.
        Hold(1);
        Hold(3, "DownArrow");
        Hold(1);
        Hold(1, "Vertical=1");
        Assert.Equal(2, title.selected);
        // Escape jumps straight to the last item, 4, and a further down press there stays at 4.
        Hold(1, "Escape");
        Assert.Equal(4, title.selected);
        Hold(1);
        Hold(1, "S");
        Assert.Equal(4, title.selected);
        // The chosen item is wrapped in > and < and its description is shown.
        Assert.Contains(">QUIT<", Engine.labels);
        Assert.Contains("EXIT THE GAME", Engine.labels);
        Hold(1, "Start");
        Assert.True(Engine.quit);

        // The title texts only need to differ from their plain form in one of the ten 60-frame
        // samples.
        bool garbled = false;
        for (int i = 0; i < 10; i++)
        {
            Hold(60);
            garbled |= !Engine.labels.Contains("VIDEGOAME") || !Engine.labels.Contains("START BAD ENDING");
        }
        Assert.True(garbled);
    }

    /// <summary>
    /// The cases map items 0, 1 and 2 to the rooms scene with game types 1, 0 and 2, and item 3 to
    /// Achievements.
    /// </summary>
    [Theory]
    [InlineData(0, 1, "rooms")]
    [InlineData(1, 0, "rooms")]
    [InlineData(2, 2, "rooms")]
    [InlineData(3, 0, "Achievements")]
    public void ConfirmOpensTheChosenItem(int item, int gameType, string scene)
    {
        Engine.Load("TitleScreen");
        Find<TitleScreen>("TitleScreen").selected = item;
        Hold(1, "Confirm");
        Assert.Equal(scene, Engine.scene);
        Assert.Equal(gameType, Settings.settings.gameType);
    }

    [Fact]
    public void PlusAndMinusChangeTheVolumeOneStepAPressOnAnyScreen()
    {
        Engine.Load("TitleScreen");
        // One step is 0.1: a held Minus gives 0.9 and KeypadMinus after a released frame gives
        // 0.8.
        Hold(3, "Plus");
        Assert.Equal(1f, AudioListener.volume);
        Hold(3, "Minus");
        Hold(1);
        Hold(1, "KeypadMinus");
        Assert.Equal(0.8f, AudioListener.volume, 3);
        // The volume carries into the run, and the sound played there uses it.
        StartRun();
        Hold(1, "Plus");
        Assert.Equal(0.9f, AudioListener.volume, 3);
        Player.transform.position = new Vector3(-2, -4, 0);
        Hold(2);
        Assert.Contains("sound: Yucky at volume 0.9", output.ToString());
        // After the scene change exactly one MusicManager exists.
        Assert.Single(Engine.Objects, o => o.name == "MusicManager");
    }

    [Fact]
    public void AchievementsShowTheSavedRecordsAndGoBack()
    {
        var record = new AchievementData { totalDeaths = 3, totalWins = 2, timeJourneyBad = 90000, dateJourneyBad = "2026/12/01" };
        record.sekretKeys[1] = true;
        File.WriteAllText(Path.Combine(data, "achievements.vg"), JsonUtility.ToJson(record));
        Engine.Load("Achievements");
        Hold(1);
        Assert.Equal("3", Find<Text>("Deaths").text);
        Assert.Equal("2", Find<Text>("Wins").text);
        // 90000 seconds appear as 25:00:00.000 because hours are not wrapped at 24.
        Assert.Equal("TIME|------------|--:--:--.---|--:--:--.---||--:--:--.---|25:00:00.000||--:--:--.---|--:--:--.---",
            Find<Text>("Times").text.Replace("\n", "|"));
        Assert.Equal("DATE|----------|----/--/--|----/--/--||----/--/--|2026/12/01||----/--/--|----/--/--",
            Find<Text>("Dates").text.Replace("\n", "|"));
        // Each Secret Key image is enabled only where its sekretKeys flag is set.
        Assert.Equal(new[] { false, true, false, false }, Enumerable.Range(0, 4).Select(i => Find<Image>("Secret Key " + i).enabled));
        Hold(1, "Run");
        Assert.Equal("TitleScreen", Engine.scene);
    }

    [Theory]
    [InlineData(null)]
    [InlineData("{\"totalDeaths\":")]
    public void AMissingOrUnreadableSaveKeepsTheDefaults(string saved)
    {
        if (saved != null) File.WriteAllText(Path.Combine(data, "achievements.vg"), saved);
        Engine.Load("Achievements");
        Hold(1);
        Assert.Equal("0", Find<Text>("Deaths").text);
        // Splitting the log on the phrase and subtracting one counts its uses: none for a missing
        // file, one for the cut-off JSON.
        Assert.Equal(saved == null ? 0 : 1, log.ToString().Split("Could not read").Length - 1);
        Hold(1, "Cancel");
        Assert.Equal("TitleScreen", Engine.scene);
    }

    [Fact]
    public void BestTimesAreReplacedOnlyByFasterOnesOfTheirModeAndOutcome()
    {
        Engine.Load("TitleScreen");
        AchievementManager manager = AchievementManager.achievementManager;
        // The slower 80 does not replace 70, and the false result fills the bad slot. Mode 5
        // leaves the Journey default of 359999.999 (99:59:59.999).
        manager.UpdateTime(70, 2, true);
        manager.UpdateTime(80, 2, true);
        manager.UpdateTime(50, 2, false);
        manager.UpdateTime(10, 5, true);
        Assert.Equal((70.0, 50.0), (manager.theAchievements.timeLifeGood, manager.theAchievements.timeLifeBad));
        Assert.Equal(359999.999, manager.theAchievements.timeJourneyGood);
    }

    [Fact]
    public void WebPlayerCountsDownFiveMinutesThenOffersItsPagesWithoutSaving()
    {
        File.WriteAllText(Path.Combine(data, "achievements.vg"), "{\"totalDeaths\":7}");
        Application.isWebPlayer = true;
        Engine.Load("TitleScreen");
        Hold(1, "Confirm");
        Hold(1);
        Assert.Contains(Engine.labels, l => l.StartsWith("REMAINING DEMO TIME: 00:04:59."));
        Hold(1, "F2");
        // The count starts from 0, not the saved 7, and the file stays unchanged.
        Assert.Equal(1, AchievementManager.achievementManager.theAchievements.totalDeaths);
        Assert.Equal("{\"totalDeaths\":7}", File.ReadAllText(Path.Combine(data, "achievements.vg")));
        // 18000 frames are five minutes at 60 frames a second.
        Hold(18000);
        Assert.Equal("WebDemoOver", Engine.scene);
        Engine.Call("LPButtonClicked");
        Engine.Call("BuyNowButtonClicked");
        Assert.Contains("open http://videos.example", output.ToString());
        Assert.Contains("open http://shop.example/videgoame", output.ToString());
    }
}
