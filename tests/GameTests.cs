/*
 * Drives the game's scripts through the host by loading a scene, running frames and sending
 * clicks, drags and collisions, then checks scene names, object state, PlayerPrefs, the saved
 * score file and the ad counter. The engine's object list, PlayerPrefs, Appodeal and Player.lose
 * are static and outlive each test, so tests set the state they rely on before loading. Each Load
 * already runs one frame of 1/16 s.
 */
using System.IO;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Host;
using static UnityEngine.GameObject;

public class GameTests
{
    static bool Playing(string name) => Find(name).GetComponent<AudioSource>().isPlaying;
    static float SavedScore() => float.Parse(File.ReadAllText(scoreFile));

    [Fact]
    public void MenuButtonsOpenPagesAndLoadScenesThatKeepTheAudio()
    {
        Load("Intro");
        GameObject audio = Assert.Single(FindGameObjectsWithTag("Audio"));
        // Raiting is pressed at 0.3 and released at 0.4, Play at 0.5 and 0.6.
        foreach ((string name, float pressed) in new[] { ("Raiting", 0.3f), ("Play", 0.5f) })
        {
            Transform button = Find(name).transform;
            button.gameObject.SendMessage("OnMouseDown");
            Assert.Equal(pressed, button.localScale.x);
            button.gameObject.SendMessage("OnMouseUp");
            Assert.Equal(pressed + 0.1f, button.localScale.x);
        }
        Assert.EndsWith("?id=com.examplestudio.Snowman", Application.openedURL);
        // Each pair is the button clicked and the scene expected right after, before any frame;
        // Other is expected to load Main.
        new GameObject("Other").AddComponent<Buttons>();
        foreach ((string button, string scene) in new[] { ("Other", "Main"), ("Restart", "Main"), ("Home", "Intro"), ("Facebook", "Intro"), ("Help", "Help"), ("Home", "Intro") })
        {
            Click(button);
            Assert.Equal(scene, SceneManager.sceneName);
        }
        Assert.Equal("https://facebook.com/ExampleGamesPage", Application.openedURL);
        // Each Intro load builds another Audio object beside the kept one; a frame later only the
        // kept one should remain.
        Run(1);
        Assert.Same(audio, Assert.Single(FindGameObjectsWithTag("Audio")));
    }

    [Fact]
    public void MusicButtonFlipsSettingAndIcons()
    {
        PlayerPrefs.SetString("Music", "no");
        Load("Intro");
        Buttons music = Find("Music").GetComponent<Buttons>();
        Assert.True(music.m_off.activeSelf && !music.m_on.activeSelf);
        Click("Music");
        Assert.True(music.m_on.activeSelf && !music.m_off.activeSelf && PlayerPrefs.GetString("Music") == "yes" && !Playing("click"));
        Click("Music");
        Assert.True(music.m_off.activeSelf && !music.m_on.activeSelf && PlayerPrefs.GetString("Music") == "no" && Playing("click"));
    }

    [Fact]
    public void RoadScrollsWrapsAndKeepsBestDistance()
    {
        File.Delete(scoreFile);
        Load("Main");
        Transform road = Find("Road").transform;
        Run(9);
        // Ten frames so far, one from Load and nine here, at 0.07 a frame and 10 a unit, give 7.
        Assert.Equal(7f, SavedScore(), 3);
        // From 5.95, one frame's 0.07 reaches 6.02, and the road is expected back at -6.
        road.position = new Vector3(0f, 5.95f, 0f);
        Run(1);
        Assert.Equal(-6f, road.position.y);
        Player.lose = true;
        Run(1);
        Assert.Equal(-6f, road.position.y);
        Load("Main");
        Run(9);
        Assert.Equal(7.7f, SavedScore(), 3);
        Run(2);
        Assert.Equal(8.4f, SavedScore(), 3);
    }

    [Fact]
    public void DragMovesPlayerWithinTheRoad()
    {
        Load("Main");
        Transform player = Find("Player").transform;
        // Screen x 488 maps to world x 1 and 720 to 2.8125, past the 2.5 the player is expected to
        // stop at.
        Drag(488f, 1);
        Assert.Equal(0.625f, player.position.x);
        Drag(720f, 10);
        Assert.Equal(2.5f, player.position.x);
        Player.lose = true;
        Drag(0f, 1);
        Assert.Equal(2.5f, player.position.x);
    }

    [Fact]
    public void SpawnerSendsItsWaveUntilLost()
    {
        Load("Main");
        Transform police = Find("police").transform;
        Assert.True(police.position.y == -6f && System.Math.Abs(police.position.x) <= 2.7f);
        Run(6);
        Assert.Equal("police", Spawned());
        // One more frame, the eighth or half a second in, brings the bomb; by frame 70 the wave
        // restarts with police.
        Run(1);
        Assert.Equal("police,bomb", Spawned());
        Run(62);
        Assert.Equal("police,bomb,car,car3,car2,heath,candy,police", Spawned());
        Player.lose = true;
        Run(200);
        Assert.Equal("", Spawned());
    }

    [Fact]
    public void CoinsScoreCarsSoundAndABombEndsTheRound()
    {
        PlayerPrefs.SetString("Music", "yes");
        PlayerPrefs.SetInt("Score", 1);
        // Appodeal.shows accumulates across tests, so only the increase is checked.
        int shows = Appodeal.shows;
        Load("Main");
        Run(60);
        GameObject player = Find("Player"), coin = Find("heath");
        Hit("heath");
        Hit("candy");
        Assert.True(Text("Score") == "2" && Playing("coin") && !live.Contains(coin));
        Hit("car");
        Assert.True(Playing("explos") && !Player.lose && Playing("motor"));
        Hit("bomb");
        Assert.True(Player.lose && Find("RestartPanel") != null && !Playing("motor") && !live.Contains(player));
        Assert.NotNull(Find("Explosion"));
        Run(16);
        Assert.Null(Find("Explosion"));
        // Over five bomb-ended rounds, with an ad reported loaded only from the third on, exactly
        // one show is expected.
        for (int round = 0; round < 5; round++)
        {
            Appodeal.loaded = round > 1;
            Load("Main");
            Run(7);
            Hit("bomb");
        }
        Assert.Equal(shows + 1, Appodeal.shows);
        Load("Intro");
        Assert.Equal("2", Text("Best"));
    }

    [Fact]
    public void PlayerWakesIntoAFreshRound()
    {
        // These leftovers are set on purpose, so loading Main must reset them.
        Appodeal.adTypes = 0;
        PlayerPrefs.SetString("Music", "no");
        Player.lose = true;
        Load("Main");
        Assert.False(Player.lose || Playing("motor"));
        Assert.Equal(Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO, Appodeal.adTypes);
    }

    [Fact]
    public void FuelBarEmptiesThenGoes()
    {
        Load("Main");
        // Load's frame plus 260, about 16.3 s, still show the bar.
        Run(260);
        Assert.NotNull(Find("Fuel"));
        Run(20);
        Assert.Null(Find("Fuel"));
    }

    [Fact]
    public void FloatRisesThenSettles()
    {
        Load("Main");
        Transform cloud = Find("Cloud").transform;
        // 56 frames, 3.5 s, bring the cloud to 7; 100 more settle it at 0.1.
        Run(55);
        Assert.Equal(7f, cloud.position.y);
        Run(100);
        Assert.Equal(0.1f, cloud.position.y);
    }
}
