/*
 * Drives the entrance from a fresh run with held keys, axis values, mouse positions and the F1 and
 * F2 keys. It checks positions, sprites, labels, sounds and the achievements file. Walking moves
 * 1/20 unit per frame, and most positions below follow from that. The key sits 60 frames to the
 * right of the start, and the locked east door leads into the bat cave.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Plays the entrance: the start of a run, moving, doors, keys, death and food.</summary>
public class RunTests : Play
{
    [Fact]
    public void RunStartsAtTheEntryDoorWithLabelTimerAndStory()
    {
        StartRun();
        // A fresh run places the player at (0, -4) in the Entrance, with the camera at z -10.
        Assert.Equal(new Vector3(0, -4, 0), Player.transform.position);
        Assert.Equal("Entrance", Player.transform.parent.name);
        Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
        Assert.Equal("Room 1: Entrance", Find<GUIText>("RoomNameLabel").text);
        Hold(60);
        // After 60 frames the timer reads one second.
        Assert.StartsWith("00:00:01.0", Find<Text>("TimerDisplay").text);
        Assert.InRange(Find<GUIText>("TopText").text.Length, 5, 12);
    }

    [Fact]
    public void KeysAxesAndMouseMoveThePlayerWithSlowRunAndStop()
    {
        StartRun();
        Hold(20, "RightArrow");
        // 20 frames right at 1/20 unit per frame take x from 0 to 1.
        Assert.Equal(1f, Player.transform.position.x, 3);
        Assert.Equal("20characters_04", Player.GetComponent<SpriteRenderer>().sprite.name);
        Hold(20, "LeftArrow", "LeftShift");
        // LeftShift halves the pace, so 20 frames left move only 0.5.
        Assert.Equal(0.5f, Player.transform.position.x, 3);
        Hold(10, "Horizontal=-1", "Z");
        // With Z, 10 frames of the horizontal axis move a full unit, from 0.5 to -0.5.
        Assert.Equal(-0.5f, Player.transform.position.x, 3);
        Hold(10, "Vertical=-1", "C");
        // With C the player does not move over 10 frames, and which becomes 6.
        Assert.Equal(-4f, Player.transform.position.y, 3);
        Assert.Equal(6, Player.which);
        Hold(20, "Vertical=-1");
        // Without C, the same axis value moves y by 1 over 20 frames, from -4 to -3.
        Assert.Equal(-3f, Player.transform.position.y, 3);
        // The cursor right of and below the screen's middle pulls right and down.
        Hold(20, "Mouse0@900,100");
        // 20 frames of mouse pull move one unit on each axis.
        Assert.Equal(0.5f, Player.transform.position.x, 3);
        Assert.Equal(-4f, Player.transform.position.y, 3);
        Hold(1, "Escape");
        Assert.Equal("TitleScreen", Engine.scene);
    }

    [Fact]
    public void DoorsPromptOpenWithTheirKeyAndLeadToTheOppositeDoor()
    {
        StartRun();
        Room entrance = Player.currentRoom;
        Player.transform.position = new Vector3(-6.5f, 0, 0);
        // At the west door nothing is prompted and Space changes no room.
        Hold(30, "Space");
        Assert.Same(entrance, Player.currentRoom);
        Assert.DoesNotContain("SPACE TO ENTER DOOR", Engine.labels);
        // The east door's lock type is 1, and without its key it gives no prompt.
        Player.transform.position = new Vector3(6.5f, 0, 0);
        Hold(2);
        Assert.DoesNotContain("SPACE TO ENTER DOOR", Engine.labels);
        Assert.Equal(1, entrance.eastDoor.lockType);

        Player.transform.position = new Vector3(0, -4, 0);
        // 60 frames right reach x 3, where the key is taken into slot 1 and its object hidden.
        Hold(60, "RightArrow");
        Assert.True(Inventory.inventory.keys[1]);
        Assert.False(Find<Key>("Key").gameObject.activeSelf);
        Player.transform.position = new Vector3(6.5f, 0, 0);
        // At the east door the key is spent: the lock type drops to 0, slot 1 clears, the unlock
        // sound plays once and the prompt shows.
        Hold(2);
        Assert.Contains("SPACE TO ENTER DOOR", Engine.labels);
        Assert.Equal(0, entrance.eastDoor.lockType);
        Assert.False(Inventory.inventory.keys[1]);
        Assert.Equal(1, Count("sound: DoorUnlock"));
        // Going through places the player at (10, 0) in the cave, with the camera at x 16 and the
        // entrance deactivated.
        Hold(1, "Space");
        Assert.Equal("Room 3: Bat Cave", Find<GUIText>("RoomNameLabel").text);
        Assert.Equal(new Vector3(10, 0, 0), Player.transform.position);
        Assert.Equal(new Vector3(16, 0, -10), Camera.main.transform.position);
        Assert.False(entrance.gameObject.activeSelf);
        Assert.Equal(1, Count("sound: DoorOpen"));
    }

    [Fact]
    public void DeathCountsShowsGameOverAndContinueRestoresTheLastSave()
    {
        StartRun();
        Hold(60, "RightArrow");
        // Holding F2 for two frames kills the player, and the death is counted and written to
        // achievements.vg.
        Hold(2, "F2");
        Assert.Equal(1, Player.deathCount);
        Assert.Equal(1, AchievementManager.achievementManager.theAchievements.totalDeaths);
        Assert.Contains("\"totalDeaths\":1", File.ReadAllText(Path.Combine(data, "achievements.vg")));
        // The player's sprite hides while a PlayerDies object shows its last frame.
        Assert.False(Player.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("20characters_04", Find<SpriteRenderer>("PlayerDies").sprite.name);
        Assert.Contains("SPACE TO CONTINUE / ESC TO QUIT", Engine.labels);

        // The key taken since the last save goes back to its place.
        Hold(1, "Space");
        Assert.Equal(new Vector3(0, -4, 0), Player.transform.position);
        Assert.True(Player.GetComponent<SpriteRenderer>().enabled);
        Assert.False(Inventory.inventory.keys[1]);
        Assert.True(Find<Key>("Key").gameObject.activeSelf);
        Hold(30);
        // 30 frames after continuing, the death objects are gone.
        Assert.DoesNotContain(Engine.Objects, o => o.name == "PlayerDies" || o.name == "GameOver");

        Hold(20, "UpArrow");
        // After walking up, F1 puts the player back at (0, -4).
        Hold(1, "F1");
        Assert.Equal(new Vector3(0, -4, 0), Player.transform.position);
        Hold(1, "F2");
        // After another death, Select leads to the title screen.
        Hold(1, "Select");
        Assert.Equal("TitleScreen", Engine.scene);

        // A room whose door fields are left unset still saves and reloads.
        Room unset = new GameObject("Attic").AddComponent<Room>();
        unset.Save();
        unset.Reload();
    }

    [Fact]
    public void LeavingARoomSavesItAndTheInventory()
    {
        EnterCave();
        // Space at (9.5, 0) in the cave leads back to the entrance, and leaving the cave saves it
        // with the inventory.
        Player.transform.position = new Vector3(9.5f, 0, 0);
        Hold(1, "Space");
        Room entrance = Player.currentRoom;
        // Dying and continuing reloads that save: the player returns at (6, 0), the door stays
        // open and the key stays spent.
        Hold(1, "F2");
        Hold(1, "Space");
        Assert.Equal(new Vector3(6, 0, 0), Player.transform.position);
        Assert.Equal(0, entrance.eastDoor.lockType);
        Assert.False(Find<Key>("Key").gameObject.activeSelf);
        Assert.False(Inventory.inventory.keys[1]);
    }

    [Fact]
    public void FoodChangesSanityWhichShowsTheLayerAndRollsTheCamera()
    {
        StartRun();
        GameObject layer = Find<ParallaxScroller>("Parallax").gameObject;
        Hold(30, "LeftArrow");
        // 30 frames left reach food that sets sanity to 4.5 and plays Yucky.
        Assert.Equal(4.5f, Player.sanity);
        Assert.Equal(1, Count("sound: Yucky"));
        Hold(1, "LeftArrow");
        Assert.True(layer.activeSelf);
        Assert.Equal(0f, Camera.main.transform.rotation.eulerAngles.z);
        // After 49 more frames the layer has scrolled right and sanity is 2.5.
        Hold(49, "LeftArrow");
        Assert.True(layer.transform.localPosition.x > 0);
        Assert.Equal(2.5f, Player.sanity);
        Hold(10);
        // 10 idle frames later the camera has rolled.
        Assert.NotEqual(0f, Camera.main.transform.rotation.eulerAngles.z);

        Hold(40, "UpArrow");
        Hold(25, "RightArrow");
        // Up 40 frames and right 25 frames reach food that raises sanity from 2.5 to 3.5 and plays
        // Yummy.
        Assert.Equal(3.5f, Player.sanity);
        Assert.Equal(1, Count("sound: Yummy"));
        Hold(1);
        // One frame later the roll is back to 0.
        Assert.Equal(0f, Camera.main.transform.rotation.eulerAngles.z);
    }
}
