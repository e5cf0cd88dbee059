/*
 * Swings the object's z rotation between -15 and 15 degrees, at 20 degrees per second.
 */
using UnityEngine;


public class unlock_lvl_sc : MonoBehaviour {




    void FixedUpdate()
    {
        transform.rotation = Quaternion.Euler(0, 0, -15 + Mathf.PingPong(Time.time * 20, 30));
    }
}
