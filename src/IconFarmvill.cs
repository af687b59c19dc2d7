/*
 * Starts the Evvonia login when a press and release both land on this object's collider.
 */
using UnityEngine;

public class IconFarmvill : MonoBehaviour
{
    void OnMouseUpAsButton()
    {
        EvvoniaManager.EvvoniaLogin();
    }
}
