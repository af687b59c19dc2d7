/*
 * Component with empty Start and Update, so it has no behaviour of its own.
 */
using UnityEngine;

public class current_coin : MonoBehaviour
{
    void Start ()
    {
    }
    
    void Update ()
    {
    }
    
    
    
}
