/*
 * Shows the logo scene for two seconds, then loads the scene at build index 1, the same scene
 * PlayMgr reloads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SceneMove : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(GoSceneMove());
    }


    void Update()
    {

    }

    IEnumerator GoSceneMove()
    {
        //로고 보여주고
        yield return new WaitForSeconds(2f);

        //씬 이동
        SceneManager.LoadScene(1);
    }

}
