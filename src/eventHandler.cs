/*
 * Declares the events of the two channels, in-game and menu, and a helper that lists them.
 * getChannelEnumList builds a new dictionary on each call, mapping each of the two channels to all
 * values of its event enum.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.EventSystems; 


/// <summary>
/// Unity serializes enum fields, such as those in EventPicker, by number. A value inserted before
/// others changes what saved pickers select, while adding at the end keeps them.
/// </summary>
public enum inGameChannelEvents
{
	gameOver,
	lanesTimeElapsed,
	distanceTimeElapsed,
	climbTimeElapsed,
	collisionOccurred,
	collisionOccurredWithArg,
	platformInit,
	randomSectorCreated,
	topInstanceOfPlatform,
	randomSectorsAllApplied,
	scoreIncrease,
	trackValueUpdate,
	fallPerfect,
	skinAcquired,
	experienceAcquired,
	skinEquipped,
	climbEnded,
	objectFallen,
	permanentSkinEquipped,
	multiPlacedObjectAscend,
	floorAppeared,
	curAppeared,
	alreadyInGame,
	laneSectionDestruction,
	bgSectionDestruction,
	fireBombTaken,
	playerScoreIncrease,
	trackedEventHappened,
	playerIntroOver,
	eliminateLane,
	signalEndIsNear,
	bgSignalEndIsNear,
	poolmanagerInitialized,
	spawnObstacles
}

public enum menuChannelEvents
{
	buttonJump,
	buttonStart,
	panelStart,
	panelEnd,
	introOver,
	gameStart,
	gameContinue,
	introToStart,
	BackToStore,
	gameOverPanelDisappear,
	skinBuyPressed,
	gameOverScreenContinue,
	backFromGameOverScreen,
	backToMainMenu,
	closeContinue
}

public class ChannelEnums
{
	public static Dictionary<eventChannels, Array> getChannelEnumList()
	{
		Dictionary<eventChannels, Array> toReturn = new Dictionary<eventChannels, Array>();
		
		toReturn.Add(eventChannels.menu, Enum.GetValues(typeof(menuChannelEvents)) );
		toReturn.Add(eventChannels.inGame, Enum.GetValues(typeof(inGameChannelEvents)) );
		
		return toReturn;
	}
}
