/*
 * Attaches an empty component with no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class Coins : MonoBehaviour 
{
	public virtual void Start (){}
	
	public virtual void Update (){
		
	}
}
