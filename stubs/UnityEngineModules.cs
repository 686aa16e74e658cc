// Stand-in for the UI, event and scene modules of the Unity engine: only the members the scripts call.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string _text;

        // The stand-in's screen.
        public string text
        {
            get => _text;
            set
            {
                if (value != _text)
                    Console.WriteLine(gameObject.name + ": " + value);
                _text = value;
            }
        }
    }

    public class InputField : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
        public GameObject pointerEnter;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Console.WriteLine("scene " + sceneBuildIndex);
            Engine.sceneToLoad = sceneBuildIndex;
        }
    }
}
