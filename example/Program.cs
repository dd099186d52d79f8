// The start: loads the menu scene, then reads typed lines until the input ends:
// wait S, hold KEY S, click OBJECT MESSAGE, show OBJECT. Arguments: skipintro, portal.
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // Each flag is set when that exact, case-sensitive word is among the arguments, in any
        // position.
        Scenes.bSkipIntro = System.Array.IndexOf(args, "skipintro") >= 0;
        Config.IS_IN_DORSALIA = System.Array.IndexOf(args, "portal") >= 0;
        Scenes.Register();
        // Works only after Register, because Load looks the name up in Host.scenes.
        Host.Load("Interface");
        string sLine;
        while ((sLine = System.Console.ReadLine()) != null)
        {
            // Runs of spaces are dropped, so a blank line gives no words and is passed over
            // silently by the last branch.
            string[] sWords = sLine.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            float fSeconds;
            KeyCode eKey;
            try
            {
                if (sWords.Length == 2 && sWords[0] == "wait" && float.TryParse(sWords[1], out fSeconds))
                {
                    // Host.Run rounds seconds over its 0.02 step to whole frames: wait 0.5 runs
                    // 25.
                    Host.Run(fSeconds);
                }
                else if (sWords.Length == 3 && sWords[0] == "hold" && System.Enum.TryParse(sWords[1], out eKey) && float.TryParse(sWords[2], out fSeconds))
                {
                    Host.held.Add(eKey);
                    Host.Run(fSeconds);
                    // The key counts as held only for those frames.
                    Host.held.Remove(eKey);
                }
                else if (sWords.Length == 3 && sWords[0] == "click" && GameObject.Find(sWords[1]) != null)
                {
                    GameObject.Find(sWords[1]).SendMessage(sWords[2]);
                }
                else if (sWords.Length == 2 && sWords[0] == "show" && GameObject.Find(sWords[1]) != null)
                {
                    // Every active object of that name is printed; the Find above only proves
                    // there is one.
                    foreach (GameObject go in Host.objects.FindAll(go => go.activeInHierarchy && go.name == sWords[1]))
                    {
                        System.Console.WriteLine(go.name + " position " + go.transform.position + " angles " + go.transform.eulerAngles);
                    }
                }
                else if (sWords.Length > 0)
                {
                    // Also reached when a count is wrong or a number or key name does not parse.
                    System.Console.WriteLine("Wrong line (or no active object of that name): " + sLine);
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("Error: " + e.Message);
            }
        }
    }
}
