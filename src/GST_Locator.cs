/*
 * Holds inspector-set references to the scene's shared managers; GST_Static.GetLocator finds it by
 * the "Locator" tag so other scripts can read them from one place.
 */
using UnityEngine;

public class GST_Locator : MonoBehaviour
{
   public TWEAK_CameraTank cameraTank;
   public GST_Sound gstSound;
   public GST_Particle gstParticle;
   public GST_PoolManager gstPoolManager;
   public GST_Fleet gstFleet;
   public AI_Tank aiTank;
   public AI_World aiWord;
   public GST_Game gstGame;
   public GST_ItemSpawner aiItemSpawner;
   public GST_GUI gui;
   public GST_Score gstScore;
   public GST_AmbientMusic ambientMusic;
}
