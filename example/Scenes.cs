// The game's scenes, made in code as its scene files would hold them, with the scripts' public
// fields wired as the Inspector would. The README maps the World.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

/// <summary>
/// Builds each scene's objects in code when Engine.Load passes a name through sceneMaker; World
/// wires the whole level, and every other name, MainMenu or Credits alike, gets the same lone Menu
/// object.
/// </summary>
public static class Scenes
{
    // Every object but the walls sits on this layer, so enemies turn at walls only.
    const int Gameplay = 8;

    /// <summary>
    /// Transform of the inactive holder that Brother, Enemy and Boss parent their templates to;
    /// World sets it before any of them runs, and each World call replaces it with a new holder.
    /// </summary>
    static Transform prefabs;
    /// <summary>
    /// The left-right and up-down templates; World hands this one list instance to both Spawn1 and
    /// Boss1 as their enemies.
    /// </summary>
    static List<GameObject> enemyPrefabs;

    public static void Make(string scene)
    {
        if (scene == "World")
        {
            World();
            return;
        }
        // Program and the tests find this object by the name Menu and send it the button messages,
        // so the name must stay.
        var menu = new GameObject("Menu");
        menu.AddComponent<SceneChangerScript>();
        menu.AddComponent<Salir>();
    }

    /// <summary>
    /// The steps run in this order because later ones read earlier results: Brother and Boss parent
    /// their templates to prefabs, and Boss copies enemyPrefabs into its script.
    /// </summary>
    static void World()
    {
        // Prefabs wait under an inactive holder, so that the engine's loop leaves them alone.
        prefabs = Hidden(Place("Prefabs", 0, 0)).transform;
        var enemyDeath = Place("EnemyDeath", 0, 0, prefabs);
        enemyPrefabs = new List<GameObject> { Enemy("EnemyLeftRight", 0, 0, false, prefabs, enemyDeath), Enemy("EnemyUpDown", 0, 0, true, prefabs, enemyDeath) };

        // the brothers; Player sits on Akin, who picks up the PowerUp
        var projectiles = Place("Projectiles", 0, 0);
        var akin = Brother("Akin", 0, "ProjectileAkinDamage", projectiles);
        var iberu = Brother("Iberu", -2, "ProjectileIberuHeal", projectiles);
        var player = akin.AddComponent<Player>();
        player.playerAkin = akin.AddComponent<PlayerAkin>();
        player.playerIberu = iberu.AddComponent<PlayerIberu>();
        player.ppVolume = Place("PostProcess", 0, 0).AddComponent<PostProcessVolume>();
        player.pppNormal = new PostProcessProfile { name = "Normal" };
        player.pppDanger = new PostProcessProfile { name = "Danger" };
        Place("GameManager", 0, 0).AddComponent<GameManager>();

        // north: the PowerUp and an up-down patrol
        Box(Place("PowerUp", 0, 3), 1, 1, true);
        Enemy("EnemyUpDown", 0, 8, true, null, enemyDeath);
        Wall(0, 5, 2, 1);
        Wall(0, 11, 2, 1);

        // west: the lever puzzle, its door and teleport pad
        var puzzle1 = Place("Puzzle1", -6, -1).AddComponent<Puzzle1>();
        // Levers sit at x -6 on the rows the brothers start on, y 0 and y -2, so walking west
        // brings each brother onto its own lever.
        puzzle1.palanca1 = Lever("Palanca1", 0);
        puzzle1.palanca2 = Lever("Palanca2", -2);
        puzzle1.palancaFin1 = Hidden(Place("PalancaFin1", -6, 0));
        puzzle1.palancaFin2 = Hidden(Place("PalancaFin2", -6, -2));
        puzzle1.puerta = Solid("Puerta1", -9, -1, 1, 4);
        // The pad's 1 by 5 box spans y 2.5 to 7.5, room for both brothers 2 apart; Teleport is
        // added after hiding, so it sits on an inactive object.
        puzzle1.teleport = Hidden(Box(Place("Teleport", -6, 5), 1, 5, true).gameObject);
        var teleport = puzzle1.teleport.AddComponent<Teleport>();
        teleport.newPositionAkin = Place("DestinoAkin", -30, 0).transform;
        teleport.newPositionIberu = Place("DestinoIberu", -30, -2).transform;

        // south: a left-right patrol in the enemy room, its spawner, walls and door
        var enemies = Place("Enemies", 0, 0);
        // The walls at x -4 and 4 are 1 wide, which leaves the patrol x -3.5 to 3.5 between their
        // faces.
        Enemy("Enemy", 0, -6, false, enemies.transform, enemyDeath);
        Wall(-4, -6, 1, 2);
        Wall(4, -6, 1, 2);
        var spawner = Box(Place("Spawn1", 0, -9), 10, 1, true).gameObject.AddComponent<Spawn1>();
        spawner.parentEnemies = enemies.transform;
        spawner.enemies = enemyPrefabs;
        spawner.spawns = new List<Transform> { Place("SpawnPoint", -3, -13).transform, Place("SpawnPoint", 3, -13).transform };
        Wall(0, -11, 16, 1);
        Wall(0, -15, 16, 1);
        Wall(-8.5f, -13, 1, 5);
        Wall(8.5f, -13, 1, 5);
        var puzzle2 = Place("Puzzle2", 0, -16).AddComponent<Puzzle2>();
        puzzle2.enemiesParent = enemies;
        puzzle2.puerta = Solid("Puerta2", 0, -16, 4, 1);

        // east: the room and its camera
        Box(Place("Room", 10, -1), 6, 8, true).gameObject.AddComponent<Room>().virtualCam = Hidden(Place("RoomCamera", 10, -1));

        // further east: the boss arena
        var bossStart = Place("BossStart", 18, -1);
        // BossStart carries a solid and a trigger box of one size, so a brother touching it makes
        // Engine.Frame send both OnCollisionEnter2D and OnTriggerEnter2D to SpawnBoss1; the two
        // boxes never pair with each other because they share an object.
        Box(bossStart, 1, 4, false);
        Box(bossStart, 1, 4, true);
        var arena = bossStart.AddComponent<SpawnBoss1>();
        arena.start = bossStart;
        arena.puertaEntrada = Hidden(Solid("PuertaEntrada", 16, -1, 1, 4));
        arena.puertaSalida = Solid("PuertaSalida", 32, -1, 1, 4);
        arena.location = Place("BossLocation", 25, -1);
        arena.Boss1 = Boss();
    }

