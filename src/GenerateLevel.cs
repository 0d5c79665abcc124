/*
 * Render is public but has an empty body, so calling it does nothing.
 */
using UnityEngine;

public class GenerateLevel : MonoBehaviour 
{
	
	public void Render () 
	{
	}
}
