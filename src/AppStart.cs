/*
 * Awake applies display settings at launch; Start runs as a coroutine, so it can wait 0.1 seconds
 * before loading the logo scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AppStart : MonoBehaviour
{
    void Awake()
    {
        Application.targetFrameRate=60;
        Screen.SetResolution(xMaster.SCREEN_W, xMaster.SCREEN_H, true);
        SelreTix.DRARIRANativeUtil.SetHideSystemUI(true);
    }
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.1f);
        Application.LoadLevel("EvvoniaLogo");
    }
}
