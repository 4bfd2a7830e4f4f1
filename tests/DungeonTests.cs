/*
 * Drives the dungeon scripts of the demo scene through host steps and messages. It covers the
 * LevelConplete countdown and its completion, and the saved Sound value mapped onto the enemy
 * mixer. It also covers the lose zone reacting only to a Die-tagged object and the language switch
 * on the menu labels.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DungeonTests : SceneTest
{
    [Fact]
    public void TimerCountsDownThenCompletesTheDungeon()
    {
        Script<LevelConplete>("Timer").TimeComplete = 2.5f;
        // Sound 7 maps to 10 in the table of the next test.
        PlayerPrefs.SetInt("Sound", 7);
        Host.Step();
        var mixer = Script<AudioMixerGroup>("Timer.EnemyMixer").audioMixer.parameters;
        Assert.Equal(10, mixer["MyExposedParam"]);
        // After one 0.02-second frame, the 2.5-second timer shows 2.
        Assert.Equal(2, Script<Slider>("Timer.slider").value);
        Assert.False(Active("Timer.CompliteDung") || Active("Timer.CompliteDungPanel") || Active("Timer.WinSound"));
        Run(2.5f);
        Assert.Equal(-80, mixer["MyExposedParam"]);
        Assert.True(Active("Timer.CompliteDung") && Active("Timer.CompliteDungPanel") && Active("Timer.WinSound"));
        Assert.False(Active("Timer.Music"));
    }

    [Fact]
    public void SavedSoundSetsTheEnemyMixerAndOtherValuesLeaveIt()
    {
        // The index is the saved Sound value: 0 gives -80 and 10 gives 20. The loop runs one past
        // the table, and 11 must leave the mixer alone.
        var decibels = new float[] { -80, -70, -60, -30, -10, 0, 5, 10, 15, 17, 20 };
        for (int sound = 0; sound <= decibels.Length; sound++)
        {
            scene = DemoScene.Build();
            var mixer = Script<AudioMixerGroup>("Timer.EnemyMixer").audioMixer.parameters;
            // 99 marks a mixer never written, so an untouched value can be told apart.
            mixer["MyExposedParam"] = 99;
            PlayerPrefs.SetInt("Sound", sound);
            Host.Step();
            Assert.Equal(sound < decibels.Length ? decibels[sound] : 99, mixer["MyExposedParam"]);
        }
    }

    [Fact]
    public void DieObjectInTheLoseZoneLosesAndLoadsTheVillage3sLater()
    {
        Host.Step();
        // The player, tagged Player, only leaves the music on; the Die-tagged attack object sets
        // off the loss.
        Touch("LoseZone", "OnTriggerEnter2D", "Player");
        Assert.True(Active("LoseZone.Music"));
        Assert.False(Active("LoseZone.Lose"));
        Touch("LoseZone", "OnTriggerEnter2D", "Player.Right_Attack");
        Assert.False(Active("LoseZone.Music"));
        Assert.True(Active("LoseZone.Lose") && Active("LoseZone.Panel"));
        // No scene load within 2.98 seconds; the next frame, at 3 seconds, asks for scene 0.
        Run(2.98f);
        Assert.Empty(SceneManager.requested);
        Host.Step();
        Assert.Equal(new[] { 0 }, SceneManager.requested);
    }

    [Fact]
    public void LanguageSwitchPutsItsElevenStringsOnTheLabelsFromTheNextFrame()
    {
        // A static flag outlives DemoScene.Build, so it is reset here for this test's English
        // start.
        Lokalisation.Russian = false;
        var menu = Script<Lokalisation>("Menu");
        string Labels()
        {
            return string.Join("|", Enumerable.Range(1, 11).Select(i => Script<Text>("Menu.RyssianText" + i).text));
        }
        string Strings(string language)
        {
            return string.Join("|", Enumerable.Range(1, 11).Select(i => typeof(Lokalisation).GetField(language + i).GetValue(menu)));
        }
        Host.Step();
        Assert.Equal(Strings("English"), Labels());
        scene["Menu"].SendMessage("RussianChange");
        // The switch alone changes no label; the next frame's update writes them.
        Assert.Equal(Strings("English"), Labels());
        Host.Step();
        Assert.Equal(Strings("Russian"), Labels());
        scene["Menu"].SendMessage("EnglishChange");
        Host.Step();
        Assert.Equal(Strings("English"), Labels());
    }
}
