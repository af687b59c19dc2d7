/*
 * Builds three parallax background layers from prefabs when the scene starts and scrolls them
 * every frame. Start records the camera's starting position and instantiates two front, four
 * middle and ten back pieces at chapter-dependent offsets around ground_top. It then parents all
 * of them under one shared "background_objects" object. Update shifts each layer right at its own
 * rate and, while bActiveCreate is set, wraps any piece that trails this object's x too far
 * forward by twice that distance. The static me and pos_camera_start, both set in Start, let
 * moveToCamera shift every piece by how far the camera has moved since then.
 */
using UnityEngine;
using System;

public class background : MonoBehaviour {
    /// <summary>
    /// Base height for every piece, added to the y offset each piece gets right after it is
    /// instantiated; back pieces also drop a random amount of up to 1 below it.
    /// </summary>
    public float ground_top;
    /// <summary>
    /// Front-layer prefabs: back1_1 becomes set1[0] on the left and back1_2 becomes set1[1] on the
    /// right.
    /// </summary>
    public GameObject back1_1;
    public GameObject back1_2;
    public GameObject back2_1;
    public GameObject back2_2;
    public GameObject back2_3;
    public GameObject back2_4;
    public GameObject back3_1;
    public GameObject back3_2;
    /// <summary>
    /// Live instances of the front, middle and back layers, sized in Start from the count fields.
    /// </summary>
    GameObject[] set1;
    GameObject[] set2;
    GameObject[] set3;

    /// <summary>
    /// When false, Update still drifts the pieces but never moves them back ahead, so they keep
    /// moving away.
    /// </summary>
    public bool bActiveCreate = true;

    /// <summary>
    /// Set by the last instance to run Start; moveToCamera reads its arrays, so it needs Start to
    /// have run first.
    /// </summary>
    static public background me = null;
    /// <summary>
    /// Camera position captured in Start; stored as a Vector2, so the camera's z is dropped.
    /// </summary>
    static public Vector2 pos_camera_start = Vector2.zero;

    /// <summary>
    /// Shifts every piece in all three layers by the camera's x displacement since Start: a camera
    /// that started at 0 and is now at 12 gives move_x 12. The displacement is measured from the
    /// saved start on each call, not from the previous call, and y is left alone.
    /// </summary>
    public static void moveToCamera() {
        float move_x = Camera.main.transform.position.x-pos_camera_start.x;
        
        for (int i = 0; i < me.set1.Length; i++) {
            xMaster.Move(me.set1[i], move_x, 0, 0);
        }
        for (int i = 0; i < me.set2.Length; i++) {
            xMaster.Move(me.set2[i], move_x, 0, 0);
        }
        for (int i = 0; i < me.set3.Length; i++) {
            xMaster.Move(me.set3[i], move_x, 0, 0);
        }
    }

    /// <summary>
    /// Start clamps these to front 2–10, middle 4–10 and back 2–10, which leaves these values
    /// unchanged; Start fills exactly slots 0–1, 0–3 and 0–9, matching these lengths.
    /// </summary>
    int countFront = 2;
    int countMid = 4;
    int countBack = 10;

    GameObject[] temp = new GameObject[10];
    /// <summary>
    /// Gap between the two front pieces, indexed by xStage.cur_chapter, with entries for chapters 0
    /// to 5: chapter 2's 9 puts them 4.5 either side, and the others' 11 puts them 5.5 either side.
    /// </summary>
    float[] set1_dist = new float[] { 11,11,9,11,11,11 };

