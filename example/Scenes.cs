// The host's part: builds the three scenes in code, with the objects and fields the inspector would hold.
// Prefabs and placeholders are blank named objects; prefabs live under the inactive root "Prefabs".
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Copied into GST_Game each time the Game scene is built, so a change takes effect at the next
    /// load of that scene.
    /// </summary>
    public static bool bSkipIntro;

    public static void Register()
    {
        Host.scenes["Interface"] = Interface;
        // That scene holds a single object with only the loader component.
        Host.scenes["SceneLoader"] = delegate { new GameObject("SceneLoader").AddComponent<GST_SceneLoader>(); };
        Host.scenes["Game"] = Game;
    }

    /// <summary>
    /// Without a parent the object sits at the scene root; a child of an inactive object is
    /// inactive in the hierarchy too.
    /// </summary>
    static GameObject Make(string name, GameObject goParent, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (goParent != null)
        {
            go.transform.parent = goParent.transform;
        }
        return go;
    }

    static void Label(GameObject go, string sText)
    {
        go.AddComponent<UILabel>().text = sText;
        go.AddComponent<AI_Label>()._textDynamic = "00";
    }

    static void Interface()
    {
        AI_Interface aiInterface = new GameObject("Interface").AddComponent<AI_Interface>();
        aiInterface._mainCamera = new GameObject("Camera").AddComponent<TWEAK_CameraInterface>();
        AI_WorldInterface aiWorld = new GameObject("World").AddComponent<AI_WorldInterface>();
        // Layers and factors pair by index: Fond gets 1.0, Montagnes 0.5.
        aiWorld.trsfParallax = new Transform[] { Make("Fond", aiWorld.gameObject).transform, Make("Montagnes", aiWorld.gameObject).transform };
        aiWorld.fParrallax = new float[] { 1.0f, 0.5f };
        // The world and the interface refer to the same camera component.
        aiWorld.twCamera = aiInterface._mainCamera;
        aiWorld._speed = 10.0f;
        aiInterface._gui = new GameObject("GUI").AddComponent<GST_GUI>();
        // The GUI object is its own _gui, so the six scene objects made below are exactly the
        // children LoadGuiScene switches between.
        aiInterface._gui._gui = aiInterface._gui.gameObject;
        foreach (string sScene in new string[] { "scene1", "scene1_nodorsalia", "scene2", "scene2_nodorsalia", "scene3", "scene3_nodorsalia" })
        {
            Make(sScene, aiInterface._gui._gui);
        }
    }

    static void Game()
    {
        GameObject goPrefabs = new GameObject("Prefabs");
        // An inactive root keeps every prefab under it out of Update, Find and tag searches, and
        // their components are not woken.
        goPrefabs.SetActiveRecursively(false);
        GameObject goGSTs = Make("GSTs", null, "Locator");
        GST_Locator gstLocator = goGSTs.AddComponent<GST_Locator>();
        gstLocator.gstGame = goGSTs.AddComponent<GST_Game>();
        gstLocator.gstGame.bSkipIntro = bSkipIntro;
        gstLocator.gstSound = goGSTs.AddComponent<GST_Sound>();
        // The sound list holds one clip, named _default.
        gstLocator.gstSound.acSounds = new AudioClip[] { new AudioClip { name = "_default" } };
        gstLocator.gstParticle = goGSTs.AddComponent<GST_Particle>();
        gstLocator.gstParticle.goParticles = new GameObject[] { Make("Explosion", goPrefabs) };

        // The 17 prefabs in the enum's order: invaders of one to three lives, the coin, bullets of growing damage, the heart.
        gstLocator.gstPoolManager = goGSTs.AddComponent<GST_PoolManager>();
        // Both arrays are indexed by the enum's value, which the loop below sets from i.
        gstLocator.gstPoolManager.tObjects = new AI_PoolItem[17];
        gstLocator.gstPoolManager.tiNbObjectInPool = new int[17];
        gstLocator.gstFleet = goGSTs.AddComponent<GST_Fleet>();
        gstLocator.gstFleet.eInvaders = new GST_PoolManager.eObjectInPool[9];
        for (int i = 0; i < 17; i++)
        {
            // This cast needs the enum's first 17 values to be 0 to 16.
            GST_PoolManager.eObjectInPool eItem = (GST_PoolManager.eObjectInPool)i;
            AI_PoolItem aiItem;
            if (i < 9)
            {
                AI_Invader aiInvader = Make(eItem.ToString(), goPrefabs, "Invader").AddComponent<AI_Invader>();
                Make("Body", aiInvader.gameObject);
                // Lives cycle 1, 2, 3 over the nine invaders and score is ten per life: i = 5
                // gives 3 lives and 30 points.
                aiInvader.iLife = 1 + i % 3;
                aiInvader.iScore = 10 * aiInvader.iLife;
                // The fleet picks from these nine kinds only.
                gstLocator.gstFleet.eInvaders[i] = eItem;
                aiItem = aiInvader;
            }
            else if (eItem == GST_PoolManager.eObjectInPool.COIN)
            {
                aiItem = Make("COIN", goPrefabs, "Coin").AddComponent<AI_Coin>();
            }
            else if (eItem == GST_PoolManager.eObjectInPool.HEART)
            {
                // The heart carries the Coin tag like the coin.
                aiItem = Make("HEART", goPrefabs, "Coin").AddComponent<AI_Heart>();
            }
            else
            {
                AI_Bullet aiBullet = Make(eItem.ToString(), goPrefabs, "Bullet").AddComponent<AI_Bullet>();
                // Damage follows the index: i = 10 gives 1, i = 15 gives 6.
                aiBullet.iDamage = i - 9;
                aiItem = aiBullet;
            }
            gstLocator.gstPoolManager.tObjects[i] = aiItem;
            // Each of the 17 pools is given a count of eight.
            gstLocator.gstPoolManager.tiNbObjectInPool[i] = 8;
        }

        gstLocator.aiItemSpawner = goGSTs.AddComponent<GST_ItemSpawner>();
        gstLocator.aiItemSpawner.eCoin = GST_PoolManager.eObjectInPool.COIN;
        gstLocator.aiItemSpawner.eHeart = GST_PoolManager.eObjectInPool.HEART;
        gstLocator.gstScore = goGSTs.AddComponent<GST_Score>();
        gstLocator.ambientMusic = goGSTs.AddComponent<GST_AmbientMusic>();

        // The in-game GUI root and the stripes sit at the scene root, not under GSTs; the stripes
        // start hidden.
        gstLocator.gui = goGSTs.AddComponent<GST_GUI>();
        gstLocator.gui._gui = Make("GUI", null);
        gstLocator.gui.goStripes = Make("Stripes", null);
        gstLocator.gui.goStripes.SetActiveRecursively(false);
        GameObject goInGame = Make("InGame", gstLocator.gui._gui);
        Label(Make("Score", goInGame, "ScoreGui"), "Score: 00");
        Label(Make("Coins", goInGame, "CoinGui"), "Coins: 00");
        Make("Help", gstLocator.gui._gui);
        Make("MenuPause", gstLocator.gui._gui);
        // EndScore lies under MenuEnd, which GST_Score.Load activates before looking for
        // AI_IncrementScore, since GetComponentInChildren sees only active objects.
        GameObject goEndScore = Make("EndScore", Make("MenuEnd", gstLocator.gui._gui));
        Label(goEndScore, "Score: 00");
        goEndScore.AddComponent<AI_IncrementScore>();

        gstLocator.aiTank = new GameObject("Tank").AddComponent<AI_Tank>();
        gstLocator.aiTank.eBullet = GST_PoolManager.eObjectInPool.BULLET1;
        gstLocator.aiTank.eMagicBullet = GST_PoolManager.eObjectInPool.BULLETELECTRIC;
        AI_TankAnimator aiAnimator = gstLocator.aiTank.gameObject.AddComponent<AI_TankAnimator>();
        // The towers are children, so they move with the tank.
        aiAnimator.trsfLeftTower = Make("LeftTower", gstLocator.aiTank.gameObject).transform;
        aiAnimator.trsfRightTower = Make("RightTower", gstLocator.aiTank.gameObject).transform;
        gstLocator.cameraTank = new GameObject("Camera").AddComponent<TWEAK_CameraTank>();
        // The tank camera follows this transform once its game starts.
        gstLocator.cameraTank.trsfTank = gstLocator.aiTank.transform;
        gstLocator.aiWord = new GameObject("World").AddComponent<AI_World>();
    }
}
