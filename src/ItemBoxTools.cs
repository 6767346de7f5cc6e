using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start and Update have empty bodies, so the component adds no behaviour.
/// </summary>
public class ItemBoxTools : MonoBehaviour 
{

	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
}
