/*
 * Checks BossFight in the demo scene by stepping the host frame by frame with a seeded Random, so
 * the drawn attacks repeat on every run. It covers each attack's damage and the slider, the spawns
 * of attacks 1 to 3, the phase 2 change at 150 HP and the finale at 0 HP. Script, Run, Active and
 * the scene field come from SceneTest.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class BossFightTests : SceneTest
{
    [Fact]
    public void EveryAttackLowersHpByItsOwnDamageAndTheSliderFollows()
    {
        // Seed 2 makes all three attacks come up within the 1500 frames below, 30 seconds of game
        // time.
        Random.InitState(2);
        var boss = Script<BossFight>("Boss");
        var slider = Script<Slider>("Boss.slider");
        // Indexed by AttackNomber; slot 0 is never an attack.
        var damage = new[] { 0, boss.Attack1DamageBoss, boss.Attack2DamageBoss, boss.Attack3DamageBoss };
        var attacks = new HashSet<int>();
        int hp = boss.Hpboss;
        // No attack lands in the first 2.98 seconds.
        Run(2.98f);
        Assert.Equal(hp, boss.Hpboss);
        for (int frame = 0; frame < 1500; frame++)
        {
            Host.Step();
            // The slider still shows the HP from before this frame's change, so on a damage frame
            // it trails by one frame.
            Assert.Equal(hp, slider.value);
            if (boss.Hpboss != hp)
            {
                // A drop from 300 to 280 would have to come with AttackNomber 2.
                Assert.Equal(damage[boss.AttackNomber], hp - boss.Hpboss);
                attacks.Add(boss.AttackNomber);
                hp = boss.Hpboss;
            }
        }
        Assert.Equal(new[] { 1, 2, 3 }, attacks.OrderBy(n => n));
    }

    [Fact]
    public void Attack1SpawnsAnEnemyPairAtTheSpawnPoints()
    {
        // Seed 1 draws attack 1 with enemy pair 1; the spawn points are moved apart so each
        // clone's x shows where it came from.
        Random.InitState(1);
        scene["Boss.SpamAttackLeft"].transform.position = new Vector2(-5, 0);
        scene["Boss.SpamAttackRight"].transform.position = new Vector2(5, 0);
        Host.Step();
        Run(6);
        var boss = Script<BossFight>("Boss");
        Assert.Equal((1, 1), (boss.AttackNomber, boss.EnemyNomber));
        Assert.Equal(-5, GameObject.Find("Boss.Enemy1(Clone)").transform.position.x);
        Assert.Equal(5, GameObject.Find("Boss.Enemy2(Clone)").transform.position.x);
    }

    [Fact]
    public void Attack2SpawnsASlimeInsideEachArea()
    {
        // Each seed draws attack 2, one slime near its area's left end and the other near its right.
        foreach (var seed in new[] { 55, 76 })
        {
            // Build clears the scene and prefs, so each seed starts fresh; the seed is set after
            // the build.
            scene = DemoScene.Build();
            Random.InitState(seed);
            // The right area is lowered to -3 so the y checks tell the two areas apart.
            scene["Boss.SpamAttack2Right"].transform.position = new Vector2(6, -3);
            Host.Step();
            Run(3);
            Assert.Equal(2, Script<BossFight>("Boss").AttackNomber);
            var left = GameObject.Find("Boss.Slime_left(Clone)").transform.position;
            var right = GameObject.Find("Boss.Slime_right(Clone)").transform.position;
            Assert.InRange(left.x, -8, -4);
            Assert.Equal(-2, left.y);
            Assert.InRange(right.x, 4, 8);
            Assert.Equal(-3, right.y);
        }
    }

    [Fact]
    public void Attack3ThrowsASlimeForTheLeftProjectileFrom150Down()
    {
        // Attack 3 takes 25. From 175 HP it ends at 150 and the slime comes from MinusHandAttack
        // at x -4. From 176 it ends at 151 and the left projectile flies from x -7 instead.
        foreach (var (hp, handGone) in new[] { (175, true), (176, false) })
        {
            scene = DemoScene.Build();
            Random.InitState(0);
            Script<BossFight>("Boss").Hpboss = hp;
            scene["Boss.MinusHandAttack"].transform.position = new Vector2(-4, 3);
            scene["Boss.ProjectileAttackLeft"].transform.position = new Vector2(-7, 1);
            Host.Step();
            Run(4);
            var slime = GameObject.Find("Boss.Slime_left(Clone)");
            var projectile = GameObject.Find("Boss.ProdgectaileLeft1(Clone)");
            Assert.Equal(hp - 25, Script<BossFight>("Boss").Hpboss);
            // Whichever of the two exists carries the x.
            Assert.Equal(handGone ? -4 : -7, (slime ?? projectile).transform.position.x);
            Assert.Equal(handGone, projectile == null);
        }
    }

    [Fact]
    public void Phase2At150ShowsTheExplosionThenTakesTheHand()
    {
        var boss = Script<BossFight>("Boss");
        // At 151 nothing happens; the frame that sees 150 shows the explosion.
        boss.Hpboss = 151;
        Host.Step();
        Assert.False(Active("Boss.Explosion"));
        boss.Hpboss = 150;
        Host.Step();
        Assert.True(Active("Boss.Explosion") && Active("Boss.Boom"));
        // The hand stays for Phase2Taime, 2 seconds, and goes in the frame after these 1.98.
        Run(1.98f);
        Assert.True(Active("Boss.Hand"));
        Host.Step();
        Assert.False(Active("Boss.Hand"));
        Assert.True(scene["Boss.Boom"].destroyed);
        Host.Step();
        Assert.Equal(boss.Hpboss, Script<Slider>("Boss.slider").value);
    }

    [Fact]
    public void VictoryShowsTheFinaleThenHidesTheBossAndStopsItsAttacks()
    {
        var boss = Script<BossFight>("Boss");
        // Zero HP starts the finale at once, but the boss is hidden only 2 seconds later.
        boss.Hpboss = 0;
        Host.Step();
        Assert.True(Active("Boss.SaveZone") && Active("Boss.Boom1") && Active("Boss.Faitality"));
        Assert.False(Active("Boss.Music") || Active("Boss.CompliteGame"));
        Run(1.98f);
        Assert.True(Active("Boss"));
        Host.Step();
        Assert.False(Active("Boss"));
        Assert.True(Active("Boss.CompliteGame") && Active("Boss.Win"));
        // The enemy mixer is muted to -80 once the game is complete.
        Assert.Equal(-80, Script<AudioMixerGroup>("Boss.EnemyMixer").audioMixer.parameters["MyExposedParam"]);
        // Ten more seconds with HP still at 0 show that no attack runs after victory.
        Run(10);
        Assert.Equal(0, boss.Hpboss);
    }
}
