/*
 * Spawns a fade overlay prefab from Resources, pins it to the main camera and animates its sprite
 * alpha up to opaque or down to clear. setFade sets the starting alpha and starts the coroutine.
 * When the alpha reaches its end, the callback object gets "onFadeComplete" by SendMessage. On a
 * fade to opaque with no callback and a static type of 1, the overlay instead saves chapter and
 * stage to PlayerPrefs and reloads "Stage". The static type is shared by every overlay and is
 * overwritten on each spawn.
 */
using UnityEngine;
using System.Collections;

public class eff_fade : MonoBehaviour {

    static public int type = -1;
    static public void _setFade( bool _bFade, GameObject _CBO )
    {
        // A type of -1 means a fade with no callback object never runs the built-in save and
        // reload.
        _setFade(_bFade,_CBO,-1);
    }
    static public void _setFade( bool _bFade, GameObject _CBO, int _type )
    {
        type = _type;

        string folder = "_prefabs/_eff_base/";
        Object e1 = Resources.Load(folder+"eff_fade_obj");
        if ( e1 != null ) {
            GameObject e = (GameObject) Instantiate(e1);
            if ( e != null ) {
                eff_fade c = e.GetComponentInChildren<eff_fade>();
                c.setFade(_bFade,_CBO);
                if ( Camera.main != null ) {
                    // Centres the overlay on the camera, parents it so it follows, then shifts it
                    // one unit along its z axis.
                    xMaster.SetPos(e.gameObject,(Vector2)Camera.main.transform.position);
                    e.gameObject.transform.parent = Camera.main.transform;
                    e.gameObject.transform.Translate(0,0,1);
                }
            }
        } else {
        }
    }

    private bool bFade;

    public GameObject CBO;
    public void setFade( bool _bFade, GameObject _CBO )
    {
        if ( _bFade ) {
            xMaster.SetAlpha(this.gameObject,0f);
        } else {
            xMaster.SetAlpha(this.gameObject,1f);
        }

        bFade = _bFade;
        // A null callback keeps whatever CBO is already assigned on the spawned instance.
        if ( _CBO != null ) CBO = _CBO;
        StartCoroutine(fade());
    }

    IEnumerator fade ()
    {
        // In the Main scene a fade-out first waits 0.6 s and then runs at half speed, so going
        // from 1 to 0 takes about 1 s instead of 0.5 s.
        if ( !bFade && Application.loadedLevelName.Equals("Main") ) {
            yield return new WaitForSeconds(0.6f);
        }
        while(true) {
            if ( bFade ) {
                // Alpha rises by 2 per second, so a fade-in from 0 finishes after about 0.5 s.
                xMaster.AddAlpha(this.gameObject,Time.deltaTime*2f);
                if ( this.gameObject.GetComponent<tk2dSprite>().color.a >= 1 ) {
                    if ( CBO != null ) {
                        CBO.SendMessage("onFadeComplete");
                    } else if ( type == 1 ) {
                        onFadeComplete();
                    }
                    break;
                }
            } else {
                xMaster.AddAlpha(this.gameObject,-Time.deltaTime*2f*((Application.loadedLevelName.Equals("Main"))?0.5f:1f));
                if ( this.gameObject.GetComponent<tk2dSprite>().color.a <= 0 ) {
                    // The whole overlay is removed before the listener is told.
                    Destroy(this.gameObject);
                    if ( CBO != null ) {
                        CBO.SendMessage("onFadeComplete");
                    }
                    break;
                }
            }
            yield return null;
        }
    }

    public void onFadeComplete () {
        select_character.main_bird = bird_select.main_bird;
        if ( xStage.bUnlimitMode ) {
            // 챕터제한 종료되면 이전 챕터로 강제로 돌림
            xStage.cur_chapter = xStage.cur_chapter_prev;
        }
        PlayerPrefs.SetInt("chapter",xStage.cur_chapter);
        PlayerPrefs.SetInt("stage",mode_main.nCurrentPlayedStageIndex);

        Application.LoadLevel("Stage");
        xStage.nRetryCount = 0;
    }
}
