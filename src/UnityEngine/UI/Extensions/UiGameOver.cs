/*
 * Drives the game-over screen's buttons and navigation. Start reads the mode and challenge flags,
 * picks the content panel and sets buttons and texts. It then schedules either a pack offer or a
 * rate prompt, hiding the footer buttons until that popup appears two seconds later. Each button
 * handler checks and clears _enabled so repeat presses are ignored. Restart and menu pass through
 * the OnLose hook except for two spender player types, and reward results go to UiGameOver_Content
 * to animate the coin total.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Language;

namespace UnityEngine.UI.Extensions
{
public class UiGameOver : MonoBehaviour
{
	[Header("Buttons")]
	[SerializeField] GameObject _btnRemoveAds;
	[SerializeField] GameObject _btnDoubleReward;
	[SerializeField] GameObject _btnMultiplicadorCoins;
	[SerializeField] GameObject _btnRestart;
	[SerializeField] Language.Components.StringLanguageSettings _textBtnReward;
	[SerializeField] Language.Components.StringLanguageSettings _textBtnMultiplicadorCoins;
	[SerializeField] GameObject _textRematch;
	[SerializeField] GameObject _textNext;
	[SerializeField] GameObject _textRestart;
	[SerializeField] GameObject _textBtnMenu;
	[SerializeField] GameObject _footerButtons;
	[SerializeField] GameObject _ContentSinglePlayer;    
	[SerializeField] GameObject _ContentVs1;    
	[SerializeField] GameObject _ContentVs3;

	/// <summary>
	/// Button gate: cleared on the first accepted press and set again only on failure paths or in
	/// the reward and purchase callbacks, so successful restart and menu presses leave it false.
	/// </summary>
	bool _enabled = true;

	eGameMode _gameMode;
	int _scoreCoins;
	Game _game;
	float _totalscore;
	bool _videoViewed = false;
		
	ePlayerStatType _PlayerStatType;
	bool _sendChallenge;
	bool _playChallenge;
	int _playerPosition;
	float[] _opponentsTime;

	void Start ()
	{
		_game = Game.Instance;
		_PlayerStatType = GooglePlayServicesHandler.Instance.PlayerStats.GetPlayerStatType();
		
		Debug.Log("gamemode = "+_game.GameModeConfig.Game);
		Debug.Log("racemode = "+_game.GameModeConfig.Race);
		
		if( _game.GameModeConfig.Game == eGameMode.Race )
		{
			if(_game.GameModeConfig.Race == eRaceMode.RaceFBChallenge)
			{
				_sendChallenge = Main.Instance.GhostBikeManager.SendChallenge;
				Debug.Log("_sendChallenge = "+_sendChallenge);
				_playChallenge = Main.Instance.GhostBikeManager.PlayChallenge;
				Debug.Log("_playChallenge = "+_playChallenge);
			}
		}

		ActivateContent();
		setButtons();
		setTexts();
		ShowMultiplicadorCoins();

		// Only one of the pack offer and the rate prompt is scheduled per screen, and the pack
		// offer takes priority.
		if(GetShouldPushPack())
		{
			_footerButtons.SetActive(false);

			StartCoroutine(iShowPushiap());
		}
		else
		{
			pushRate();
		}
	}

	/// <summary>
	/// Endless modes get the single-player panel, one-opponent races the versus-one panel, other
	/// quickmatches the versus-three panel, and anything else the single-player panel.
	/// </summary>
	void ActivateContent()
	{
		if(_game.GameModeConfig.Game == eGameMode.OneWay || _game.GameModeConfig.Game == eGameMode.TwoWay)
		{
			_ContentSinglePlayer.SetActive(true);
		}
		else if(_game.GameModeConfig.Race == eRaceMode.RaceFBChallenge || Main.Instance.GhostBikeManager.PlayChallengeLocal || Game.Instance.getOpponentBikeController().Count == 1)
		{
			_ContentVs1.SetActive(true);
		}
		else if(_game.GameModeConfig.Race == eRaceMode.Quickmatch)
		{
			_ContentVs3.SetActive(true);
		}
		else
		{			
			_ContentSinglePlayer.SetActive(true);
		}
	}
	
	void Update () 
	{
		// Escape acts as the menu button, but only while this screen is the front GUI.
		if(Input.GetKeyDown(KeyCode.Escape) && GuiManager.Instance.getIsFrontGui(gameObject))
		{			
			goMainMenu();
		}
	}

	bool GetShouldPushPack()
	{
		PushiapManager Pushiap = new PushiapManager();
		bool X = Pushiap.GetShouldPushPack();
		
		return X;
	}

	void pushRate()
	{
		if(Configuration.Instance.PushRate.getCanShowRate())
		{
			_footerButtons.SetActive(false);
		
			Configuration.Instance.PushRate.setRatedInSession(true);
			StartCoroutine(iShowRate());
		}
	}

	void setButtons()
	{
		// The reward button needs an unwatched video, the remote flag and, checked next, an
		// available rewarded ad; availability is sent to analytics each time it is checked.
		bool _canShowRewardBtn = 
			!_videoViewed 
			&& Configuration.Instance.Pushiap.GetShowRewardedCoinsX2();
		
		bool _canShowMultiplicadorCoins = 
			Configuration.Instance.Pushiap.GetShowMultiplicadorCoins() 
			&& !MyStore.Instance.FindProduct(eStoreId.MultiplicadorCoins).IsBought();
		
		bool _isWonEndStoryLevel = false;

		if(_canShowRewardBtn){
			_canShowRewardBtn = BxWrapper.Instance.IsRewardedAdAvailableToShow();	
			if(_canShowRewardBtn)
				FirebaseManager.Instance.Analytics.SendEvent("Reward_Available");
			else
				FirebaseManager.Instance.Analytics.SendEvent("Reward_Not_Available");
		}
		
		_btnRemoveAds.SetActive(false);
		_btnDoubleReward.SetActive(_canShowRewardBtn);
		_btnMultiplicadorCoins.SetActive(_canShowMultiplicadorCoins);

		// When only one of the two buttons shows, it moves to the midpoint of both buttons'
		// current positions, e.g. x 100 and x 300 puts it at x 200.
		if(_canShowRewardBtn && !_canShowMultiplicadorCoins)
		{			
			_btnDoubleReward.transform.position = (_btnDoubleReward.transform.position + _btnMultiplicadorCoins.transform.position) * 0.5f;
		}

		if(!_canShowRewardBtn && _canShowMultiplicadorCoins)
		{			
			_btnMultiplicadorCoins.transform.position = (_btnDoubleReward.transform.position + _btnMultiplicadorCoins.transform.position) * 0.5f;
		}

		// Restart is hidden while a challenge is being sent or played locally; goRestart also
		// refuses while sending.
		if(_sendChallenge || Main.Instance.GhostBikeManager.PlayChallengeLocal)
		{
			_btnRestart.SetActive(false);
		}

		// In story mode a won level hides restart and swaps the menu label for the next label;
		// races count as won only on a win, other modes on finishing.
		if(_game.GameModeConfig.StoryMode)
		{	
			Debug.Log("StoryMode");	
			if(_game.GameModeConfig.Game == eGameMode.Race)
			{
				Debug.Log("GameModeConfig.Game == eGameMode.Race");
				if(_game.getWinRace())
				{
					Debug.Log("_game.getWinRace()");
	            	_isWonEndStoryLevel = true;
				}
			}
			else
			{
				Debug.Log("GameModeConfig.Game != eGameMode.Race");
				if(_game.getFinishRace())
				{
					Debug.Log("_game.getFinishRace()");
					_isWonEndStoryLevel = true;
				}
			}
				
			Debug.Log("_btnRestart.SetActive("+_isWonEndStoryLevel+")");
			_btnRestart.SetActive(!_isWonEndStoryLevel);
		}

		_textNext.SetActive(_isWonEndStoryLevel);
		_textBtnMenu.SetActive(!_isWonEndStoryLevel);
	}

	void setTexts()
	{
		_gameMode = _game.GameModeConfig.Game;
		bool _isRematch = false;
		eRaceMode _raceMode = Game.Instance.GameModeConfig.Race;
		
		// Playing a received challenge turns the restart label into the rematch label.
		if(_playChallenge)
		{
			_isRematch = true;
		}		
		
		_totalscore = (float)ScoresManager.Instance.Score.Total;
		_scoreCoins = (int)ScoresManager.Instance.Coins.Total;
		// The reward percent becomes a multiplier label, e.g. the default 200 gives x2!.
		_textBtnReward.SetText("x" + (BxWrapper.Instance.GetIntProperty("reward_percent", 200)*0.01f).ToString("n0")+"!");
		// Shows double the current coin total, floored, e.g. 57 coins shows 114!.
		_textBtnMultiplicadorCoins.SetText(Mathf.FloorToInt((float)(ScoresManager.Instance.Coins.Total * 2)).ToString("n0")+"!");
		_textRematch.SetActive(_isRematch);
		_textRestart.SetActive(!_isRematch);
	}

	void ShowMultiplicadorCoins()
	{
		FindObjectOfType<UiGameOver_Content>().ShowMultiplicadorCoins();
	}

	IEnumerator iShowPushiap()
	{		
		yield return new WaitForSeconds(2);
		
		// Starter packs get a callback that sends the player to bike selection after a purchase;
		// other packs open with no callback.
		eStoreId pack = PushiapManager.Instance.GetPackToPush();

		if(pack == eStoreId.StarterPack1 || pack == eStoreId.StarterPack2)
			GuiManager.Instance.AddGui("UiPushIap").GetComponent<UiPushIap>().SetPack(pack, StarterPackCallback);
		else
			GuiManager.Instance.AddGui("UiPushIap").GetComponent<UiPushIap>().SetPack(pack);

		_footerButtons.SetActive(true);
	}

	IEnumerator iShowRate()
	{		
		yield return new WaitForSeconds(2);

		GuiManager.Instance.AddGui("UiRate");

		_footerButtons.SetActive(true);
	}

	void StarterPackCallback(bool p)
	{
		if(p)
		{
			// On a successful purchase the whole GUI stack is cleared and the next menu opens on
			// bike selection.
			GuiManager.Instance.DestroyAllGui();
			GuiManager.Instance.FirstGui = "UiMotoSelection";			
			Game.Instance.goMainMenu();
		}
	}

	public void goRestart()
	{
		if(_enabled && !_sendChallenge)
		{
			_enabled = false;

			UISoundController.Instance.playScrollSound();
			_footerButtons.SetActive(false);		
			// A rematch needs internet: on success the challenge is set to go back to the first
			// player's Facebook id before restarting, and without a connection the buttons are
			// restored so the player can try again.
			if(_playChallenge)
			{
				Main.Instance.ChallengesWebService.GetInternetConnectionAvailable(delegate(bool a) {
					
					if(a){
						GhostBikeManager ghostBikeManager = Main.Instance.GhostBikeManager;					
						ghostBikeManager.SetSendChallenge(ghostBikeManager.Challenge.Player1.PlayerIdCollection.FacebookId, ghostBikeManager.IsRandomPlayer);
						
						// The two spender types skip the OnLose hook and restart at once; everyone
						// else restarts only when OnLose calls back.
						if(_PlayerStatType == ePlayerStatType.lowNPSpenders ||
							_PlayerStatType == ePlayerStatType.highNPSpenders )
						{
							goRestarCallback();
						}
						else
						{
							BxWrapper.Instance.OnLose(goRestarCallback);
						}
					}
					else{
						_enabled = true;
						_footerButtons.SetActive(true);
					}
				});						
			}
			else
			{
				if(_PlayerStatType == ePlayerStatType.lowNPSpenders ||
					_PlayerStatType == ePlayerStatType.highNPSpenders )
				{
					goRestarCallback();
				}
				else
				{
					BxWrapper.Instance.OnLose(goRestarCallback);
				}
			}
			// Logged as soon as the press is accepted, even while the connection check is still
			// pending or if it later fails.
			JPAnalyticsController.Instance.ButtonPress("GoRestart");
		}
	}
	
	void goRestarCallback()
	{
		// Only quickmatches outside story mode need a fresh opponent and a connection; every other
		// mode restarts directly.
		if(!_game.GameModeConfig.StoryMode && _gameMode == eGameMode.Race && 
		_game.GameModeConfig.Race == eRaceMode.Quickmatch)
		{
			Main.Instance.ChallengesWebService.GetInternetConnectionAvailable(delegate(bool a) {
					
					if(a){
						GuiManager.Instance.DestroyGui(gameObject);
						// The first ghost bike returned for the configured opponent count and
						// level sets the weather and night mode of the next race.
						GhostBike _random = Main.Instance.GhostBikeManager.GetGhostBikes(Configuration.Instance.GameMode.GetQuickmatchOpponentNumber(), Configuration.Instance.GameMode.GetQuickmatchLevel())[0];
						Debug.Log("gbike name "+_random.PlayerName);
						Configuration.Instance.Weather.setWeather(_random.Weather,false,true,false);					
						Configuration.Instance.Weather.setNightMode(_random.Night,false,true,false);	
						// The searching screen is given 5 and 8 and a callback that shows the
						// loading screen with tips and then restarts the game.
						GuiManager.Instance.ChangeGui(Configuration.Instance.GetUiSearchingPlayersName()).GetComponent<UiSearchingPlayers>().
						SetProperties(5f, 8f, ()=>{ GuiManager.Instance.AddGui("UiLoading").GetComponent<UILoading>().SetTips();
                                   _game.goRestart(); });									
					}
					else{						
						// Without internet a warning is shown and the buttons are re-enabled, so
						// the player can retry or leave.
						GuiManager.Instance.AddGui("UiGenericPopUp").GetComponent<UIGenericPopUp>().
						SetProperties(ePopUpType.Warning, LanguageSettings.GetString("txtNoInternetTitle"), LanguageSettings.GetString("txtNoInternetDesc"), delegate(bool b) {});

						_enabled = true;
						_footerButtons.SetActive(true);
					}
			});	
		}
		else
		{			
			GuiManager.Instance.DestroyGui(gameObject);
			_game.goRestart();
		}
	}

	public void goMainMenu()
	{
		if(_enabled)
		{
			_enabled = false;

			UISoundController.Instance.playScrollSound();	
			_footerButtons.SetActive(false);

			if(_PlayerStatType == ePlayerStatType.lowNPSpenders ||
				_PlayerStatType == ePlayerStatType.highNPSpenders )
			{
				goMainMenuCallback();
			}
			else
			{
				BxWrapper.Instance.OnLose(goMainMenuCallback);
			}

			JPAnalyticsController.Instance.ButtonPress("GoMainMenu");
		}
	}

	void goMainMenuCallback()
	{
		_game.goMainMenu();
	}

	public void goDoubleReward()
	{
		if(_enabled)
		{
			_enabled = false;

			UISoundController.Instance.playScrollSound();

			BxWrapper.Instance.ShowRewardedAd("DoubleReward", goDoubleRewardCallback);

			JPAnalyticsController.Instance.ButtonPress("GoDoubleReward");
		}
	}

	void goDoubleRewardCallback(bool value)
	{
		_enabled = true;
		
		if(value)
		{
			// Marking the video as viewed before setButtons hides the reward button, and if the
			// multiplier button remains it is centred.
			_videoViewed = true;
			setButtons();
			
			Debug.Log("DoubleReward  "+_scoreCoins);
			float rewardMultiplier = BxWrapper.Instance.GetIntProperty("reward_percent", 200)*0.01f;
			// Only the extra share is granted, e.g. percent 200 and 150 coins gives (2 - 1) x 150
			// = 150 coins added.
			int coinsToAdd = Mathf.FloorToInt((rewardMultiplier - 1) * _scoreCoins);
			Debug.Log("_scoreCoins "+_scoreCoins+" final coins "+coinsToAdd);
			// The multiplier label now shows the boosted total doubled, e.g. 150 x 2 x 2 = 600!.
			_textBtnMultiplicadorCoins.SetText((_scoreCoins * rewardMultiplier*2).ToString("n0")+"!");
			MyStore.Instance.GiveCoins(coinsToAdd);

			// UiGameOver_Content animates its own coin label by the same multiplier.
			FindObjectOfType<UiGameOver_Content>().ShowDoubleReward(rewardMultiplier);
		}
		else
		{
			GuiManager.Instance.AddGui("UiGenericPopUp").GetComponent<UIGenericPopUp>().
				SetProperties(ePopUpType.Notification, LanguageSettings.GetString("txtPackRewarded"), LanguageSettings.GetString("txtRewardedError"));
		}
	}


	public void goMultiplicadorCoins()	
	{
		if(_enabled)
		{
			_enabled = false;

			UISoundController.Instance.playScrollSound();

			GuiManager.Instance.AddGui("UiPushIap").GetComponent<UiPushIap>().SetPack(eStoreId.MultiplicadorCoins, goMultiplicadorCoinsCallback);
		}
	}

	void goMultiplicadorCoinsCallback(bool p)
	{
		_enabled = true;
		
		if(p)		
		{
			// After the purchase, setButtons hides the multiplier button, the player gets the
			// round's coins once more, and the content screen animates the multiplied total.
			setButtons();			
			MyStore.Instance.GiveCoins(_scoreCoins);

			ShowMultiplicadorCoins();
		}
	}
}
}
