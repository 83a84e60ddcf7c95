// Ends the game when the player confirms quitting or the server refuses the account.
using UnityEngine;

public class GameQuit
{
	static GameQuit m_Instance = null;

	public static GameQuit Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new GameQuit();
			}
			return m_Instance;
		}
	}

	// Saved settings are written before the application quits.
	public void GameQuitProcess()
	{
		GameDataSerializeManager.Save();
		Application.Quit();
	}
}
