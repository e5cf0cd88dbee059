/*
 * Sets movied on its block component, may spawn a burning copy of first_row_block in row zero,
 * bursts five star_anim copies at its own position, then destroys its own GameObject; Update
 * shrinks it toward zero scale.
 */
using UnityEngine;

public class die : MonoBehaviour {
    public GameObject block;
    public GameObject block2;
    private block Block;
    public GameObject blockx;
    private float border;

    private GameObject gold_star_1;
    private GameObject gold_star_2;

    void Start () {
        gold_star_1 = GameObject.Find("star_anim");
        gold_star_2 = GameObject.Find("die_simbol");

        Block = GetComponent<block>();
        Block.movied = true;
        border = 1.7f;
        int i, j;
        float x = -border;
        float y = -border;
        // Walks a 6 by 8 grid with 1.7 spacing, with x starting at -1.7 so the first column is 0.
        // Only the j == 0 pass has y == 0, so at most one copy spawns per column; for example, a
        // block named block1.7_0 spawns its copy at (1.7, 0, 0).
        for (i = 0; i < 6; i++) {
            x += border;
            for (j = 0; j < 8; j++) {
                if (j == 0) {
                    y = 0f;
                } else {
                    y += border;
                }
                if (name == "block" + x + "_0" && y == 0f) {
                    blockx = GameObject.Find("first_row_block");
                    block2 = Instantiate(blockx, new Vector3(x, 0, 0), Quaternion.identity) as GameObject;
                    block2.AddComponent("block_burning");
                }
            }
        }



        Instantiate(gold_star_1, transform.position, transform.rotation);
        Instantiate(gold_star_1, transform.position, transform.rotation);
        Instantiate(gold_star_1, transform.position, transform.rotation);
        Instantiate(gold_star_1, transform.position, transform.rotation);
        Instantiate(gold_star_1, transform.position, transform.rotation);
        Destroy(gameObject);

    }
    
    void Update () {
        transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0f, 0f, 0f), Time.deltaTime * 10f);

    }
}
