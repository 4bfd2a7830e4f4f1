/*
 * Drives the demo scene's enemies frame by frame with Host.Step and Run, then checks their speed,
 * the animator's "anim" parameter, sounds, spawned clones and destruction. Touch simulates trigger
 * contacts by sending OnTriggerEnter2D, Stay or Exit with another object's collider, so the order
 * of Touch calls and elapsed frames decides each outcome. Timing checks stop one frame short of a
 * deadline and then step once more, pinning the exact frame on which a timer fires.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    [Fact]
    public void EnemyWalksStopsAtThePlayerAndDiesOnADieContact()
    {
        var enemy = Script<Enemy>("Skeleton");
        var anim = Script<Animator>("Skeleton").parameters;
        var sound = Script<AudioSource>("Skeleton.DeadSound");
        // The shield is switched off so that no block phase can ignore the Left_Attack contact
        // below.
        enemy.Shield = false;
        Host.Step();
        Run(1);
        // The third argument compares to three decimal places, since the position builds up
        // through many float steps.
        Assert.Equal(6.98, scene["Skeleton"].transform.position.x, 3);
        Touch("Skeleton", "OnTriggerEnter2D", "Player");
        Assert.Equal(0, enemy.speed);
        Assert.Equal(2, anim["anim"]);
        // Left_Attack is the die contact; touching the body alone only stops the enemy.
        Touch("Skeleton", "OnTriggerEnter2D", "Player.Left_Attack");
        Assert.True(enemy.Dead);
        Assert.Equal(1, anim["anim"]);
        Assert.True(sound.isPlaying);
        Assert.InRange(sound.pitch, 0.9f, 1.2f);
        // One frame short of the delay the skeleton still exists, and the following step destroys
        // it.
        Run(0.98f);
        Assert.False(scene["Skeleton"].destroyed);
        Host.Step();
        Assert.True(scene["Skeleton"].destroyed);
    }

    [Fact]
    public void ShieldBlocks2sEachCycleIgnoringDieAndCanBeKilledBetweenBlocks()
    {
        var skeleton = Script<Enemy>("Skeleton");
        skeleton.HitSpeed = 2;
        int blocks = 0, blockFrames = 0;
        bool blocking = false;
        // A rising edge of Block counts one block, and every frame with Block set adds to
        // blockFrames, so 5 blocks over 500 frames means 100 frames each, the 2 s of the test
        // name.
        for (int frame = 1; frame <= 1401; frame++)
        {
            Host.Step();
            blocks += skeleton.Block && !blocking ? 1 : 0;
            blockFrames += skeleton.Block ? 1 : 0;
            blocking = skeleton.Block;
            if (frame == 200)
            {
                // The test name ties the frame-200 attack to a block in progress, which must
                // ignore it.
                Touch("Skeleton", "OnTriggerEnter2D", "Player.Right_Attack");
                Assert.False(skeleton.Dead);
            }
        }
        Assert.Equal(5, blocks);
        Assert.Equal(500, blockFrames);
        // After the cycles the skeleton walks at the HitSpeed set above.
        Assert.Equal(2, skeleton.speed);
        // Outside a block, the same contact kills.
        Touch("Skeleton", "OnTriggerEnter2D", "Player.Right_Attack");
        Assert.True(skeleton.Dead);
    }

    [Fact]
    public void MageStopsThenShootsAtShoutpointAndWalksOn()
    {
        var mage = Script<Enemy>("Mage");
        mage.HitSpeed = 2;
        // Moving Shoutpoint lets the bullet's spawn position be checked against known coordinates.
        scene["Mage.Shoutpoint"].transform.position = new Vector2(2, 1);
        Host.Step();
        // Until just under 3 s the mage walks at speed 1, and it stops on the next frame.
        Run(2.98f);
        Assert.Equal(1, mage.speed);
        Host.Step();
        Assert.Equal(0, mage.speed);
        Assert.Equal(2, Script<Animator>("Mage").parameters["anim"]);
        // After 1 s stopped, a bullet clone sits at Shoutpoint and the next step resumes walking
        // at HitSpeed.
        Run(1);
        var bullet = GameObject.Find("Mage.Bullet(Clone)").transform.position;
        Assert.Equal((2f, 1f), (bullet.x, bullet.y));
        Host.Step();
        Assert.Equal(2, mage.speed);
        // Three seconds later the mage has stopped again, starting the next cycle.
        Run(3);
        Assert.Equal(0, mage.speed);
    }

    [Fact]
    public void MageKilledWhileWaitingNeitherAimsNorShoots()
    {
        // Killed during the 3 s wait, then during the 1 s wait before the shot.
        foreach (var killedAt in new[] { 2.5f, 3.5f })
        {
            // The scene is rebuilt so that each kill time starts from a fresh mage.
            scene = DemoScene.Build();
            Script<Enemy>("Mage").destroyTime = 5;
            Host.Step();
            Run(killedAt);
            Touch("Mage", "OnTriggerEnter2D", "Player.Left_Attack");
            // Running 2 s past the kill passes the 4 s mark where the shot would fire: 2.5 + 2 =
            // 4.5 and 3.5 + 2 = 5.5.
            Run(2);
            Assert.Equal(1, Script<Animator>("Mage").parameters["anim"]);
            Assert.Null(GameObject.Find("Mage.Bullet(Clone)"));
        }
    }

    [Fact]
    public void MinionRisesWalksAndStopsWhileTouchingThePlayer()
    {
        var minion = Script<Boss>("Minion");
        Host.Step();
        // For just under 2 s the minion rises in place at x = 5, and from the next step it walks 1
        // unit in the following second.
        Run(1.98f);
        Assert.Equal(5, scene["Minion"].transform.position.x);
        Host.Step();
        Run(1);
        Assert.Equal(4, scene["Minion"].transform.position.x, 3);
        Touch("Minion", "OnTriggerStay2D", "Player");
        Assert.Equal(0, minion.speed);
        Assert.Equal(3, Script<Animator>("Minion").parameters["anim"]);
        // A Timer entering and leaving changes neither speed nor HP while the player is touching.
        Touch("Minion", "OnTriggerEnter2D", "Timer");
        Touch("Minion", "OnTriggerExit2D", "Timer");
        Assert.Equal((0f, 2), (minion.speed, minion.HP));
        Assert.True(Active("Minion.Die_Zone"));
        // Only the player's exit restores speed 1 and hides Die_Zone.
        Touch("Minion", "OnTriggerExit2D", "Player");
        Assert.Equal(1, minion.speed);
        Assert.False(Active("Minion.Die_Zone"));
    }

    [Fact]
    public void MinionLosesOneHpADieEntryAndGoes1sAfterTheLast()
    {
        var minion = Script<Boss>("Minion");
        var sound = Script<AudioSource>("Minion.DeadSound");
        Host.Step();
        // Each Left_Attack entry takes one HP, from 2 down to 0.
        Touch("Minion", "OnTriggerEnter2D", "Player.Left_Attack");
        Assert.Equal(1, minion.HP);
        Assert.True(sound.isPlaying);
        // isPlaying is cleared so that the second hit's sound is shown on its own.
        sound.isPlaying = false;
        Run(2);
        Touch("Minion", "OnTriggerEnter2D", "Player.Left_Attack");
        Assert.Equal(0, minion.HP);
        Assert.True(sound.isPlaying);
        // At 0 HP the minion stays stopped and is destroyed exactly on the step that completes 1
        // s.
        Host.Step();
        Run(0.98f);
        Assert.False(scene["Minion"].destroyed);
        Assert.Equal(0, minion.speed);
        Host.Step();
        Assert.True(scene["Minion"].destroyed);
    }

    [Fact]
    public void DasherMovesToThePortalEndAndLeavesARasvarot()
    {
        // Moving Dashportalend lets the Rasvarot clone's position be checked.
        scene["Minion.Dashportalend"].transform.position = new Vector2(-3, 2);
        Host.Step();
        // The dasher survives just under 5 s, and on the next frame it is destroyed and leaves a
        // Rasvarot at the portal end.
        Run(4.98f);
        Assert.False(scene["Minion"].destroyed);
        Host.Step();
        Assert.True(scene["Minion"].destroyed);
        var rasvarot = GameObject.Find("Minion.Rasvarot(Clone)").transform.position;
        Assert.Equal((-3f, 2f), (rasvarot.x, rasvarot.y));
    }
}
