/*
 * Each frame shows bgtexture[0] while Shop_Controller.giftbg is set, otherwise bgtexture[1].
 */
using UnityEngine;

public class shop_BG : MonoBehaviour {

	public GUITexture bg ;
	public Texture[] bgtexture;
	void Start () {
	
	}
	void Update () {
		if(Shop_Controller.giftbg)
		{
			bg.texture = bgtexture[0];
		}else{
			bg.texture = bgtexture[1];
		}
	}
}
