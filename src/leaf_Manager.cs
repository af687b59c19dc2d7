/*
 * Spawns leaves in bursts separated by pauses while enabled, collecting them under a container
 * made on each enable. OnEnable creates the container, chooses whether to begin with a pause or a
 * burst, and starts makeLeaf. Each makeLeaf call waits, spawns one leaf and starts a fresh
 * makeLeaf. OnDisable sets bStop and destroys the container, taking its child leaves with it. A
 * makeLeaf that runs after that starts killLeaf instead of spawning.
 */
using System.Collections;
using UnityEngine;

public class leaf_Manager : MonoBehaviour {
    public bool bEver;
    public float interval_set_min = 2;
    public float interval_set_max = 15;
    public float interval_min = 0.05f;
    public float interval_max = 0.2f;
    public float wind;
    public bool bCut;
    public GameObject type_leaf1;
    public GameObject type_leaf2;
    public int thisChapterType = 1;
    public float speedDefOne = 1;
    public Vector2 wind_vector = Vector2.zero;

    GameObject obj;
    /// <summary>
    /// Leaves left in the current burst; at 0 the next makeLeaf waits for the long pause first.
    /// </summary>
    int EA;
    bool bStop;
    GameObject effChapList;
    GameObject temp;

    void OnEnable () {
        effChapList = new GameObject();
        effChapList.name = "eff_chap" + xStage.cur_chapter;

        bStop = false;

        // Half the time spawning starts with a pause; otherwise it starts directly with a burst of
        // getEA leaves.
        if (Random.Range(0, 2) == 0) {
            EA = 0;
        }
        else {
            EA = getEA();
        }

        StartCoroutine(makeLeaf());
    }

    IEnumerator killLeaf() {
        while (true) {
            temp = null;

            switch (thisChapterType) {
                case 1:
                    temp = GameObject.Find("leaf_1(Clone)");

                    if (temp == null) {
                        temp = GameObject.Find("leaf_2(Clone)");
                    }
                    break;
                case 2:
                    break;
                case 3:
                    temp = GameObject.Find("desert_4(Clone)");
                    break;
                case 4:
                    temp = GameObject.Find("ice_snow(Clone)");
                    break;
            }

            // For types 1 and 4, one leaf clone found by name is flagged and destroyed per frame
            // until the search finds none. Types 5 and up search for nothing, so temp stays null
            // and the loop ends at once.
            if (thisChapterType != 2 && thisChapterType != 3) {
                if (temp == null) break;

                if (temp.GetComponent<leaf>().bStop == false) {
                    temp.GetComponent<leaf>().bStop = true;
                }

                Destroy(temp);
            }

            yield return null;
        }

        yield return null;
    }

    void OnDisable () {
        bStop = true;

        // Destroying the container also destroys every leaf parented to it.
        if (effChapList != null) {
            Destroy(effChapList.gameObject);
        }
    }

    void Start () {

    }

    /// <summary>
    /// Burst size is 20 to 49 because the int Range upper bound is exclusive, or 0 for types 2 and
    /// 3.
    /// </summary>
    public int getEA() {
        switch (thisChapterType) {
            case 1:
                return Random.Range(20, 50);
            case 2:
                return 0;
            case 3:
                return 0;
            case 4:
                return Random.Range(20, 50);
            case 5:
                return Random.Range(20, 50);
            case 6:
                return Random.Range(20, 50);
            case 7:
                return Random.Range(20, 50);
            case 8:
                return Random.Range(20, 50);
            case 9:
                return Random.Range(20, 50);
            default:
                return Random.Range(20, 50);
        }
    }

    IEnumerator makeLeaf() {
        // From EA 0, a call waits interval_set_min to interval_set_max seconds (skipped when bEver
        // is set), refills EA to 20–49 and spawns one leaf. Each later call waits interval_min to
        // interval_max, decrements and spawns, so a refill to 30 yields 31 leaves before the next
        // pause. The refill uses Random.Range directly, not getEA.
        if (EA == 0) {
            if (bEver == false)
                yield return new WaitForSeconds(Random.Range(interval_set_min, interval_set_max));

            EA = Random.Range(20, 50);
        }
        else {
            yield return new WaitForSeconds(Random.Range(interval_min, interval_max));
            EA--;
        }

        if (bStop == false) {
            if (Random.Range(0, 2) == 0) {
                obj = Instantiate(type_leaf1) as GameObject;
            }
            else {
                obj = Instantiate(type_leaf2) as GameObject;
            }
            
            obj.transform.parent = effChapList.transform;
            // These settings land before the leaf's Start runs, so type already decides where it
            // spawns.
            obj.GetComponent<leaf>().wind = Random.Range(-0.4f, 0.4f);
            obj.GetComponent<leaf>().speedDefOne = speedDefOne;
            obj.GetComponent<leaf>().type = thisChapterType;

            if (bCut)
                obj.GetComponent<leaf>().bCut = Random.Range(0, 2) == 0 ? true : false;

            // The chain continues by starting a new coroutine rather than looping, and the current
            // one then ends.
            StartCoroutine(makeLeaf());
        }
        else {
            StartCoroutine(killLeaf());
        }
    }

    void Update () {

    }
}
