using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WWWTest : MonoBehaviour
{
    WWW wwwTest;
    void Start()
    {
        StartCoroutine(Test());
        Debug.Log("jll");
    }

    /// <summary>
    /// Runs as a coroutine from Start: it logs, waits for the request, then logs the reply.
    /// </summary>
    IEnumerator Test()
    {
        Debug.Log("jll");
        wwwTest = new WWW("http://game.example/get_person_info.php?userid=xxx");
        yield return wwwTest;
        Debug.Log(wwwTest.text);
    }

    void Update()
    {

    }
}
