/*
 * Runs the store screen: buttons start purchases of the selected team, the selected powerup, the
 * unlock-all bundle or ad removal. Each becomes a transaction handed to Store.Buy with Success and
 * Fail handlers attached. Update polls the Store every frame and sets each toggle to 1 when its
 * ticket is bought and 0 otherwise, so the toggles follow purchases made anywhere. Success
 * handlers spawn a copy of the purchase prompt labelled with the ticket name, and every failure
 * spawns a copy of the failure prompt. Back and Escape both return through MenuHandler's history.
 */
using System.Collections.Generic;
using UnityEngine;

using Market;

public class MenuStore : MonoBehaviour
{
    public MyButton.Button m_back;
    public MyButton.Button m_unlockAllEnabled;
    public MyButton.Button m_removeAdsEnabled;
    public ToggleButton m_unlockAll;
    public ToggleButton m_removeAds;
    public ToggleButton m_teamBuy;
    public ToggleButton m_powerupBuy;
    public MyButton.Button m_teamBuyEnabled;
    public MyButton.Button m_powerupBuyEnabled;
    public TeamScroll m_teams;
    public PowerupScroll m_powerups;
    public PromptBuy m_promptBuy;
    public PromptBuy m_promptBuyFail;
    public PromptTeam m_promptTeam;
    public MyButton.Button backBtn, unlockAllBtn, playBtn, teamBuyBtn, powerBuyBtn;
    void Start()
    {
        m_back.Click += BackClick;
        m_teamBuyEnabled.Click += TeamBuyClick;
        m_powerupBuyEnabled.Click += PowerupBuyClick;
        m_unlockAllEnabled.Click += UnlockAllClick;
        m_removeAdsEnabled.Click += RemoveAdsClick;
        // Clicks no longer flip these two toggles themselves; their state comes only from the
        // bought checks in Update.
        m_unlockAll.ClickToggleEnabled = false;
        m_removeAds.ClickToggleEnabled = false;

        backBtn.btnclick += BackClick;
        unlockAllBtn.btnclick += UnlockAllClick;
        playBtn.btnclick += PlayClick;
        teamBuyBtn.Click += TeamBuyClick;
        powerBuyBtn.Click += PowerupBuyClick;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape pops MenuHandler's history rather than loading a fixed scene, so it returns
            // to whichever scene opened the store, if one is recorded.
            MenuHandler.GetInstance().LoadPrevScene();
        }

