/*
 * Animates a number label counting up to a target score. GoIncrement arms a small state machine,
 * and Update runs its current step once per frame. The enter step grabs the sibling AI_Label and
 * shows 0. The update step closes a tenth of the remaining gap each frame. The exit step raises
 * IncrementEnd and clears the state.
 */
using UnityEngine;

public class AI_IncrementScore : MonoBehaviour {
    private int _score;
    private int _currentScore;
    private System.Action _stateCurrent;
    private System.Action _stateExit;
    private AI_Label _labelScore;

    public System.Action IncrementEnd;

    void Start()
    {
	}
	
	void Update()
    {
        if (_stateCurrent != null)
        {
            _stateCurrent();
        }
	}

    private void ChangeStateTo(System.Action nextState)
    {
        if (nextState != null)
        {
            if (_stateExit != null)
            {
                _stateExit();
            }

            _stateCurrent = nextState;
        }
    }

    public void GoIncrement(int score)
    {
        _currentScore = 0;
        _score = score;
        _stateCurrent = IncrementEnter;
        _stateExit = IncrementExit;
    }

    void IncrementEnter()
    {
        _labelScore = GetComponent<AI_Label>();
        _labelScore.ChangeValue("" + _currentScore);
        _stateCurrent = IncrementUpdate;
    }
    void IncrementUpdate()
    {
        // The step is a tenth of the remaining gap, but at least 1, so a target of 100 shows 10,
        // 19, 27, 34 and so on, ending in steps of 1.
        int ecart = (_score - _currentScore) / 10;
        if (ecart < 1)
        {
            ecart = 1;
        }
        _currentScore += ecart;

        // Any overshoot is clamped to the target and the exit step runs on the next frame; a
        // target of 0 or less is reached on the very first step.
        if (_currentScore >= _score)
        {
            _currentScore = _score;
            _stateCurrent = IncrementExit;
        }

        _labelScore.ChangeValue("" + _currentScore);
    }

    void IncrementExit()
    {
        if (IncrementEnd != null)
        {
            IncrementEnd();
        }
        
        _stateCurrent = null;
        _stateExit = null;
    }
}
