/*
 * Drives one purchasable upgrade level for HP or guard in the upgrade menu. Awake seeds the saved
 * levels on first run and shows the button at full or near-zero alpha, depending on whether its
 * level is owned. Upgrade (the click) opens the confirmation panel only when this level is the
 * next one and enough color gems are held, then registers the button with MenuManager. UpgradePop
 * handles the panel's answer and applies the purchase through UpHp or UpGuard, which update
 * GameInfo.savedata, PlayerPrefs and the gem displays.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeButton : MonoBehaviour {

    public enum UpgradePart
    {
        /// <summary>
        /// Upgrade branches on upgradePart while UpgradePop branches on the separate Type field, so
        /// on each button both must agree (_HP with 0, _GUARD with 1).
        /// </summary>
        _HP = 0,
        _GUARD,
    }
    public UpgradePart upgradePart;

    public int Type;          // 0 == 체력, 1 == 방어

    /// <summary>
    /// Level this button grants. Buying it requires the saved level to be exactly UpgradeLevel - 1,
    /// so levels are bought one at a time in order.
    /// </summary>
    public int UpgradeLevel;         // 업그레이드 업적
    public int ColorGemRequirednumber;   // 필요한 돈 양
    
    private Image checkSpr;
    private UpgradeView UpView;

    public GameObject UI_Panel;

    public Text UpgradeText;

    private void Awake()
    {
        // On first run, marks FirstUpgrade and writes 0 for HP and GUARD to PlayerPrefs;
        // GameInfo.savedata.HP and GUARD are not changed here.
        if (GameInfo.savedata.FirstUpgrade == 0)
        {
            PlayerPrefs.SetInt("FirstUpgrade", 1);
            GameInfo.savedata.FirstUpgrade = 1;

            //HP
            PlayerPrefs.SetInt("HP", 0);
            //Guard
            PlayerPrefs.SetInt("GUARD", 0);
        }
        checkSpr = gameObject.GetComponent<Image>();
        UpView = FindObjectOfType<UpgradeView>();


        // Alpha 1 marks an owned level and 0.01 an unowned one. For example, with saved HP 2, HP
        // buttons for levels 1 and 2 are opaque and level 3 is faint.
        switch (upgradePart)
        {
            case UpgradePart._HP:
                if (UpgradeLevel <= GameInfo.savedata.HP)
                {
                    checkSpr.color = new Color(1.0f,1.0f,1.0f,1.0f);
                }
                else
                {
                    checkSpr.color = new Color(1.0f, 1.0f, 1.0f, 0.01f);
                }
                break;

            case UpgradePart._GUARD:
                if (UpgradeLevel <= GameInfo.savedata.GUARD)
                {
                    checkSpr.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                }
                else
                {
                    checkSpr.color = new Color(1.0f, 1.0f, 1.0f, 0.01f);
                }
                break;
        }
         
    }
    /// <summary>
    /// _Index 0 confirms and 1 cancels; both close the panel, clear bUiSwitch and pass null to
    /// UpgradPanel. Any other index does nothing, and so does a confirm with a Type other than 0 or
    /// 1.
    /// </summary>
    public void UpgradePop(int _Index)
    {
        switch (_Index)
        {
            case 0:
                switch (Type)
                {
                    case 0:
                        UpHp();
                        UI_Panel.SetActive(false);
                        MenuManager.Call().bUiSwitch = false;
                        MenuManager.Call().UpgradPanel(null);
                        break;

                    case 1:
                        UpGuard();
                        UI_Panel.SetActive(false);
                        MenuManager.Call().bUiSwitch = false;
                        MenuManager.Call().UpgradPanel(null);
                        break;
                }
                break;

            case 1:
                UI_Panel.SetActive(false);
                MenuManager.Call().bUiSwitch = false;
                MenuManager.Call().UpgradPanel(null);
                break;
        }
    }
    
    public void Upgrade() // Click 
    {
        if (GameInfo.savedata.Language.Equals("English"))
        {
            UpgradeText.text = "Are you sure?";
        }
        else
        {
            UpgradeText.text = "정말 하시겠습니까?";
        }
        
        switch (upgradePart)
        {
            case UpgradePart._HP:
                // Example: saved HP 1, UpgradeLevel 2, cost 100 and 150 gems opens the panel. With
                // saved HP 0, the same button stays closed because 0 is not 2 - 1.
                if (UpgradeLevel > GameInfo.savedata.HP && ColorGemRequirednumber <= GameInfo.savedata.ColorGem)
                {
                    if (GameInfo.savedata.HP == UpgradeLevel - 1)
                    {
                        UI_Panel.SetActive(true);
                        MenuManager.Call().bUiSwitch = true;
                    }
                }
                break;
            case UpgradePart._GUARD:
                if (UpgradeLevel > GameInfo.savedata.GUARD && ColorGemRequirednumber <= GameInfo.savedata.ColorGem)
                {
                    if (GameInfo.savedata.GUARD == UpgradeLevel - 1)
                    {
                        UI_Panel.SetActive(true);
                        MenuManager.Call().bUiSwitch = true;
                    }
                }
                break;

        }
        // Runs whether or not the panel opened, so MenuManager always holds the most recently
        // clicked button.
        MenuManager.Call().UpgradPanel(this);
    }

    private void UpHp()
    {
        // Checks the purchase conditions again at confirm time, so a confirm that no longer
        // qualifies changes nothing.
        if (ColorGemRequirednumber <= GameInfo.savedata.ColorGem && GameInfo.savedata.HP == UpgradeLevel -1)
        {
            PlayerPrefs.SetInt("HP", UpgradeLevel);
            GameInfo.savedata.HP = UpgradeLevel;

            // The cost is taken after the new level is saved; with 150 gems and cost 100, 50 is
            // written back under ColorGem.
            GameInfo.savedata.ColorGem -= ColorGemRequirednumber;
            PlayerPrefs.SetInt("ColorGem", GameInfo.savedata.ColorGem);

            // Refreshes the gem count shown by UpgradeView and the MenuManager coin display before
            // the success message is set.
            UpView.Text_ColorGemNumber(GameInfo.savedata.ColorGem);
            MenuManager.Call().SetCoin();

            if (UpgradeLevel <= GameInfo.savedata.HP)
            {
                checkSpr.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }

            if (GameInfo.savedata.Language.Equals("English"))
            {
                MenuManager.Call().CautionText.text = "Upgrade Completed!!";
            }
            else
            {
                MenuManager.Call().CautionText.text = "업그레이드 완료!!";
            }
        }
    }
    /// <summary>
    /// Same steps as UpHp, applied to the GUARD PlayerPrefs key and savedata field.
    /// </summary>
    private void UpGuard()
    {
        if (ColorGemRequirednumber <= GameInfo.savedata.ColorGem && GameInfo.savedata.GUARD == UpgradeLevel - 1)
        {
            PlayerPrefs.SetInt("GUARD", UpgradeLevel);
            GameInfo.savedata.GUARD = UpgradeLevel;

            GameInfo.savedata.ColorGem -= ColorGemRequirednumber;
            PlayerPrefs.SetInt("ColorGem", GameInfo.savedata.ColorGem);

            UpView.Text_ColorGemNumber(GameInfo.savedata.ColorGem);
            
            MenuManager.Call().SetCoin();

            if (UpgradeLevel <= GameInfo.savedata.GUARD)
            {
                checkSpr.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
            if (GameInfo.savedata.Language.Equals("English"))
            {
                MenuManager.Call().CautionText.text = "Upgrade Completed!!";
            }
            else
            {
                MenuManager.Call().CautionText.text = "업그레이드 완료!!";
            }
        }
    }
}
