/*
 * Keeps the coin balance in PlayerPrefs "Money": SetMoney adds a signed amount, saves and
 * refreshes MoneyText, which Start also fills, so MoneyText must be set first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家的金币
/// </summary>
public class T_Money : MonoBehaviour
{
    public Text MoneyText;

    private void Start()
    {
        ShowMoney();
    }

    public void SetMoney(int money)
    {
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + money);
        PlayerPrefs.Save();
        ShowMoney();
    }

    /// Day_Truck 场景调用
    public void m_SetMoney(int money)
    {
        SetMoney(money);
    }

    void ShowMoney()
    {
        MoneyText.text = PlayerPrefs.GetInt("Money").ToString();
    }
}
