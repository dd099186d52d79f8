// Stand-in for NGUI's UILabel: NGUI is not here; setting the text prints it, as drawing the label would show it.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    string _text;

    public string text
    {
        get { return _text; }
        set
        {
            _text = value;
            Debug.Log("[" + name + "] " + value);
        }
    }
}
