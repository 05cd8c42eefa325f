/*
 * At start, logs the device into PlayFab under a custom ID, creating the account if needed. On
 * success it fetches title data and player statistics into public fields. Awake publishes the
 * instance through a static field, and ClientUpdatePlayerStatistics lets other code push one
 * statistic value. All calls are asynchronous, and their callbacks log results and errors.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;

public class PlayFabManager : MonoBehaviour {
  public static PlayFabManager Instance;
  public string PlayFabId;
  public Dictionary<string, string> titleData;
  public List<StatisticValue> playerStatistics;
  /// <summary>
  /// Set as the PlayFab title ID in Start and also sent in the login request.
  /// </summary>
  static string PlayFabTitleId = "YOUR_TITLE_ID";

  void Awake() {
	Instance = this;
  }

  void Start(){
	PlayFabSettings.TitleId = PlayFabTitleId;
	Login(PlayFabTitleId);
  }

  void Update() {
  }

  void Login(string titleId){
		// The device's unique identifier becomes the custom ID, which ties the account to this
		// device.
		var request = new LoginWithCustomIDRequest {
			TitleId = titleId,
			CreateAccount = true,
			CustomId = SystemInfo.deviceUniqueIdentifier
		};
	PlayFabClientAPI.LoginWithCustomID (request, (result) => {
			PlayFabId = result.PlayFabId;


		Debug.Log ("Got PlayFabID: " + PlayFabId);
		if (result.NewlyCreated){
			Debug.Log ("(new account)");
		}else{
			Debug.Log ("(existing account)");
		}
		// Both follow-up requests go out only after login succeeds, because client calls need a
		// logged-in session; titleData and playerStatistics stay null until their callbacks run.
		ClientGetTitleData();
		ClientGetPlayerStatistics();
	}, (error) => {
		Debug.Log ("Error logging in player with custom ID:");
		Debug.Log (error.ErrorMessage);

	});
    
  }
    private void ClientGetTitleData()
    {
        GetTitleDataRequest request = new GetTitleDataRequest();
        PlayFabClientAPI.GetTitleData(request, (result) =>
        {
            titleData = result.Data;
            Debug.Log("Got the following titleData:");
            foreach (KeyValuePair<string, string> titleEntry in result.Data)
            {
                Debug.Log(titleEntry.Key + ": " + titleEntry.Value);
            }

        }, (error) =>
        {
            Debug.Log("Got error getting titleData:");
            Debug.Log(error.ErrorMessage);

        });
    }

    private void ClientGetPlayerStatistics(){
	  GetPlayerStatisticsRequest request = new GetPlayerStatisticsRequest();
	  PlayFabClientAPI.GetPlayerStatistics(request, (result) => {
		  playerStatistics = result.Statistics;
		  Debug.Log ("Got the following statistics:");
		  foreach (StatisticValue stat in result.Statistics) {
			  Debug.Log (stat.StatisticName + ": " + stat.Value + "(" + stat.Version + ")");
		  }

	  }, (error) => {
		  Debug.Log ("Got error getting statistics:");
		  Debug.Log (error.ErrorMessage);

	  });
  }

  /// <summary>
  /// Sends one statistic update with the given version, which defaults to 1; the result is only
  /// logged, and playerStatistics is not refreshed.
  /// </summary>
  public void ClientUpdatePlayerStatistics(string statisticName, int statisticValue, uint statVersion = 1){
	  StatisticUpdate statUpdate = new StatisticUpdate();
	  statUpdate.StatisticName = statisticName;
	  statUpdate.Value = statisticValue;
	  statUpdate.Version = statVersion;
	  UpdatePlayerStatisticsRequest request = new UpdatePlayerStatisticsRequest();
	  request.Statistics = new List<StatisticUpdate> ();
	  request.Statistics.Add (statUpdate);
	  PlayFabClientAPI.UpdatePlayerStatistics (request,(result) => {
		  Debug.Log("Statistics updated!");

	  }, (error) => {
		  Debug.Log ("Got error updating statistics:");
		  Debug.Log (error.ErrorMessage);

	  });
  }


}
