/*
 * Runs the game's screen flow and results in one scene. On start it plays a lobby intro, then
 * animates into play and has Manager start or load a game. It also handles pause and resume, and a
 * result screen that updates saved records. The current phase is kept in _gameStates and the
 * instance is exposed statically. UI changes are mostly SendMessage calls to tween and fade
 * components, and persistent values live in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class PlayMgr : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake so other scripts, such as SoundEffectPlay, can call this manager without
    /// holding a reference.
    /// </summary>
    public static PlayMgr _playMgr;
    public enum GameStates { Lobby, Play, Pause, GameOver, Tip };
    public GameStates _gameStates;

    public GameObject _uiLobby;
    public GameObject _uiInGame;
    public GameObject _uiPause;
    public GameObject _uiResult;
    public GameObject _uiSaved;
    public GameObject _uiLoading;

    public GameObject _uiOption;
    public GameObject _uiExit;

    public GameObject _objLobby;

    public GameObject _highScoreFx;
    public GameObject _winTitle;
    public GameObject _fastesTimeFx;
    public Text _textResultScore;
    public Text _textResultTime;
    public Text highScoreText;
    public Text fastestTimeText;

    public AudioClip[] _soundEffect;

    void Awake()
    {
        _playMgr = this;

        // vSync is turned off because Unity ignores targetFrameRate while vSync is on; the game
        // then aims for 30 frames per second.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;
    }

    void Start()
    {
        StartCoroutine(GameLobby());

        // Only on the first launch is the tip UI enabled and shown; writing the Tutorial key keeps
        // it from showing again.
        if(!PlayerPrefs.HasKey("Tutorial"))
        {
            GameObject.Find("TipMgr").GetComponent<TipMgr>().enabled = true;
            GameObject.Find("TipMgr").SendMessage("ShowUiTip");
            PlayerPrefs.SetInt("Tutorial", 1);
        }

        //기록 보여주기
        int _highscore = PlayerPrefs.GetInt("HighScore");
        float _fastestTime = PlayerPrefs.GetFloat("FastesTime");
        highScoreText.text = _highscore.ToString();
        // Seconds are truncated and shown as mm:ss, e.g. 125.7 gives 2 and 5, so "02:05"; with no
        // saved record GetFloat returns 0 and this shows "00:00".
        fastestTimeText.text = ((int)_fastestTime / 60).ToString("00") + ":" + ((int)_fastestTime % 60).ToString("00");
    }

    IEnumerator GameLobby()
    {
        _gameStates = GameStates.Lobby;

        Camera.main.SendMessage("DOPlay");
        _uiLoading.SendMessage("GoFadeIn");

        // The lobby UI appears one second after the fade-in starts.
        yield return new WaitForSeconds(1f);
        _uiLobby.SetActive(true);
        _uiLobby.SendMessage("DOTweenGroupPlay");
    }

    public void GamePlayStart(bool _new)
    {
        StartCoroutine(GameStart(_new));
    }

    /// <summary>
    /// Waits totalling 1.1 seconds space the steps so the lobby closes, the lobby object animates
    /// and the in-game UI appears before the state switches to Play.
    /// </summary>
    IEnumerator GameStart(bool _new)
    {
        _uiLobby.SendMessage("DOTweenGroupPlayBack");

        yield return new WaitForSeconds(0.3f);
        _uiLobby.SetActive(false);

        yield return new WaitForSeconds(0.1f);
        _objLobby.SendMessage("DORewind");
        _objLobby.SendMessage("DOPlayForward");

        yield return new WaitForSeconds(0.5f);
        _uiInGame.SetActive(true);

        yield return new WaitForSeconds(0.2f);
        _gameStates = GameStates.Play;

        // Without saved play data a fresh game always starts, whatever _new says; with saved data,
        // _new chooses between a fresh game and loading the save.
        if(!PlayerPrefs.HasKey("PlayData"))
        {
            Manager._manager.SendMessage("GameStart");
        }else{
            if(_new)
            {
                Manager._manager.SendMessage("GameStart");
            }else if(!_new)
            {
                Manager._manager.SendMessage("PlayDataLoad");
            }
        }

        Camera.main.SendMessage("DOPause");
    }

    void GamePause()
    {
        _gameStates = GameStates.Pause;

        //일시정지 콜백
        _uiPause.SetActive(true);
        _uiPause.SendMessage("DORewind");
        _uiPause.SendMessage("DOPlayForward");
    }

    void GamePlayContinue()
    {
        _gameStates = GameStates.Play;
        _uiPause.SetActive(false);
    }

    void GameOver(bool _win)
    {
        _gameStates = GameStates.GameOver;

        int _score = Manager._manager.score;
        int _highscore = Manager._manager.highscore;

        if(_win)
        {
            // A win adds a 10000 bonus to the shown and compared score; Manager's own score is not
            // changed.
            _score += 10000;
            _winTitle.SetActive(true);
            _fastesTimeFx.transform.parent.gameObject.SetActive(true);

            float _time = Manager._manager._time;
            float _fastestTime = Manager._manager.fastesTime;

            _textResultTime.text = ((int)_time/60).ToString("00") + ":" + ((int)_time % 60).ToString("00");

            // A stored fastest time of 0 means no record yet, so the first win always sets one.
            if(_time < _fastestTime || _fastestTime == 0f)
            {
                _fastestTime = _time;
                PlayerPrefs.SetFloat("FastesTime", _fastestTime);
                _fastesTimeFx.SetActive(true);
            }
        }

        _textResultScore.text = _score.ToString();

        // The high score only updates on a strictly greater score, so a tie shows no effect.
        if(_score > _highscore)
        {
            _highscore = _score;
            PlayerPrefs.SetInt("HighScore", _highscore);
            _highScoreFx.SetActive(true);
            
        }

        _uiResult.SetActive(true);
        _uiResult.SendMessage("DOTweenGroupPlay");

        PlaySoundGameOver();

        BackKeyMgr._backKeyMgr.SendMessage("GameOver");
        
        // PlayCount toggles between 0 and 1. An absent key reads as 0, so the first game over sets
        // 1 and the second resets it and shows an interstitial ad.
        int _playCount = PlayerPrefs.GetInt("PlayCount");
        
        if(_playCount == 1)
        {
            PlayerPrefs.SetInt("PlayCount", 0);
            StartCoroutine(ShowInterstitialAd());
        }else if(_playCount == 0)
        {
            PlayerPrefs.SetInt("PlayCount", 1);
        }
    }

    void PlayDataSave()
    {
        Manager._manager.SendMessage("PlayDataSave");
    }

    void ShowSaved()
    {
        _uiSaved.SetActive(true);
        _uiSaved.SendMessage("DORewind");
        _uiSaved.SendMessage("DOPlayForward");
    }

    IEnumerator GoLobby()
    {
        //페이드 아웃
        _uiLoading.SendMessage("GoFadeOut");
        yield return new WaitForSeconds(1f);

        // Reloads the scene at build index 1 once the one-second fade-out has run.
        SceneManager.LoadScene(1);
    }


    void ShowUiOption()
    {
        _uiOption.SetActive(true);
        _uiOption.SendMessage("DORewind");
        _uiOption.SendMessage("DOPlayForward");
    }

    void HideUiOption()
    {
        _uiOption.SetActive(false);
    }

    void ShowUiExit()
    {
        _uiExit.SetActive(true);
        _uiExit.SendMessage("DORewind");
        _uiExit.SendMessage("DOPlayForward");
    }

    void HideUiExit()
    {
        _uiExit.SetActive(false);
    }


    //사운드 일반 버턴
    public void PlaySoundButton()
    {
        // _soundEffect needs at least two clips: index 0 for buttons, index 1 for game over.
        GetComponent<AudioSource>().clip = _soundEffect[0];
        GetComponent<AudioSource>().Play();
    }

    //사운드 게임 오버
    void PlaySoundGameOver()
    {
        GetComponent<AudioSource>().clip = _soundEffect[1];
        GetComponent<AudioSource>().Play();
    }

    void GameQuit()
    {
        Application.Quit();
    }

    IEnumerator ShowInterstitialAd()
    {
        // Waits one second so the result screen starts before the ad appears.
        yield return new WaitForSeconds(1f);
        AdMobManager._adMobManager.ShowInterstitialAd();
    }

    void TempCheat()
    {
        _gameStates = GameStates.GameOver;

        // Forces a win with a time of 3600 seconds, shown as "60:00"; TempCheatB uses 3599, shown
        // as "59:59".
        Manager._manager._time = 3600f;
        GameOver(true);
    }
    void TempCheatB()
    {
        _gameStates = GameStates.GameOver;

        Manager._manager._time = 3599f;
        GameOver(true);
    }
}
