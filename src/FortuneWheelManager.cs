/*
 * Runs a six-sector prize wheel with a free spin that returns every 24 hours. Awake labels the
 * sectors and restores the last free-spin time from PlayerPrefs. A button click starts a spin,
 * taking the free path when one is due. Update recomputes whether a free spin is due, swaps the
 * free and paid buttons, and animates the spin over four seconds before choosing the prize from
 * the final angle. The last free-spin time is stored as DateTime ticks in a string.
 */
using System;  
using UnityEngine;
using UnityEngine.UI;

public class FortuneWheelManager : MonoBehaviour
{
	/// <summary>
	/// Prize amounts for the six sectors, also shown in the sector texts.
	/// </summary>
	public int Sector1 = 50;
	public int Sector2 = 15;
	public int Sector3 = 10;
	public int Sector4 = 40; 
	public int Sector5 = 10;
	public int Sector6 = 25;
	public int SpinCost = 25;

	public GameObject PaidTurnButton;
	public GameObject FreeTurnButton;
	public GameObject Circle;
	
	public Text Sector1Text;
	public Text Sector2Text;
	public Text Sector3Text;
	public Text Sector4Text;
	public Text Sector5Text;
	public Text Sector6Text;
	
	private bool _isStarted;
	private float[] _sectorsAngles;
	private float _finalAngle;
	private float _startAngle;
	private float _currentLerpRotationTime; 

	/// <summary>
	/// Free-spin cooldown. Minutes and seconds default to 0, so the wait is exactly 24 hours.
	/// </summary>
	private int _timerMaxHours = 24;
	private int _timerMaxMinutes;
	private int _timerMaxSeconds;
	private int _timerRemainingHours; 
	private int _timerRemainingMinutes; 
	private int _timerRemainingSeconds;
	private DateTime _nextFreeTurnTime;
	private const string LAST_FREE_TURN_TIME_NAME = "LastFreeTurnTimeTicks";

	private bool _isPaidTurnEnabled = true;
	private bool _isFreeTurnEnabled = true;
	#region Calculate

	private bool _isFreeTurnAvailable;

	#endregion

	public float angle, t;
	void Awake()
	{
		Sector1Text.text=Sector1.ToString();
		Sector2Text.text=Sector2.ToString();
		Sector3Text.text=Sector3.ToString();
		Sector4Text.text=Sector4.ToString();
		Sector5Text.text=Sector5.ToString(); 
		Sector6Text.text=Sector6.ToString();

		if (_isFreeTurnEnabled)
		{
			if (!PlayerPrefs.HasKey(LAST_FREE_TURN_TIME_NAME))
			{
				// Seeding a time seven days in the past makes the first free spin available at
				// once.
				PlayerPrefs.SetString(LAST_FREE_TURN_TIME_NAME, DateTime.Now.AddDays(-7).Ticks.ToString());
			}
			SetNextFreeTime();
		}
	}

	
	private void TurnWheelForFree()
	{
		TurnWheel(true);
	}

	private void TurnWheelForCoins()
	{
		TurnWheel(false);
	}

	private void TurnWheel(bool isFree)
	{
		_currentLerpRotationTime = 0f;
		//Добавить все возможные углы
		_sectorsAngles = new float[] {60, 120 , 180, 240 , 300 , 360};
		
		//circles count
		int fakeCirclesCount = 5;
		//random angle
		float fillAngle = _sectorsAngles[UnityEngine.Random.Range(0, (_sectorsAngles.Length))];
		
		// Five full turns plus one random sector stop. For a pick of 120 the target is -(1800 +
		// 120) = -1920.
		_finalAngle = -(fakeCirclesCount * 360 + fillAngle);
		_isStarted = true; 
		
		if (isFree)
		{
			// Only a free spin resets the cooldown: it writes the current time and recomputes the
			// next free time.
			PlayerPrefs.SetString(LAST_FREE_TURN_TIME_NAME, DateTime.Now.Ticks.ToString());
			SetNextFreeTime();
		} 
	}

	

	public void TurnWheelButtonClick()
	{

		if (_isFreeTurnAvailable)
		{
			TurnWheelForFree();
		}
		else if (_isPaidTurnEnabled)
		{
			TurnWheelForCoins();
		}
	}

	

	public void SetNextFreeTime()
	{  
		_timerRemainingHours = _timerMaxHours;
		_timerRemainingMinutes = _timerMaxMinutes;
		_timerRemainingSeconds = _timerMaxSeconds;
		// The next free time is the stored last time plus the cooldown. If the key is absent the
		// current time is used, so the next spin is a full cooldown away.
		_nextFreeTurnTime =
			new DateTime(
				Convert.ToInt64(PlayerPrefs.GetString(LAST_FREE_TURN_TIME_NAME, DateTime.Now.Ticks.ToString())))
				.AddHours(_timerMaxHours)
				.AddMinutes(_timerMaxMinutes)
				.AddSeconds(_timerMaxSeconds);  
		// Stays false until Update sees the current time reach _nextFreeTurnTime.
		_isFreeTurnAvailable = false;

	} 

