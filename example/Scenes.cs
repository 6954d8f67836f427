// The start's scenes: each built in code from the game's classes, with the fields that the
// inspector would hold. Art is a blank placeholder.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Registration order fixes the scene indexes for Application.LoadLevel(int): TitleScreen is 0,
    /// rooms 1, Achievements 2, EndingScene 3 and WebDemoOver 4.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("TitleScreen", () => { Kept(); Make("TitleScreen").AddComponent<TitleScreen>(); });
        Engine.AddScene("rooms", Rooms);
        Engine.AddScene("Achievements", Achievements);
        Engine.AddScene("EndingScene", Ending);
        Engine.AddScene("WebDemoOver", () => { Kept(); Make("WebDemoOver").AddComponent<WebDemoOver>(); });
    }

    /// <summary>The objects kept across scenes; each scene holds them, and later copies destroy themselves.</summary>
    static void Kept()
    {
        // Nothing wakes yet: Engine.Load holds back Awake and OnEnable until the builder returns,
        // so components can be added in any order before the scripts look each other up.
        Make("Settings").AddComponent<Settings>();
        Make("AchievementManager").AddComponent<AchievementManager>().theAchievements = new AchievementData();
        GameObject music = Make("MusicManager");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>();
    }

    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        // The position is set after parenting, so it is local: the heart piece at (4, 0) in the
        // Bat Cave at (16, 0) stands at (20, 0) in the world.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A shown thing with a blank sprite and a 1 by 1 collider.</summary>
    static GameObject Thing(string name, Room room, float x, float y)
    {
        GameObject go = Make(name, x, y, room ? room.transform : null);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    static Room MakeRoom(string name, int number, float x, float y)
    {
        Room room = Make(name, x, y).AddComponent<Room>();
        room.roomNumber = number;
        room.roomName = name;
        // Direction numbers run clockwise from north: 0 north, 1 east, 2 south, 3 west; doors sit
        // 5 units above and below the center and 7 to each side.
        room.northDoor = MakeDoor(room, 0, 0, 5);
        room.eastDoor = MakeDoor(room, 1, 7, 0);
        room.southDoor = MakeDoor(room, 2, 0, -5);
        room.westDoor = MakeDoor(room, 3, -7, 0);
        return room;
    }

    /// <summary>Unused doors never open.</summary>
    static Door MakeDoor(Room room, int direction, float x, float y)
    {
        GameObject go = Make("Door", x, y, room.transform);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>();
        Door door = go.AddComponent<Door>();
        door.direction = direction;
        door.lockType = -1;
        return door;
    }

    static void Link(Door door, int lockType, Room destination)
    {
        // lockType and a Key's keyType meet in Inventory.keys, so the key with keyType 1 in the
        // entrance answers the east door linked with 1.
        door.lockType = lockType;
        door.destinationRoom = destination;
    }

    static T On<T>(GameObject go, bool on) where T : Component, new()
    {
        // The SwitchTarget goes on first and on gives its starting state; the caller gets T back,
        // not the SwitchTarget, to set T's own fields.
        go.AddComponent<SwitchTarget>().on = on;
        return go.AddComponent<T>();
    }

    static Key MakeKey(Room room, float x, float y, int keyType, bool heartPiece)
    {
        // keyType indexes Inventory.heartPieces when heartPiece is set, so heart pieces must use 0
        // or 1 while that array has two entries; the two made here use 0 and 1.
        Key key = Thing(heartPiece ? "Heart Piece" : "Key", room, x, y).AddComponent<Key>();
        key.keyType = keyType;
        key.heartPiece = heartPiece;
        return key;
    }

    static void MakeFood(Room room, float x, float y, bool spoiled)
    {
        Thing(spoiled ? "Spoiled Food" : "Food", room, x, y).AddComponent<Food>().DOOF = spoiled;
    }

    static Switch MakeSwitch(Room room, float x, float y, GameObject target, int resetTime)
    {
        Switch s = On<Switch>(Thing("Switch", room, x, y), true);
        s.up = new Sprite { name = "switch up" };
        s.down = new Sprite { name = "switch down" };
        // The switch starts showing its up sprite; resetTime is passed through unchanged, 120 for
        // the push block's switch and 0 for the void's.
        s.GetComponent<SpriteRenderer>().sprite = s.up;
        s.target = target;
        s.resetTime = resetTime;
        return s;
    }

    static DumbBat MakeBat(string name, Room room, float x, float y, int hp, params Vector3[] paths)
    {
        GameObject go = Make(name, x, y, room.transform);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<DangerousObject>();
        DumbBat bat = go.AddComponent<DumbBat>();
        bat.maxHP = bat.HP = hp;
        bat.paths = paths;
        return bat;
    }

    /// <summary>
    /// Four rooms: the entrance with a key, a locked door, a door that never opens and food; the
    /// switch room with a push block, a void and a heart piece; the bat cave with a dumb bat, a
    /// boss dropping the other heart piece and a beam generator; and Player's love.
    /// </summary>
    static void Rooms()
    {
        Kept();
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        // Half the view height is 6 units, so the 768 pixel screen shows 12 units, 64 pixels to a
        // unit, and 1024 pixels show 16 units across.
        camera.AddComponent<Camera>().orthographicSize = 6;
        CameraCurses curses = camera.AddComponent<CameraCurses>();
        // Parented to the camera, the layer follows it, and ParallaxScroller's drift moves it
        // within that through localPosition.
        GameObject layer = Make("Parallax", 0, 0, camera.transform);
        layer.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "parallax" };
        curses.parallax = layer.AddComponent<ParallaxScroller>();

        GameObject player = Thing("The Player", null, 0, 0);
        // The body is what moves the player: PlayerAvatar sets its velocity each Update and the
        // physics step applies it.
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<PlayerController>();
        PlayerAvatar avatar = player.AddComponent<PlayerAvatar>();
        avatar.sanity = 5.5f;
        // Engine.Prefab takes GameOver and PlayerDies out of the scene, so they stay dormant until
        // HandleDeath instantiates copies where the player died.
        avatar.gameOver = Engine.Prefab(Make("GameOver").AddComponent<GameOver>());
        GameObject dies = Make("PlayerDies");
        dies.AddComponent<SpriteRenderer>();
        avatar.playerDies = Engine.Prefab(dies.AddComponent<PlayerDies>());
        curses.thePlayer = avatar;

        // Rooms are 12 units apart upward and 16 to the east, one screen each at the camera's 12
        // by 16 unit view.
        Room entrance = MakeRoom("Entrance", 1, 0, 0);
        Room switches = MakeRoom("Switches", 2, 0, 12);
        Room cave = MakeRoom("Bat Cave", 3, 16, 0);
        Room love = MakeRoom("Player's Love", 4, 0, 24);

        Link(entrance.northDoor, 0, switches);
        Link(entrance.eastDoor, 1, cave);
        // The west door gets a destination but keeps lockType -1, the mark of a door that stays
        // shut.
        entrance.westDoor.destinationRoom = switches;
        MakeKey(entrance, 3, -4, 1, false);
        MakeFood(entrance, -2, -2, false);
        MakeFood(entrance, -2, -4, true);
        MakeFood(entrance, -3, -4, true);
        MakeFood(entrance, -4, -4, true);

        Link(switches.southDoor, 0, entrance);
        Link(switches.northDoor, 0, love);
        // The push block is built first as the argument, with its SwitchTarget on, and the switch
        // takes its GameObject as target.
        MakeSwitch(switches, -2, -4, On<PushBlock>(Thing("Push Block", switches, -4, 0), true).gameObject, 120);
        GameObject theVoid = Thing("Void", switches, 5, 3);
        theVoid.AddComponent<DangerousObject>();
        MakeSwitch(switches, 2, -4, On<Void>(theVoid, true).gameObject, 0);
        MakeKey(switches, 0, 0, 0, true);

        Link(cave.westDoor, 0, entrance);
        MakeBat("Dumb Bat", cave, 0, 1.5f, 1, new Vector3(0, 2, 0), new Vector3(0, -2, 0));
        DumbBat boss = MakeBat("Boss Bat", cave, 4, 3, 1, new Vector3(1, 0, 0), new Vector3(-1, 0, 0));
        boss.isBoss = true;
        // Made a prefab just below, the home bat takes no part in the scene itself; only
        // instantiated copies of it run.
        GameObject homeBat = Make("Home Bat");
        homeBat.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Home Bat" };
        homeBat.AddComponent<CircleCollider2D>();
        homeBat.AddComponent<DangerousObject>();
        boss.spawnableBat = Engine.Prefab(homeBat.AddComponent<HomeBat>());
        Key drop = MakeKey(cave, 4, 0, 1, true);
        // itemToSpawn takes the SwitchTarget added to the drop, not its Key.
        boss.itemToSpawn = drop.gameObject.AddComponent<SwitchTarget>();
        BeamGenerator beam = On<BeamGenerator>(Thing("Beam Generator", cave, -6, 3), true);
        beam.xSpeed = 4;
        // The laser is made at the root and turned into a prefab, so it takes part only through
        // copies.
        GameObject laser = Thing("Laser", null, 0, 0);
        laser.AddComponent<DangerousObject>();
        beam.laserbeam = Engine.Prefab(laser.AddComponent<Laser>());

        Link(love.southDoor, 0, switches);
        GameObject theLove = Thing("Player's Love", love, 0, 2);
        theLove.AddComponent<DangerousObject>();
        theLove.AddComponent<PlayersLove>();

        GameObject game = Make("TheGame");
        TheGame theGame = game.AddComponent<TheGame>();
        theGame.startRoom = entrance;
        theGame.startPosition = 2;
        game.AddComponent<Inventory>();
        GameObject label = Make("RoomNameLabel");
        label.AddComponent<GUIText>();
        label.AddComponent<RoomNameLabel>();
        GameObject story = Make("TopText");
        story.AddComponent<GUIText>();
        story.AddComponent<TopText>().nextLine = "Welcome to videogame.";
        Shown<TimerDisplay>("TimerDisplay");
    }

    /// <summary>
    /// Pairs a UI Text, which the host prints while enabled, with the script T on the same object.
    /// </summary>
    static T Shown<T>(string name) where T : Component, new()
    {
        GameObject go = Make(name);
        go.AddComponent<Text>();
        return go.AddComponent<T>();
    }

    static void Achievements()
    {
        Kept();
        // type is set after AddComponent returns; with Awake held back during the load, the
        // counter's Awake and later calls see it already set.
        Shown<AchievementCounter>("Deaths").type = "death";
        Shown<AchievementCounter>("Wins").type = "win";
        Shown<AchievementsTime>("Times");
        Shown<AchievementDates>("Dates");
        // Four secret keys, whichKey 0 to 3, each with an Image on its object.
        for (int i = 0; i < 4; i++)
        {
            GameObject key = Make("Secret Key " + i);
            key.AddComponent<Image>();
            key.AddComponent<AchievementSecretKey>().whichKey = i;
        }
        Make("Achievements").AddComponent<Achievements>();
    }

    static void Ending()
    {
        Kept();
        Make("EndingScreen").AddComponent<EndingScreen>();
        GameObject flash = Make("Flashbackground");
        flash.AddComponent<Flashbackground>().background = flash.AddComponent<SpriteRenderer>();
        flash.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "background" };
    }
}
