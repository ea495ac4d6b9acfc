/*
 * Builds the game-over summary from ScoresManager. setTexts runs once from Start and picks which
 * stat rows show for the mode. It then fills the headline, the checkpoint or position row, the
 * record and the per-stat coin labels, and sets the score and coin totals. UiGameOver calls
 * ShowMultiplicadorCoins and ShowDoubleReward, and both run iShowDoubleReward to count the coin
 * label up over two seconds and then add the gain to _scoreCoins. A second bonus therefore
 * animates from the already raised total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Language;

namespace UnityEngine.UI.Extensions
{
public class UiGameOver_Content : MonoBehaviour
{
	[Header("Objects")]
	[SerializeField] GameObject _imgMultiplicadorCoins;
	[SerializeField] GameObject _distanceObject;
	[SerializeField] GameObject _bestTimeObject;
	[SerializeField] GameObject _oppositeDistanceObject;
	[SerializeField] GameObject _timeObject;
	[SerializeField] GameObject _weatherObject;
	[SerializeField] GameObject _winRaceObject;
	[SerializeField] Text LabelMoney;
	[SerializeField] Text LabelScore;
	[SerializeField] Text LabelGameOver;
	[SerializeField] Text LabelCheckPoint;
	[SerializeField] Text InfoLabelDistance;
	[SerializeField] Text InfoLabelHighSpeedTime;
	[SerializeField] Text InfoLabelOverTakes;
	[SerializeField] Text InfoLabelOppositeDistance;
	[SerializeField] Text InfoLabelCheckpoints;
	[SerializeField] Text InfoLabelWeather;
	[SerializeField] Text MoneyLabelDistance;
	[SerializeField] Text MoneyLabelHighSpeedTime;
	[SerializeField] Text MoneyLabelOverTakes;	
	[SerializeField] Text MoneyLabelOppositeDistance;
	[SerializeField] Text MoneyLabelCheckpoints;
	[SerializeField] Text MoneyLabelWeather;
	[SerializeField] Text txtRecord;
	[SerializeField] Text txtBestTimeValue;
	[SerializeField] Text txtTimeValue;

	eGameMode _gameMode;
	int _scoreCoins;
	Game _game;
	float _totalscore;
	bool _videoViewed = false;
		
	bool _sendChallenge;
	bool _playChallenge;
	int _playerPosition;
	float[] _opponentsTime;

	void Start()
	{
		_game = Game.Instance;

		if(_game.GameModeConfig.Game == eGameMode.Race)
		{
			if(_game.GameModeConfig.Race == eRaceMode.RaceFBChallenge)
			{
				_sendChallenge = Main.Instance.GhostBikeManager.SendChallenge;
				_playChallenge = Main.Instance.GhostBikeManager.PlayChallenge;
			}
		}
		
		setTexts();
	}

	void setTexts()
	{
		_gameMode = _game.GameModeConfig.Game;
		string infolabelStr = string.Empty;
		float finalCoins = 0;
		eRaceMode _raceMode = Game.Instance.GameModeConfig.Race;

		// Facebook challenges and quickmatches show best and finish time; other modes show
		// distance and wrong-way time, and show weather only outside races.
		if(_gameMode == eGameMode.Race && (_raceMode == eRaceMode.RaceFBChallenge || _raceMode == eRaceMode.Quickmatch))
		{
			_distanceObject.SetActive(false);
			_bestTimeObject.SetActive(true);
			_oppositeDistanceObject.SetActive(false);
			_timeObject.SetActive(true);
			_weatherObject.SetActive(false);
		}
		else
		{
			_distanceObject.SetActive(true);
			_bestTimeObject.SetActive(false);
			_oppositeDistanceObject.SetActive(true);
			_timeObject.SetActive(false);
			_weatherObject.SetActive(_gameMode != eGameMode.Race);
		}

		// Story mode takes precedence over the race and endless branches: it hides best time and
		// fills the row with the level's score reward and coin reward.
		if(_game.GameModeConfig.StoryMode)
		{
			_bestTimeObject.SetActive(false);
			infolabelStr = string.Empty;
			LabelCheckPoint.text = LanguageSettings.GetString("txtMissionReward");
			txtBestTimeValue.text = string.Empty;
			txtTimeValue.text = string.Empty;
			
			var score = ScoresManager.Instance.Score;

			infolabelStr = score.StoryLevelReward.ToString();
			finalCoins = ScoresManager.Instance.Coins.StoryLevelReward;
			
			if(_gameMode == eGameMode.Race)
			{
				// A finish time of exactly zero is treated as no finish and shown as dashes.
				if(_game.getFinishRaceTime() == 0.00f)
				{
					txtTimeValue.text = "----";
				}
				else
				{
					txtTimeValue.text = _game.getFinishRaceTime().ToString("F2")+"s";
				}
				
				if(_game.getWinRace())
				{
					// The localized headline is formatted with the story level number.
					LabelGameOver.text = String.Format(LanguageSettings.GetString("txtMissionCompleted"), Main.Instance.StoryMode.GetStoryLevel().Level);
	            }
				else
				{
					LabelGameOver.text = String.Format(LanguageSettings.GetString("txtMissionFailed"), Main.Instance.StoryMode.GetStoryLevel().Level);
				}
			}
			else
			{
				// Non-race levels count as completed on finishing rather than on winning.
				if(_game.getFinishRace())
				{
					LabelGameOver.text = String.Format(LanguageSettings.GetString("txtMissionCompleted"), Main.Instance.StoryMode.GetStoryLevel().Level);
				}
				else
				{
					LabelGameOver.text = String.Format(LanguageSettings.GetString("txtMissionFailed"), Main.Instance.StoryMode.GetStoryLevel().Level);
				}
			}
		}
		else if(_gameMode == eGameMode.Race)
		{
			infolabelStr = string.Empty;
			LabelCheckPoint.text = LanguageSettings.GetString("txtWinRace");
			// Shows the stored best time for the player's bike category to two decimals, e.g.
			// 83.456 shows 83.46s.
			txtBestTimeValue.text = Main.Instance.GhostBikeManager.GetPlayerBestTime(_game.getPlayerBike().GetComponent<CarController>().BikeCategory).ToString("F2")+"s";
			if(_game.getFinishRaceTime() == 0.00f)
			{
				txtTimeValue.text = "----";
			}
			else
			{
				txtTimeValue.text = _game.getFinishRaceTime().ToString("F2")+"s";
			}
			// When a challenge is being sent and none is being played, the block below is skipped,
			// so this headline stays and the win row is hidden.
			if(_sendChallenge)
			{
				LabelGameOver.text = LanguageSettings.GetString("txtChallengeSended");
			}

			if(_game.GameModeConfig.Race != eRaceMode.RaceFBChallenge ||
			_game.GameModeConfig.Race == eRaceMode.RaceFBChallenge && _playChallenge)
			{		
				
				_winRaceObject.SetActive(true);

				// Quickmatches with more than one opponent show the finishing place, e.g. place 3
				// appends #3 to the headline, and a zero finish time replaces it with the
				// surrender text.
				if(_game.GameModeConfig.Race == eRaceMode.Quickmatch && Configuration.Instance.GameMode.GetQuickmatchOpponentNumber() > 1)
				{
					_playerPosition = _game.GetPlayerPosition();
					LabelCheckPoint.text = LanguageSettings.GetString("txtPositionNumber");
					LabelGameOver.text = LanguageSettings.GetString("txtPositionNumber");
					infolabelStr = _playerPosition.ToString();
					finalCoins = ScoresManager.Instance.Coins.WinRace;
					LabelGameOver.text+=" #"+_playerPosition.ToString();

					if(_game.getFinishRaceTime() == 0.00f)
					{
						LabelGameOver.text = LanguageSettings.GetString("txtSurrender");
					}
				}
				else if(_game.getWinRace())
				{
					LabelGameOver.text = LanguageSettings.GetString("txtYouWin");
          			finalCoins = ScoresManager.Instance.Coins.WinRace;
				}
				else
				{
					LabelGameOver.text = LanguageSettings.GetString("txtYouLose");
					// A lost race earns no coins in the win row.
					finalCoins = 0;
				}

			}else{
				_winRaceObject.SetActive(false);
			}
		}
		else
		{
			// Endless modes list checkpoints and their coins.
			LabelCheckPoint.text = LanguageSettings.GetString("txtCheckpoints");
			LabelGameOver.text = LanguageSettings.GetString("txtGameOver");
			infolabelStr = ScoresManager.Instance.Checkpoints.ToString("n0");
			finalCoins = ScoresManager.Instance.Coins.Checkpoints;
		}

		_totalscore = (float)ScoresManager.Instance.Score.Total;
		_scoreCoins = (int)ScoresManager.Instance.Coins.Total;
		// The record shows the higher of this run's score and the stored high score, and the
		// stored one on a tie.
		if(_totalscore > Configuration.Instance.Scores.getHighScore())
		{
			txtRecord.text = _totalscore.ToString("n0");
		}
		else
		{
			txtRecord.text = Configuration.Instance.Scores.getHighScore().ToString("n0");
		}

		// Distance is divided by 1000 for the km label, e.g. 12345 shows 12.3 Km.
		InfoLabelDistance.text = (ScoresManager.Instance.Distance/1000f).ToString("n1") + " Km";
		InfoLabelOppositeDistance.text = ScoresManager.Instance.BadDirectionSeconds.ToString("n1") + " s";
		InfoLabelHighSpeedTime.text = ScoresManager.Instance.HighSpeedTime.ToString("n1") + "s";
		InfoLabelOverTakes.text = ScoresManager.Instance.Overtakes.ToString("n0");
		InfoLabelCheckpoints.text = infolabelStr;
		InfoLabelWeather.text = GetWeatherString();

		MoneyLabelDistance.text = ScoresManager.Instance.Coins.Distance.ToString("n0");
		MoneyLabelOppositeDistance.text = ScoresManager.Instance.Coins.BadDirectionSeconds.ToString("n0");
		MoneyLabelHighSpeedTime.text = ScoresManager.Instance.Coins.HighSpeedSeconds.ToString("n0");
		MoneyLabelOverTakes.text = ScoresManager.Instance.Coins.Overtakes.ToString("n0");
		MoneyLabelCheckpoints.text = finalCoins.ToString("n0");
		MoneyLabelWeather.text = ScoresManager.Instance.Coins.Weather.ToString("n0");

		LabelScore.text = Mathf.FloorToInt(_totalscore).ToString("n0");
		LabelMoney.text = Mathf.FloorToInt(_scoreCoins).ToString("n0");
	}

	string GetWeatherString()
	{
		string _day = string.Empty;
		string _weather = string.Empty;

		if(!Game.Instance.NightMode)
		{
			_day = LanguageSettings.GetString("txtDay");
		}
		else
		{
			_day = LanguageSettings.GetString("txtNight");
		}

		// An unmatched weather leaves the weather word empty, so the result keeps only the day or
		// night word and a space.
		switch (WeatherController.Instance.GetWeather())
		{
			case eWeather.cleared:
				_weather = LanguageSettings.GetString("txtCleared");
			break;
			case eWeather.storm:
				_weather = LanguageSettings.GetString("txtStormy");
			break;	
			case eWeather.fog:
				_weather = LanguageSettings.GetString("txtCloudy");
			break;	
			case eWeather.snow:
				_weather = LanguageSettings.GetString("txtSnowy");
			break;		
			
			default:
			break;
		}

		// English puts the weather word first; other languages put the day or night word first.
		if(LanguageSettings.currenLanguage == SystemLanguage.English)
		{
			return (_weather+" "+_day);
		}
		
		return (_day+" "+_weather);
	}

	public void ShowMultiplicadorCoins()
	{
		// The badge and the count-up run only once the multiplier product is owned, and the
		// multiplier comes from ScoresManager.MultiplicadorCoinsIAP.
		_imgMultiplicadorCoins.SetActive(MyStore.Instance.FindProduct(eStoreId.MultiplicadorCoins).IsBought());

		if(MyStore.Instance.FindProduct(eStoreId.MultiplicadorCoins).IsBought())
		{
			StartCoroutine(iShowDoubleReward(ScoresManager.Instance.MultiplicadorCoinsIAP));
		}
	}

	public void ShowDoubleReward(float rewardMultiplier)
	{
		StartCoroutine(iShowDoubleReward(rewardMultiplier));
	}

	IEnumerator iShowDoubleReward(float rewardMultiplier)
	{
		// Counting starts after half a second; the animator is optional and is played only if
		// present.
		yield return new WaitForSeconds(0.5f);
		
		Animator animator = GetComponent<Animator>();

		if(animator != null)
		{
			animator.Play("ui_game_over_reeward_coins");
		}

		float maxtime = 2;
		float timer = 0;
		float amount = 0;
		// The gain is the extra share over the current total, e.g. multiplier 2 and 100 coins
		// gives 100.
		int coinsToAdd = Mathf.FloorToInt((rewardMultiplier - 1) * _scoreCoins);

		while(timer < maxtime)
		{			
			timer += Time.deltaTime;
			
			if(timer > maxtime)
			{
				timer = maxtime;
			}
			
			// Each frame moves amount toward the gain by the fraction timer/maxtime, which rises
			// to 1. The last frame, with timer clamped to 2, lands exactly on the gain, so the
			// label ends at total plus gain, e.g. 100 + 100 = 200.
			amount = Mathf.Lerp(amount, (float)coinsToAdd, (timer/maxtime));
			
			LabelMoney.text = Mathf.FloorToInt(_scoreCoins+amount).ToString("n0");

			yield return null;
		}
		
		// The total is raised only after counting, so a later call multiplies the new total.
		_scoreCoins+=(int)coinsToAdd;

		if(animator != null)
		{
			animator.enabled = false;
		}
	}
}
}