        //power
        if (Market.Store.GetInstance().FindPowerup(m_powerups.SelectedPowerup).IsBought())
        {
            // State 1 marks the selected powerup as owned; the lookup runs again each frame for
            // whatever powerup is currently selected.
            m_powerupBuy.Toggle(1);
        }
        else
        {
            m_powerupBuy.Toggle(0);
        }
        //team
        if (Market.Store.GetInstance().FindTeam(m_teams.SelectedTeam).IsBought())
        {
            m_teamBuy.Toggle(1);
        }
        else
        {
            m_teamBuy.Toggle(0);
        }
        //all
        if (Market.Store.GetInstance().UnlockAll.IsBought())
        {
            m_unlockAll.Toggle(1);
        }
        else
        {
            m_unlockAll.Toggle(0);
        }
        //notads
        if (Market.Store.GetInstance().RemoveAds.IsBought())
        {
            m_removeAds.Toggle(1);
        }
        else
        {
            m_removeAds.Toggle(0);
        }
    }

    private void BackClick(MyButton.Button button, Vector3 pointer)
    {
        Back();
    }
    private void BackClick(GameObject go)
    {
        NGUIDebug.Log("Back");
        Back();
    }

    void Back()
    {
        MenuHandler.GetInstance().LoadPrevScene();
    }

    /// <summary>
    /// Goes through MenuHandler, so the mode menu is recorded in the history.
    /// </summary>
    void PlayClick(GameObject go)
    {
        MenuHandler.GetInstance().LoadScene("Menu Modes");
    }
    //全购买
    private void UnlockAllClick(MyButton.Button button, Vector3 pointer)
    {
        // Does nothing once the bundle is owned. Otherwise each ticket in the bundle becomes a
        // one-unit, buy-once gift, and the pack runs those gifts only after the store confirms the
        // bundle purchase.
        if (!Market.Store.GetInstance().UnlockAll.IsBought())
        {
            List<ITransaction> items = new List<ITransaction>();
            foreach (Ticket t in Market.Store.GetInstance().UnlockAll.Items)
            {
                items.Add(new TransactionGift(1, t, true));
            }

            // Passing true as buyOnce makes the pack's Excecute skip the store if the bundle has
            // been bought in the meantime.
            TransactionIAPPack transaction = new TransactionIAPPack(Market.Store.GetInstance().UnlockAll, items, true);
            transaction.Success += UnlockAllSuccess;
            transaction.Fail += BuyFail;
            Store.GetInstance().Buy(transaction);
        }
    }

    
    private void UnlockAllClick(GameObject go)
    {
        Debug.Log("【MenuStore】购买所有");
        // Same flow as the button-event overload above.
        if (!Market.Store.GetInstance().UnlockAll.IsBought())
        {
            List<ITransaction> items = new List<ITransaction>();
            foreach (Ticket t in Market.Store.GetInstance().UnlockAll.Items)
            {
                items.Add(new TransactionGift(1, t, true));
            }

            TransactionIAPPack transaction = new TransactionIAPPack(Market.Store.GetInstance().UnlockAll, items, true);
            transaction.Success += UnlockAllSuccess;
            transaction.Fail += BuyFail;
            Store.GetInstance().Buy(transaction);
        }
    }

    //购买支援
    private void PowerupBuyClick(MyButton.Button button, Vector3 pointer)
    {
        Debug.Log("Buy PowerUp");
        // The powerup ticket is looked up from the scroll's current selection at click time, and
        // the transaction is buy-once.
        TransactionIAP transaction = new TransactionIAP(Market.Store.GetInstance().FindPowerup(m_powerups.SelectedPowerup), true);
        transaction.Success += PowerupBuySuccess;
        transaction.Fail += BuyFail;
        Store.GetInstance().Buy(transaction);
    }
    private void PowerupBuySuccess(ITransaction transaction)
    {
        // Equips the bought powerup right away; assigning SelectedIndex to itself runs its setter
        // again with the same value.
        Market.Store.GetInstance().Equip(transaction.Ticket);
        m_powerups.SelectedIndex = m_powerups.SelectedIndex;
        // Instantiate copies the prompt template, so each success shows a new prompt object
        // labelled with the bought ticket's name.
        GameObject go = GameObject.Instantiate(m_promptBuy.gameObject) as GameObject;
        PromptBuy prompt = go.GetComponent<PromptBuy>();
        if (prompt != null)
        {
            prompt.Product.text = transaction.Ticket.Name;
        }
    }
    private void TeamBuyClick(MyButton.Button button, Vector3 pointer)
    {
        TransactionIAP transaction = new TransactionIAP(Market.Store.GetInstance().FindTeam(m_teams.SelectedTeam), true);
        transaction.Success += TeamBuySuccess;
        transaction.Fail += BuyFail;
        Store.GetInstance().Buy(transaction);
    }


    private void TeamBuySuccess(ITransaction transaction)
    {
        // Runs the SelectedIndex setter with its own value; unlike the powerup path, the team is
        // not equipped here.
        m_teams.SelectedIndex = m_teams.SelectedIndex;
        GameObject go = GameObject.Instantiate(m_promptBuy.gameObject) as GameObject;
        PromptBuy prompt = go.GetComponent<PromptBuy>();
        if (prompt != null)
        {
            prompt.Product.text = transaction.Ticket.Name;
        }
    }

    private void RemoveAdsClick(MyButton.Button button, Vector3 pointer)
    {
        Debug.Log("Remove Ads");
        // Uses the Store's RemoveAds ticket as a buy-once in-app purchase.
        TransactionRemoveAds transaction = new TransactionRemoveAds(Market.Store.GetInstance().RemoveAds, true);
        transaction.Success += RemoveAdsSuccess;
        transaction.Fail += BuyFail;
        Store.GetInstance().Buy(transaction);
    }
    private void RemoveAdsSuccess(ITransaction transaction)
    {
        GameObject go = GameObject.Instantiate(m_promptBuy.gameObject) as GameObject;
        PromptBuy prompt = go.GetComponent<PromptBuy>();
        if (prompt != null)
        {
            prompt.Product.text = transaction.Ticket.Name;
        }
    }

    /// <summary>
    /// Labels the prompt with the bundle ticket's name, not the names of the gifted items.
    /// </summary>
    private void UnlockAllSuccess(ITransaction transaction)
    {
        GameObject go = GameObject.Instantiate(m_promptBuy.gameObject) as GameObject;
        PromptBuy prompt = go.GetComponent<PromptBuy>();
        if (prompt != null)
        {
            prompt.Product.text = transaction.Ticket.Name;
        }
    }

    /// <summary>
    /// Shows a copy of the failure prompt for every failed transaction without inspecting the
    /// transaction.
    /// </summary>
    private void BuyFail(ITransaction transaction)
    {
        //Popup fail buy
        GameObject go = GameObject.Instantiate(m_promptBuyFail.gameObject) as GameObject;
    }

    /// <summary>
    /// 成功购买国家
    /// </summary>
    void UnlockTeam()
    {

        // Sets the selected team's quantity to 1000000 directly, without going through a
        // transaction.
        Debug.Log("【MenuStore】解锁国家");
        NGUIDebug.Log("【MenuStore】解锁国家");
        Market.Store.GetInstance().FindTeam(m_teams.SelectedTeam).Quantity = 1000000;
    }
    /// <summary>
    /// 成功购买Buff
    /// </summary>
    void UnlockPowerup()
    {
        // Does the same for the selected powerup: its quantity becomes 1000000 with no transaction
        // involved.
        Debug.Log("【MenuStore】解锁buff");
        NGUIDebug.Log("【MenuStore】解锁buff");
        Market.Store.GetInstance().FindPowerup(m_powerups.SelectedPowerup).Quantity = 1000000;
    }
}
