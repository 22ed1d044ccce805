/*
 * Builds the SuperiorTrial scene: the shared explosion and bullet prefabs, the settings object
 * with three character assets, and a loader that holds four pseudo-scene prefabs in private
 * fields. Each prefab builder gets a fresh root and an empty list from TrialScene, adds every
 * object that must be started to that list, and calls TrialStart last, which copies the list into
 * the root's ScriptStart. TrialArena fills the same named children in the tutorial and the match,
 * and the one explosion prefab is shared by the bullet, the volcano's projectile and both arenas.
 * Private Inspector fields are written through Set by field name, so a renamed field fails at that
 * call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ST = SuperiorTrialPlayer;

namespace UnityPlayer
{
    /// <summary>
    /// SuperiorTrial (突破视野, a 2-D duel): the shared settings with the character assets and their
    /// animator controllers, and the loader with its four pseudo-scene prefabs (Menu, Tutorial,
    /// CharacterSelect, Gameplay), each a ScriptStart root listing the objects it starts. The arena
    /// (border walls, push walls inside them, teleport walls outside, the event generator with its
    /// wall and explosion prefabs, the volcano, the power-up zone) is the same in the tutorial and
    /// the match. The game does not use the kit.
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterSuperiorTrialGames()
        {
            EngineHost.RegisterScene("SuperiorTrial", SuperiorTrial);
        }

        private static void SuperiorTrial()
        {
            // Common runs first because it creates the Main Camera that is looked up by name
            // below. The camera size is its half-height: 11 * 768 / 1024 = 8.25, and 8.25 times
            // the 4:3 aspect gives a half-width of 11.
            Common();
            Lesson();
            // The camera shows the arena's width (inner edges at x ±11) on the 1024 x 768 screen.
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 11f * 768f / 1024f;
            // One explosion prefab serves the player's bullet, the volcano's projectile and both
            // arenas; Set stores its ParticleSystem component, not the object.
            GameObject explosion = EngineHost.NewPrefab("Explosion");
            explosion.AddComponent<ParticleSystem>();
            explosion.AddComponent<SuperiorTrialPlayerAutoDestroy>();
            GameObject bullet = EngineHost.NewPrefab("Bullet");
            bullet.AddComponent<SpriteRenderer>();
            // Zero gravity lets the shot keep the velocity it is given instead of falling.
            bullet.AddComponent<Rigidbody2D>().gravityScale = 0f;
            CircleCollider2D shot = bullet.AddComponent<CircleCollider2D>();
            shot.isTrigger = true;
            shot.radius = 0.15f;
            // All three characters share this bullet prefab, so the bullet's blast force and
            // radius are the same for each; only speed and damage differ per character.
            SuperiorTrialPlayerBullet script = bullet.AddComponent<SuperiorTrialPlayerBullet>();
            Set(script, "explosion", explosion.GetComponent<ParticleSystem>());
            Set(script, "blastForce", 50f);
            Set(script, "blastRadius", 1f);

            ST.MenuSettings settings = Add<ST.MenuSettings>(null, "MenuSettings");
            // Arguments run health, speed, bullet speed, damage, fire rate; for example, character
            // 2 has 150 health, 250 speed, bullet speed 10, damage 20 and fire rate 0.8.
            settings.scriptableCharacters = new[]
            {
                TrialCharacter(0, bullet, 100f, 300f, 12f, 10f, 0.5f),
                TrialCharacter(1, bullet, 80f, 400f, 15f, 15f, 0.6f),
                TrialCharacter(2, bullet, 150f, 250f, 10f, 20f, 0.8f),
            };
            // Three controllers named character_0 to character_2, one per character asset in the
            // same array order.
            settings.animators = Blanks<RuntimeAnimatorController>("character_", 3);

            // The four prefabs are built once here and stored in the loader's private fields; the
            // tutorial and the match each get their own arena built from the same explosion.
            ST.LoadingManager loader = Add<ST.LoadingManager>(null, "LoadingManager");
            Set(loader, "menuPrefab", TrialMenu());
            Set(loader, "tutorialPrefab", TrialTutorial(explosion));
            Set(loader, "characterSelectPrefab", TrialCharacterSelect());
            Set(loader, "gameplayScenePrefab", TrialGameplay(explosion));
        }

        /// <summary>A character asset: its figure, bullet and stats (unit collider, fire point ahead, neutral boosts).</summary>
        private static SuperiorTrialPlayerScriptableCharacter TrialCharacter(int n, GameObject bullet, float health, float speed, float bulletSpeed, float damage, float fireRate)
        {
            // Blank creates the asset through its non-public constructor and names it, here
            // Character0 to Character2.
            SuperiorTrialPlayerScriptableCharacter c = Blank<SuperiorTrialPlayerScriptableCharacter>("Character" + n);
            c.avatar = Blank<Sprite>("avatar_" + n);
            c.bulletPrefab = bullet;
            c.maxHealth = health;
            c.speed = speed;
            // The speed caps, the size and the fire point are the same for every character; only
            // the arguments differ.
            c.maxSpeedX = 8f;
            c.maxSpeedY = 8f;
            c.bulletSpeed = bulletSpeed;
            c.bulletDamage = damage;
            c.fireRate = fireRate;
            // A damage amplifier and a cooldown reductor of 1 leave damage and cooldown at their
            // base values until a power-up changes them.
            c.bulletDamageAmplifier = 1f;
            c.cooldownReductor = 1f;
            c.sizeX = 1f;
            c.sizeY = 1f;
            c.firePointX = 1f;
            return c;
        }

        /// <summary>A pseudo-scene prefab: its root with the ScriptStart that starts the listed objects.</summary>
        private static GameObject TrialScene(string name, out List<GameObject> startables)
        {
            // The root comes from the engine's prefab maker; its ScriptStart gets nothing until
            // TrialStart runs.
            GameObject root = EngineHost.NewPrefab(name);
            startables = new List<GameObject>();
            root.AddComponent<ST.ScriptStart>();
            return root;
        }

        private static void TrialStart(GameObject root, List<GameObject> startables)
        {
            // The list is copied to an array at this moment, so any object added to the list
            // afterwards is never started; every builder therefore calls this as its last step.
            Set(root.GetComponent<ST.ScriptStart>(), "startables", startables.ToArray());
        }

        /// <summary>
        /// The menu: play opens the difficulty buttons (each sets its difficulty and goes to character
        /// select), the game-mode panel with its ten toggles (saved by its button), the leaving panel.
        /// </summary>
        private static GameObject TrialMenu()
        {
            // The menu starts only its canvas; every panel hangs under it.
            GameObject menu = TrialScene("Menu", out List<GameObject> startables);
            GameObject canvas = menu.transform.Find("Canvas").gameObject;
            SuperiorTrialPlayerUIManager ui = canvas.AddComponent<SuperiorTrialPlayerUIManager>();
            Set(ui, "mainPanel", canvas.transform.Find("MainPanel").gameObject);
            Set(ui, "buttons", canvas.transform.Find("MainPanel/Buttons").gameObject);
            Wire(ui, "MainPanel/Buttons/Button_Play", ui.LoadDifficultyMenu);
            // The game-modes button opens the panel (true), while its Save and Back buttons pass
            // false to close it.
            TrialModes(ui, "MainPanel/Buttons/Button_GameModes", true);
            Wire(ui, "MainPanel/Buttons/Button_Exit", ui.LoadLeavingPanel);

            // The positions array keeps the Easy, Medium, Hard order of the levels array, so index
            // 0 is always the Easy button.
            Set(ui, "chooseDifficultyPanel", canvas.transform.Find("ChooseDifficultyPanel").gameObject);
            string[] levels = { "Easy", "Medium", "Hard" };
            Transform[] positions = new Transform[levels.Length];
            for (int i = 0; i < levels.Length; i++)
            {
                positions[i] = canvas.transform.Find("ChooseDifficultyPanel/Button_" + levels[i]);
                // levels[i] is passed as a parameter, so each lambda in TrialDifficulty captures
                // its own level rather than the shared loop counter.
                TrialDifficulty(ui, "ChooseDifficultyPanel/Button_" + levels[i], levels[i]);
            }
            Set(ui, "difficultyButtonsPositions", positions);
            Wire(ui, "ChooseDifficultyPanel/Button_Back", ui.BackFromDifficulty);

            GameObject modes = canvas.transform.Find("GameModesPanel").gameObject;
            // The modes panel starts hidden and is shown only by SetGamemodesPanelActive(true).
            modes.SetActive(false);
            ST.GameModesPanel panel = modes.AddComponent<ST.GameModesPanel>();
            Set(ui, "gamemodesPanel", modes);
            Wire(panel, "Button_Save", panel.SaveStatus);
            // Save gets two calls: the panel's SaveStatus and the manager closing the panel.
            TrialModes(ui, "GameModesPanel/Button_Save", false);
            TrialModes(ui, "GameModesPanel/Button_Back", false);

            Set(ui, "leavingPanel", canvas.transform.Find("LeavingPanel").gameObject);
            Wire(ui, "LeavingPanel/Button_Yes", ui.Exit);
            Wire(ui, "LeavingPanel/Button_No", ui.FromLeavingToMenu);
            GameObject soon = canvas.transform.Find("ComingSoonPanel").gameObject;
            // The coming-soon panel starts hidden, like the modes panel.
            soon.SetActive(false);
            Set(ui, "comingSoonPanel", soon);
            // Only the canvas is started; its children are reached through the UI manager's
            // fields.
            startables.Add(canvas);
            TrialStart(menu, startables);
            return menu;
        }

        // Editor-wired calls with an argument, each in its own scope so the copy calls its own manager.
        private static void TrialDifficulty(SuperiorTrialPlayerUIManager ui, string path, string level)
        {
            // Each difficulty button gets two calls: one sets the level and one loads character
            // select.
            Wire(ui, path, () => ui.ChangeDifficulty(level));
            TrialLoad(ui, path, "CharacterSelect");
        }

        private static void TrialLoad(SuperiorTrialPlayerUIManager ui, string path, string level)
        {
            // The scene name is captured per call, so Select and Back on the character screen keep
            // "Gameplay" and "Menu" apart.
            Wire(ui, path, () => ui.LoadLevel(level));
        }

        private static void TrialModes(SuperiorTrialPlayerUIManager ui, string path, bool open)
        {
            // open is captured per call: true for the opening button, false for Save and Back.
            Wire(ui, path, () => ui.SetGamemodesPanelActive(open));
        }

        /// <summary>
        /// A fighter's object: figure (sprite, animator), body without gravity (kinematic on the
        /// character-select screen), box collider, fire point, health bar with its slider, shield (off).
        /// The enemy is on its own layer, the one its dodge raycast looks for.
        /// </summary>
        private static void TrialFighter(GameObject go, bool enemy, bool kinematic = false)
        {
            go.AddComponent<SpriteRenderer>();
            Rigidbody2D body = go.AddComponent<Rigidbody2D>();
            body.gravityScale = 0f;
            // Only the character-select figures are kinematic; arena fighters are dynamic bodies
            // that forces and collisions can move.
            body.isKinematic = kinematic;
            go.AddComponent<BoxCollider2D>();
            go.AddComponent<Animator>();
            Transform firePoint = go.transform.Find("FirePoint");
            GameObject bar = go.transform.Find("HealthBar").gameObject;
            GameObject slider = go.transform.Find("HealthBar/HealthSlider").gameObject;
            // The negative x scale mirrors the slider, and 0.25 shrinks it to a quarter of its
            // width.
            slider.transform.localScale = new Vector3(-0.25f, 1f, 1f);
            GameObject shield = go.transform.Find("Shield").gameObject;
            // The shield starts off and is turned on by the fighter's own code.
            shield.SetActive(false);
            if (enemy)
            {
                go.layer = LayerMask.NameToLayer("Enemy");
                SuperiorTrialPlayerEnemy e = go.AddComponent<SuperiorTrialPlayerEnemy>();
                Set(e, "enemyHealthBar", bar);
                Set(e, "enemyHealthSlider", slider);
                Set(e, "firePoint", firePoint);
                Set(e, "shieldGraphics", shield);
                // The mask has only the fighter's own layer bit; if "Enemy" were layer 8, the mask
                // would be 1 << 8 = 256.
                Set(e, "enemyLayer", (LayerMask)(1 << go.layer));
                // The enemy returns here, so it never gets the player component or its fields.
                return;
            }
            // Player fighters use the same four children as enemies, stored under the player
            // script's field names.
            SuperiorTrialPlayerPlayer p = go.AddComponent<SuperiorTrialPlayerPlayer>();
            Set(p, "myHealthBar", bar);
            Set(p, "myHealthSlider", slider);
            Set(p, "firePoint", firePoint);
            Set(p, "shieldGraphics", shield);
        }

        /// <summary>A box at a place, tagged; a trigger or a solid wall.</summary>
        private static GameObject TrialBox(GameObject parent, string name, string tag, Vector2 at, Vector2 size, bool trigger)
        {
            // name may be a path such as "Walls/LeftWall"; the position is set in world space,
            // with the Vector2 giving z 0.
            GameObject go = parent.transform.Find(name).gameObject;
            go.tag = tag;
            go.transform.position = at;
            BoxCollider2D box = go.AddComponent<BoxCollider2D>();
            box.size = size;
            box.isTrigger = trigger;
            return go;
        }

        /// <summary>
        /// The arena of the tutorial and the match (inner edges at x ±11, y ±6): the border walls, push
        /// walls just inside them, teleport walls outside them (each sends a fighter to the far side),
        /// the event generator (walls spawn inside ±8 x ±4; breaks 5-10 s, events 8-12 s), its text,
        /// the volcano above, the power-up zone in the middle with its five icons, the damage overlay.
        /// </summary>
        private static void TrialArena(GameObject root, GameObject explosion, List<GameObject> startables, out SuperiorTrialPlayerRandomEvents events, out SuperiorTrialPlayerPowerUpManager powerUps)
        {
            GameObject borders = root.transform.Find("BorderWalls").gameObject;
            // A 1-unit wall centred at y 6.5 has its inner edge at 6; the side walls at ±11.5 give
            // inner edges at ±11, and their height of 14 spans y -7 to 7.
            TrialBox(borders, "TopCollider", "Wall", new Vector2(0f, 6.5f), new Vector2(24f, 1f), false);
            TrialBox(borders, "BottomCollider", "Wall", new Vector2(0f, -6.5f), new Vector2(24f, 1f), false);
            TrialBox(borders, "LeftCollider", "Wall", new Vector2(-11.5f, 0f), new Vector2(1f, 14f), false);
            TrialBox(borders, "RightCollider", "Wall", new Vector2(11.5f, 0f), new Vector2(1f, 14f), false);

            GameObject push = root.transform.Find("PostTeleportWalls").gameObject;
            // Push walls sit in the one-unit band inside the border (centres ±5.5 and ±10.5);
            // teleport walls sit outside the border at ±8.5 and ±13.5.
            Vector2[] pushAt = { new Vector2(0f, 5.5f), new Vector2(0f, -5.5f), new Vector2(-10.5f, 0f), new Vector2(10.5f, 0f) };
            Vector2[] teleportAt = { new Vector2(0f, 8.5f), new Vector2(0f, -8.5f), new Vector2(-13.5f, 0f), new Vector2(13.5f, 0f) };
            // The offsets point back across the arena: the top wall at y 8.5 gets -15, the left
            // wall at x -13.5 gets +25.
            Vector2[] teleportBy = { new Vector2(0f, -15f), new Vector2(0f, 15f), new Vector2(25f, 0f), new Vector2(-25f, 0f) };
            string[] sides = { "Top", "Bottom", "Left", "Right" };
            GameObject teleports = root.transform.Find("TeleportWalls").gameObject;
            for (int i = 0; i < 4; i++)
            {
                // Indices 0 and 1 are top and bottom, so they are horizontal; 2 and 3 are the
                // vertical side walls.
                bool across = i < 2;
                GameObject p = TrialBox(push, "PushWall_" + sides[i], "PushWalls", pushAt[i], across ? new Vector2(22f, 1f) : new Vector2(1f, 12f), true);
                SuperiorTrialPlayerPushWalls pushes = p.AddComponent<SuperiorTrialPlayerPushWalls>();
                // Multiplying by 0 cancels Mathf.Sign on the zero coordinate, which returns 1 for
                // 0. Top (0, 5.5) gives (0, -1) and left (-10.5, 0) gives (1, 0), always pointing
                // inward.
                Set(pushes, "pushDirectionX", -Mathf.Sign(pushAt[i].x) * (across ? 0f : 1f));
                Set(pushes, "pushDirectionY", -Mathf.Sign(pushAt[i].y) * (across ? 1f : 0f));
                // Every push wall and teleport wall goes into the start list, eight objects in
                // total.
                startables.Add(p);
                GameObject t = TrialBox(teleports, "TeleportWall_" + sides[i], "TeleportWall", teleportAt[i], across ? new Vector2(30f, 1f) : new Vector2(1f, 20f), true);
                ST.TeleportWalls teleport = t.AddComponent<ST.TeleportWalls>();
                Set(teleport, "maxTeleportX", teleportBy[i].x);
                Set(teleport, "maxTeleportY", teleportBy[i].y);
                startables.Add(t);
            }

            GameObject wall = EngineHost.NewPrefab("RandomWall");
            wall.tag = "SpawnedWalls";
            wall.AddComponent<SpriteRenderer>();
            // Spawned walls are solid 3 x 0.5 bars, tagged so they can be found as spawned walls.
            wall.AddComponent<BoxCollider2D>().size = new Vector2(3f, 0.5f);
            GameObject blast = EngineHost.NewPrefab("RandomExplosion");
            blast.tag = "RandomExplosion";
            blast.AddComponent<CircleCollider2D>().isTrigger = true;
            Set(blast.AddComponent<SuperiorTrialPlayerRandomExplosion>(), "damage", 10);
            // The blast is a trigger that lasts 0.5 s; the warning before it keeps AutoDestroy's
            // own default time.
            blast.AddComponent<SuperiorTrialPlayerAutoDestroy>().destroyTime = 0.5f;
            GameObject warning = EngineHost.NewPrefab("PreExplosion");
            warning.tag = "PreExplosion";
            warning.AddComponent<SpriteRenderer>();
            warning.AddComponent<SuperiorTrialPlayerAutoDestroy>();

            GameObject generator = root.transform.Find("RandomEventsGenerator").gameObject;
            events = generator.AddComponent<SuperiorTrialPlayerRandomEvents>();
            // Walls and explosions spawn within x ±8 and y ±4, which is 3 units inside the side
            // walls and 2 units inside the top and bottom walls.
            Set(events, "minPoint", new Vector2(-8f, -4f));
            Set(events, "maxPoint", new Vector2(8f, 4f));
            Set(events, "wallPrefab", wall);
            Set(events, "explosionPrefab", blast);
            Set(events, "preExplosionPrefab", warning);
            // Breaks last 5 to 10 s and events 8 to 12 s, the same ranges the power-up manager
            // uses below.
            Set(events, "minBreakDuration", 5f);
            Set(events, "maxBreakDuration", 10f);
            Set(events, "minEventDuration", 8f);
            Set(events, "maxEventDuration", 12f);
            startables.Add(generator);
            root.transform.Find("RandomEventText").GetComponent<Text>();

            GameObject rock = EngineHost.NewPrefab("VolcanoProjectile");
            rock.AddComponent<SpriteRenderer>();
            rock.AddComponent<Rigidbody2D>().gravityScale = 0f;
            CircleCollider2D rockCollider = rock.AddComponent<CircleCollider2D>();
            rockCollider.isTrigger = true;
            rockCollider.radius = 0.3f;
            SuperiorTrialPlayerVolcanoProjectile projectile = rock.AddComponent<SuperiorTrialPlayerVolcanoProjectile>();
            projectile.damage = 10f;
            Set(projectile, "explosion", explosion.GetComponent<ParticleSystem>());
            Set(projectile, "blastForce", 50f);
            Set(projectile, "blastRadius", 1f);
            GameObject volcano = root.transform.Find("Volcano").gameObject;
            // The volcano sits at y 5.5, the height of the top push wall and just inside the top
            // border.
            volcano.transform.position = new Vector3(0f, 5.5f, 0f);
            SuperiorTrialPlayerVolcano eruption = volcano.AddComponent<SuperiorTrialPlayerVolcano>();
            Set(eruption, "projectile", rock);
            Set(eruption, "shakeAmount", 0.1f);
            Set(eruption, "timeBetween", 0.5f);
            Set(eruption, "projectileSpeed", 6f);

            GameObject zone = root.transform.Find("PowerUpManager").gameObject;
            // The trigger radius of 2 matches powerUpRadius, so the physical zone and the value
            // the script uses agree.
            zone.AddComponent<CircleCollider2D>().isTrigger = true;
            zone.GetComponent<CircleCollider2D>().radius = 2f;
            powerUps = zone.AddComponent<SuperiorTrialPlayerPowerUpManager>();
            Set(powerUps, "powerUpRadius", 2f);
            Set(powerUps, "minPowerUpDuration", 8f);
            Set(powerUps, "maxPowerUpDuration", 12f);
            Set(powerUps, "minBreakDuration", 5f);
            Set(powerUps, "maxBreakDuration", 10f);
            // powerUpCount of 5 matches the five icons collected below.
            Set(powerUps, "powerUpCount", 5);
            Set(powerUps, "healthRegenRate", 0.05f);
            Set(powerUps, "damageIncreaseRate", 2f);
            Set(powerUps, "cooldownReductionRate", 0.5f);
            Set(powerUps, "canTripleShoot", true);
            Set(powerUps, "canGetShield", true);
            Set(powerUps, "powerupZone", zone.transform.Find("Zone").gameObject);
            powerUps.PowerupIcons = new List<GameObject>();
            // The icon order must follow the manager's own numbering of power-ups; all start
            // hidden.
            foreach (string icon in new[] { "HealthRegen", "IncreasedDamage", "CooldownReduction", "TripleBullet", "Shield" })
            {
                GameObject go = zone.transform.Find("Icons/" + icon).gameObject;
                go.SetActive(false);
                powerUps.PowerupIcons.Add(go);
            }
            // The zone is started last among the arena objects.
            startables.Add(zone);
            root.transform.Find("DamageOverlay").GetComponent<Animator>();
        }

        /// <summary>The tutorial: the player (character 0), the arena, the instruction text with its proceed button and the 14 steps.</summary>
        private static GameObject TrialTutorial(GameObject explosion)
        {
            GameObject tutorial = TrialScene("Tutorial", out List<GameObject> startables);
            GameObject player = tutorial.transform.Find("Player").gameObject;
            // x -7 is the same place as the match's left spawn point.
            player.transform.position = new Vector3(-7f, 0f, 0f);
            TrialFighter(player, false);
            startables.Add(player);
            // The arena's event generator and power-up manager are passed on so the tutorial steps
            // can drive them.
            TrialArena(tutorial, explosion, startables, out SuperiorTrialPlayerRandomEvents events, out SuperiorTrialPlayerPowerUpManager powerUps);
            GameObject steps = tutorial.transform.Find("Canvas/TutorialManager").gameObject;
            SuperiorTrialPlayerTutorialManager manager = steps.AddComponent<SuperiorTrialPlayerTutorialManager>();
            Set(manager, "instructionText", steps.transform.Find("Text_Instruction").GetComponent<Text>());
            Set(manager, "proceedButton", steps.transform.Find("Button_Proceed").GetComponent<Button>());
            string[] instructions = new string[14];
            // Fourteen numbered texts, one per step, read "step 1" to "step 14".
            for (int i = 0; i < instructions.Length; i++) instructions[i] = "第" + (i + 1) + "步";
            Set(manager, "instructions", instructions);
            Set(manager, "randomEvents", events);
            Set(manager, "powerUps", powerUps);
            // The manager is added after the arena, so the start list runs player, arena objects,
            // then tutorial manager.
            startables.Add(steps);
            TrialStart(tutorial, startables);
            return tutorial;
        }

        /// <summary>
        /// Character select: three display fighters on the conveyor and the shooting demo fighter
        /// between walls, the transition points (the side ones off screen), the belt, the panel's swipe
        /// trigger, the three names (hidden), the change buttons, the stats window and its explanation
        /// (hidden) behind the question mark, choose and back.
        /// </summary>
        private static GameObject TrialCharacterSelect()
        {
            GameObject select = TrialScene("CharacterSelect", out List<GameObject> startables);
            GameObject selector = select.transform.Find("Selector").gameObject;
            ST.SelectCharacter characters = selector.AddComponent<ST.SelectCharacter>();
            ST.CharacterSelectSwipe swipe = selector.AddComponent<ST.CharacterSelectSwipe>();
            // A threshold of 1 sets how far a drag must go before the swipe counts.
            Set(swipe, "threshold", 1f);
            GameObject[] shown = new GameObject[3];
            for (int i = 0; i < shown.Length; i++)
            {
                shown[i] = select.transform.Find("Characters/Character" + i).gameObject;
                // The display figures are kinematic so they stay where the transition points put
                // them.
                TrialFighter(shown[i], false, true);
            }
            Set(characters, "Characters", shown);
            GameObject demo = select.transform.Find("DemoCharacter").gameObject;
            demo.transform.position = new Vector3(0f, -3f, 0f);
            TrialFighter(demo, false, true);
            demo.AddComponent<ST.CharacterSelectShooting>();
            Set(characters, "DemoCharacter", demo);
            // The walls at x ±12 are 1 x 20, just beyond the display area, and keep the demo
            // fighter's shots on screen.
            TrialBox(select, "Walls/LeftWall", "Wall", new Vector2(-12f, 0f), new Vector2(1f, 20f), false);
            TrialBox(select, "Walls/RightWall", "Wall", new Vector2(12f, 0f), new Vector2(1f, 20f), false);
            // Fighters move between x -14, 0 and 14; the belt uses -300, 0 and 300, which are UI
            // units on the canvas.
            Set(characters, "characterTransitionPoints", TrialPoints(select, "CharacterPoints/", 14f));
            Set(characters, "conveyorTransitionPoints", TrialPoints(select, "ConveyorPoints/", 300f));

            GameObject canvas = select.transform.Find("Canvas").gameObject;
            canvas.transform.Find("ConveyorBelt");
            TrialSwipe(canvas, swipe);
            GameObject[] names = new GameObject[3];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = canvas.transform.Find("Names/Name" + i).gameObject;
                names[i].SetActive(false);
            }
            Set(characters, "Names", names);
            Set(characters, "changeButtons", canvas.transform.Find("ChangeButtons").gameObject);
            Wire(canvas.transform, "ChangeButtons/Button_Left", characters.ChangeCharacterLeft);
            Wire(canvas.transform, "ChangeButtons/Button_Right", characters.ChangeCharacterRight);
            GameObject stats = canvas.transform.Find("StatsWindow").gameObject;
            ST.CharacterSelectStats window = stats.AddComponent<ST.CharacterSelectStats>();
            foreach (string field in new[] { "healthText", "damageText", "speedText", "bulSpeedText" })
            {
                // Each child name is the field name with a capital first letter: healthText looks
                // up "HealthText".
                Set(window, field, stats.transform.Find(field.Substring(0, 1).ToUpper() + field.Substring(1)).GetComponent<Text>());
            }

            SuperiorTrialPlayerUIManager ui = canvas.AddComponent<SuperiorTrialPlayerUIManager>();
            Set(ui, "questionMark", canvas.transform.Find("Button_QuestionMark").gameObject);
            GameObject explain = canvas.transform.Find("StatsExplainWindow").gameObject;
            explain.SetActive(false);
            Set(ui, "statsExplainWindow", explain);
            // The question mark and the window's close button call the same method.
            Wire(ui, "Button_QuestionMark", ui.ExplainStatsWindow);
            Wire(ui, "StatsExplainWindow/Button_Close", ui.ExplainStatsWindow);
            Wire(canvas.transform, "Button_Select", characters.SelectCharacterButton);
            // Select gets two calls: SelectCharacterButton on the selector, then loading Gameplay.
            TrialLoad(ui, "Button_Select", "Gameplay");
            TrialLoad(ui, "Button_Back", "Menu");
            // Only the selector and the canvas are started; the display fighters are reached
            // through the selector's fields.
            startables.Add(selector);
            startables.Add(canvas);
            TrialStart(select, startables);
            return select;
        }

        /// <summary>The panel's event trigger, wired in the editor: pointer down starts the swipe, pointer up ends it.</summary>
        private static void TrialSwipe(GameObject panel, ST.CharacterSelectSwipe swipe)
        {
            EventTrigger trigger = panel.AddComponent<EventTrigger>();
            EventTrigger.Entry down = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
            // The pointer event data is ignored; only the press and the release matter.
            down.callback.AddListener(_ => swipe.DragStart());
            EventTrigger.Entry up = new EventTrigger.Entry { eventID = EventTriggerType.PointerUp };
            up.callback.AddListener(_ => swipe.DragEnd());
            trigger.triggers.Add(down);
            trigger.triggers.Add(up);
        }

        /// <summary>The left, middle and right transition points (x -far, 0, far).</summary>
        private static object TrialPoints(GameObject root, string path, float far)
        {
            // The point type is a private nested class, so it is found, created and filled by
            // reflection and returned as a plain object.
            Type type = typeof(ST.SelectCharacter).GetNestedType("TransitionPoints", BindingFlags.NonPublic);
            object points = Activator.CreateInstance(type);
            string[] names = { "left", "middle", "right" };
            for (int i = 0; i < 3; i++)
            {
                Transform t = root.transform.Find(path + names[i]);
                // (i - 1) * far gives -far, 0 and far for left, middle and right.
                t.position = new Vector3((i - 1) * far, 0f, 0f);
                // GetField with no flags finds only public instance fields, so left, middle and
                // right must be public in the nested type.
                type.GetField(names[i]).SetValue(points, t);
            }
            return points;
        }

        /// <summary>
        /// The match: the game manager with the score counter, the fighter prefabs, the how-to and
        /// countdown texts (3 at first), the difficulty text, the end screen with its win and loss
        /// pictures, score, time, replay and menu; the spawn points; the arena.
        /// </summary>
        private static GameObject TrialGameplay(GameObject explosion)
        {
            GameObject gameplay = TrialScene("Gameplay", out List<GameObject> startables);
            GameObject gm = gameplay.transform.Find("GameManager").gameObject;
            SuperiorTrialPlayerGameManager manager = gm.AddComponent<SuperiorTrialPlayerGameManager>();
            SuperiorTrialPlayerScoreCounter score = gm.AddComponent<SuperiorTrialPlayerScoreCounter>();
            // The match's player and enemy are separate prefabs, not the tutorial's player object.
            GameObject player = EngineHost.NewPrefab("Player");
            TrialFighter(player, false);
            GameObject enemy = EngineHost.NewPrefab("Enemy");
            TrialFighter(enemy, true);
            Set(manager, "characterPlayer", player);
            Set(manager, "characterEnemy", enemy);
            Set(manager, "howToText", gm.transform.Find("HowToText").GetComponent<Text>());
            Text countdown = gm.transform.Find("CountdownText").GetComponent<Text>();
            // The countdown shows 3 before the manager starts counting.
            countdown.text = "3";
            Set(manager, "countdownText", countdown);
            Set(manager, "loseScreenImage", Blank<Sprite>("lose"));
            Set(manager, "winScreenImage", Blank<Sprite>("win"));
            // The end screen is hidden until the match's end clip (the "EndGame" trigger) brings it in.
            GameObject endScreen = gm.transform.Find("EndScreen").gameObject;
            // The manager gets the end screen's Image, where the win or loss picture goes.
            Set(manager, "endScreen", endScreen.GetComponent<Image>());
            endScreen.SetActive(false);
            Animator anim = gm.transform.Find("anim").GetComponent<Animator>();
            Set(manager, "anim", anim);
            // The callback walks from anim up to the GameManager and down to EndScreen, because
            // anim is a child of the GameManager.
            anim.Clips["EndGame"] = a => a.transform.parent.Find("EndScreen").gameObject.SetActive(true);
            // The score counter shares the GameManager object and writes its difficulty, score and
            // time texts.
            Set(score, "difficultyText", gm.transform.Find("DifficultyText").GetComponent<Text>());
            Set(score, "scoreText", gm.transform.Find("EndScreen/ScoreText").GetComponent<Text>());
            Set(score, "timePlayedText", gm.transform.Find("EndScreen/TimeText").GetComponent<Text>());
            Wire(manager, "EndScreen/Button_Replay", manager.Replay);
            Wire(manager, "EndScreen/Button_Menu", manager.ExitToMenu);
            startables.Add(gm);
            // The spawn points at x ±7 are 4 units inside the side walls' inner edges at ±11.
            gameplay.transform.Find("LeftSpawnPoint").position = new Vector3(-7f, 0f, 0f);
            gameplay.transform.Find("RightSpawnPoint").position = new Vector3(7f, 0f, 0f);
            // The match does not keep the arena's generator or power-up manager, so both outputs
            // are discarded.
            TrialArena(gameplay, explosion, startables, out _, out _);
            TrialStart(gameplay, startables);
            return gameplay;
        }
    }
}
