/*
 * Only holds inspector-set data: a linked text transform, number, prices and id.
 */
using UnityEngine;

public class butbutscript : MonoBehaviour {

	public Transform text_assosiated;//gameobject text
	public int buttonnumber;
	public float formoney;
	public int forcoins;
	public string my_id;
}
