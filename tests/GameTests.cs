/*
 * Each test loads a scene through Engine.Load, which calls Scenes.Make through the sceneMaker the
 * constructor installs, then drives Engine.Frame with axis and button words and checks positions,
 * fields and which objects exist or are active. Engine, Input and the scene objects are static and
 * shared, so every test starts by loading a scene, and the helpers look objects up by name on each
 * call. Movement numbers rest on the stub's 0.02 s frame: a brother at moveSpeed 5 covers 0.1 a
 * frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, each loading its scene through the start's Scenes and playing frames as the
// start does; then the rules the jobs rest on.
public class GameTests
{
    /// <summary>
    /// The last scene name given to sceneMaker; null means no scene has loaded since it was
    /// cleared.
    /// </summary>
    string loaded;

    public GameTests() => Engine.sceneMaker = scene => { loaded = scene; Scenes.Make(scene); };

    /// <summary>
    /// The first frame runs Awake and Start; clearing loaded afterwards leaves later asserts seeing
    /// only the loads the game itself asks for.
    /// </summary>
    Player World()
    {
        Engine.Load("World");
        Engine.Frame();
        loaded = null;
        return Player.player;
    }

    /// <summary>
    /// Destroyed objects leave Engine.objects, so a killed object gives null here.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
    static T Get<T>(string name) => Find(name).GetComponent<T>();
    static void Put(string name, float x, float y) => Find(name).transform.position = new Vector3(x, y, 0);
    static (float, float) At(string name) => (Find(name).transform.position.x, Find(name).transform.position.y);
    static GameObject[] Under(string parent) => Engine.objects.Where(o => o.transform.parent == Find(parent).transform).ToArray();
    static GameObject[] Shots(string brother) => Under("Projectiles").Where(o => o.name.Contains(brother)).ToArray();

    static void Play(int frames, params string[] input)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(input);
    }

    // waits out the cooldown, fires, and lets the shots fly
    static void Fire()
    {
        // Twelve frames are 0.24 s, past the 0.2 s cooldown; forty frames at 0.2 a frame give a
        // shot about 8 units.
        Play(12);
        Engine.Frame("Fire1");
        Play(40);
    }

    [Theory]
    [InlineData("SceneChangeHistoriaInicio", "HistoriaInicio")]
    [InlineData("SceneChangeHistoriaFin", "HistoriaFinal")]
    [InlineData("SceneChangeWorld", "World")]
    [InlineData("SceneChageMainMenu", "MainMenu")]
    [InlineData("SceneChageCreditos", "Credits")]
    public void MenuButtonsLoadTheirScenes(string button, string scene)
    {
        // Any name but World builds the Menu, so Credits serves every button; the button strings
        // are method names, and the load happens at the end of the next frame.
        Engine.Load("Credits");
        loaded = null;
        Find("Menu").SendMessage(button);
        Engine.Frame();
        Assert.Equal(scene, loaded);
    }

    [Fact]
    public void SalirAsksTheGameToQuit()
    {
        Engine.Load("MainMenu");
        Find("Menu").SendMessage("SalirJuego");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void HeldAxesMoveBothBrothersAndFacingTurnsTheShootPosition()
    {
        World();
        // Ten frames at 0.1 a frame make the 1 unit asserted below, and both brothers move
        // together.
        Play(10, "Horizontal=1");
        Engine.Frame();
        Assert.Equal((1f, 0f), At("Akin"));
        Assert.Equal((1f, -2f), At("Iberu"));
        var akin = Find("Akin").transform;
        var shootPosition = Get<PlayerController>("Akin").shootPosition;
        Engine.Frame("Vertical=-1");
        Assert.True(shootPosition.position.y < akin.position.y - 1);
        Engine.Frame("Horizontal=-1");
        Assert.True(akin.right.x < 0 && shootPosition.position.x < akin.position.x);
    }

    [Fact]
    public void FireShootsFromShootPositionWhereTheBrotherFacesOncePerCooldown()
    {
        World();
        Engine.Frame("Horizontal=-1");
        Play(12);
        Engine.Frame("Fire1");
        var shot = Shots("Akin").Single().transform;
        var from = Get<PlayerController>("Akin").shootPosition.position;
        Assert.Equal((from.x, from.y), (shot.position.x, shot.position.y));
        Play(3, "Fire1");
        Assert.Single(Shots("Akin"));
        Assert.True(shot.position.x < from.x - 0.3f);
    }

    [Fact]
    public void AkinsShotHurtsIberuIberusHealsAkinUpTo30AndHitShotsStop()
    {
        var player = World();
        // Iberu at (3, 0) stands in the path of Akin's rightward shot leaving from y -0.25; his HP
        // is asserted to fall from 20, the value a reload gives, to 18, and Akin's heal stops at
        // 30 from 29.
        Put("Iberu", 3, 0);
        player.playerAkin.HPAkin = 29;
        Fire();
        Assert.Equal(18, player.playerIberu.HPIberu);
        Engine.Frame("Horizontal=-1");
        Fire();
        Assert.Equal(30, player.playerAkin.HPAkin);
        // facing left, Akin's next shot hits the wall at x 4
        Put("Akin", 6, -5.75f);
        Fire();
        // the shots that hit Iberu and the wall are hidden and stopped
        foreach (var shot in new[] { Shots("Akin").First(), Shots("Akin").Last() })
            Assert.True(!shot.GetComponent<SpriteRenderer>().enabled && shot.GetComponent<Rigidbody2D>().velocity.x == 0);
    }

    [Fact]
    public void ABrotherBelowZeroHpEndsTheGameAndReloadsWorld()
    {
        var player = World();
        player.playerIberu.HPIberu = -1;
        Engine.Frame();
        Assert.False(player.playerAlive);
        Assert.Equal("World", loaded);
        // Engine.Frame reloads at its end; this second frame runs Awake and Start on the fresh
        // objects.
        Engine.Frame();
        Assert.Equal(20, Get<PlayerIberu>("Iberu").HPIberu);
        Assert.True(Get<Player>("Akin").playerAlive);
    }

    [Fact]
    public void TheVolumeShowsDangerBelow5HpAkin()
    {
        var player = World();
        player.playerAkin.HPAkin = 4;
        Engine.Frame();
        Assert.Equal("Danger", player.ppVolume.profile.name);
        player.playerAkin.HPAkin = 5;
        Engine.Frame();
        Assert.Equal("Normal", player.ppVolume.profile.name);
    }

    [Fact]
    public void TouchingThePowerUpRemovesIt()
    {
        World();
        // Twenty-five frames carry Akin 2.5 up; his box top meets the PowerUp's bottom at 2.5 once
        // he passes y 2, after 21 frames.
        Play(25, "Vertical=1");
        Assert.Null(Find("PowerUp"));
    }

    [Fact]
    public void AnEnemyPatrolsTurnsAtAWallHurtsABrotherAndDiesOfAkinsShots()
    {
        var player = World();
        var enemy = Find("Enemy");
        // A hundred frames at speed 2 are 4 units of travel, past the 2.5 where the check point
        // reaches the wall, so the patrol has turned.
        Play(100);
        Assert.True(enemy.transform.right.x < 0 && enemy.GetComponent<Rigidbody2D>().velocity.x < 0);
        Assert.InRange(enemy.transform.position.x, 0.5f, 2.5f);
        Put("Iberu", enemy.transform.position.x, -6);
        Engine.Frame();
        Assert.Equal(16, player.playerIberu.HPIberu);
        Put("Iberu", 0, -2);
        enemy.GetComponent<BasicEnemy>().HPEnemy = 1;
        Play(12);
        // The shoot point is 0.25 below Akin, so y -5.75 puts it on the enemy row at -6.
        Put("Akin", enemy.transform.position.x - 2, -5.75f);
        Engine.Frame("Fire1");
        Play(15);
        Assert.Null(Find("Enemy"));
        Assert.NotNull(Find("EnemyDeath(Clone)"));
    }

    [Fact]
    public void TheBossFightStartsTheBossShootsSpawnsAndDies()
    {
        World();
        // Akin's box, x 17 to 18, overlaps the BossStart boxes spanning 17.5 to 18.5.
        Put("Akin", 17.5f, 0);
        Play(2);
        Assert.True(Find("PuertaEntrada").activeInHierarchy);
        var boss = Find("Boss(Clone)").GetComponent<Boss1>();
        Play(55);
        var shots = Under("Boss(Clone)").Where(o => o.name == "BossProjectile(Clone)");
        Assert.All(boss.shootPositions, p => Assert.Single(shots, s => Vector3.Distance(s.transform.position, p.position) < 0.01f));
        Play(100);
        Assert.Equal(8, Under("BossEnemies").Length);
        boss.bossHP = 1;
        Fire();
        Assert.Null(Find("Boss(Clone)"));
        Assert.Equal("HistoriaFinal", loaded);
    }

    [Fact]
    public void BothLeversAndEOpenTheDoorSwapTheLeversAndShowTheTeleport()
    {
        World();
        // Sixty frames carry each brother 6 west, from x 0 onto the levers at x -6.
        Play(60, "Horizontal=-1");
        Engine.Frame();
        Engine.Frame("E");
        Assert.False(Find("Puerta1").activeInHierarchy || Find("Palanca1").activeInHierarchy || Find("Palanca2").activeInHierarchy);
        Assert.True(Find("PalancaFin1").activeInHierarchy && Find("PalancaFin2").activeInHierarchy && Find("Teleport").activeInHierarchy);
    }

    [Fact]
    public void Spawn1FillsTheEnemyRoomOnceAndItsEmptyingOpensTheDoor()
    {
        World();
        Put("Iberu", 0, -9);
        Engine.Frame();
        var spawned = Under("Enemies").Where(o => o.name.EndsWith("(Clone)"));
        Assert.Equal(new[] { -3f, -3f, 3f, 3f }, spawned.Select(o => o.transform.position.x).OrderBy(x => x));
        Put("Iberu", 0, -2);
        Engine.Frame();
        Put("Iberu", 0, -9);
        Engine.Frame();
        // Five is the live patrol plus four clones: stepping out and back in spawns nothing more.
        Assert.Equal(5, Under("Enemies").Length);
        Assert.True(Find("Puerta2").activeInHierarchy);
        // Destroy waits for the end of the frame, hence two frames before the door check.
        foreach (var enemy in Under("Enemies")) Object.Destroy(enemy);
        Play(2);
        Assert.False(Find("Puerta2").activeInHierarchy);
    }

    [Fact]
    public void CrossingIntoTheRoomSideBySideTurnsItsCameraOnAndCrossingOutOff()
    {
        World();
        // After 70 frames Akin is at x 7 with his box reaching 7.5, inside the room's trigger from
        // x 7; 70 more put him at 14, clear of its edge at 13.
        Play(70, "Horizontal=1");
        Assert.True(Find("RoomCamera").activeInHierarchy);
        Play(70, "Horizontal=1");
        Assert.False(Find("RoomCamera").activeInHierarchy);
    }

    [Fact]
    public void BothBrothersOnThePadAreTeleported()
    {
        World();
        Find("Teleport").SetActive(true);
        // Both stand on the pad, which spans y 2.5 to 7.5.
        Put("Akin", -6, 6);
        Put("Iberu", -6, 4);
        Play(2);
        Assert.Equal((-30f, 0f), At("Akin"));
        Assert.Equal((-30f, -2f), At("Iberu"));
    }

    [Fact]
    public void HpExactlyZeroIsStillAlive()
    {
        var player = World();
        player.playerAkin.HPAkin = 0;
        player.playerIberu.HPIberu = 0;
        Get<BasicEnemy>("Enemy").HPEnemy = 0;
        Put("Akin", 17.5f, 0);
        Play(3);
        Get<Boss1>("Boss(Clone)").bossHP = 0;
        Play(3);
        Assert.True(player.playerAlive);
        Assert.NotNull(Find("Enemy"));
        Assert.NotNull(Find("Boss(Clone)"));
        Assert.Null(loaded);
    }

    [Fact]
    public void IberusHealStopsAt12OnAnEnemyAndAtMaxLifeOnTheBoss()
    {
        World();
        var enemy = Get<BasicEnemy>("Enemy");
        enemy.HPEnemy = 11;
        // Akin is moved out of the line, and Iberu's shoot point lands at y -6, the patrol's row.
        Put("Akin", 0, 20);
        Put("Iberu", -2, -5.75f);
        Fire();
        Assert.Equal(12, enemy.HPEnemy);
        // Iberu alone starts the boss fight here, then heals the boss from 5 and stops at maxLife
        // 6.
        Put("Iberu", 17.5f, -0.75f);
        Play(3);
        var boss = Get<Boss1>("Boss(Clone)");
        boss.bossHP = 5;
        Fire();
        Assert.Equal(6, boss.bossHP);
    }

    [Fact]
    public void OneLeverOrOneBrotherOnThePadDoesNothingAndASolidLeverCounts()
    {
        World();
        Find("Teleport").SetActive(true);
        Put("Akin", -6, 0);
        Put("Iberu", -6, 5);
        Play(2);
        Engine.Frame("E");
        Play(2);
        Assert.True(Find("Puerta1").activeInHierarchy);
        Assert.Equal((-6f, 5f), At("Iberu"));
        // With the lever's box solid, Iberu's arrival gives OnCollisionEnter2D instead of
        // OnTriggerEnter2D, and triggered is still expected.
        Get<BoxCollider2D>("Palanca2").isTrigger = false;
        Put("Iberu", -6, -2);
        Engine.Frame();
        Assert.True(Get<Palanca>("Palanca2").triggered);
    }

    [Fact]
    public void TheRoomCameraStaysOffWhenTheBrothersAre3Apart()
    {
        World();
        // Iberu 3 below Akin instead of 2; both rows still fall inside the room's y span.
        Put("Iberu", 0, -3);
        Play(70, "Horizontal=1");
        Assert.False(Find("RoomCamera").activeInHierarchy);
    }

    [Fact]
    public void ThePoolMakesAtMost12ShotsThenReusesASpentOneElseTheOldest()
    {
        World();
        var from = Get<PlayerController>("Akin").shootPosition;
        // Thirteen shots 12 frames apart; with a pool of 12 the thirteenth reuses the oldest,
        // shots[0], which is why it is back at the shoot point.
        for (int i = 0; i < 13; i++)
        {
            Play(11);
            Engine.Frame("Fire1");
        }
        var shots = Shots("Akin");
        Assert.Equal(12, shots.Length);
        Assert.Equal(from.position.x, shots[0].transform.position.x);
        // Hiding shots[5] marks it spent, so the next shot takes it, and shots[1], now the oldest,
        // stays where it flew.
        shots[5].SetActive(false);
        Play(11);
        Engine.Frame("Fire1");
        Assert.True(shots[5].activeInHierarchy && shots[5].transform.position.x == from.position.x);
        Assert.NotEqual(from.position.x, shots[1].transform.position.x);
    }

    [Fact]
    public void TakeDamageHitsTheNamedBrotherAndRegenLivesRaisesAkin()
    {
        var player = World();
        player.takeDamage(3, true);
        player.takeDamage(5, false);
        player.regenLives(4);
        // Taken from 20: Akin 20 - 3 + 4 = 21 and Iberu 20 - 5 = 15.
        Assert.Equal((21, 15), (player.playerAkin.HPAkin, player.playerIberu.HPIberu));
    }
}
