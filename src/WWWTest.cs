using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WWWTest : MonoBehaviour
{
    WWW wwwTest;
    void Start()
    {
        Test();
        Debug.Log("jll");
    }

    /// <summary>
    /// Returns IEnumerable, so calling it from Start builds the iterator without running any of its
    /// body.
    /// </summary>
    IEnumerable Test()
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
