/*
 * Debug key hook: D calls CallAllAnims and F calls ReverseAll on the assigned ButtonAnims.
 */
using UnityEngine;

public class Trst : MonoBehaviour
{
	public ButtonAnims _exitPage;
	void Start ()
	{

	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.D))
		{
			_exitPage.CallAllAnims();
		}
		if(Input.GetKeyDown(KeyCode.F))
		{
			_exitPage.ReverseAll();
		}
	}
}
