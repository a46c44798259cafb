/*
 * Loads the Title scene as soon as this object starts.
 */
using UnityEngine;

public class StartDummy : MonoBehaviour
{
    public StartDummy()
    {

    }
	
	void Start()
    {
        Application.LoadLevel("Title");

	}
}
