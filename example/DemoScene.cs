/*
 * Build resets the host and creates each script's object with a Collider2D and its listed
 * components. It then gives every engine-object field of each object's first behaviour a fresh
 * object named Owner.field. After wiring, it hides the objects the scripts reveal during play,
 * tags the two attack objects and sets the designer values, including slider ranges wide enough
 * for the clamped Slider.value. The menu strings go in by reflection from two parallel arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// One scene of all nine scripts, each on an object of its own, wired as a scene would wire them
/// and holding the values a designer would set.
/// </summary>
public static class DemoScene
{
    /// <summary>
    /// Parallel to Russian: entry i fills English(i+1) and Russian(i+1), so Russian needs at least
    /// as many entries as this array, eleven here.
    /// </summary>
    static readonly string[] English = { "Play", "Settings", "Exit", "Village", "Dungeon", "Shop", "Level", "Coins", "Continue", "You lose", "Victory" };
    static readonly string[] Russian = { "Играть", "Настройки", "Выход", "Деревня", "Подземелье", "Магазин", "Уровень", "Монеты", "Продолжить", "Поражение", "Победа" };

    /// <summary>
    /// Empties the stand-in's scene and builds this one; every object, the wired ones too, by name.
    /// </summary>
    public static Dictionary<string, GameObject> Build()
    {
        // Removes any earlier scene's objects and resets frame count, keys, saved prefs and
        // requested scenes, so each call starts from nothing; tests rebuild per case through this.
        Host.Clear();
        var scene = new Dictionary<string, GameObject>();
        // Each object is filed under its name, a later one with the same name replacing the
        // earlier entry, and gets a Collider2D that Program can pass as a trigger argument.
        GameObject Add(string name, params Type[] components)
        {
            var added = new GameObject(name);
            scene[name] = added;
            added.AddComponent<Collider2D>();
            foreach (var type in components)
            {
                added.AddComponent(type);
            }
            return added;
        }
        Add("Player", typeof(HealthPlayer)).tag = "Player";
        Add("Main Camera", typeof(Camera_Attack), typeof(Animator));
        Add("Boss", typeof(BossFight), typeof(Animator));
        Add("Skeleton", typeof(Enemy), typeof(Animator)).transform.position = new Vector2(8, 0);
        Add("Mage", typeof(Enemy), typeof(Animator)).transform.position = new Vector2(-8, 0);
        Add("Minion", typeof(Boss), typeof(Animator)).transform.position = new Vector2(5, 0);
        Add("LoseZone", typeof(LoadVillage));
        Add("Timer", typeof(LevelConplete));
        Add("Menu", typeof(Lokalisation));
        Add("Globalmoney", typeof(Globalmoney));
        // Each object field that the Inspector fills gets an object of its own, named Owner.field.
        foreach (var owner in scene.Values.ToList())
        {
            // The values were copied to a list first because Add grows the dictionary inside this
            // loop. Only the first MonoBehaviour is wired, and an owner without one would make [0]
            // throw.
            var script = owner.GetComponents<MonoBehaviour>()[0];
            // GetFields() yields public fields only, static ones included; numbers, strings and
            // other plain fields are left for the assignments below.
            foreach (var field in script.GetType().GetFields().Where(f => typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)))
            {
                var wired = Add(owner.name + "." + field.Name);
                var type = field.FieldType;
                // A GameObject field receives the new object and a Transform field its transform;
                // any other type is added to it as a component, e.g. Boss.slider becomes a Slider
                // on the object Boss.slider.
                field.SetValue(script, type == typeof(GameObject) ? wired : type == typeof(Transform) ? wired.transform : wired.AddComponent(type));
            }
        }
        // These begin inactive because the scripts show them during play; GameObject.Find skips
        // them, and their behaviours get neither Start nor coroutines until activated.
        foreach (var shownLater in new[] { "Player.Die", "Player.Panel", "Player.Lose", "Boss.Win", "Boss.Explosion", "Boss.Boom", "Boss.Boom1", "Boss.Faitality", "Timer.WinSound", "LoseZone.Lose", "LoseZone.Panel" })
        {
            scene[shownLater].SetActive(false);
        }
        // The lose zone test relies on these attack objects carrying the Die tag while the player
        // carries Player.
        scene["Player.Left_Attack"].tag = "Die";
        scene["Player.Right_Attack"].tag = "Die";

        var player = scene["Player"].GetComponent<HealthPlayer>();
        player.Stamina = 100;
        // Slider.value is clamped to minValue..maxValue and maxValue starts at 1, so without this
        // the stamina would read as 1; 101 leaves room above the full 100.
        player.slider.maxValue = 101;

        var boss = scene["Boss"].GetComponent<BossFight>();
        boss.Hpboss = 300;
        // Matches the 300 HP, so the slider can hold the full value the boss tests compare it
        // with.
        boss.slider.maxValue = 300;
        boss.Attack1DamageBoss = 30;
        boss.Attack2DamageBoss = 20;
        boss.Attack3DamageBoss = 25;
        boss.Phase2Taime = 2;
        // Each area's x scale gives its width: Attack2SpawnsASlimeInsideEachArea expects the left
        // slime between -8 and -4, two either side of -6.
        boss.SpamAttack2Left.position = new Vector2(-6, -2);
        boss.SpamAttack2Left.localScale = new Vector3(4, 1, 1);
        boss.SpamAttack2Right.position = new Vector2(6, -2);
        boss.SpamAttack2Right.localScale = new Vector3(4, 1, 1);

        var skeleton = scene["Skeleton"].GetComponent<Enemy>();
        skeleton.speed = skeleton.HitSpeed = 1;
        skeleton.dir = new Vector2(-1, 0);
        skeleton.Shield = true;
        skeleton.ShieldTaime = 3;
        skeleton.destroyTime = 1;

        var mage = scene["Mage"].GetComponent<Enemy>();
        mage.speed = mage.HitSpeed = 1;
        mage.dir = new Vector2(1, 0);
        mage.Mage = true;
        mage.destroyTime = 1;

        var minion = scene["Minion"].GetComponent<Boss>();
        minion.speed = 1;
        minion.dir = new Vector2(-1, 0);
        minion.Growupenemy = true;
        minion.UpTaime = 2;
        minion.Dasher = true;
        minion.Dashportalend.transform.position = new Vector2(-5, 0);

        var timer = scene["Timer"].GetComponent<LevelConplete>();
        timer.TimeComplete = 60;
        // Sixty seconds fit within the range, for the same clamping reason as the sliders above.
        timer.slider.maxValue = 60;

        var menu = scene["Menu"].GetComponent<Lokalisation>();
        // With i=0 this sets English1 to "Play" and Russian1 to the first Russian entry; GetField
        // finds public fields only and returns null for a missing one, which would end the build
        // with an exception.
        for (int i = 0; i < English.Length; i++)
        {
            typeof(Lokalisation).GetField("English" + (i + 1)).SetValue(menu, English[i]);
            typeof(Lokalisation).GetField("Russian" + (i + 1)).SetValue(menu, Russian[i]);
        }
        return scene;
    }
}
