// The console host, in the Unity player's part: builds the scenes, runs the frames, takes typed commands.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using DG.Tweening;

public static class Program
{
    static Program()
    {
        Engine.scenes = new Action[] { LogoScene, GameScene };
    }

    public static void Main()
    {
        SceneManager.LoadScene(0);
        string _line;
        while(!Engine.quit && (_line = Console.ReadLine()) != null)
        {
            Do(_line);
        }
    }

    // Runs one command, then its frames.
    public static void Do(string line)
    {
        string[] _words = line.Split(' ');
        float _seconds = 0f;
        try
        {
            switch(_words[0])
            {
                case "send":
                    Active(_words[1]).SendMessage(_words[2], _words.Length > 3 ? bool.Parse(_words[3]) : null);
                    break;
                case "swipe":
                    SwipeControl _swipe = Active("SwipePanel").GetComponent<SwipeControl>();
                    PointerEventData _data = new PointerEventData { pointerEnter = _swipe.gameObject, position = Point(_words, 1) };
                    _swipe.OnBeginDrag(_data);
                    _data.position = Point(_words, 3);
                    _swipe.OnDrag(_data);
                    _swipe.OnEndDrag(_data);
                    break;
                case "back":
                    Input.pressed = KeyCode.Escape;
                    break;
                case "type":
                    GameObject _field = Active("InputField");
                    _field.GetComponent<InputField>().text = line.Substring(5);
                    _field.GetComponent<Test_InputField_Change>().ChangeText();
                    break;
                case "wait":
                    _seconds = Number(_words[1]);
                    break;
                default:
                    throw new FormatException("not a command");
            }
        }
        catch(Exception _error) when (_error is FormatException || _error is IndexOutOfRangeException)
        {
            Console.WriteLine(line + ": " + _error.Message);
        }
        for(int i = 0; i < Math.Max(1, _seconds * 30) && !Engine.quit; i++)
        {
            Engine.Frame(1f / 30f);
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static Vector2 Point(string[] words, int i) => new Vector2 { x = Number(words[i]), y = Number(words[i + 1]) };

    static GameObject Active(string name) => GameObject.Find(name) ?? throw new FormatException("no active object " + name);

    public static void LogoScene()
    {
        new GameObject("Logo").AddComponent<SceneMove>();
    }

    public static void GameScene()
    {
        Panel("Main Camera", true).AddComponent<Camera>();

        Manager _manager = new GameObject("Manager").AddComponent<Manager>();
        _manager._textScore = Label("Score");
        _manager._textBoard = Label("Board");

        TipMgr _tipMgr = new GameObject("TipMgr").AddComponent<TipMgr>();
        _tipMgr.enabled = false;
        _tipMgr._uiTip = Panel("UiTip");
        _tipMgr._tipGroup = new[] { Panel("Tip1"), Panel("Tip2"), Panel("Tip3") };

        new GameObject("BackKeyMgr").AddComponent<BackKeyMgr>();
        new GameObject("AdMobManager").AddComponent<AdMobManager>();

        PlayMgr _playMgr = new GameObject("PlayMgr").AddComponent<PlayMgr>();
        _playMgr.gameObject.AddComponent<AudioSource>();
        _playMgr._soundEffect = new[] { new AudioClip { name = "button" }, new AudioClip { name = "gameover" } };
        _playMgr._uiLobby = Group("UiLobby");
        _playMgr._uiInGame = Panel("UiInGame");
        _playMgr._uiPause = Panel("UiPause");
        _playMgr._uiResult = Group("UiResult");
        _playMgr._uiSaved = Panel("UiSaved");
        _playMgr._uiLoading = Panel("UiLoading", true);
        _playMgr._uiLoading.AddComponent<FadeInOut>()._fade = _playMgr._uiLoading.GetComponent<DOTweenAnimation>();
        _playMgr._uiOption = Panel("UiOption");
        _playMgr._uiExit = Panel("UiExit");
        _playMgr._objLobby = Panel("ObjLobby", true);
        _playMgr._highScoreFx = Panel("HighScoreFx");
        _playMgr._winTitle = Panel("WinTitle");
        _playMgr._fastesTimeFx = Panel("FastesTimeFx", false, Panel("FastesTimeGroup"));
        _playMgr._textResultScore = Label("ResultScore");
        _playMgr._textResultTime = Label("ResultTime");
        _playMgr.highScoreText = Label("HighScore");
        _playMgr.fastestTimeText = Label("FastestTime");

        GameObject _canvas = new GameObject("Canvas");
        _canvas.AddComponent<Canvas>();
        SwipeControl _swipe = Panel("SwipePanel", true, _canvas).AddComponent<SwipeControl>();
        _swipe.m_DraggingIcon = Panel("DragIcon", true, _swipe.gameObject);
        Panel("Button", true, _canvas).AddComponent<SoundEffectPlay>();
        Test_InputField_Change _change = Panel("InputField", true, _canvas).AddComponent<Test_InputField_Change>();
        _change._inputField = _change.gameObject.AddComponent<InputField>();
        _change._gpgsMgr = new GameObject("GpgsMgr").AddComponent<GpgsMgr>();
    }

    static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    static GameObject Panel(string name, bool active = false, GameObject parent = null)
    {
        GameObject _panel = new GameObject(name);
        _panel.transform.parent = parent?.transform;
        _panel.AddComponent<DOTweenAnimation>();
        _panel.SetActive(active);
        return _panel;
    }

    static GameObject Group(string name)
    {
        GameObject _group = Panel(name);
        _group.AddComponent<DOTweenGroup>()._tweens = new[] { _group.GetComponent<DOTweenAnimation>() };
        return _group;
    }
}
