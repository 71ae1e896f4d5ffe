/*
 * Compares a run's value with the best one saved for its level in PlayerPrefs, keeps the lower one
 * as the best, and writes the total, best and run values to three GUIText labels. Each level case
 * repeats the same steps under its own key.
 */
using UnityEngine;

public class ScoreDisplay : MonoBehaviour {

	public GUIText _total;
	public GUIText _best;
	public GUIText _your;
	public int _totalVal;
	public int _bestVal;
	public int _yourVal;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void Test(int number)
	{
		// The case number picks the PlayerPrefs key. A number other than 1, 2 or 3 changes
		// nothing.
		switch (number) 
		{
//Level 1
			case 1:
				
				_totalVal = 500;
				_bestVal = PlayerPrefs.GetInt("BestTimeLevel1");
				_yourVal = 200;
			
			// GetInt gives 0 for a key never saved, so 0 means there is no record yet and this run
			// becomes the best. Lower wins: a stored 250 against 200 is replaced, while a stored
			// 150 stays.
			if(_bestVal == 0)
			{
				_bestVal = _yourVal;
				PlayerPrefs.SetInt("BestTimeLevel1",_bestVal);
			}
			else 
			{
				if(_bestVal > _yourVal)
				{
					_bestVal = _yourVal;
					PlayerPrefs.SetInt("BestTimeLevel1",_bestVal);
				}
			}
			_total.text = _totalVal.ToString();
			_best.text = _bestVal.ToString();
			_your.text = _yourVal.ToString();
				break;

			case 2:
				
				_totalVal = 500;
				_bestVal = PlayerPrefs.GetInt("BestTimeLevel2");
				_yourVal = 200;
				
				if(_bestVal == 0)
				{
					_bestVal = _yourVal;
					PlayerPrefs.SetInt("BestTimeLevel2",_bestVal);
				}
				else 
				{
					if(_bestVal > _yourVal)
					{
						_bestVal = _yourVal;
						PlayerPrefs.SetInt("BestTimeLevel2",_bestVal);
					}
				}
				_total.text = _totalVal.ToString();
				_best.text = _bestVal.ToString();
				_your.text = _yourVal.ToString();

				break;
			case 3:
			
			_totalVal = 500;
			_bestVal = PlayerPrefs.GetInt("BestTimeLevel3");
			_yourVal = 200;
			
			if(_bestVal == 0)
			{
				_bestVal = _yourVal;
				PlayerPrefs.SetInt("BestTimeLevel3",_bestVal);
			}
			else 
			{
				if(_bestVal > _yourVal)
				{
					_bestVal = _yourVal;
					PlayerPrefs.SetInt("BestTimeLevel3",_bestVal);
				}
			}
			_total.text = _totalVal.ToString();
			_best.text = _bestVal.ToString();
			_your.text = _yourVal.ToString();
			break;

		}
	}
}
