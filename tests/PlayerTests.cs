/*
 * Checks the player's stamina, attack inputs, losing, level-complete buttons, HUD texts and camera
 * shake by setting scene state, stepping frames and reading components back. Keys go through
 * Host.Press and Release, and attacks fire on release, while UI buttons are reached with
 * SendMessage on the Player or camera object. Scene loads show up in SceneManager.requested, which
 * records each requested build index in order.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void StaminaRegainsUpTo100AndAKeyReleaseAttacks()
    {
        var player = Script<HealthPlayer>("Player");
        // Within 0.1 s stamina rises from 97 to 101, and the slider shows the same value.
        player.Stamina = 97;
        Run(0.1f);
        Assert.Equal(101, player.Stamina);
        Assert.Equal(101, Script<Slider>("Player.slider").value);
        // Holding F costs nothing, and only the release spends 50, taking 101 to 51.
        Host.Press(KeyCode.F);
        Host.Step();
        Assert.Equal(101, player.Stamina);
        Host.Release(KeyCode.F);
        Host.Step();
        Assert.Equal(51, player.Stamina);
        Assert.True(Active("Player.Left_Attack"));
        Assert.False(Active("Player.Right_Attack") || Active("Player.Right_Attack_Zone"));
    }

    [Fact]
    public void EachAttackKeyAndButtonHasItsCostAndSide()
    {
        var player = Script<HealthPlayer>("Player");
        void Click(string button)
        {
            scene["Player"].SendMessage(button);
            Host.Step();
        }
        // Each entry pairs an input with its stamina cost and whether it attacks on the left.
        var attacks = new (Action attack, int cost, bool left)[]
        {
            (() => Tap(KeyCode.X), 20, false), (() => Tap(KeyCode.Z), 20, true),
            (() => Tap(KeyCode.A), 20, true), (() => Tap(KeyCode.D), 20, false),
            (() => Tap(KeyCode.W), 30, true), (() => Tap(KeyCode.S), 30, false),
            (() => Tap(KeyCode.Q), 30, true), (() => Tap(KeyCode.E), 30, false),
            (() => Tap(KeyCode.F), 50, true), (() => Tap(KeyCode.R), 50, false),
            (() => Click("Right"), 20, false), (() => Click("Left"), 20, true),
            (() => Click("Right2"), 30, false), (() => Click("Left2"), 30, true),
            (() => Click("Right3"), 50, false), (() => Click("Left3"), 50, true),
        };
        foreach (var (attack, cost, left) in attacks)
        {
            // Stamina is reset and the opposite side's attack is left on, so the checks prove that
            // the input switched sides; both zones start on so the one it hides can be seen.
            player.Stamina = 100;
            scene["Player.Left_Attack"].SetActive(!left);
            scene["Player.Right_Attack"].SetActive(left);
            scene["Player.Left_Attack_Zone"].SetActive(true);
            scene["Player.Right_Attack_Zone"].SetActive(true);
            attack();
            // The expected value is 101 minus the cost, matching the first test where F takes 101
            // to 51.
            Assert.Equal(101 - cost, player.Stamina);
            Assert.Equal(left, Active("Player.Left_Attack"));
            Assert.Equal(!left, Active("Player.Right_Attack"));
            Assert.False(Active(left ? "Player.Right_Attack_Zone" : "Player.Left_Attack_Zone"));
        }
    }

    [Fact]
    public void RunningOutOfStaminaLosesAndLoadsTheVillage3sLater()
    {
        // On the next frame after stamina hits 0, the lose screen shows and the music, level list
        // and both attacks are hidden.
        Script<HealthPlayer>("Player").Stamina = 0;
        Host.Step();
        Assert.True(Active("Player.Die") && Active("Player.Panel") && Active("Player.Lose"));
        Assert.False(Active("Player.Music") || Active("Player.Levels") || Active("Player.Left_Attack") || Active("Player.Right_Attack"));
        // No scene is requested until the 3 s delay ends, then index 0 is requested and the player
        // is destroyed.
        Run(2.98f);
        Assert.Empty(SceneManager.requested);
        Host.Step();
        Assert.Equal(new[] { 0 }, SceneManager.requested);
        Assert.True(scene["Player"].destroyed);
    }

    [Fact]
    public void EachCompleatButtonSetsItsRewardAndContineuLoadsItsScene()
    {
        var buttons = new[] { "Compleat", "Compleat1", "Compleat2", "Compleat3", "Compleat4", "Compleat5" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // Reflection picks the static flag Dngreward1 to Dngreward6 matching button i and
            // clears it first, so only the button can set it.
            var reward = typeof(Globalmoney).GetField("Dngreward" + (i + 1));
            reward.SetValue(null, false);
            scene["Player"].SendMessage(buttons[i]);
            Assert.True((bool)reward.GetValue(null), buttons[i]);
        }
        scene["Player"].SendMessage("Contineu", 2);
        // The six Compleat buttons each request scene 0, then Contineu with argument 2 requests
        // index 2.
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 2 }, SceneManager.requested);
    }

    [Fact]
    public void HudShowsTheSavedLevelAndCoins()
    {
        Host.Step();
        Assert.Equal("0", Script<Text>("Player.Levle").text);
        // One frame after the prefs are saved, the Upgrade component and both texts read the new
        // values.
        PlayerPrefs.SetInt("SaveLevel", 7);
        PlayerPrefs.SetInt("Money", 250);
        Host.Step();
        var upgrade = Script<Upgrade>("Player.upgrade");
        Assert.Equal((7, 250), (upgrade.Lvl, upgrade.Money));
        Assert.Equal("7", Script<Text>("Player.Levle").text);
        Assert.Equal("250", Script<Text>("Player.COINS").text);
    }

    [Fact]
    public void CameraShakesOnAttackKeysAndButtons()
    {
        var anim = Script<Animator>("Main Camera").parameters;
        // For every KeyCode value, a press sets Anim to 1 and a release sets it to 2.
        foreach (var key in Enum.GetValues<KeyCode>())
        {
            Host.Press(key);
            Host.Step();
            Assert.Equal(1, anim["Anim"]);
            Host.Release(key);
            Host.Step();
            Assert.Equal(2, anim["Anim"]);
        }
        // The Right button sets 1 at once, holds it for 0.14 s, and returns it to 2 on the
        // following frame.
        scene["Main Camera"].SendMessage("Right");
        Assert.Equal(1, anim["Anim"]);
        Run(0.14f);
        Assert.Equal(1, anim["Anim"]);
        Host.Step();
        Assert.Equal(2, anim["Anim"]);
    }
}