	private void GiveAwardByAngle()
	{
		// C# remainder keeps the sign of the dividend, so TurnWheel's stops give 0 or a negative
		// multiple of 60. For example, -1920 % 360 = -120 gives Sector5, and a pick of 360 gives
		// -2160 % 360 = 0, which is Sector1. An angle with no case gives 30.
		switch ((int) _startAngle)
		{
			case 0:
               RewardCoins(Sector1);  
				break;
			
            case -330:
               RewardCoins(Sector1);  
				break;

			case -300:
                RewardCoins(Sector2); 
				break;

            case -270:
				RewardCoins(Sector2); 
				break;
			
			case -240:
				RewardCoins(Sector3); 
				break;

		    case -210:
				RewardCoins(Sector3); 
				break;

            case -180:
				RewardCoins(Sector4); 
				break;
		
		    case -150:
				RewardCoins(Sector4); 
				break;
			
			case -120:
				RewardCoins(Sector5); 
				break;

			case -90: 
				RewardCoins(Sector5); 
				break;
			
			case -60:
				RewardCoins(Sector6);
				break;

			case -30:
				RewardCoins(Sector6);
				break;

			default:
				RewardCoins(30); 
				break;
		}
	}

	private void ShowTurnButtons()
	{
		// When a free spin is due, the free button shows. When paid spins are off, the free button
		// is shown and then hidden. Otherwise the paid button shows, but it is hidden while the
		// wheel turns.
		if (_isFreeTurnAvailable)
		{
			ShowFreeTurnButton();
			EnableFreeTurnButton();
		}
		else if (!_isPaidTurnEnabled)
		{
			ShowFreeTurnButton();
			DisableFreeTurnButton();
		}
		else
		{
			ShowPaidTurnButton();
			if (_isStarted)
			{
				DisablePaidTurnButton();
			}
			else
			{
				EnablePaidTurnButton();
			}
		}
	}

	void Update()
	{  
		// The free spin is offered again once its time has come.
		_isFreeTurnAvailable = _isFreeTurnEnabled && DateTime.Now >= _nextFreeTurnTime;
		ShowTurnButtons();
		
		if (!_isStarted)
		{
			return;
		}

		// Turn wheel time 
		
		var lerpTime = 4f;
		_currentLerpRotationTime += Time.deltaTime;
		// The spin ends after four seconds even if the exact angle is never matched.
		if (_currentLerpRotationTime > lerpTime || Circle.transform.eulerAngles.z == _finalAngle)
		{
			_currentLerpRotationTime = lerpTime;
			_isStarted = false;
			
			// The stop angle, reduced to one turn, becomes the start of the next spin's
			// interpolation.
			_startAngle = _finalAngle % 360;
			// WHEEL TURN ENDED / HERE WE CALCULATE AWARD 		
			GiveAwardByAngle();
		}
		else
		{
			t = _currentLerpRotationTime / lerpTime;
			// This quintic ease, 6t^5 - 15t^4 + 10t^3, starts and ends at zero speed. At t = 0.5
			// it gives 0.5, so half the rotation is reached halfway through.
			t = t * t * t * (t * (6f * t - 15f) + 10f);

			angle = Mathf.Lerp(_startAngle, _finalAngle, t);
			Circle.transform.eulerAngles = new Vector3(0, 0, angle);
		} 	
	}

	private void RewardCoins(int awardCoins)
	{
		var go = GameObject.Find("MapScene");
		if (go != null) 
		{
		}
	}

	#region Button

	private void EnableButton(GameObject button) //Активация кнопки
	{
		button.SetActive(true);
	}

	private void DisableButton(GameObject button)//Отключение кнопки
	{
		button.SetActive(false);
	}

	private void EnableFreeTurnButton()
	{
		EnableButton(FreeTurnButton);
	}

	private void DisableFreeTurnButton()
	{
		DisableButton(FreeTurnButton);
	}

	private void EnablePaidTurnButton()
	{
		EnableButton(PaidTurnButton);
	}

	private void DisablePaidTurnButton()
	{
		DisableButton(PaidTurnButton);
	}

	private void ShowFreeTurnButton()//Отобразить бесплатную кнопку
	{
		FreeTurnButton.gameObject.SetActive(true);
		PaidTurnButton.gameObject.SetActive(false);
	}

	private void ShowPaidTurnButton()//отобрзить платную кнопку
	{
		PaidTurnButton.gameObject.SetActive(true);
		FreeTurnButton.gameObject.SetActive(false);
	}
	#endregion
	public void ButtonClickAudio() 
	{ 
	}
	
} 
