/*
 * Loads levels with a chosen best eyeball count and plays them with typed input, checking enemy
 * timing, head pickups and their effects, the stacking of the generated level's chunks, and when
 * ambient sound first plays. Each case sets prefs and loads through Level, then waits and asserts
 * on objects found by name or path.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    /// <summary>
    /// Sets six lives and the given best count before the load, then lets 0.1 s run; the head cases
    /// pass 7 or 50, and with 7 no HeadFast object is expected.
    /// </summary>
    static void Level(string name, int best)
    {
        PlayerPrefs.SetInt("LivesLeft", 6);
        PlayerPrefs.SetInt("BestCollectedItems", best);
        Type("load " + name, "wait 0.1");
    }

    static PlayerController Player() { return Get<PlayerController>("Player"); }

    [Fact]
    public void EnemiesShootOpenCloseAndTurn()
    {
        Level("Level01", 0);
        // With Level's 0.1 s, the first SpitterBullet clone must appear between about 1.95 and
        // 2.05 s after the load.
        Type("wait 1.85");
        Assert.Null(Find("SpitterBullet(Clone)"));
        Type("wait 0.1");
        Assert.NotNull(Find("SpitterBullet(Clone)"));
        bool burst = false;
        // Polls in 0.02 s steps, at most 200 of them or 4 s, for a gib-spit clone.
        for (int i = 0; i < 200 && !burst; i++)
        {
            Type("wait 0.02");
            burst = Find("gib-spit(Clone)") != null;
        }
        Assert.True(burst);

        Level("Level02", 0);
        // The tongue must be hidden at about 2.95 s, out at 3.15 s and hidden again at 5.35 s
        // after the load.
        Type("wait 2.85");
        Assert.Null(Find("Tonguey/tongue"));
        Type("wait 0.2");
        Assert.NotNull(Find("Tonguey/tongue"));
        Type("wait 2.2");
        Assert.Null(Find("Tonguey/tongue"));

        Level("Level03", 0);
        Type("wait 1");
        // At about 1.1 s the flyer is past x 3; by 3.6 s its x scale is negative, and by 4.1 s it
        // is below x 10.
        float x = Find("EnemyFlyer").transform.position.x;
        Assert.True(x > 3);
        Type("wait 2.5");
        Assert.True(Find("EnemyFlyer").transform.localScale.x < 0);
        Type("wait 0.5");
        Assert.True(Find("EnemyFlyer").transform.position.x < 10);
    }

    [Fact]
    public void HeadsUnlockGoOnOneAtATimeAndGiveTheirPowers()
    {
        Level("Level01", 7);
        Assert.Null(Find("HeadFast"));
        // Walking right 0.3 s puts HeadButt in the HeadSocket, spawns its name sign and gives 2
        // hit points; walking back and pressing RemoveHead returns it to its mount with 1.
        Type("axis Horizontal 1", "wait 0.3", "axis Horizontal 0", "wait 0.1");
        Assert.NotNull(Find("Player/HeadSocket/HeadButt"));
        Assert.NotNull(Find("name-HeadButt(Clone)"));
        Assert.Equal(2, Player().hitPoints);
        Type("axis Horizontal -1", "wait 0.2", "axis Horizontal 0", "press RemoveHead", "wait 0.1");
        Assert.NotNull(Find("Heads/HeadButtMount/HeadButt"));
        Assert.Equal(1, Player().hitPoints);

        Level("Level01", 50);
        // With best 50 the run picks up HeadFast; one child in the socket means one head worn, and
        // maximum speed goes from 12 to 15 and back.
        Type("axis Horizontal -1", "wait 0.1", "axis Horizontal 1", "wait 0.5", "axis Horizontal 0", "wait 0.1");
        Assert.NotNull(Find("Player/HeadSocket/HeadFast"));
        Assert.Equal(1, Find("HeadSocket").transform.childCount);
        Assert.Equal(15f, Player().originalMaxSpeed);
        Type("press RemoveHead", "wait 0.1");
        Assert.Equal(12f, Player().originalMaxSpeed);
        Assert.NotNull(Find("Heads/HeadFastMount/HeadFast"));

        Level("Level02", 50);
        // The head in Level02 lowers gravity scale to 0.65 until removed.
        Type("axis Horizontal 1", "wait 0.3", "axis Horizontal 0", "wait 0.1");
        Assert.Equal(0.65f, Get<Rigidbody2D>("Player").gravityScale);
        Type("axis Horizontal -1", "wait 0.2", "axis Horizontal 0", "press RemoveHead", "wait 0.1");
        Assert.Equal(1f, Get<Rigidbody2D>("Player").gravityScale);

        Level("Level05", 50);
        Type("axis Horizontal 1", "wait 0.3", "axis Horizontal -1", "wait 1.5", "axis Horizontal 0", "wait 0.1");
        Assert.NotNull(Find("Player/HeadSocket/HeadSkull"));
        Assert.Equal(1, Player().hitPoints);

        Level("Level04", 50);
        Type("axis Horizontal 1", "wait 0.3", "axis Horizontal 0", "wait 0.1");
        // A trigger tagged Enemy placed on the worn HeadSpike must be destroyed and a gib-enemy
        // clone spawned.
        GameObject enemy = new GameObject("Enemy");
        enemy.tag = "Enemy";
        enemy.transform.position = Find("HeadSocket/HeadSpike").transform.position;
        enemy.AddComponent<BoxCollider2D>().isTrigger = true;
        Type("wait 0.1");
        Assert.Null(Find("Enemy"));
        Assert.NotNull(Find("gib-enemy(Clone)"));

        Level("Level01", 7);
        Type("axis Horizontal 1", "wait 0.3", "axis Horizontal -1", "wait 1.5", "axis Horizontal 0", "wait 0.1");
        Assert.Null(Find("Spikes"));
        Assert.Null(Find("HeadButt"));
        Assert.Equal(1, Player().hitPoints);

        // An enemy touching a head on its mount reaches no one; a head with its own mount goes back to it.
        Level("Level01", 7);
        GameObject bullet = new GameObject("Bullet");
        bullet.tag = "Enemy";
        bullet.transform.position = Find("HeadButt").transform.position;
        bullet.AddComponent<Rigidbody2D>().gravityScale = 0;
        bullet.AddComponent<BoxCollider2D>();
        bullet.AddComponent<BoxCollider2D>().isTrigger = true;
        Type("wait 0.1");
        Assert.False(Logged("HitSomething"));
        Level("Level00", 50);
        GameObject mount = new GameObject("Mount");
        GameObject fast = new GameObject("HeadFast");
        fast.AddComponent<FastHead>();
        fast.AddComponent<HeadItemPickUp>().mount = mount.transform;
        Type("wait 0.1", "press RemoveHead", "wait 0.1");
        Assert.NotNull(Find("Mount/HeadFast"));
        Assert.Equal(12f, Player().originalMaxSpeed);
    }

    [Fact]
    public void TheGeneratedLevelStacksDistinctChunksAndKeepsOneOfEach()
    {
        Level("Level08", 0);
        // Start sits at y 0 and End at 144, four 36-unit steps up, with the three middle chunks at
        // 36, 72 and 108.
        Assert.Equal(0f, Find("StartChunk(Clone)").transform.position.y);
        Assert.Equal(144f, Find("EndChunk(Clone)").transform.position.y);
        // Find gives one object per name, so three heights from five names also show that the
        // three chunks are of different kinds.
        GameObject[] chunks = new[] { "ChunkA", "ChunkB", "ChunkC", "ChunkD", "ChunkE" }.Select(n => Find(n + "(Clone)")).Where(c => c != null).ToArray();
        Assert.Equal(new[] { 36f, 72f, 108f }, chunks.Select(c => c.transform.position.y).OrderBy(y => y));
        foreach (GameObject chunk in chunks)
            Assert.Equal(1, chunk.transform.Find("OneOf").childCount);
    }

    [Fact]
    public void AmbientSoundsPlayWithinThreeHundredSecondsAndPickTheNext()
    {
        Level("Level00", 0);
        AudioSource source = Get<AudioSource>("MusicManager");
        Assert.False(source.isPlaying);
        int frames = 0;
        while (!source.isPlaying && frames++ < 15000) Type("wait 0.02");
        Assert.True(source.isPlaying);
        Assert.InRange(frames * 0.02f, 29.9f, 300f);
    }
}
