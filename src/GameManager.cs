using UnityEngine;

// Holds The Level In Play
public class GameManager : MonoBehaviour
{
	private static GameManager instance;

	// Index Of The Level From 0
	public int currentLevel;

	void Awake()
	{
		instance = this;
	}

	public static GameManager Instance()
	{
		return instance;
	}
}
