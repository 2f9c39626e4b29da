/*
 * Plays the game's scenarios end to end: each test loads the scene with Game.Load, drives it with
 * text commands passed to Game.Do (wait, drag, release, key, click), and asserts on the player,
 * enemies, campfire, items and UI objects afterwards. Teleport moves the player directly, and All
 * gathers live components by type. The expected numbers are the game's tuning for speed, health
 * drain, healing and timing.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The jobs of the game, played through the example's scene and commands.
public class GameTests
{
    static playercontrol Player => Game.player;

    public GameTests()
    {
        // Time scale is put back to 1 before loading, and a short wait lets the new scene run its
        // first frames before any assertion.
        Time.timeScale = 1;
        Game.Load();
        Game.Do("wait 0.1");
    }

    /// <summary>
    /// Depth follows height, z = 0.01 * y, so y = -10 gives z = -0.1, the same value the walking
    /// test expects the player to keep.
    /// </summary>
    static void Teleport(float x, float y) => Player.transform.position = new Vector3(x, y, 0.01f * y);

    static T[] All<T>() => Object.FindObjectsOfType<T>();

    [Fact]
    public void WalkingRunningAndStoppingMoveAndDrainAsTheInputSays()
    {
        Teleport(0, -10);
        Game.Do("wait 1");
        float health = Player.currenthealth;
        // A drag of 25 walks: one second moves 2 units and costs 2 health.
        Game.Do("drag 25 0");
        Game.Do("wait 1");
        Assert.Equal(2f, Player.transform.position.x, 0.01f);
        Assert.Equal(health - 2, Player.currenthealth, 0.01f);
        Assert.True(Player.footsteps.activeSelf);
        // A drag of 50 runs: x goes from 2 to 6, so 4 units in a second, and health falls by a
        // further 3.
        Game.Do("drag 50 0");
        Game.Do("wait 1");
        Assert.Equal(6f, Player.transform.position.x, 0.01f);
        Assert.Equal(health - 5, Player.currenthealth, 0.01f);
        Assert.True(Player.GetComponent<Animator>().GetBool("isrunning"));
        // At 40 health running stops even with the stick held far, so the next second covers only
        // 2 units.
        Player.currenthealth = 40;
        Game.Do("wait 1");
        Assert.Equal(8f, Player.transform.position.x, 0.01f);
        Assert.False(Player.GetComponent<Animator>().GetBool("isrunning"));
        Game.Do("release");
        Game.Do("wait 1");
        Assert.Equal(8f, Player.transform.position.x, 0.01f);
        // From 40, one more second of walking and one standing still leave 37.
        Assert.Equal(37f, Player.currenthealth, 0.01f);
        Assert.False(Player.footsteps.activeSelf);
        Assert.Equal(-0.1f, Player.transform.position.z, 0.001f);
        Assert.Equal(-10f, GameObject.Find("Main Camera").transform.position.z);
        Assert.Equal(8f, GameObject.Find("Main Camera").transform.position.x, 0.2f);
    }

    [Fact]
    public void FallingHealthTintsTheHudStartsTheHeartAndEndsTwoSecondsBelowZero()
    {
        Teleport(0, -10);
        Player.currenthealth = 39.6f;
        Game.Do("wait 0.1");
        // Hud alpha is 1 - health / 100, so near 39.6 health it is about 0.6.
        Assert.Equal(1 - Player.currenthealth / 100, Player.bloodhud.GetComponent<UnityEngine.UI.Image>().color.a, 0.001f);
        Assert.True(Player.heart.isPlaying);
        Player.currenthealth = 0.5f;
        // With health at 0.5, the ending mask must appear between 2.4 and 2.6 seconds later,
        // bracketing two seconds after health drops below zero.
        Game.Do("wait 2.4");
        Assert.Null(GameObject.Find("endingmask"));
        Game.Do("wait 0.2");
        Assert.NotNull(GameObject.Find("endingmask"));
    }

    [Fact]
    public void CampfireHealsDimsThePlayersLightClearsEnemiesAndBurnsDown()
    {
        campfire fire = All<campfire>()[0];
        Player.currenthealth = 50;
        All<enemycontrol>()[0].target = Player.transform;
        Game.Do("wait 1");
        // Beside the fire health rises by a net 4 in one second.
        Assert.Equal(54f, Player.currenthealth, 0.01f);
        Assert.False(Player.light.activeSelf);
        Assert.Null(All<enemycontrol>()[0].target);
        // Collider radius tracks remaining lifetime as 2 * lifetime / 200, so a lifetime of 200
        // gives a radius of 2.
        Assert.Equal(2f * fire.lifetime / 200, fire.GetComponent<CircleCollider2D>().radius, 0.001f);
        Game.Do("wait 30");
        Assert.Equal(100f, Player.currenthealth);
        // Lower lifetimes lower the fire's audio volume: 140 gives 1, 120 gives 0.7, 80 gives 0.5
        // and 40 gives 0.2.
        foreach (var (lifetime, volume) in new[] { (140f, 1f), (120f, 0.7f), (80f, 0.5f), (40f, 0.2f) })
        {
            fire.lifetime = lifetime;
            Game.Do("wait 0.02");
            Assert.Equal(volume, fire.GetComponent<AudioSource>().volume);
        }
        Teleport(0, -10);
        Game.Do("wait 0.1");
        Assert.True(Player.light.activeSelf);
        fire.lifetime = 0.01f;
        Game.Do("wait 0.1");
        Assert.Empty(All<campfire>());
    }

    [Fact]
    public void EnemiesNoticeChaseOnlyWhenReadyReturnToTheirPostAndCatchThePlayer()
    {
        enemycontrol enemy = All<enemycontrol>().First(e => e.transform.position.x > 0);
        enemycontrol other = All<enemycontrol>().First(e => e != enemy);
        // Moved 0.5 off its post, the other enemy must be back at -8 within half a second, while
        // the enemy that noticed the player has not yet left 8, 0.
        other.transform.position = new Vector3(-7.5f, 0, 0);
        Teleport(8, -3);
        Game.Do("wait 0.5");
        Assert.Equal(Player.transform, enemy.target);
        Assert.True(enemy.notice.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new Vector3(8, 0, 0), enemy.transform.position);
        Assert.Equal(new Vector3(-8, 0, 0), other.transform.position);
        // Four seconds later the chase has caught the player: scream, ending mask, hidden sprite,
        // and later input no longer moves x.
        Game.Do("wait 4");
        Assert.True(enemy.scream.isPlaying);
        Assert.NotNull(GameObject.Find("endingmask"));
        Assert.False(Player.GetComponent<SpriteRenderer>().enabled);
        Game.Do("drag 50 0");
        Game.Do("wait 0.5");
        Assert.Equal(8f, Player.transform.position.x);
    }

    [Fact]
    public void ItemsOpenTheirPanelsAndLeadToTheEnding()
    {
        Game.Do("wait 8");
        Assert.Equal(1f, Assert.Single(All<item>()).sounddetector.GetComponent<AudioSource>().volume);
        var found = new System.Collections.Generic.List<int>();
        for (int n = 0; n < 3; n++)
        {
            // Each found item opens the dialog child at its own index, swaps its detector sound
            // for the find sound and adds one more item, so after n + 1 finds there are n + 2
            // items.
            item shown = Assert.Single(All<item>(), i => !found.Contains(i.index));
            Assert.InRange(shown.index, 0, 8);
            found.Add(shown.index);
            Teleport(shown.transform.position.x, shown.transform.position.y);
            Game.Do("wait 0.1");
            Assert.True(shown.dialog.transform.GetChild(shown.index).gameObject.activeSelf);
            Assert.True(shown.sound_find.activeSelf && !shown.sounddetector.activeSelf);
            Assert.Equal(n + 2, All<item>().Length);
            Teleport(0, -10);
            Game.Do("wait 0.1");
            Assert.False(shown.dialog.transform.GetChild(shown.index).gameObject.activeSelf);
        }
        Teleport(All<item>().First(i => i.index == found[0]).transform.position.x, -6);
        Game.Do("wait 0.1");
        Assert.Equal(4, All<item>().Length);
        Teleport(9, -6);
        Game.Do("wait 0.1");
        // Standing at 9, -6 shows the ending and removes the blood hud and the joystick.
        Assert.NotNull(GameObject.Find("ending"));
        Assert.Null(GameObject.Find("blood"));
        Assert.Null(GameObject.Find("joystick"));
    }

    [Fact]
    public void FootprintsFallAtTheFootTurnedByTheInputAndFade()
    {
        Teleport(0, -10);
        Game.Do("drag 20 -20");
        // Waits up to 50 steps of 0.02 s, one second in all, for the first footprint to appear.
        for (int frame = 0; frame < 50 && All<animationcontrol>().Length == 0; frame++) Game.Do("wait 0.02");
        Transform print = All<animationcontrol>()[0].transform;
        Assert.Equal(Player.footsteps.GetComponent<footstep>().leftfoot.transform.position, print.position);
        // A drag of 20, -20 points down and right, which turns the print to -45 degrees.
        Assert.Equal(-45f, print.eulerAngles.z, 0.01f);
        Game.Do("release");
        Game.Do("wait 2.1");
        Assert.Empty(All<animationcontrol>());
    }

    [Fact]
    public void MeshSpriteSortingSortsItsTargetOnStart()
    {
        SpriteRenderer sprite = Player.GetComponent<SpriteRenderer>();
        Assert.Equal((1, 5), (sprite.sortingLayerID, sprite.sortingOrder));
    }

    [Fact]
    public void TheRavenFliesFromThePlayer()
    {
        Teleport(0, 4.5f);
        Game.Do("wait 0.1");
        raven bird = All<raven>()[0];
        Assert.True(bird.GetComponent<Animator>().GetBool("Fly") && bird.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void KeysPauseShowTheEndingAndReloadAsDoesTheReloadButton()
    {
        // After Space, health does not change over a whole second; T then shows the ending at
        // once.
        Game.Do("key Space");
        float health = Player.currenthealth;
        Game.Do("wait 1");
        Assert.Equal(health, Player.currenthealth);
        Game.Do("key Space");
        Game.Do("key T");
        Assert.NotNull(GameObject.Find("ending"));
        Assert.Null(GameObject.Find("joystick"));
        Game.Do("wait 0.1");
        Assert.NotNull(GameObject.Find("reloadUI"));
        int loads = Game.loads;
        Game.Do("click");
        Game.Do("key R");
        // The reload button click and the R key each reload once.
        Assert.Equal(loads + 2, Game.loads);
    }

    [Fact]
    public void TheStartMaskLiftsAfterASecondAndTheEndingMaskReloadsAfterThree()
    {
        Assert.NotNull(GameObject.Find("startmask"));
        Game.Do("wait 1");
        Assert.Null(GameObject.Find("startmask"));
        int loads = Game.loads;
        Player.endingmask.SetActive(true);
        // The ending mask reloads between 2.9 and 3.1 seconds after it is shown.
        Game.Do("wait 2.9");
        Assert.Equal(loads, Game.loads);
        Game.Do("wait 0.2");
        Assert.Equal(loads + 1, Game.loads);
    }
}
