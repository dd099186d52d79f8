/*
 * Keeps a UILabel's text as a template and swaps one dynamic part of it. Start reads the label's
 * text, then ChangeValue replaces every occurrence of the previously inserted value with the new
 * one, so Start must run first.
 */
using UnityEngine;

public class AI_Label : MonoBehaviour
{
    UILabel _uiLabel;
    public string _textDynamic = null;
    // Gere le texte a afficher
    string _text;
    int _length;

	void Start ()
    {
        _uiLabel = gameObject.GetComponent<UILabel>();
        if (_uiLabel != null)
	    {
            _text = _uiLabel.text;
	    }
        else
        {
            Debug.LogError("La classe AI_Label doit etre attachée sur un gameObject contenant un UILabel");
        }
	}

	public void ChangeValue(string val)
    {
        string _str = val;
        // An empty or single-space value is shown as "00". For example, with text "Score 0" and
        // _textDynamic "0", ChangeValue("15") gives "Score 15", and the next call replaces "15".
        if(_str == string.Empty || _str == " ")
        {
            _str = "00";
        }
        _text = _text.Replace(_textDynamic, _str);
        _textDynamic = _str;
        _uiLabel.text = _text;
    }
}
