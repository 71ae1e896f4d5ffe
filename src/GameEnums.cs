/*
 * Shared enums naming UI pages, menu sections, flight and game states, a small color set, and
 * free-hand versus static camera modes.
 */
using UnityEngine;

public enum colorName{red,blue,green};

public enum pageState
{
	menuPage,flightSelectionPage,settingsPage,levelSelectionPage,levelSelectionStorePage,flightSelctionStorePage,
	packageSelectionPage,menuStorePage,gamePage,gamePageStorePage
}

public enum States { settings, store,packs, main }

public enum FlightState { flying, onGround, dead }

public enum GameState { gameNotStarted, gameCompleted, gameFailed, gamePaused, gamePlaying }

public enum eCAMERA_MODE
{
    FreeHand,
    Static
}