    void Start () {
        me = this;

        pos_camera_start = Camera.main.transform.position;

        // Writes 0 back into the shared xStage.cur_chapter, so unlimited mode always gets chapter
        // 0's layout.
        if (xStage.bUnlimitMode) {
            xStage.cur_chapter = 0;
        }

        if (countFront > 10) countFront = 10;
        if (countFront < 2) countFront = 2;

        if (countMid > 10) countMid = 10;
        if (countMid < 4) countMid = 4;

        if (countBack > 10) countBack = 10;
        if (countBack < 2) countBack = 2;

        set1 = new GameObject[countFront];
        set2 = new GameObject[countMid];
        set3 = new GameObject[countBack];

        // Translate moves each instance from the prefab's own position, along its own axes.
        set1[0] = Instantiate(back1_1) as GameObject;
        set1[0].transform.Translate(new Vector3(-set1_dist[xStage.cur_chapter]/2, ground_top, 0));
        set1[1] = Instantiate(back1_2) as GameObject;
        set1[1].transform.Translate(new Vector3(set1_dist[xStage.cur_chapter]/2, ground_top, 0));

        // Chapter 2 spreads the middle pieces evenly from -6 to 6 in steps of 4; chapter 1 and
        // every other chapter use offsets 1, 3, 6 and 9.
        if (xStage.cur_chapter ==1) { 
            set2[0] = Instantiate(back2_1) as GameObject;
            set2[0].transform.Translate(new Vector3(1, ground_top, 0));
            set2[1] = Instantiate(back2_2) as GameObject;
            set2[1].transform.Translate(new Vector3(3, ground_top, 0));
            set2[2] = Instantiate(back2_3) as GameObject;
            set2[2].transform.Translate(new Vector3(6, ground_top, 0));
            set2[3] = Instantiate(back2_4) as GameObject;
            set2[3].transform.Translate(new Vector3(9, ground_top, 0));
        }
        else if(xStage.cur_chapter==2) {
            set2[0] = Instantiate(back2_1) as GameObject;
            set2[0].transform.Translate(new Vector3(-6, ground_top, 0));
            set2[1] = Instantiate(back2_2) as GameObject;
            set2[1].transform.Translate(new Vector3(-2, ground_top, 0));
            set2[2] = Instantiate(back2_3) as GameObject;
            set2[2].transform.Translate(new Vector3(2, ground_top, 0));
            set2[3] = Instantiate(back2_4) as GameObject;
            set2[3].transform.Translate(new Vector3(6, ground_top, 0));
        }
        else {
            set2[0] = Instantiate(back2_1) as GameObject;
            set2[0].transform.Translate(new Vector3(1, ground_top, 0));
            set2[1] = Instantiate(back2_2) as GameObject;
            set2[1].transform.Translate(new Vector3(3, ground_top, 0));
            set2[2] = Instantiate(back2_3) as GameObject;
            set2[2].transform.Translate(new Vector3(6, ground_top, 0));
            set2[3] = Instantiate(back2_4) as GameObject;
            set2[3].transform.Translate(new Vector3(9, ground_top, 0));
        }

        if(xStage.cur_chapter==1) {
            // First cluster of five around a random x in [2.5, 6.5]: set3[0] sits exactly at x
            // because Range(-0.0f, 0.0f) is 0, and the others are within ±1.5 of it.
            float x = UnityEngine.Random.Range(2.5f, 6.5f);

            set3[0] = Instantiate(back3_2) as GameObject;
            set3[0].transform.Translate(new Vector3(x+UnityEngine.Random.Range(-0.0f,0.0f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[1] = Instantiate(back3_1) as GameObject;
            set3[1].transform.Translate(new Vector3(x+UnityEngine.Random.Range(-1.5f,1.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
            set3[2] = Instantiate(back3_1) as GameObject;
            set3[2].transform.Translate(new Vector3(x + UnityEngine.Random.Range(-1.5f, 1.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
            set3[3] = Instantiate(back3_1) as GameObject;
            set3[3].transform.Translate(new Vector3(x + UnityEngine.Random.Range(-1.5f, 1.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
            set3[4] = Instantiate(back3_1) as GameObject;
            set3[4].transform.Translate(new Vector3(x + UnityEngine.Random.Range(-1.5f, 1.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));

            // Second cluster of five around a random x in [-4.5, 1], with a tighter ±0.5 spread.
            x = UnityEngine.Random.Range(-4.5f, 1f);

            set3[5] = Instantiate(back3_1) as GameObject;
            set3[5].transform.Translate(new Vector3(x+UnityEngine.Random.Range(-0.0f,0.0f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[6] = Instantiate(back3_1) as GameObject;
            set3[6].transform.Translate(new Vector3(x+UnityEngine.Random.Range(-0.5f,0.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
            set3[7] = Instantiate(back3_1) as GameObject;
            set3[7].transform.Translate(new Vector3(x + UnityEngine.Random.Range(-0.5f, 0.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
            set3[8] = Instantiate(back3_2) as GameObject;
            set3[8].transform.Translate(new Vector3(x + UnityEngine.Random.Range(-0.5f, 0.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
            set3[9] = Instantiate(back3_2) as GameObject;
            set3[9].transform.Translate(new Vector3(x + UnityEngine.Random.Range(-0.5f, 0.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
        }
        else if(xStage.cur_chapter==2) {
            // Chapter 2 uses a fixed row instead: ten pieces every 1.5 from -6 to 7.5, alternating
            // back3_1 and back3_2, each jittered by ±0.5.
            float x = -6;

            set3[0] = Instantiate(back3_1) as GameObject;
            set3[0].transform.Translate(new Vector3(x+UnityEngine.Random.Range(-0.5f,0.5f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[1] = Instantiate(back3_2) as GameObject;
            set3[1].transform.Translate(new Vector3(x+1.5f+UnityEngine.Random.Range(-0.5f,0.5f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[2] = Instantiate(back3_1) as GameObject;
            set3[2].transform.Translate(new Vector3(x+3+UnityEngine.Random.Range(-0.5f,0.5f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[3] = Instantiate(back3_2) as GameObject;
            set3[3].transform.Translate(new Vector3(x+4.5f+UnityEngine.Random.Range(-0.5f,0.5f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[4] = Instantiate(back3_1) as GameObject;
            set3[4].transform.Translate(new Vector3(x+6+UnityEngine.Random.Range(-0.5f,0.5f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[5] = Instantiate(back3_2) as GameObject;
            set3[5].transform.Translate(new Vector3(x+7.5f+UnityEngine.Random.Range(-0.5f,0.5f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[6] = Instantiate(back3_1) as GameObject;
            set3[6].transform.Translate(new Vector3(x+9+UnityEngine.Random.Range(-0.5f,0.5f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[7] = Instantiate(back3_2) as GameObject;
            set3[7].transform.Translate(new Vector3(x+10.5f+UnityEngine.Random.Range(-0.5f,0.5f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[8] = Instantiate(back3_1) as GameObject;
            set3[8].transform.Translate(new Vector3(x+12+UnityEngine.Random.Range(-0.5f,0.5f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[9] = Instantiate(back3_2) as GameObject;
            set3[9].transform.Translate(new Vector3(x+13.5f+UnityEngine.Random.Range(-0.5f,0.5f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
        }
        else {
            float x = UnityEngine.Random.Range(2.5f, 6.5f);

            set3[0] = Instantiate(back3_2) as GameObject;
            set3[0].transform.Translate(new Vector3(x+UnityEngine.Random.Range(-0.0f,0.0f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[1] = Instantiate(back3_1) as GameObject;
            set3[1].transform.Translate(new Vector3(x+UnityEngine.Random.Range(-1.5f,1.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
            set3[2] = Instantiate(back3_1) as GameObject;
            set3[2].transform.Translate(new Vector3(x + UnityEngine.Random.Range(-1.5f, 1.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
            set3[3] = Instantiate(back3_1) as GameObject;
            set3[3].transform.Translate(new Vector3(x + UnityEngine.Random.Range(-1.5f, 1.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
            set3[4] = Instantiate(back3_1) as GameObject;
            set3[4].transform.Translate(new Vector3(x + UnityEngine.Random.Range(-1.5f, 1.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));

            x = UnityEngine.Random.Range(-4.5f, 1f);

            set3[5] = Instantiate(back3_1) as GameObject;
            set3[5].transform.Translate(new Vector3(x+UnityEngine.Random.Range(-0.0f,0.0f), ground_top + UnityEngine.Random.Range(-1f,0), 0));
            set3[6] = Instantiate(back3_1) as GameObject;
            set3[6].transform.Translate(new Vector3(x+UnityEngine.Random.Range(-0.5f,0.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
            set3[7] = Instantiate(back3_1) as GameObject;
            set3[7].transform.Translate(new Vector3(x + UnityEngine.Random.Range(-0.5f, 0.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
            set3[8] = Instantiate(back3_2) as GameObject;
            set3[8].transform.Translate(new Vector3(x + UnityEngine.Random.Range(-0.5f, 0.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
            set3[9] = Instantiate(back3_2) as GameObject;
            set3[9].transform.Translate(new Vector3(x + UnityEngine.Random.Range(-0.5f, 0.5f), ground_top + UnityEngine.Random.Range(-1f, 0), 0));
        }

        // The parent is reused if it is already in the scene, so repeated Starts add to the same
        // object.
        GameObject empty_background_objects = GameObject.Find("background_objects");
        
        if (empty_background_objects == null) {
            empty_background_objects = new GameObject("background_objects");
        }

        foreach (GameObject obj in set1) {
            obj.transform.parent = empty_background_objects.gameObject.transform;
        }
        foreach (GameObject obj in set2) {
            obj.transform.parent = empty_background_objects.gameObject.transform;
        }
        foreach (GameObject obj in set3) {
            obj.transform.parent = empty_background_objects.gameObject.transform;
        }			
    }

    void Update () {
        // Scrolling freezes while paused, while the camera's horizontal motion is stopped or while
        // the bird is dead; the pieces resume from where they were.
        if (xStage.bPause) return;
        if (MoveCamera.bStopCameraX) return;
        if (MoveCamera.bStopped) return;
        if (BirdMove.state == bState.State_DEAD) return;
        
        // 움직이기
        for (int i = 0; i < set1.Length; i++) {
            // Each frame the layers move right by 1, 1.7 and 2.2 times xData.FRAME (front, middle,
            // back), so the back layer advances fastest.
            set1[i].transform.Translate(new Vector3(1*xData.FRAME,0,0), Space.Self);
            if (bActiveCreate) {
                // Wraps a piece once it trails this object by more than 11 by moving it 22 ahead.
                // For example, with the object at 30, a piece at 18.9 is 11.1 behind, so it moves
                // to 40.9, now 10.9 ahead.
                if (this.transform.position.x - set1[i].transform.position.x > 11) {
                    set1[i].transform.Translate(new Vector3(22, 0, 0), Space.Self);
                }
            }
        }

        for (int i = 0; i < set2.Length; i++) {
            set2[i].transform.Translate(new Vector3(1.7f*xData.FRAME, 0, 0), Space.Self);
            if (bActiveCreate) {
                // The middle and back layers use a distance of 9 and a jump of 18, with the same
                // arithmetic.
                if (this.transform.position.x - set2[i].transform.position.x > 9) {
                    set2[i].transform.Translate(new Vector3(18, 0, 0), Space.Self);
                }
            }
        }
        for (int i = 0; i < set3.Length; i++) {
            set3[i].transform.Translate(new Vector3(2.2f*xData.FRAME, 0, 0), Space.Self);
            if (bActiveCreate) {
                if (this.transform.position.x - set3[i].transform.position.x > 9) {
                    set3[i].transform.Translate(new Vector3(18, 0, 0), Space.Self);
                }
            }
        }
    }
}
