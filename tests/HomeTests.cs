using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void J1_SplashSetsAspectAndLoadsLevelOneAfterThreeSeconds()
    {
        var camera = Add<Camera>("Main Camera");
        camera.gameObject.AddComponent<CsShowFullStartGame>();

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
        Collider(play, false);
        play.logo = Go("logo");
        play.ng = Go("ng");
        play.posTarGet = Go("posLogo").transform;
        play.posng = Go("posNg").transform;
        play.posng.position = new Vector3(2, 3, 0);
        return play;
    }

    [Fact]
    public void J2_PlayGrantsStartingCoinsOnlyFromZeroAndLoadsSelect()
    {
        var coin = Coins(0);
        var play = PlayButton();

        Engine.Run(1f);
        Tap(play);
        Assert.Equal(0, ControllerCoin.CountCoin);
        Assert.Equal(2f, play.ng.transform.position.x);
        Assert.False(play.GetComponent<Collider2D>().enabled);
        Engine.Run(0.9f);
        Assert.True(play.GetComponent<Collider2D>().enabled);

        Tap(play);
        Assert.Equal("1500", coin.showCoin.text);
        Assert.Equal(1500, PlayerPrefs.GetInt("tongtien"));
        Engine.Run(0.18f);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.04f);
        Assert.Equal("Select", Application.loadedLevelName);
    }

    [Fact]
    public void J2_PlayWithCoinsLeftGrantsNothing()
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
