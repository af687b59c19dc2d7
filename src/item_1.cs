/*
 * Drives an item that drifts by mv each frame in unlimited mode. While the magnet power-up is on,
 * it latches onto the object named "BirdPlayer" once in range and is pulled toward it. Touching a
 * Player-layer collider spawns five effect prefabs and raises the shared static count. It also
 * moves the item 50 units along -x and marks it eaten, so Update and the trigger ignore it until
 * resetData runs again. In unlimited mode the new count is sent to the xScore on "xScore_score".
 */
using UnityEngine;

public class item_1 : MonoBehaviour {

    public static int count_retry_prev = 0;
    public static int count;

    public GameObject eff1,eff2,eff3,eff4,eff5;
    private float counter;
    public Vector3 mv = Vector3.zero;

    public bool isEated;

    /// <summary>
    /// Re-arms an item at its local origin. On a coin flip it goes to the upper band (y 0.5 to 1.5)
    /// heading down, or the lower band (y -1.5 to -0.5) heading up, with x drift between -0.4 and
    /// 0.4.
    /// </summary>
    public void resetData () {
        isEated = false;
        transform.localPosition = new Vector3(0,0,0);
        transform.localEulerAngles = new Vector3(0,0,0);

        if ( Random.Range(0,2) == 0 ) {
            xMaster.setPosYw( this.gameObject, Random.Range(0.5f,1.5f) );
            mv = new Vector3(Random.Range(-0.4f,0.4f),-Random.Range(0.1f,0.15f),0);
        } else {
            xMaster.setPosYw( this.gameObject, Random.Range(-1.5f,-0.5f) );
            mv = new Vector3(Random.Range(-0.4f,0.4f),Random.Range(0.1f,0.15f),0);
        }
    }
    void Update () {

        if ( isEated ) return;

        if ( xStage.bUnlimitMode ) {
            // The drift only moves the item in unlimited mode; elsewhere items stay put unless
            // pulled.
            transform.position += new Vector3(mv.x*xData.FRAME,mv.y*xData.FRAME,0);
        }

        if ( !Bird.bMagneticBird ) return;

        if ( !isMagneticLauched ) {
            distance = xMaster.GetDistance( this.gameObject, bird.gameObject );
            // The capture radius is 1.5, or 1.7 in unlimited mode. Once latched, the pull keeps
            // going regardless of distance until counter reaches 1.
            if ( distance < ( 1.5f + ((xStage.bUnlimitMode)?0.2f:0f) ) ) {
                isMagneticLauched = true;
            }
        } else {
            distance = xMaster.GetDistance( this.gameObject, bird.gameObject );
            // counter grows by 1 per second, or 2 in unlimited mode, so a pull lasts about 1 s or
            // 0.5 s.
            counter += Time.smoothDeltaTime*1f*((xStage.bUnlimitMode)?2f:1f);
            if ( counter < 1f ) {
                // Each frame steps toward the bird by the current distance scaled by what
                // RangePerDef returns for counter.
                xMaster.MoveByAngle( this.gameObject, xMaster.GetAngle(this.gameObject,bird.gameObject), distance*xMath.RangePerDef(4,counter) );
                // 60프레임 environ에서 calc뽑아놓은것 고대로 가져다 쓴 값임
            } else {
                isMagneticLauched = false;
                counter = 0;
            }
        }
    }

    void OnTriggerEnter( Collider hit )
    {
        if ( isEated ) return;

        int t_layer = hit.gameObject.layer;
        if ( t_layer == LayerMask.NameToLayer("Player") ) {
            Collision();
        } else {

        }
    }

    // Use this for initialization
    void Start () {
        counter = 0;
        isMagneticLauched = false;
        // The bird is looked up by name once here; Update relies on it whenever the magnet is
        // active.
        bird = GameObject.Find("BirdPlayer");
    }

    private bool isMagneticLauched;
    private float bx,by,cx,cy,dx,dy;
    private float distance;

    private GameObject bird;

    void Collision ()
    {
        GameObject eff1o = null;
	    eff1o = (GameObject)Instantiate(eff1);
        eff1o.transform.position = this.transform.position;

        GameObject eff2o = null;
	    eff2o = (GameObject)Instantiate(eff2);
        eff2o.transform.position = this.transform.position;

        GameObject eff3o = null;
	    eff3o = (GameObject)Instantiate(eff3);
        eff3o.transform.position = this.transform.position;

        GameObject eff4o = null;
	    eff4o = (GameObject)Instantiate(eff4);
        eff4o.transform.position = this.transform.position;

        GameObject eff5o = null;
	    eff5o = (GameObject)Instantiate(eff5);
        eff5o.transform.position = this.transform.position;

        count ++;
        // In chapter 0 outside unlimited mode, count is remapped after the increment. Pickups 1, 2
        // and 3 give 1, 12 and 18; for example, the second gives 1+1=2, which becomes 12.
        if ( xStage.cur_chapter == 0 && !xStage.bUnlimitMode ) {
            if ( count == 0 ) {
                count = 0;
            } else if ( count == 1 ) {
                count = 1;
            } else if ( count == 2 ) {
                count = 12;
            } else {
                count = 18;
            }
        }
        // The item is moved away rather than destroyed; resetData later returns it to its local
        // origin.
        transform.Translate( new Vector3(-50,0,0) );
        isEated = true;
        isMagneticLauched = false;
        counter = 0;

        // setScore receives the running static count, which is shared by all items, not a per-item
        // value.
        if ( xStage.bUnlimitMode && GameObject.Find("xScore_score") != null && GameObject.Find("xScore_score").GetComponent<xScore>() != null ) {
            GameObject.Find("xScore_score").GetComponent<xScore>().setScore(
                count
            );
        }
    }
}
