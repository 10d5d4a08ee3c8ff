/*
 * Tests the menu scripts: main menu, back button, loading screen, level stepping, audio settings
 * and hover panels. Each test calls their button and pointer handlers directly, then checks the
 * scene, time scale, volume, saved prefs and which objects are shown. A scene load takes effect at
 * the end of a frame, so each scene check follows Host.Frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuPlaysOrQuitsAndBackReturnsRunning()
    {
        var menu = Add<MainMenu>();
        Activate(menu);
        menu.PlayGame();
        Host.Frame();
        Assert.Equal("ThroneRoom", ActiveScene);
        // Quitting is observed through Application.hasQuit.
        menu.QuitGame();
        Assert.True(Application.hasQuit);
        // Time scale is zeroed first, so the check shows that the back button restores it to 1 as
        // well as loading MainMenu.
        Time.timeScale = 0f;
        Add<BackButton>().GoToMainMenu();
        Host.Frame();
        Assert.Equal(("MainMenu", 1f), (ActiveScene, Time.timeScale));
    }

    [Fact]
    public void LoadingScreenReplacesTheMenuWhileTheLevelLoads()
    {
        var loader = Add<LoadLevel>();
        var (menu, screen) = (Active("Menu"), SongLevel.Make("Loading"));
        Host.Set(loader, "mainMenu", menu);
        Host.Set(loader, "loadingScreen", screen);
        Activate(loader);
        // LoadLevelButton is expected to hide the menu and show the loading screen before any
        // frame runs; the scene arrives at that frame's end.
        loader.LoadLevelButton("Combini");
        Assert.Equal((false, true), (menu.activeSelf, screen.activeSelf));
        Host.Frame();
        Assert.Equal("Combini", ActiveScene);
    }

    [Fact]
    public void LevelManagerStepsThroughTheLevelsWrappingRound()
    {
        // The manager's level names become the build list, so build indices resolve against its
        // own order.
        Host.BuildScenes = Add<LevelManager>().levelNames;
        string Step(string from, KeyCode key)
        {
            // Each step loads the starting scene and runs a frame so the load takes effect, then
            // builds a fresh manager in that scene.
            UnityEngine.SceneManagement.SceneManager.LoadScene(from);
            Host.Frame();
            Activate(Add<LevelManager>());
            Host.Hold(key);
            Host.Frame();
            Host.Release(key);
            return ActiveScene;
        }
        // K is expected to step from DreamLvl to ForestConvinienceLvl, and J to step back.
        Assert.Equal("ForestConvinienceLvl", Step("DreamLvl", KeyCode.K));
        Assert.Equal("DreamLvl", Step("ForestConvinienceLvl", KeyCode.J));
    }

    [Fact]
    public void AudioSettingsSetApplyAndResetTheVolume()
    {
        var control = Add<MenuControl>();
        var (label, slider) = (control.gameObject.AddComponent<Text>(), control.gameObject.AddComponent<Slider>());
        Host.Set(control, "volumeTextValue", label);
        Host.Set(control, "volumeSlider", slider);
        Activate(control);
        control.SetVolumeMaster(0.75f);
        // Master volume 0.75 is shown with one decimal, as "0.8".
        Assert.Equal((0.75f, "0.8"), (AudioListener.volume, label.text));
        control.SetVolumeBGM(0.3f);
        control.SetVolumeSFX(0.5f);
        control.VolumeApply();
        Assert.Equal((0.5f, 0.5f, 0.5f), (PlayerPrefs.GetFloat("masterVolume"), PlayerPrefs.GetFloat("BGM"), PlayerPrefs.GetFloat("SFX")));
        control.ResetButton("Video");
        Assert.Equal((0.5f, "0.5"), (AudioListener.volume, label.text));
        control.ResetButton("Audio");
        // Resetting "Audio" puts the volume, slider, label and saved SFX back to 1.
        Assert.Equal((1f, 1f, "1.0", 1f), (AudioListener.volume, slider.value, label.text, PlayerPrefs.GetFloat("SFX")));
        control.ExitButton();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void HoveringSwapsPanelsAndRunsTheCharacter()
    {
        var pointer = new PointerEventData();
        foreach (var hover in new IPointerEnterHandler[] { Add<HoverOver>(), Add<HoverOver1>() })
        {
            var (over, off) = (SongLevel.Make("Over"), Active("Off"));
            Host.Set((Object)hover, "HoverPannel", over);
            Host.Set((Object)hover, "HoverPannel2", off);
            // Each hover variant shows HoverPannel and hides HoverPannel2 on enter, and swaps them
            // back on exit.
            hover.OnPointerEnter(pointer);
            Assert.Equal((true, false), (over.activeSelf, off.activeSelf));
            ((IPointerExitHandler)hover).OnPointerExit(pointer);
            Assert.Equal((false, true), (over.activeSelf, off.activeSelf));
        }
        var character = Add<HoverOverAnimation>();
        character.PlayerAnimator = character.gameObject.AddComponent<Animator>();
        character.PlayerAnimator.enabled = false;
        // The character's animator runs only while the pointer is over it.
        character.OnPointerEnter(pointer);
        Assert.True(character.PlayerAnimator.enabled);
        character.OnPointerExit(pointer);
        Assert.False(character.PlayerAnimator.enabled);
    }
}