    /// <summary>
    /// SetParent runs before the position is set, so x and y are always world coordinates, even for
    /// children such as ShootPosition.
    /// </summary>
    static GameObject Place(string name, float x, float y, Transform parent = null)
    {
        var gameObject = new GameObject(name) { layer = Gameplay };
        gameObject.transform.SetParent(parent);
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    static GameObject Hidden(GameObject gameObject)
    {
        gameObject.SetActive(false);
        return gameObject;
    }

    static BoxCollider2D Box(GameObject gameObject, float width, float height, bool trigger)
    {
        var box = gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static GameObject Solid(string name, float x, float y, float width, float height) => Box(Place(name, x, y), width, height, false).gameObject;

    /// <summary>
    /// Walls go back to layer 0 after Solid put them on Gameplay; the enemies' mask whatIsDefault =
    /// 1 keeps only bit 0, so (1 &gt;&gt; 0) &amp; 1 = 1 takes walls while (1 &gt;&gt; 8) &amp; 1 =
    /// 0 drops everything else.
    /// </summary>
    static void Wall(float x, float y, float width, float height)
    {
        var wall = Solid("Wall", x, y, width, height);
        wall.tag = "Ground";
        wall.layer = 0;
    }

    static GameObject Lever(string name, float y)
    {
        var lever = Place(name, -6, y);
        Box(lever, 1, 1, true);
        lever.AddComponent<Palanca>();
        return lever;
    }

    /// <summary>
    /// A brother's 1 by 1 box is solid and has a body, so it pairs with every overlapping box in
    /// Engine.Contacts; the message is OnTrigger only when the other box is a trigger.
    /// </summary>
    static GameObject Brother(string name, float y, string projectileName, GameObject projectiles)
    {
        var brother = Place(name, 0, y);
        brother.tag = "Player";
        brother.AddComponent<Rigidbody2D>();
        Box(brother, 1, 1, false);
        brother.AddComponent<Animator>();
        var shot = Place(projectileName, 0, 0, prefabs);
        shot.AddComponent<Rigidbody2D>();
        Box(shot, 0.2f, 0.2f, true);
        shot.AddComponent<SpriteRenderer>();
        var projectile = shot.AddComponent<Projectile_Player>();
        projectile.speed = 10;
        projectile.projectileDeath = Place("ProjectileDeath", 0, 0, prefabs);
        var controller = brother.AddComponent<PlayerController>();
        // At 5 units a second and the stub's 0.02 s frame a held axis comes to 0.1 a frame,
        // matching the tests' 1 unit after 10 frames; the 0.2 s cooldown is ten frames.
        controller.moveSpeed = 5;
        controller.startTimeToShoot = 0.2f;
        controller.projectile = shot;
        controller.projectileParent = projectiles;
        controller.shootPosition = Place("ShootPosition", 0.7f, y - 0.25f, brother.transform).transform;
        return brother;
    }

    static GameObject Enemy(string name, float x, float y, bool upDown, Transform parent, GameObject death)
    {
        var enemy = Place(name, x, y, parent);
        enemy.tag = "Enemy";
        enemy.AddComponent<Rigidbody2D>();
        Box(enemy, 1, 1, true);
        var script = enemy.AddComponent<BasicEnemy>();
        script.powerEnemy = 4;
        script.HPEnemy = 3;
        script.checkRadious = 0.3f;
        script.movement = 1;
        script.speed = 2;
        script.updownTRUE_leftrightFALSE = upDown;
        script.whatIsDefault = 1;
        script.enemyDeaht = death;
        // The check point leads the body by 0.7, up or right; a circle of radius 0.3 there meets
        // the wall at x 4, faces 3.5 to 4.5, once the point passes 3.2, that is with the enemy at
        // x 2.5.
        script.obstacleCheck = Place("ObstacleCheck", upDown ? x : x + 0.7f, upDown ? y + 0.7f : y, enemy.transform).transform;
        return enemy;
    }

    static GameObject Boss()
    {
        var boss = Place("Boss", 0, 0, prefabs);
        boss.tag = "Enemy";
        Box(boss, 2, 2, true);
        var script = boss.AddComponent<Boss1>();
        script.bossPower = 1;
        script.bossHP = 4;
        script.maxLife = 6;
        script.startTimeToShoot = 1;
        script.startTimeToSpawn = 3;
        script.parentEnemies = Place("BossEnemies", 25, -1).transform;
        script.boossProjectile = Place("BossProjectile", 0, 0, prefabs);
        script.enemies = enemyPrefabs;
        script.spawns = new List<Transform> { Place("Spawn", 0, 3, boss.transform).transform, Place("Spawn", 0, -3, boss.transform).transform };
        var left = Place("ShootPosition", -1.5f, 0, boss.transform).transform;
        // Euler(0, 0, 180) is a half turn about z, so this shoot position's right points to -x
        // while the other keeps +x.
        left.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
        script.shootPositions = new List<Transform> { left, Place("ShootPosition", 1.5f, 0, boss.transform).transform };
        return boss;
    }
}
