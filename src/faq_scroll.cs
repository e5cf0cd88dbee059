/*
 * Drives a five-page horizontal swipe panel. A press records the pointer and the page offset,
 * dragging moves the offset by the pixel distance over 35, and a release snaps it to the nearest
 * page at 0, -11, -22, -33 or -44 and lights the matching dot. Every frame the offset is clamped
 * to that range and fr_block eases toward it.
 */
using UnityEngine;


public class faq_scroll : MonoBehaviour {
    public Sprite dot1;
    public Sprite dot2;

    private GameObject fr_block;
    private GameObject dot_transparent_1;
    private GameObject dot_transparent_2;
    private GameObject dot_transparent_3;
    private GameObject dot_transparent_4;
    private GameObject dot_transparent_5;
    float xPos;
    float press_x;
    float pointer_x;
    float drag;
    float xn;
    float xn_at_press;
    int speed;
    float alpha;

    void Start () {
        fr_block = GameObject.Find("fr_block");
        xn = 0;
        alpha = 0;
        speed =5;
        // Added to the offset to get fr_block's target x, so page 0 sits at 4.25.
        xPos = 4.25f;

        dot_transparent_1 = GameObject.Find("dot_transparent_1");
        dot_transparent_2 = GameObject.Find("dot_transparent_2");
        dot_transparent_3 = GameObject.Find("dot_transparent_3");
        dot_transparent_4 = GameObject.Find("dot_transparent_4");
        dot_transparent_5 = GameObject.Find("dot_transparent_5");

        dot_transparent_1.GetComponent<SpriteRenderer>().sprite = dot1;
    }
	
	void Update () {

        if (Input.GetMouseButtonDown(0)){
            press_x = Input.mousePosition.x;
            xn_at_press = xn;
        }
        if (Input.GetMouseButton(0)){
            pointer_x = Input.mousePosition.x;
            drag = pointer_x - press_x;
            // Drag is measured from the press, so a -420 pixel drag from page 0 gives xn = -12,
            // which snaps to the page at -11 on release.
            xn = xn_at_press + (drag / 35f);
        }

        // The bands are checked in order, and each snapped value falls outside the later bands, so
        // one release lights one dot. A value exactly on a boundary such as -5.5 or -38 matches no
        // band, stays where it is and lights none.
        if (Input.GetMouseButtonUp(0)) {
            if (xn > -5.5){
                xn = 0;
                dot_transparent_1.GetComponent<SpriteRenderer>().sprite = dot1;
            }
            else {
                dot_transparent_1.GetComponent<SpriteRenderer>().sprite = dot2;
            }

            if (xn < -5.5 && xn > -16.5) {
                xn = -11f;
                dot_transparent_2.GetComponent<SpriteRenderer>().sprite = dot1;
            }
            else {
                dot_transparent_2.GetComponent<SpriteRenderer>().sprite = dot2;
            }

            if (xn < -16.5 && xn > -27.5) 
            {
                xn = -22f;
                dot_transparent_3.GetComponent<SpriteRenderer>().sprite = dot1;
            }
            else 
            {
                dot_transparent_3.GetComponent<SpriteRenderer>().sprite = dot2;
            }


            if (xn < -27.5 && xn > -38) {
                xn = -33;
                dot_transparent_4.GetComponent<SpriteRenderer>().sprite = dot1;
            }
            else {
                dot_transparent_4.GetComponent<SpriteRenderer>().sprite = dot2;
            }

            if (xn < -38) {
                xn = -44;

                dot_transparent_5.GetComponent<SpriteRenderer>().sprite = dot1;
            }
            else {
                dot_transparent_5.GetComponent<SpriteRenderer>().sprite = dot2;
            }
            
        }
        // Easing runs at 5 near either end and 10 between; these checks use xn before the clamp
        // below.
        if (xn > -4) {
            speed = 5;
        }
        if (xn < -40) {
            speed = 5;
        }
        if (xn > -44 && xn < -4) {
            speed = 10;
        }
        if (xn > 0){
            xn = 0;
        }
        if (xn < -44) {
            xn = -44;
        }
       fr_block.transform.position = Vector3.Lerp(fr_block.transform.position, new Vector3(xn + xPos, fr_block.transform.position.y, fr_block.transform.position.z), Time.deltaTime * speed);
	}
}
