/*
 * Moves one leaf-like particle spawned near the camera. Start places it by type, which the spawner
 * sets right after Instantiate and which Unity's deferred Start therefore sees. Update then moves
 * it each frame while not paused and destroys it once it is far enough below or to the left of the
 * camera.
 */
using UnityEngine;

public class leaf : MonoBehaviour {
    /// <summary>
    /// Sideways drift per second for the default falling motion; leaf_Manager gives it a value in
    /// [-0.4, 0.4].
    /// </summary>
    public float wind;
    public float speedDefOne = 1;
    bool _bStop;
    public bool bStop {
        get { return _bStop; }
        set {
            _bStop = value;
        }
    }
    public bool bCut;
    public bool isRotate = true;
    float angle;
    public int type = 1;

    void Start () {
        float x = 0;

        switch (type) {
            case 1:
                transform.position = new Vector2(Camera.main.transform.position.x+Random.Range(-5f,5f), Camera.main.transform.position.y+3);
                break;
            case 2:
                transform.position = new Vector2(Camera.main.transform.position.x + 10, Camera.main.transform.position.y + Random.Range(-5f, 5f));
                // Only types 2 and 3 set angle and pass it to MoveByAngle; the other types leave
                // it at 0.
                angle = Random.Range(170f, 180f);
                break;
            case 3:
                transform.position = new Vector2(Camera.main.transform.position.x + 10, Camera.main.transform.position.y + Random.Range(-5f, 5f));
                angle = Random.Range(170f, 180f);
                break;
            case 4:
                transform.position = new Vector2(Camera.main.transform.position.x + Random.Range(-5f, 5f), Camera.main.transform.position.y + 3);
                // Type 4 also gets a random uniform scale between 0.25 and 0.5.
                x = Random.Range(0.25f, 0.5f);
                xMaster.SetScale(gameObject, x, x, 1);
                break;
            default:
                transform.position = new Vector2(Camera.main.transform.position.x + Random.Range(-5f, 5f), Camera.main.transform.position.y + 3);
                break;
        }
    }

    void Update () {
        if (xStage.bPause) return;

        switch (type) {
            case 2:
                // 방향을 정해주고 그 방향으로 움직인다!
                xMaster.MoveByAngle(gameObject, angle, Time.deltaTime * speedDefOne * 3);
                float temp = transform.localScale.x;
                // Scale grows by 1 per second while -0.1 per second is passed to AddAlphaDirect.
                xMaster.SetScale(gameObject, temp + Time.deltaTime * 1, temp + Time.deltaTime * 1, 1);
                xMaster.AddAlphaDirect(gameObject, -Time.deltaTime * 0.1f);
                break;

            case 3:
                // 방향을 정해주고 그 방향으로 움직인다!
                xMaster.MoveByAngle(gameObject, angle, Time.deltaTime * speedDefOne * 3);
                // This is the temp declared in case 2: C# switch sections share one scope, so
                // declaring it again here would not compile.
                temp = transform.localScale.x;
                xMaster.SetScale(gameObject, temp + Time.deltaTime * 1, temp + Time.deltaTime * 1, 1);
                xMaster.AddAlphaDirect(gameObject, -Time.deltaTime * 0.1f);
                break;

            default:
                // Falls at 3 × speedDefOne per second in world space while drifting sideways by
                // wind.
                transform.Translate(new Vector2(wind * Time.deltaTime, -3 * Time.deltaTime * speedDefOne), Space.World);
                break;
        }

        // The turn of 4 degrees per axis is applied per frame and is not scaled by deltaTime, so
        // spin speed follows the frame rate.
        if (isRotate)
            transform.Rotate(new Vector3(4, 4, 4), Space.World);

        // Removed once it is more than 10 below or more than 30 to the left of the camera; no
        // other direction is checked.
        if (Camera.main.transform.position.y - transform.position.y > 10 || Camera.main.transform.position.x - transform.position.x > 30) {
            Destroy(this.gameObject);
        }
    }
}
