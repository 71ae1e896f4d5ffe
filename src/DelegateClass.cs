/*
 * Registers its two handlers on the delegate fields while enabled. Half a second after Start it
 * invokes the success delegate, which by default prints a message.
 */
using UnityEngine;

public class DelegateClass : MonoBehaviour
{
	
	public static DelegateClass _instance;
	void OnEnable()
	{
		_instance = this;
		_eventSucess += OnSuccess;
		_eventFail += OnFail;
	}
	
	void OnDisable()
	{
		_instance = null;
		_eventSucess -= OnSuccess;
		_eventFail -= OnFail;
	}
	
	public EventSuccess _eventSucess;
	public EventFail _eventFail;
	
	
	void Start ()
	{
		
		Invoke ("After", 0.5f);
		
	}
	
	void After ()
	{
		_eventSucess ();
	}
	void OnSuccess ()
	{
		print ("Success Prefined");
		
	}
	void OnFail ()
	{
		print ("Fail 2");
		
	}
}
