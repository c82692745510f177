// The levels Level00 to Level09, from one builder: camera and HUD, player, ground and walls,
// eyeballs, spikes, the way out, ambient sounds and decoration, and each level's own enemies,
// head or generated chunks.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Layer numbers are used both for go.layer and for masks built as 1 &lt;&lt; layer. For
    /// example, Ground gives the mask 256.
    /// </summary>
    public const int Ground = 8, PlayerLayer = 9, Enemies = 10, Gibs = 1;

    // The heads in unlock order, two a level from Level01, on mounts at x 3 and -1.5.
    static readonly Type[] Heads = { typeof(ButtHead), typeof(FastHead), typeof(FloatHead), typeof(BucketHead), typeof(BiterHead), typeof(EyesHead), typeof(SpikeHead), typeof(HeadChamp), typeof(SkullHead) };
    /// <summary>
    /// The level index that gets LevelGenerator chunks, which is Level08.
    /// </summary>
    public const int GeneratedLevel = 8;

    static void RegisterLevels()
    {
        for (int i = 0; i < 10; i++)
        {
            // The copy gives each lambda its own value. Without it, every closure would share the
            // loop variable and build with its final value, 10.
            int level = i;
            // Registers the names "Level00" to "Level09", and each loader builds the scene for its
            // index.
            Engine.RegisterLevel("Level0" + i, () => Level(level));
        }
    }

    /// <summary>
    /// The size is in world units, and the box is centred on the object.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// A solid sits on the Ground layer, so checks masked with whatIsGround or whatIsWall detect
    /// it.
    /// </summary>
    static GameObject Solid(string name, float x, float y, float width, float height)
    {
        GameObject go = Art(name, null, x, y);
        go.layer = Ground;
        Box(go, width, height);
        return go;
    }

    /// <summary>
    /// Builds a square, physics-driven template on the Gibs layer and returns it as a prefab for
    /// later spawning.
    /// </summary>
    static GameObject Gib(string name, float size)
    {
        GameObject go = Art(name);
        go.layer = Gibs;
        go.AddComponent<Rigidbody2D>();
        Box(go, size, size);
        return Engine.Prefab(go);
    }

    /// <summary>
    /// Returns ten sprites indexed by digit value, "digit-0" to "digit-9". Each call builds a new
    /// array.
    /// </summary>
    static Sprite[] Digits() { return Enumerable.Range(0, 10).Select(d => new Sprite("digit-" + d)).ToArray(); }

    static void Digit(string name, GameObject parent, float x)
    {
        // Builds a digit pair: the named object holds the units, and its "Tens" child sits half a
        // unit to its left.
        Art("Tens", Art(name, parent, x, 0), -0.5f, 0);
    }

    /// <summary>
    /// Three digit pairs at x -3, 0 and 3 under one parent. TimerGUI gets the digit sprites to draw
    /// with.
    /// </summary>
    static GameObject Timer(string name, GameObject parent, float x, float y)
    {
        GameObject go = Make(name, parent, x, y);
        Digit("Minutes", go, -3);
        Digit("Seconds", go, 0);
        Digit("Milliseconds", go, 3);
        go.AddComponent<TimerGUI>().numbers = Digits();
        return go;
    }

    static void Counter(string name, GameObject parent, float x, float y)
    {
        // Places the counter's label at (x, y), with "Count" 1.5 units to its right and a "Tens"
        // child 0.5 left of Count. ItemCountGUI sits on Count.
        GameObject count = Art("Count", Art(name, parent, x, y), 1.5f, 0);
        Art("Tens", count, -0.5f, 0);
        count.AddComponent<ItemCountGUI>().numbers = Digits();
    }

    /// <summary>
    /// Builds one whole level scene. The camera starts at (0, 3, -10), which matches
    /// CameraController's lowest vertical limit of 3 and its fixed z of -10. All HUD and menu
    /// screens hang under the camera, so they move with it.
    /// </summary>
    static void Level(int level)
    {
        Make("SteamManager").AddComponent<SteamManager>();

        GameObject cam = Make("MainCamera");
        cam.tag = "MainCamera";
        cam.transform.localPosition = new Vector3(0, 3, -10);
        cam.AddComponent<Camera>().orthographicSize = 9;
        CameraController follow = cam.AddComponent<CameraController>();
        Timer("Timer", cam, 0, 8);
        GameObject complete = Art("Complete", cam);
        // The BestTime timer sits 2 units below the Complete screen, with the new-record art 1.5
        // units above that timer.
        Art("new-record", Timer("BestTime", complete, 0, -2), 0, 1.5f);
        Counter("Lives", cam, -14, 8);
        Counter("Eyeball", cam, -10, 8);
        GameObject overlay = Art("Overlay", cam);
        GameObject pause = Art("Pause", cam);
        GameObject[] pauseItems = Items(pause, "Resume", "Quit");
        GameObject gameOver = Art("GameOver", cam);
        GameObject fullGameOver = Art("FullGameOver", cam);
        GameObject scores = Art("Highscores", cam);
        // Rank, name and time columns are 6 units apart, at x -6, 0 and 6.
        highscores table = scores.AddComponent<highscores>();
        table.ranks = Make("Ranks", scores, -6, 0).AddComponent<Text>();
        table.names = Make("Names", scores, 0, 0).AddComponent<Text>();
        table.times = Make("Times", scores, 6, 0).AddComponent<Text>();
        GameController game = cam.AddComponent<GameController>();
        game.overlay = overlay;
        game.pauseScreen = pause;
        game.completeScreen = complete;
        game.gameOverScreen = gameOver;
        game.fullGameOverScreen = fullGameOver;
        game.menuItems = pauseItems;
        game.fadeIn = Fade(true);
        game.fadeOut = Fade(false);
        game.SadisticSoundtrack = Clip("POL-sadistic-game-long", 180);
        game.SurvivalSoundtrack = Clip("POL-the-survival-long", 180);
        // The music prefab starts out with the Sadistic clip assigned.
        game.musicObject = MusicPrefab(game.SadisticSoundtrack);

        // The spawn point is at the same (0, 1.5) where the player is first placed.
        Make("SpawnPoint", null, 0, 1.5f);
        follow.playerPosition = Player().transform;

        // The ground spans y -2 to 0 and x -15 to 15. Both walls span y -2 to 42, and their inner
        // faces are at x -13 and 11.
        Solid("Ground", 0, -1, 30, 2);
        Solid("LeftWall", -14, 20, 2, 44);
        Solid("RightWall", 12, 20, 2, 44);
        Eyeball(-3, 0);
        Eyeball(-4.5f, 0);
        // Tagged Enemy and a trigger, so it touches the player without blocking.
        GameObject spikes = Art("Spikes", null, -9, 0.25f);
        spikes.tag = "Enemy";
        Box(spikes, 1.5f, 0.5f, true);
        spikes.AddComponent<Spikes>();

        // Levels 0 to 8 get a door to the next name: Level03 leads to "Level04", and Level08 leads
        // to "Level09". Level09 gets EndGameJumpSpace instead, which keeps every exit inside the
        // registered names.
        if (level < 9)
        {
            GameObject door = Art("Door", null, 6, 1);
            Box(door, 1, 2, true);
            Door exit = door.AddComponent<Door>();
            exit.nextLevel = "Level0" + (level + 1);
            exit.advance = Engine.Prefab(Art("ExitSign"));
            exit.fadeOut = Fade(false);
        }
        else
        {
            GameObject jump = Art("EndGameJumpSpace", null, 6, 1);
            Box(jump, 1, 2, true);
            jump.AddComponent<EndGameJumpSpace>().fadeOut = Fade(false);
        }

        MusicManager ambient = Make("MusicManager").AddComponent<MusicManager>();
        // Three ambient clips, lasting 3, 4 and 5 seconds.
        ambient.sounds = new[] { Clip("ambient-drip", 3), Clip("ambient-groan", 4), Clip("ambient-wind", 5) };
        Art("Cloud", null, 0, 14).AddComponent<CloudMovement>();
        GameObject eyes = Make("Eyes", null, -10, 8);
        GameObject eye = Art("bigEye", eyes);
        Art("eyeball-pupil", eye);
        eye.AddComponent<FollowingEyeball>();

        GameObject heads = Make("Heads");
        // Worked indices: level 1 gives Heads[0] and Heads[1] (ButtHead, FastHead). Level 4 gives
        // Heads[6] and Heads[7] (SpikeHead, HeadChamp). Level 5 gives only Heads[8] (SkullHead) at
        // x 3. This places all nine heads exactly once.
        if (level >= 1 && level <= 5) Head(heads, Heads[2 * level - 2], 3);
        if (level >= 1 && level <= 4) Head(heads, Heads[2 * level - 1], -1.5f);
        // Each level from 1 to 3 adds its own enemies high in the arena, and the generated level
        // adds its chunks.
        if (level == 1) { Shooter<Spitter>("Spitter", -12, 30); Shooter<Gasser>("Gasser", -12, 34); }
        if (level == 2) { Mouth<Tonguey>("Tonguey", "tongue", -8, 30); Mouth<SnotDripper>("SnotDripper", "Drip", 0, 30); }
        if (level == 3) Flyer();
        if (level == GeneratedLevel) Generator();
    }

    static GameObject Player()
    {
        // The player is tagged "Player" and named "Player". Door and the head scripts check for
        // that name.
        GameObject go = Art("Player", null, 0, 1.5f);
        go.tag = "Player";
        go.layer = PlayerLayer;
        go.AddComponent<Rigidbody2D>();
        Box(go, 1, 2);
        go.AddComponent<Animator>();
        PlayerController player = go.AddComponent<PlayerController>();
        player.facingRight = true;
        // The box is 1 by 2 units, so its bottom edge is at -1 and its right side at 0.5. The
        // ground checks at -0.95 and -1.1 straddle that bottom edge, and the wall checks at x 0.5
        // and 0.6 straddle the right side.
        player.groundCheckTop = Make("GroundCheckTop", go, -0.4f, -0.95f).transform;
        player.groundCheckBottom = Make("GroundCheckBottom", go, 0.4f, -1.1f).transform;
        player.wallCheckTop = Make("WallCheckTop", go, 0.5f, 0.8f).transform;
        player.wallCheckBottom = Make("WallCheckBottom", go, 0.6f, -0.8f).transform;
        // Layer masks: the Ground layer gives 256, and the Enemies layer gives 1024.
        player.whatIsGround = 1 << Ground;
        player.whatIsEnemy = 1 << Enemies;
        player.gibs = new[] { Gib("gib-meat", 0.3f), Gib("gib-bone", 0.3f) };
        player.randomGibs = new[] { Gib("gib-eyeball", 0.3f) };
        player.fartGib = Gib("fart", 0.5f);
        // The fart gib fades in over half a second.
        player.fartGib.AddComponent<FadeInAlphaObject>().duration = 0.5f;
        GameObject dieSound = Make("DieSound");
        dieSound.AddComponent<AudioSource>().clip = Clip("die", 1.5f);
        // The die sound is stored as a prefab, carrying a 1.5-second clip.
        player.dieSoundObject = Engine.Prefab(dieSound);
        player.hitSomethingClip = Clip("hit-something", 0.3f);
        player.fartClip = Clip("fart", 0.8f);
        // The socket sits 1.5 units above the player's centre.
        Make("HeadSocket", go, 0, 1.5f);
        Art("Shadow", go, 0, -1).AddComponent<SmoothChildMovement>();
        return go;
    }

    static void Eyeball(float x, float y)
    {
        GameObject go = Art("EyeballItem", null, x, y);
        // The pickup is a 0.8-unit trigger. Its pop prefab fades out over half a second after it
        // spawns.
        Box(go, 0.8f, 0.8f, true);
        GameObject pop = Art("EyeballPop");
        pop.AddComponent<FadeOutAlphaObject>().duration = 0.5f;
        go.AddComponent<CollectibleItemPickup>().pop = Engine.Prefab(pop);
    }

    // A head on its mount under Heads, named as the player wears it (HeadButt, HeadSkull ...).
    static void Head(GameObject heads, Type power, float x)
    {
        // The word "Head" moves to the front of the type name: ButtHead becomes "HeadButt", and
        // HeadChamp stays "HeadChamp".
        string name = "Head" + power.Name.Replace("Head", "");
        GameObject mount = Make(name + "Mount", heads, x, 0.5f);
        GameObject head = Art(name, mount, 0, 0);
        Box(head, 1, 1);
        HeadItemPickUp pickUp = head.AddComponent<HeadItemPickUp>();
        pickUp.headDisplayName = Engine.Prefab(Art("name-" + name));
        pickUp.headOnClip = Clip("head-on");
        pickUp.headOffClip = Clip("head-off");
        // Adds the power script by its type name. Only SpikeHead gets extra setup here: its enemy
        // gibs.
        Component script = head.AddComponent(power.Name);
        SpikeHead spike = script as SpikeHead;
        if (spike != null) spike.gibs = new[] { Gib("gib-enemy", 0.3f) };
    }

    static GameObject Enemy(string name, float x, float y, float width, float height)
    {
        GameObject go = Art(name, null, x, y);
        // Both the tag and the layer are set, so checks on either one, such as BucketHead's,
        // match.
        go.tag = "Enemy";
        go.layer = Enemies;
        Box(go, width, height);
        return go;
    }

    static void Shooter<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        GameObject go = Enemy(name, x, y, 1, 1);
        go.AddComponent<Animator>();
        Make("Muzzle", go, 1.2f, 0);
        GameObject bullet = Art(name + "Bullet");
        bullet.tag = "Enemy";
        bullet.layer = Enemies;
        // Gravity scale 0 makes the bullet fly straight at its set speed.
        bullet.AddComponent<Rigidbody2D>().gravityScale = 0;
        Box(bullet, 0.4f, 0.4f);
        // T is added, then tested as a Spitter. Any other T is treated as a Gasser and is fetched
        // back with GetComponent.
        Spitter spitter = go.AddComponent<T>() as Spitter;
        if (spitter != null)
        {
            bullet.AddComponent<Projectile>().gibs = new[] { Gib("gib-spit", 0.2f) };
            spitter.bullet = Engine.Prefab(bullet);
            // Spit travels at 8 units per second and gas at 4, both along x.
            spitter.bulletSpeed = new Vector2(8, 0);
        }
        else
        {
            bullet.AddComponent<PoisonGasBullet>();
            Gasser gasser = go.GetComponent<Gasser>();
            gasser.bullet = Engine.Prefab(bullet);
            gasser.bulletSpeed = new Vector2(4, 0);
            gasser.bulletOffset = 0.5f;
        }
    }

    static void Mouth<T>(string name, string child, float x, float y) where T : MonoBehaviour, new()
    {
        GameObject go = Enemy(name, x, y, 1, 1);
        go.AddComponent<Animator>();
        // The child part hangs one unit below the body. It is an Enemy-tagged 0.5 by 1 trigger.
        GameObject part = Art(child, go, 0, -1);
        part.tag = "Enemy";
        Box(part, 0.5f, 1, true);
        go.AddComponent<T>();
    }

    static void Flyer()
    {
        // Starts high at y 30 and moves at 4 units per second along x. Its wall checks straddle
        // its right side, masked to the Ground layer.
        GameObject go = Enemy("EnemyFlyer", 0, 30, 1, 1);
        EnemyFlyer flyer = go.AddComponent<EnemyFlyer>();
        flyer.speed = new Vector2(4, 0);
        flyer.whatIsWall = 1 << Ground;
        flyer.wallCheckTop = Make("WallCheckTop", go, 0.5f, 0.4f).transform;
        flyer.wallCheckBottom = Make("WallCheckBottom", go, 0.6f, -0.4f).transform;
    }

    // Chunks for LevelGenerator: each random one holds a platform, a OneOfTheseObjects choice
    // and a ProbabilityObject.
    static GameObject Chunk(string name, bool random)
    {
        GameObject go = Make(name);
        // Each chunk has an 8-unit platform at y 10 on the Ground layer.
        GameObject platform = Art("Platform", go, 0, 10);
        platform.layer = Ground;
        Box(platform, 8, 1);
        if (random)
        {
            GameObject choice = Make("OneOf", go, 0, 12);
            // The three choices sit at x -3, 0 and 3, two units above the platform.
            choice.AddComponent<OneOfTheseObjects>().ObjectList = new[] { "Saw", "Crate", "Ledge" }.Select((n, i) => Art(n, choice, 3 * i - 3, 0)).ToArray();
            // The Bonus object is given a probability of 0.5.
            Art("Bonus", go, 5, 12).AddComponent<ProbabilityObject>().probability = 0.5f;
        }
        return Engine.Prefab(go);
    }

    static void Generator()
    {
        LevelGenerator generator = Make("LevelGenerator").AddComponent<LevelGenerator>();
        // Three chunks are requested, with the plain start and end chunks passed separately from
        // the five random chunk prefabs.
        generator.chunksInLevel = 3;
        generator.startChunk = Chunk("StartChunk", false);
        generator.endChunk = Chunk("EndChunk", false);
        generator.levelChunks = new[] { "ChunkA", "ChunkB", "ChunkC", "ChunkD", "ChunkE" }.Select(n => Chunk(n, true)).ToArray();
    }
}
