using UnityEngine;

public class BackKeyMgr : MonoBehaviour
{
    public static BackKeyMgr _backKeyMgr;

    // Set by GameOver: the next back press goes to the lobby.
    bool _gameOver;

    void Awake()
    {
        _backKeyMgr = this;
    }

    void Update()
    {
        if(!Input.GetKeyDown(KeyCode.Escape))
        {
            return;
        }

        PlayMgr _playMgr = PlayMgr._playMgr;
        if(_gameOver)
        {
            _gameOver = false;
            _playMgr.SendMessage("GoLobby");
        }else if(_playMgr._gameStates == PlayMgr.GameStates.Lobby)
        {
            _playMgr.SendMessage(_playMgr._uiExit.activeSelf ? "HideUiExit" : "ShowUiExit");
        }else if(_playMgr._gameStates == PlayMgr.GameStates.Tip)
        {
            GameObject.Find("TipMgr").SendMessage("HideUiTip");
        }else if(_playMgr._gameStates == PlayMgr.GameStates.Play)
        {
            _playMgr.SendMessage("GamePause");
        }else if(_playMgr._gameStates == PlayMgr.GameStates.Pause)
        {
            _playMgr.SendMessage("GamePlayContinue");
        }
    }

    void GameOver()
    {
        _gameOver = true;
    }
}
