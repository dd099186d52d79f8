/*
 * Drives the game through scripted frames. Each test registers the scenes and loads one by name
 * through Host. It then advances simulated time with Host.Run or Host.Frame, presses keys by
 * filling Host.held, and sends button handler names to objects found by name. Results are read
 * from positions, label texts, Host.objects and the console lines captured here, since the stubs
 * print logs, opened links and audio calls. Everything lives in statics shared by all tests, so
 * the constructor resets them first and tests never run in parallel.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the scenes as the start builds them and reads what the game prints.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Collects every Console line written by the stubbed Debug.Log, Application.OpenURL and
    /// AudioSource; assertions search it or split it on '\n'.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance per test, so this restores the shared statics before each one.
    /// Tests needing other values set them before loading a scene.
    /// </summary>
    public GameTests()
    {
        System.Console.SetOut(output);
        Config.IS_IN_DORSALIA = false;
        Scenes.bSkipIntro = true;
        Host.held.Clear();
        Scenes.Register();
    }

    /// <summary>
    /// Loads the Game scene and returns the locator its objects registered, giving tests the game's
    /// managers directly.
    /// </summary>
    static GST_Locator Game()
    {
        Host.Load("Game");
        return GST_Static.GetLocator();
    }

    /// <summary>
    /// Stands in for a UI button by sending the handler name as a message to the named object.
    /// </summary>
    static void Click(string name, string message)
    {
        GameObject.Find(name).SendMessage(message);
    }

    static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    /// <summary>
    /// Scans every object Host knows and keeps only active ones with exactly this name, so pooled
    /// clones that were put back and deactivated are not counted.
    /// </summary>
    static GameObject[] Active(string name)
    {
        return Host.objects.Where(go => go.activeInHierarchy && go.name == name).ToArray();
    }

    static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<UILabel>().text;
    }

    [Theory]
    [InlineData(false, "_nodorsalia")]
    [InlineData(true, "")]
    public void MenuScreensAndLinks(bool bPortal, string sSuffix)
    {
        // Set before the scene loads; with the flag off, each menu screen is the variant named
        // with the _nodorsalia suffix.
        Config.IS_IN_DORSALIA = bPortal;
        Host.Load("Interface");
        Assert.True(Shown("scene1" + sSuffix));
        Click("Interface", "btnPlayClick");
        Assert.True(Shown("scene2" + sSuffix) && !Shown("scene1" + sSuffix));
        Click("Interface", "btnLevel3");
        Assert.True(Shown("scene3" + sSuffix));
        Click("Interface", "Facebook");
        Click("Interface", "MoreGame_MENU");
        Game();
        // Of the links these three clicks open, the Facebook page is expected in both cases and
        // two portal addresses only when the flag is off.
        Click("(Dynamic)GST_Input", "DORSALIA_INGAME");
        Assert.Contains("OpenURL http://www.facebook.com/ExamplePortal", output.ToString());
        Assert.Equal(bPortal ? 0 : 2, output.ToString().Split('\n').Count(s => s.StartsWith("OpenURL http://www.portal.example/")));
    }

    [Fact]
    public void MenuParallaxTurnsEachLayerOnItsAxis()
    {
        Host.Load("Interface");
        // After one simulated second the background is expected at 10 degrees about z and the
        // mountains at 5 degrees about x.
        Host.Run(1.0f);
        Assert.Equal(10.0f, GameObject.Find("Fond").transform.eulerAngles.z, 2);
        Assert.Equal(5.0f, GameObject.Find("Montagnes").transform.eulerAngles.x, 2);
    }

    [Fact]
    public void LaunchGoesThroughTheLoaderScene()
    {
        Host.Load("Interface");
        Click("Interface", "LoadGame");
        // The click hides the GUI at once; within half a second the camera has moved past z 2, and
        // the level switch comes later.
        Assert.False(Shown("GUI"));
        Host.Run(0.5f);
        Assert.True(GameObject.Find("Camera").transform.position.z > 2.0f);
        string sLevels = "Interface";
        for (int i = 0; i < 30; i++)
        {
            Host.Frame();
            // Appends a level name only when it differs from the last one recorded, so frames that
            // stay in one scene add nothing.
            sLevels += sLevels.EndsWith(Application.loadedLevelName) ? "" : " " + Application.loadedLevelName;
        }
        Assert.Equal("Interface SceneLoader Game", sLevels);
    }

    [Fact]
    public void LoaderStaysWithAnEmptyNext()
    {
        // An empty next target must keep the loader where it is, even after a second.
        PlayerPrefs.SetString("next", "");
        Host.Load("SceneLoader");
        Host.Run(1.0f);
        Assert.Equal("SceneLoader", Application.loadedLevelName);
    }

    [Fact]
    public void IntroOpensTheTowersThenStartsTheGame()
    {
        Scenes.bSkipIntro = false;
        Game();
        Assert.True(Shown("Stripes") && !Shown("InGame"));
        // The left tower is up at 2.1 s while the right one is still at 0. The right tower is up
        // by 2.3 s. By 3.1 s the stripes are gone, the in-game GUI and help show, and both
        // counters read zero. Help hides within five more seconds.
        Host.Run(2.1f);
        Assert.Equal(1.0f, GameObject.Find("LeftTower").transform.position.y);
        Assert.Equal(0.0f, GameObject.Find("RightTower").transform.position.y);
        Host.Run(0.2f);
        Assert.Equal(1.0f, GameObject.Find("RightTower").transform.position.y);
        Host.Run(0.8f);
        Assert.True(Shown("InGame") && Shown("Help") && !Shown("Stripes"));
        Assert.Equal("Score: 0", Text("Score"));
        Assert.Equal("Coins: 0", Text("Coins"));
        Host.Run(5.0f);
        Assert.False(Shown("Help"));
    }

    [Fact]
    public void SkippedIntroStartsAtOnceAndStillOpensTheTowers()
    {
        Game();
        Assert.True(Shown("InGame") && !Shown("Stripes"));
        // With the intro skipped, the right tower still reaches y 1 within 0.8 s.
        Host.Run(0.8f);
        Assert.Equal(1.0f, GameObject.Find("RightTower").transform.position.y);
    }

    [Fact]
    public void TankMovesWhileHeldAndFiresOnePerPress()
    {
        Game();
        // Held keys persist across frames until cleared; one second of right arrow should leave
        // the tank at x 5.
        Host.held.Add(KeyCode.RightArrow);
        Host.Run(1.0f);
        Host.held.Clear();
        Assert.Equal(5.0f, GameObject.Find("Tank").transform.position.x, 2);
        Host.held.Add(KeyCode.Space);
        // Space held over 0.1 s of frames fires once, because GetKeyDown is true only on the frame
        // the key enters Host.held. Releasing for a frame and pressing again fires a second
        // bullet, ClickFire a third, and ClickMagic an electric one.
        Host.Run(0.1f);
        Assert.Single(Active("BULLET1(Clone)"));
        Host.held.Clear();
        Host.Frame();
        Host.held.Add(KeyCode.Space);
        Host.Frame();
        Click("(Dynamic)GST_Input", "ClickFire");
        Click("(Dynamic)GST_Input", "ClickMagic");
        Assert.Equal(3, Active("BULLET1(Clone)").Length);
        Assert.Single(Active("BULLETELECTRIC(Clone)"));
    }

    [Fact]
    public void FleetsComeDownAtIntervalsUntilEnded()
    {
        GST_Locator gstLocator = Game();
        // The first fleet is five invaders 1.6 apart, centred on x 0; positions are rounded to two
        // places before sorting.
        Assert.Equal(new double[] { -3.2, -1.6, 0, 1.6, 3.2 }, GameObject.FindGameObjectsWithTag("Invader").Select(go => System.Math.Round(go.transform.position.x, 2)).Order());
        Host.Run(2.0f);
        // After 2 s every invader is near y 8. By 4.1 s a second fleet has come down, making 10,
        // and after EndFleets no further fleet appears.
        Assert.All(GameObject.FindGameObjectsWithTag("Invader"), go => Assert.Equal(8.0f, go.transform.position.y, 1));
        Host.Run(2.1f);
        Assert.Equal(10, GameObject.FindGameObjectsWithTag("Invader").Length);
        gstLocator.gstFleet.EndFleets();
        Host.Run(4.0f);
        Assert.Equal(10, GameObject.FindGameObjectsWithTag("Invader").Length);
    }

    [Fact]
    public void KillScoresAndDropsCoinsThatTheTankCatches()
    {
        Game();
        // Takes the centre invader and expects one magic shot to kill it within a second. The kill
        // adds its iScore and drops InitialLife coins, and all are collected 3.5 s later.
        AI_Invader aiInvader = GameObject.FindGameObjectsWithTag("Invader").Single(go => go.transform.position.x == 0).GetComponent<AI_Invader>();
        Click("(Dynamic)GST_Input", "ClickMagic");
        Host.Run(1.0f);
        Assert.False(aiInvader.gameObject.activeInHierarchy);
        Assert.Equal("Score: " + aiInvader.iScore, Text("Score"));
        Assert.Equal(aiInvader.InitialLife(), GameObject.FindGameObjectsWithTag("Coin").Length);
        Host.Run(3.5f);
        Assert.Equal("Coins: " + aiInvader.InitialLife(), Text("Coins"));
    }

    [Fact]
    public void ComboGrowsWithQuickKillsUpToTheCapAndResetsAfterTheDelay()
    {
        GST_Game gstGame = Game().gstGame;
        // Waits out the combo delay so the first kill starts a fresh combo. Combo additions of 10
        // give steps of 10, 20, 30, 40, 50, 50, so the multiplier climbs by one per kill and stops
        // at 5. A non-combo 10 adds plain 10 (210), and after another delay the combo restarts at
        // 1 (220).
        Host.Run(Config.SCORE_MAX_COMBO_DELAY + 0.1f);
        int[] iTotals = { 10, 30, 60, 100, 150, 200 };
        foreach (int iTotal in iTotals)
        {
            gstGame.AddToScore(10, true);
            Assert.Equal(iTotal, gstGame.GetScore());
        }
        gstGame.AddToScore(10);
        Assert.Equal(210, gstGame.GetScore());
        Host.Run(Config.SCORE_MAX_COMBO_DELAY + 0.1f);
        gstGame.AddToScore(10, true);
        Assert.Equal("Score: 220", Text("Score"));
    }

    [Fact]
    public void HeartDropsPastTheThresholdAndGivesALife()
    {
        GST_Locator gstLocator = Game();
        gstLocator.gstFleet.EndFleets();
        // Reads the private threshold by reflection; it is expected between 50 and 149.
        int iThreshold = (int)typeof(GST_ItemSpawner).GetField("ran", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(gstLocator.aiItemSpawner);
        Assert.InRange(iThreshold, 50, 149);
        // An invader is taken straight from the pool, detached and parked at y 100; threshold
        // minus one deaths there drop no heart.
        AI_Invader aiInvader = (AI_Invader)gstLocator.gstPoolManager.GetObject(GST_PoolManager.eObjectInPool.INVADER_EYE3);
        aiInvader.transform.parent = null;
        aiInvader.transform.position = new Vector3(0, 100, 0);
        for (int i = 1; i < iThreshold; i++)
        {
            gstLocator.aiItemSpawner.InvaderDeadHandler(aiInvader);
        }
        Assert.Empty(Active("HEART(Clone)"));
        // At y 1 the next death, the threshold-th, drops exactly one heart, and within half a
        // second the tank has caught it and has 4 lives.
        aiInvader.transform.position = new Vector3(0, 1, 0);
        gstLocator.aiItemSpawner.InvaderDeadHandler(aiInvader);
        Assert.Single(Active("HEART(Clone)"));
        Host.Run(0.5f);
        Assert.Equal(4, gstLocator.aiTank.iLife);
    }

    [Fact]
    public void PoolGrowsByAQuarterAndTakesItemsBack()
    {
        GST_PoolManager gstPool = Game().gstPoolManager;
        // Nine coins are taken (the first plus eight), yet 10 clones exist, so the pool made more
        // than it handed out.
        AI_Coin aiFirst = (AI_Coin)gstPool.GetObject(GST_PoolManager.eObjectInPool.COIN);
        for (int i = 0; i < 8; i++)
        {
            gstPool.GetObject(GST_PoolManager.eObjectInPool.COIN);
        }
        Assert.Equal(10, Host.objects.Count(go => go.name == "COIN(Clone)"));
        // Destroying a pooled coin only deactivates it and reparents it under GSTs. After one more
        // request, the next returns that same coin and the clone count stays 10.
        aiFirst.destroyCoin();
        Assert.False(aiFirst.gameObject.activeInHierarchy);
        Assert.Equal("GSTs", aiFirst.transform.parent.name);
        gstPool.GetObject(GST_PoolManager.eObjectInPool.COIN);
        Assert.Same(aiFirst, gstPool.GetObject(GST_PoolManager.eObjectInPool.COIN));
        Assert.Equal(10, Host.objects.Count(go => go.name == "COIN(Clone)"));
        // A coin instantiated outside the pool is really destroyed, so the Unity-style null
        // comparison is true.
        AI_Coin aiLoose = (AI_Coin)Object.Instantiate(gstPool.tObjects[(int)GST_PoolManager.eObjectInPool.COIN]);
        aiLoose.destroyCoin();
        Assert.True(aiLoose == null);
    }

    [Fact]
    public void PauseResumeHelpRetryAndHome()
    {
        GST_Locator gstLocator = Game();
        gstLocator.gstGame.AddCoin();
        Click("(Dynamic)GST_Input", "ClickPause");
        // Pause swaps the in-game GUI for the pause menu and freezes play: an invader still sits
        // at y 10 a second later.
        Assert.True(Shown("MenuPause") && !Shown("InGame"));
        Host.Run(1.0f);
        Assert.Equal(10.0f, GameObject.FindGameObjectWithTag("Invader").transform.position.y);
        Click("(Dynamic)GST_Input", "ClickResume");
        Assert.True(Shown("InGame") && !Shown("MenuPause"));
        Assert.Equal("Coins: 1", Text("Coins"));
        Host.Run(5.1f);
        Click("(Dynamic)GST_Input", "ClickHelp");
        Assert.True(Shown("Help"));
        Host.Run(5.1f);
        Assert.False(Shown("Help"));
        // Retry hides the GUI and reloads Game between 0.9 and 1.1 s later, losing the coin added
        // earlier. Home returns to Interface within 0.1 s.
        Click("(Dynamic)GST_Input", "ClickRetry");
        Assert.False(Shown("GUI"));
        Host.Run(0.9f);
        Assert.False(Shown("GUI"));
        Host.Run(0.2f);
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal("Coins: 0", Text("Coins"));
        Click("(Dynamic)GST_Input", "ClickHome");
        Host.Run(0.1f);
        Assert.Equal("Interface", Application.loadedLevelName);
    }

    [Fact]
    public void DeathStopsTheGameAndTheEndMenuCountsTheScoreUp()
    {
        GST_Locator gstLocator = Game();
        Click("(Dynamic)GST_Input", "ClickMagic");
        Host.Run(9.5f);
        int iScore = gstLocator.gstGame.GetScore();
        Assert.True(iScore > 0);
        // A bullet is placed at y -100 and a coin at y 100. After 0.6 s the tank is reported at
        // two lives and hidden, with two explosions active.
        AI_PoolItem aiBullet = gstLocator.gstPoolManager.GetObject(GST_PoolManager.eObjectInPool.BULLET1);
        aiBullet.transform.position = new Vector3(0, -100, 0);
        AI_PoolItem aiCoin = gstLocator.gstPoolManager.GetObject(GST_PoolManager.eObjectInPool.COIN);
        aiCoin.transform.position = new Vector3(0, 100, 0);
        Host.Run(0.6f);
        Assert.Contains("Tank lives: 2", output.ToString());
        Assert.False(Shown("Tank"));
        Assert.Equal(2, Active("Explosion(Clone)").Length);
        // Two seconds later the end menu replaces the in-game GUI, the stray bullet and coin are
        // back in the pool, and a third explosion runs. A second after that the end score matches
        // the score reached, and eight more seconds clear all invaders.
        Host.Run(2.0f);
        Assert.True(Shown("MenuEnd") && !Shown("InGame"));
        Assert.False(aiBullet.gameObject.activeInHierarchy || aiCoin.gameObject.activeInHierarchy);
        Assert.Equal(3, Active("Explosion(Clone)").Length);
        Host.Run(1.0f);
        Assert.Equal("Score: " + iScore, Text("EndScore"));
        Host.Run(8.0f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Invader"));
    }

    [Fact]
    public void CountUpClosesATenthOfTheGapEachFrameAndEndsOnce()
    {
        GST_Locator gstLocator = Game();
        int iEnds = 0;
        // Each printed step closes a tenth of the gap to 1000: 0 + 100 = 100, 100 + 90 = 190, 190
        // + 81 = 271. The count ends on exactly 1000 with one IncrementEnd.
        gstLocator.gstGame.AddToScore(1000);
        gstLocator.gstScore.Load();
        GameObject.Find("EndScore").GetComponent<AI_IncrementScore>().IncrementEnd += () => iEnds++;
        Host.Run(2.0f);
        // Skip(1) drops the first line printed with the EndScore prefix, so only the count-up
        // steps are compared.
        string[] sSteps = output.ToString().Split('\n').Where(s => s.StartsWith("[EndScore]")).Skip(1).Take(4).ToArray();
        Assert.Equal(new[] { "[EndScore] Score: 0", "[EndScore] Score: 100", "[EndScore] Score: 190", "[EndScore] Score: 271" }, sSteps.Select(s => s.Trim()));
        Assert.EndsWith("Score: 1000", Text("EndScore"));
        Assert.Equal(1, iEnds);
    }

    [Fact]
    public void ParticlesAreFoundByName()
    {
        GST_Particle gstParticle = Game().gstParticle;
        // The particle is named after its prefab, parented to the given transform and placed at
        // the given point; an unknown name returns null and is logged.
        GameObject goParticle = gstParticle.CreateParticle("Explosion", new Vector3(1, 2, 3), GameObject.Find("Tank").transform);
        Assert.Equal("Explosion(Clone)", goParticle.name);
        Assert.Equal("Tank", goParticle.transform.parent.name);
        Assert.Equal(2.0f, goParticle.transform.position.y);
        Assert.Null(gstParticle.CreateParticle("Smoke"));
        Assert.Contains("PARTICLE NOT REGISTERED : Smoke", output.ToString());
    }

    [Fact]
    public void SoundsFallBackPauseAndMute()
    {
        GST_Sound gstSound = Game().gstSound;
        // An unregistered sound falls back to the clip named _default.
        Assert.Equal("_default", gstSound.GetSoundByName("Laser").name);
        Assert.Contains("SOUND NOT REGISTERED : Laser", output.ToString());
        AudioSource asMusic = new GameObject("Music").AddComponent<AudioSource>();
        gstSound.AddSoundToPausable(asMusic);
        gstSound.PauseAllSound();
        gstSound.UnpauseAllSound();
        gstSound.RemoveSoundFromPausable(asMusic);
        gstSound.PauseAllSound();
        // Only one Pause and one Play reach Music, because after removal the second PauseAllSound
        // skips it. DisableSound(true) sets the listener volume to 0, and false sets it back to 1.
        Assert.Equal("[Music] Pause|[Music] Play", string.Join("|", output.ToString().Split('\n').Where(s => s.StartsWith("[Music]")).Select(s => s.Trim())));
        gstSound.DisableSound(true);
        Assert.Equal(0.0f, AudioListener.volume);
        gstSound.DisableSound(false);
        Assert.Equal(1.0f, AudioListener.volume);
    }

    [Fact]
    public void LabelReplacesItsDynamicTextAndShowsEmptyAsZeros()
    {
        Game();
        AI_Label aiLabel = GameObject.Find("Score").GetComponent<AI_Label>();
        // A blank value shows as 00, a real value replaces the dynamic part, and a label on a bare
        // object logs the French message.
        aiLabel.ChangeValue(" ");
        Assert.Equal("Score: 00", Text("Score"));
        aiLabel.ChangeValue("42");
        Assert.Equal("Score: 42", Text("Score"));
        new GameObject("Bare").AddComponent<AI_Label>();
        Assert.Contains("La classe AI_Label doit etre", output.ToString());
    }

    [Fact]
    public void LocatorAndChildLookUps()
    {
        GST_Locator gstFirst = Game();
        Assert.Same(gstFirst, GST_Static.GetLocator());
        // The locator stays the same until Game is loaded again, which registers a new one.
        Assert.NotSame(gstFirst, Game());
        Assert.Equal("Coins", GST_Static.getChildByTag(GameObject.Find("GUI"), "CoinGui").name);
        Assert.Equal("EndScore", GST_Static.getChildByName(GameObject.Find("GUI"), "EndScore").name);
        GameObject goRoot = new GameObject("Root");
        GameObject goDeep = new GameObject("Target");
        new GameObject("Branch").transform.parent = goRoot.transform;
        goDeep.transform.parent = goRoot.transform.GetChild(0);
        new GameObject("Target").transform.parent = goRoot.transform;
        // The Target under Branch, the first child, wins over the later direct child of the same
        // name, so the search goes into the first child before later siblings.
        Assert.Same(goDeep, GST_Static.getChildByName(goRoot, "Target"));
        Click("(Dynamic)GST_Input", "ClickPause");
        // Once paused, the coin GUI is hidden and the tag search misses it; a scene without a
        // locator gives null and logs the French message.
        Assert.Null(GST_Static.getChildByTag(GameObject.Find("GUI"), "CoinGui"));
        Host.Load("Interface");
        Assert.Null(GST_Static.GetLocator());
        Assert.Contains("Aucun locator dans la scene", output.ToString());
    }
}
