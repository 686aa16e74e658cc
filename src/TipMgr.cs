/*
 * Shows one tip panel from _tipGroup at a time through a clamped index, and toggles the tip UI
 * while switching PlayMgr's state between Tip and Lobby.
 */
using UnityEngine;

public class TipMgr : MonoBehaviour
{
    public GameObject _uiTip;
    public GameObject[] _tipGroup;
    int _num;


	// Use this for initialization
	void Start ()
    {
        _num = 0;
        ShowTip();
    }

    void ShowTip()
    {
        for (int i = 0; i < _tipGroup.Length; i++)
        {
            _tipGroup[i].SetActive(false);
        }

        // An empty _tipGroup throws here, since index 0 does not exist.
        _tipGroup[_num].SetActive(true);
    }

    void NextTip()
    {
        _num++;
        // Clamps rather than wraps: with 3 tips, index 2 stays at 2.
        if (_num >= _tipGroup.Length)
        {
            _num = _tipGroup.Length - 1;
        }
        ShowTip();
    }

    void PreTip()
    {
        _num--;
        if (_num <= 0)
        {
            _num = 0;
        }
        ShowTip();
    }

    void ShowUiTip()
    {
        _uiTip.SetActive(true);
        PlayMgr._playMgr._gameStates = PlayMgr.GameStates.Tip;
    }
    

    void HideUiTip()
    {
        _uiTip.SetActive(false);
        PlayMgr._playMgr._gameStates = PlayMgr.GameStates.Lobby;

    }
}
