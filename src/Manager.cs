using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

// The 4x4 board, row by row from the top left.
public class Manager : MonoBehaviour
{
    public static Manager _manager;

    public int score;
    public int highscore;
    public float _time;
    public float fastesTime;

    public Text _textScore;
    public Text _textBoard;

    int[] _board = new int[16];

    void Awake()
    {
        _manager = this;

        highscore = PlayerPrefs.GetInt("HighScore");
        fastesTime = PlayerPrefs.GetFloat("FastesTime");
    }

    void Update()
    {
        if(PlayMgr._playMgr._gameStates == PlayMgr.GameStates.Play)
        {
            _time += Time.deltaTime;
        }
    }

    void GameStart()
    {
        _board = new int[16];
        score = 0;
        _time = 0f;
        AddTile();
        AddTile();
        ShowBoard();
    }

    void PlayDataSave()
    {
        PlayerPrefs.SetString("PlayData", string.Join(",", _board) + "," + score + "," + _time.ToString(CultureInfo.InvariantCulture));
        PlayMgr._playMgr.SendMessage("ShowSaved");
    }

    void PlayDataLoad()
    {
        string[] _data = PlayerPrefs.GetString("PlayData").Split(',');
        _board = _data.Take(16).Select(int.Parse).ToArray();
        score = int.Parse(_data[16]);
        _time = float.Parse(_data[17], CultureInfo.InvariantCulture);
        ShowBoard();
    }

    // 0 up, 1 down, 2 left, 3 right; up is toward row 0.
    public void Move(int _dir)
    {
        if(PlayMgr._playMgr._gameStates != PlayMgr.GameStates.Play)
        {
            return;
        }

        int[] _before = (int[])_board.Clone();
        for(int _line = 0; _line < 4; _line++)
        {
            // The cells of a line, from the one its tiles slide toward.
            int[] _cells = Enumerable.Range(0, 4).Select(i => _dir < 2 ? (_dir == 0 ? i : 3 - i) * 4 + _line : _line * 4 + (_dir == 2 ? i : 3 - i)).ToArray();
            List<int> _tiles = _cells.Select(c => _board[c]).Where(v => v != 0).ToList();
            for(int i = 0; i + 1 < _tiles.Count; i++)
            {
                if(_tiles[i] == _tiles[i + 1])
                {
                    _tiles[i] *= 2;
                    score += _tiles[i];
                    _tiles.RemoveAt(i + 1);
                }
            }
            for(int i = 0; i < 4; i++)
            {
                _board[_cells[i]] = i < _tiles.Count ? _tiles[i] : 0;
            }
        }

        if(_before.SequenceEqual(_board))
        {
            return;
        }

        AddTile();
        ShowBoard();

        if(_board.Contains(2048))
        {
            PlayMgr._playMgr.SendMessage("GameOver", true);
        }else if(!Enumerable.Range(0, 16).Any(i => _board[i] == 0 || (i % 4 < 3 && _board[i] == _board[i + 1]) || (i < 12 && _board[i] == _board[i + 4])))
        {
            PlayMgr._playMgr.SendMessage("GameOver", false);
        }
    }

    void AddTile()
    {
        int[] _empty = Enumerable.Range(0, 16).Where(i => _board[i] == 0).ToArray();
        _board[_empty[Random.Range(0, _empty.Length)]] = Random.value < 0.1f ? 4 : 2;
    }

    void ShowBoard()
    {
        _textScore.text = score.ToString();
        _textBoard.text = string.Concat(_board.Select((v, i) => (v == 0 ? "." : v.ToString()) + (i % 4 < 3 ? " " : "\n"))).Trim();
    }
}
