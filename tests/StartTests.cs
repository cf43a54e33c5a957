/*
 * Checks start-up and the title screen's navigation. The splash resets the run's static flags and
 * keeps the music object alive across scenes; the volume slider and mute set the music source's
 * volume. The Load and Setting screens set which slot a round uses and how long it lasts, and the
 * typed trainee name is saved with the round. Static fields set by one screen are read back after
 * the scene changes.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Start-up, navigation, sound, choosing the slot, round time and trainee name.</summary>
public class StartTests
{
    [Fact]
    public void SplashResetsTheRunAndOpensTheTitleAfterOneSecondKeepingTheMusic()
    {
        IntiScreen.GameLoadRecipe = 2;
        IntiScreen.practice = true;
        NoLoadError.NoLoadRecipe = false;
        // The statics are set to non-default values and the prefs file is deleted first, so the
        // checks show what the splash itself resets.
        File.Delete("PlayerPrefs.json");
        var host = new Host();
        host.Run("wait 0.9");
        Assert.Equal("Screen_Init", Play.Scene);
        Assert.Equal(0, IntiScreen.GameLoadRecipe);
        Assert.False(IntiScreen.practice);
        Assert.True(NoLoadError.NoLoadRecipe);
        GameObject music = GameObject.FindGameObjectWithTag("Sound");
        // After 1.1 s in total, the title is showing and the same tagged Sound object remains.
        host.Run("wait 0.2");
        Assert.Equal("Screen_Title", Play.Scene);
        Assert.Same(music, GameObject.FindGameObjectWithTag("Sound"));
    }

    [Fact]
    public void ButtonsOpenTheirScenesAndQuitEndsTheProgram()
    {
        var host = Play.Start();
        foreach (var (button, scene) in new[] { ("Recipe1", "Screen_Recipe"), ("Load", "Screen_Load"), ("Setting", "Screen_Setting"), ("Report", "Screen_Report") })
        {
            Assert.Contains($"== {scene} ==", host.Run("click " + button));
            // Back from each screen returns to the title before the next button is tried.
            Assert.Contains("== Screen_Title ==", host.Run("click Back"));
        }
        host.Run("click Quit");
        Assert.True(host.Quit);
    }

    [Fact]
    public void SliderSetsTheVolumeAndMuteSilencesThenRestoresIt()
    {
        var host = Play.Start();
        var music = GameObject.FindGameObjectWithTag("Sound").GetComponent<AudioSource>();
        host.Run("slide Volume 0.4");
        Assert.Equal(0.4f, music.volume);
        // Going to Setting and back keeps the mute image and the zero volume.
        Assert.Contains("[image] Mute: mute", host.Run("click Mute", "click Setting", "click Back", "show"));
        Assert.Equal(0f, music.volume);
        Assert.Contains("[image] Mute: unmute", host.Run("click Mute", "show"));
        // Unmuting restores the volume set by the slider, not a default.
        Assert.Equal(0.4f, music.volume);
    }

    [Fact]
    public void LoadScreenWarnsUntilASlotIsLoadedThenNamesIt()
    {
        var host = Play.Start();
        Assert.Contains("NoLoadText: 請記得先讀取配方在開始遊戲!", host.Run("click Load", "show"));
        string shown = host.Run("click Load2", "show");
        Assert.Contains("NoLoadText: 已讀取配方2", shown);
        Assert.Contains("LoadSuccessful: 已讀取配方2", shown);
    }

    [Fact]
    public void LoadedSlotStaysNamedAfterLeavingTheLoadScreen()
    {
        var host = Play.Start();
        host.Run("click Load", "click Load3", "click Back");
        string shown = host.Run("click Load", "show");
        Assert.Contains("NoLoadText: 已讀取配方3", shown);
        // After leaving the screen, the loaded slot is still named, but the success line is blank.
        Assert.Contains("LoadSuccessful: \n", shown);
    }

    [Fact]
    public void TypedMinutesAndSecondsBecomeTheRoundsLength()
    {
        var host = Play.Start();
        host.Slot(1, Play.GreenTea);
        host.Run("click Load", "click Load1", "click Back", "click Setting", "type Input_Min 1", "type Input_Sec 90", "click SetTime");
        // The boxes show the values as typed, 1 and 90. The round gets 60 + 90 = 150 s, which the
        // timer shows as 02:30.
        Assert.Contains("show_Min: 1\nshow_Sec: 90", host.Run("show"));
        Assert.Contains("Timer: 02:30", host.Run("click Back", "click Start", "show"));
    }

    /// <summary>
    /// A blank box counts as zero. Seconds are shown with two digits and minutes without padding.
    /// </summary>
    [Theory]
    [InlineData("", "", "show_Min: 0\nshow_Sec: 00")]
    [InlineData("3", "", "show_Min: 3\nshow_Sec: 00")]
    [InlineData("", "45", "show_Min: 0\nshow_Sec: 45")]
    public void BlankTimeBoxesCountAsZero(string minutes, string seconds, string shown)
    {
        var host = Play.Start();
        host.Run("click Setting", "type Input_Min " + minutes, "type Input_Sec " + seconds, "click SetTime");
        Assert.Contains(shown, host.Run("show"));
    }

    [Fact]
    public void TypedNameIsSavedWithTheRound()
    {
        var host = Play.Start();
        host.Slot(1, Play.GreenTea);
        host.Begin(1, "Bob");
        host.Run("wait 3");
        // The name appears with escaped quotes because each round's JSON is stored as a string
        // inside the outer list's JSON.
        Assert.Contains("\\\"PlayerName\\\":\\\"Bob\\\"", PlayerPrefs.GetString("playerlist"));
    }
}
