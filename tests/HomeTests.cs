/*
 * Tests the start-up and home screens: the splash camera, the play button's coin grant and level
 * load, the music and sound toggles, and the exit dialog opened with Escape. Each fact builds only
 * the objects a component reads, advances time with Engine.Run and checks the camera, PlayerPrefs,
 * AudioListener, Time.timeScale and loaded-level state. The toggle facts build their button twice
 * because the static flags BtMusic.onMusic and BtVolumm.on outlive the first instance, and the
 * second instance's start-up must reapply them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void SplashSetsAspectAndLoadsLevelOneAfterThreeSeconds()
    {
        var camera = Add<Camera>("Main Camera");
        camera.gameObject.AddComponent<CsShowFullStartGame>();

        // At 2.9 s the aspect is already set but no level is loaded; by 3.1 s level 1 has loaded
        // and the old camera is destroyed.
        Engine.Run(2.9f);
        Assert.Equal(1.6666666f, camera.aspect);
        Assert.Equal(-1, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(camera == null);
    }

    BtPLaycs PlayButton()
    {
        Sound();
        var play = Add<BtPLaycs>("BtPlay");
        play.gameObject.AddComponent<AudioSource>();
        // The collider starts disabled, so facts must wait until the button turns it on.
        Collider(play, false);
        play.logo = Go("logo");
        play.ng = Go("ng");
        play.posTarGet = Go("posLogo").transform;
        play.posng = Go("posNg").transform;
        play.posng.position = new Vector3(2, 3, 0);
        return play;
    }

    [Fact]
    public void PlayGrantsStartingCoinsOnlyFromZeroAndLoadsSelect()
    {
        var coin = Coins(0);
        var play = PlayButton();

        Engine.Run(1f);
        // The first tap, one second in, grants nothing, moves ng to posNg's x of 2 and disables
        // the button until 0.9 s later.
        Tap(play);
        Assert.Equal(0, ControllerCoin.CountCoin);
        Assert.Equal(2f, play.ng.transform.position.x);
        Assert.False(play.GetComponent<Collider2D>().enabled);
        Engine.Run(0.9f);
        Assert.True(play.GetComponent<Collider2D>().enabled);

        // Only a total of 0 triggers the 1500-coin grant, and Select loads between 0.18 s and 0.22
        // s later.
        Tap(play);
        Assert.Equal("1500", coin.showCoin.text);
        Assert.Equal(1500, PlayerPrefs.GetInt("tongtien"));
        Engine.Run(0.18f);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.04f);
        Assert.Equal("Select", Application.loadedLevelName);
    }

    [Fact]
    public void PlayWithCoinsLeftGrantsNothing()
    {
        var coin = Coins(40);
        var play = PlayButton();
        RunUntil(() => play.GetComponent<Collider2D>().enabled);

        Tap(play);
        Assert.Equal("40", coin.showCoin.text);
        Assert.Equal(40, ControllerCoin.CountCoin);
        RunUntil(() => Application.loadedLevelName == "Select");
    }
}

public class HomeSettingsTests : GameTest
{
    [Fact]
    public void MusicButtonFlipsTheBackgroundMusicAndStartReappliesIt()
    {
        // The flag is static, so it is reset here to give the first Start a known value.
        BtMusic.onMusic = false;
        BtMusic Build()
        {
            var music = Add<BtMusic>("BtMusic");
            music.gameObject.AddComponent<Image>();
            music.gameObject.AddComponent<AudioSource>();
            music.tat = new Sprite();
            music.bat = new Sprite();
            music.nhacnen = Go("nhacnen");
            music.nhacnen.AddComponent<AudioSource>();
            return music;
        }
        var first = Build();
        Engine.Run(0.02f);
        Assert.Same(first.tat, first.GetComponent<Image>().sprite);

        // Clicking flips onMusic to true, which disables nhacnen's AudioSource and shows bat.
        first.click();
        Assert.True(BtMusic.onMusic);
        Assert.False(first.nhacnen.GetComponent<AudioSource>().enabled);
        Assert.Same(first.bat, first.GetComponent<Image>().sprite);

        // The second Start reads the static flag, so the new button begins in the state the first
        // one left.
        var again = Build();
        Engine.Run(0.02f);
        Assert.False(again.nhacnen.GetComponent<AudioSource>().enabled);
        Assert.Same(again.bat, again.GetComponent<Image>().sprite);
        again.click();
        Assert.False(BtMusic.onMusic);
        Assert.True(again.nhacnen.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void SoundButtonFlipsTheListenerAndStartReappliesIt()
    {
        BtVolumm.on = true;
        BtVolumm Build()
        {
            var volume = Add<BtVolumm>("BtVolumm");
            volume.gameObject.AddComponent<Image>();
            volume.gameObject.AddComponent<AudioSource>();
            volume.tat = new Sprite();
            volume.bat = new Sprite();
            return volume;
        }
        var first = Build();
        Engine.Run(0.02f);
        first.click();
        Assert.False(BtVolumm.on);
        Assert.True(AudioListener.pause);
        Assert.Same(first.tat, first.GetComponent<Image>().sprite);

        // Unpausing by hand shows that the second Start pauses again from BtVolumm.on alone.
        AudioListener.pause = false;
        var again = Build();
        Engine.Run(0.02f);
        Assert.True(AudioListener.pause);
        Assert.Same(again.tat, again.GetComponent<Image>().sprite);
        again.click();
        Assert.True(BtVolumm.on);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void EscapeTogglesTheExitDialogAcrossLoadsAndItsButtonsResumeOrQuit()
    {
        var asset = (GameObject)Resources.Load("BoxExit");
        asset.tag = "BoxExit";
        // The buttons are added to the prefab asset itself, Yes as child 0 and No as child 1, so
        // every clone carries them in that order.
        Add<Home_Button_Yes>("Yes", asset);
        Add<Home_Button_No>("No", asset).boxExit = asset;
        Add<Home_BoxExit>("Home_BoxExit");
        Engine.Run(0.02f);

        Input.PressKey(KeyCode.Escape);
        Engine.Run(0.02f);
        var dialog = GameObject.FindWithTag("BoxExit");
        Assert.Equal("BoxExit(Clone)", dialog.name);
        // Escape spawns a clone at z -4 and sets timeScale to 0; a second Escape destroys it and
        // restores 1.
        Assert.Equal(-4f, dialog.transform.position.z);
        Assert.Equal(0f, Time.timeScale);

        Input.PressKey(KeyCode.Escape);
        Engine.Run(0.02f);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(dialog == null);
        Assert.Null(GameObject.FindWithTag("BoxExit"));

        Application.LoadLevel("Select");
        Engine.Run(0.02f);
        // No Home_BoxExit is added again here, yet Escape still opens the dialog after the load.
        Input.PressKey(KeyCode.Escape);
        Engine.Run(0.02f);
        dialog = GameObject.FindWithTag("BoxExit");
        Tap(dialog.transform.GetChild(1));
        Engine.Run(0.02f);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(dialog == null);
        // The No button destroys only the clone and leaves the prefab asset intact.
        Assert.False(asset == null);

        Application.LoadLevel("Home");
        Engine.Run(0.02f);
        Add<Home_BoxExit>("Home_BoxExit");
        Engine.Run(0.04f);
        Input.PressKey(KeyCode.Escape);
        Engine.Run(0.02f);
        // With another Home_BoxExit added after returning to Home, one No tap still leaves no
        // BoxExit behind, so this Escape opened only one dialog.
        Tap(GameObject.FindWithTag("BoxExit").transform.GetChild(1));
        Engine.Run(0.02f);
        Assert.Null(GameObject.FindWithTag("BoxExit"));

        Input.PressKey(KeyCode.Escape);
        Engine.Run(0.02f);
        // The Yes button asks the application to quit.
        Tap(GameObject.FindWithTag("BoxExit").transform.GetChild(0));
        Assert.True(Application.quitAsked);
    }
}
