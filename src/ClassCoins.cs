/*
 * Singleton holding the coin count. It loads the count from PlayerPrefs on Awake, and every change
 * is saved at once and announced with a CHANGE_COUNT_COINS notification.
 */
using UnityEngine;

public class ClassCoins : MonoBehaviour
{
	public static string SAVE_COINS = "SAVE_COINS";

	public static string CHANGE_COUNT_COINS = "CHANGE_COUNT_COINS";

	private static ClassCoins m_instance;

	private int coins;

	public static ClassCoins Instance
	{
		get
		{
			// Without an instance in the scene, one is created on first access.
			if (ClassCoins.m_instance == null)
			{
				ClassCoins.m_instance = new GameObject("ClassCoins").AddComponent<ClassCoins>();
				ClassCoins.m_instance.Awake();
			}
			return ClassCoins.m_instance;
		}
	}

	private void Awake()
	{
		// The most recently awakened instance replaces any earlier one.
		ClassCoins.m_instance = this;
		this.coins = PlayerPrefs.GetInt(ClassCoins.SAVE_COINS, 0);
	}

	public int getCoins()
	{
		return this.coins;
	}

	public void addCoins(int addValue)
	{
		this.coins += addValue;
		PlayerPrefs.SetInt(ClassCoins.SAVE_COINS, this.coins);
		NotificationCenter.getI.postNotification(ClassCoins.CHANGE_COUNT_COINS, this);
	}

	public void setCoins(int value)
	{
		this.coins = value;
		PlayerPrefs.SetInt(ClassCoins.SAVE_COINS, this.coins);
		NotificationCenter.getI.postNotification(ClassCoins.CHANGE_COUNT_COINS, this);
	}

	public void dedCoins(int dedValue)
	{
		this.coins -= dedValue;
		// Deduction clamps at 0, so 30 - 50 leaves 0. addCoins has no such clamp.
		if (this.coins < 0)
		{
			this.coins = 0;
		}
		PlayerPrefs.SetInt(ClassCoins.SAVE_COINS, this.coins);
		NotificationCenter.getI.postNotification(ClassCoins.CHANGE_COUNT_COINS, this);
	}

	private void Update()
	{
	}
}
