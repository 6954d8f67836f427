/*
 * Drives the switch room and the bat cave with held keys for counted frames, then reads the game's
 * state through Find, the scene's labels and Count of printed sound names. Each test begins from
 * EnterSwitchRoom or EnterCave, so every frame count and position below assumes that start. A
 * change to a room's layout, a walking speed or a firing period shifts these counts. The last test
 * plays a whole run into the ending scene and back to the title screen.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Plays the other rooms: pick-ups, switches, the void, lasers, bats and the win.</summary>
public class RoomTests : Play
{
    [Fact]
    public void SwitchesFlipTheirTargetsAndSpringBackAfterTheirTime()
    {
        EnterSwitchRoom();
        SwitchTarget theVoid = Find<SwitchTarget>("Void");
        // Walking right for 40 frames presses the switch whose target is the Void, which turns off
        // and plays the switch sound once.
        Hold(40, "RightArrow");
        Assert.False(theVoid.on);
        Assert.Equal(1, Count("sound: SwitchDown"));
        Hold(200);
        Assert.False(theVoid.GetComponent<SpriteRenderer>().enabled);

        SwitchTarget block = Find<SwitchTarget>("Push Block");
        Hold(80, "LeftArrow");
        Hold(1);
        // The block is checked three ways, by its flag, its collider and its sprite, so a target
        // that only hid its sprite would fail here.
        Assert.False(block.on);
        Assert.False(block.GetComponent<BoxCollider2D>().enabled);
        Assert.False(block.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("switch down", Find<SpriteRenderer>("Switch").sprite.name);
        // Within 120 idle frames the switch springs back: the block is on and solid again, and the
        // switch shows its up sprite.
        Hold(120);
        Assert.True(block.on);
        Assert.True(block.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal("switch up", Find<SpriteRenderer>("Switch").sprite.name);
    }

    [Fact]
    public void VoidPullsAndKillsThePlayerOnlyWhileOn()
    {
        EnterSwitchRoom();
        // Left idle for 60 frames, the player is drawn up and right, past x 0.5 and y 8.5, and the
        // Void has turned.
        Hold(60);
        Assert.True(Player.transform.position.x > 0.5f && Player.transform.position.y > 8.5f);
        Assert.NotEqual(0f, Find<Void>("Void").transform.rotation.eulerAngles.z);
        // Placed at (4.5, 14.5), the player dies within two frames while the Void is on.
        Player.transform.position = new Vector3(4.5f, 14.5f, 0);
        Hold(2);
        Assert.Equal(1, Player.deathCount);

        // Space continues after the death, and walking right turns the Void off. The player then
        // stays put for 60 frames, and the same spot no longer kills, so the count stays at 1.
        Hold(1, "Space");
        Hold(40, "RightArrow");
        Vector3 at = Player.transform.position;
        Hold(60);
        Assert.Equal(at, Player.transform.position);
        Player.transform.position = new Vector3(4.5f, 14.5f, 0);
        Hold(2);
        Assert.Equal(1, Player.deathCount);
    }

    [Fact]
    public void KeysAndHeartPiecesAreTakenOnce()
    {
        EnterSwitchRoom();
        Hold(40, "RightArrow");
        Hold(80, "UpArrow");
        Hold(40, "LeftArrow");
        // Only slot 0 of the heart pieces is taken, and a single piece does not make a full heart.
        Assert.True(Inventory.inventory.heartPieces[0]);
        Assert.False(Inventory.inventory.HasFullHeart());
        Assert.False(Find<Key>("Heart Piece").gameObject.activeSelf);
    }

    [Fact]
    public void BeamGeneratorsFireLasersThatKillThePlayerAndHurtBats()
    {
        EnterCave();
        Hold(1);
        Laser laser = Find<Laser>("Laser");
        // The beam fires on the cave's first frame.
        Assert.Equal(1, Count("sound: LaserPew"));
        Hold(30);
        // The laser starts at x 10 and moves 4/64 per frame, so after 30 frames it is at 10 +
        // 1.875 = 11.875, checked to three decimals.
        Assert.Equal(10 + 4 / 64f * 30, laser.transform.position.x, 3);
        Hold(32);
        // 63 frames into the cave, a second shot has sounded.
        Assert.Equal(2, Count("sound: LaserPew"));

        // The first laser meets the dumb bat on its path.
        Hold(28);
        Assert.False(Find<SpriteRenderer>("Dumb Bat").enabled);
        Assert.True(Count("sound: EnemyHit") >= 1);
        // Placed at (12, 3), the player dies within 60 frames.
        Player.transform.position = new Vector3(12, 3, 0);
        Hold(60);
        Assert.Equal(1, Player.deathCount);

        BeamGenerator beam = Find<BeamGenerator>("Beam Generator");
        // With oneShot set, the next 240 frames bring exactly one more shot, so firing stops after
        // it.
        beam.oneShot = true;
        int shots = Count("sound: LaserPew");
        Hold(240);
        Assert.Equal(shots + 1, Count("sound: LaserPew"));
    }

    [Fact]
    public void BatsWalkSpawnChaseDieAndTheBossDropsItsItem()
    {
        EnterCave();
        DumbBat dumb = Find<DumbBat>("Dumb Bat");
        Hold(30);
        // The dumb bat starts at y 1.5 and rises 1/64 per frame, reaching about 1.969 after 30
        // frames.
        Assert.Equal(1.5f + 30 / 64f, dumb.transform.position.y, 3);
        HomeBat spawned = Find<HomeBat>("Home Bat");
        // The first Home Bat found is a spawned one, left of x 20 and below y 3.
        Assert.True(spawned.isSpawn);
        Assert.True(spawned.transform.position.x < 20 && spawned.transform.position.y < 3);
        Hold(120);
        // 120 frames later a second Home Bat exists.
        Assert.Equal(2, Engine.Objects.Count(o => o.name == "Home Bat"));

        // The second laser reaches the boss, which drops the second heart piece.
        Hold(90);
        SwitchTarget drop = Find<SwitchTarget>("Heart Piece");
        Assert.True(drop.on);
        Assert.False(Find<SpriteRenderer>("Boss Bat").enabled);
        Hold(1);
        // Standing at (20, 0) on the dropped item takes heart piece slot 1.
        Player.transform.position = new Vector3(20, 0, 0);
        Hold(2);
        Assert.True(Inventory.inventory.heartPieces[1]);

        // Setting HP to 0 removes the bat on the next frame; a destroyed Object converts to false.
        spawned.HP = 0;
        Hold(1);
        Assert.False(spawned);
    }

    [Theory]
    [InlineData(true, 1, "NICE END")]
    [InlineData(false, 1, "VERY BAD END")]
    public void PlayersLoveEndsTheRunWithTheEndingByModeAndHeart(bool fullHeart, int gameType, string ending)
    {
        EnterSwitchRoom();
        // Both data rows use game type 1, so only the full heart picks the ending.
        Settings.settings.gameType = gameType;
        Hold(40, "RightArrow");
        Hold(40, "LeftArrow");
        Hold(170, "UpArrow");
        Hold(1, "Space");
        // Setting slot 1 here decides whether the heart is full when the player's love ends the
        // run.
        Inventory.inventory.heartPieces[1] = fullHeart;
        Hold(120, "UpArrow");
        Assert.Equal("EndingScene", Engine.scene);
        EndingScreen screen = Find<EndingScreen>("EndingScreen");
        Assert.Equal(ending, screen.endText);
        // The frames held since the run began total 538, just under 9 seconds at 60 frames a
        // second, which fits the pattern's 6 to 9 seconds.
        Assert.Matches("Time:\n00:00:0[6-9].*\nDeaths:\n0\n", screen.endStats);
        AchievementData record = AchievementManager.achievementManager.theAchievements;
        // Only an ending with the full heart counts as a win.
        Assert.Equal((fullHeart ? 1 : 0, 0), (record.totalWins, record.totalDeaths));
        Assert.True(fullHeart ? record.timePlayGood < 10 : record.timePlayBad < 10);
        Assert.Contains($"\"totalWins\":{record.totalWins}", File.ReadAllText(Path.Combine(data, "achievements.vg")));

        // 31 frames into the ending, the flash background is red.
        Hold(31);
        Assert.Equal(Color.red, Find<SpriteRenderer>("Flashbackground").color);
        bool garbled = false;
        // Over 20 spans of 60 frames, the fourth label differs from the ending at least once.
        for (int i = 0; i < 20; i++)
        {
            Hold(60);
            garbled |= Engine.labels[3] != ending;
        }
        Assert.True(garbled);
        Hold(1, "Space");
        Assert.Equal("TitleScreen", Engine.scene);
    }
}
