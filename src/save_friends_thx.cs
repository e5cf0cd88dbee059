/*
 * Fills the five friend caption objects with sprites from the current language's friends_fin
 * folder, then slides fr_block sideways according to the level being played. The language falls
 * back to "eng" when unset, and the result is saved in PlayerPrefs.
 */
using UnityEngine;

public class save_friends_thx : MonoBehaviour
{
	private string language;

	private GameObject panda_txt;

	private GameObject sova_txt;

	private GameObject enot_txt;

	private GameObject kro_txt;

	private GameObject vydra_txt;

	private GameObject fr_block;

	private void Start()
	{
		this.panda_txt = GameObject.Find("panda_txt");
		this.sova_txt = GameObject.Find("sova_txt");
		this.enot_txt = GameObject.Find("enot_txt");
		this.kro_txt = GameObject.Find("kro_txt");
		this.vydra_txt = GameObject.Find("vydra_txt");
		this.fr_block = GameObject.Find("fr_block");
		// An empty language becomes "eng" in both this field and lvl_param. The value is then
		// written to the "language" preference.
		if (lvl_param.language == string.Empty)
		{
			this.language = "eng";
			lvl_param.language = "eng";
		}
		this.language = lvl_param.language;
		Debug.Log("language = " + this.language);
		PlayerPrefs.SetString("language", lvl_param.language);
		Sprite panda_sprite = (Sprite)Resources.Load(lvl_param.language + "/friends_fin/panda_txt", typeof(Sprite));
		Sprite sova_sprite = (Sprite)Resources.Load(this.language + "/friends_fin/sova_txt", typeof(Sprite));
		Sprite enot_sprite = (Sprite)Resources.Load(this.language + "/friends_fin/enot_txt", typeof(Sprite));
		Sprite kro_sprite = (Sprite)Resources.Load(this.language + "/friends_fin/kro_txt", typeof(Sprite));
		Sprite vydra_sprite = (Sprite)Resources.Load(this.language + "/friends_fin/vydra_txt", typeof(Sprite));
		this.panda_txt.GetComponent<SpriteRenderer>().sprite = panda_sprite;
		this.sova_txt.GetComponent<SpriteRenderer>().sprite = sova_sprite;
		this.enot_txt.GetComponent<SpriteRenderer>().sprite = enot_sprite;
		this.kro_txt.GetComponent<SpriteRenderer>().sprite = kro_sprite;
		this.vydra_txt.GetComponent<SpriteRenderer>().sprite = vydra_sprite;
		Debug.Log("friends_fin");
		// The block's x is 11 - level * 1.1. Level 10 gives 0, and level 20 gives -11.
		this.fr_block.transform.position = new Vector3(11f - lvl_param.lvl_to_play * 1.1f, this.fr_block.transform.position.y, this.fr_block.transform.position.z);
	}
}
