/*
 * Runs the pause popup and the upgrade shop, reading currency and owned items through Bridge and
 * writing purchases through Persist. InitializeAllUIState is the one refresh routine: it runs on
 * Awake, on every Pause and after each generic purchase, so labels and buttons follow the stored
 * data. For each upgrade it shows a buy button or an installed marker, and for the two tiered
 * upgrades a locked marker when the lower tier is missing. Purchases check the balance first and
 * otherwise open the not-enough-bucks panel. The setTo methods jump the swipe-driven upgrade menu
 * to fixed slots.
 */
using UnityEngine;

public class uiPause : MonoBehaviour
{
    public GameObject pausePopUp;
    public GameObject upgrade;
    public GameObject scoreboardPopup;
    public GameObject notEnoughBucksPanel;
    public GameObject lobButton;
    public GameObject runButton;
    public GameObject runFastButton;
    public GameObject runToNetButton;
    public GameObject superHitButton;
    public GameObject topSpinBoostButton;

    /// <summary>
    /// Installed markers replace the matching buy button once the item is owned; the two Locked
    /// markers stand in for tiered upgrades whose prerequisite is not owned yet.
    /// </summary>
    public GameObject lobInstalled;
    public GameObject runInstalled;
    public GameObject runFastInstalled;
    public GameObject runToNetInstalled;
    public GameObject superHitInstalled;
    public GameObject topSpinBoostInstalled;
    public GameObject runFastLocked;
    public GameObject superHitLocked;


    public UILabel bucksLabel;
    public UILabel fireballLabel;
    public SwipeObj SwipeObjUpgradeMenu;
    public SwipeControl SwipeControlUpgradeMenu;

    /// <summary>
    /// Pause-menu copies of the fireball count and installed markers, filled from the same Bridge
    /// queries as the shop.
    /// </summary>
    public UILabel fireballLabelPause;
    public GameObject lobInstalledPause;
    public GameObject runInstalledPause;
    public GameObject runFastInstalledPause;
    public GameObject runToNetInstalledPause;
    public GameObject superHitInstalledPause;
    public GameObject topSpinBoostInstalledPause;

    public void pushResumeMatch()
    {
        Bridge.ResumeAPausedGame ();
    }

    /// <summary>
    /// The scoreboard is hidden and the game resumed before the game manager is asked to quit to
    /// the apartment.
    /// </summary>
    public void pushQuitMatch()
    {
        this.scoreboardPopup.SetActive (false);
        Bridge.ResumeAPausedGame ();
        TennisLib.GameManager().QuitMatchAndGoToApartment ();
    }

    /// <summary>
    /// Refreshing first means the popup shows counts and ownership that include any purchases made
    /// since it was last opened.
    /// </summary>
    public void Pause()
    {
        InitializeAllUIState();
        this.pausePopUp.SetActive ( true );
        this.scoreboardPopup.SetActive(false);
    }

    /// <summary>
    /// Fills every label and button once at load, so the shop is correct before the first pause.
    /// </summary>
    public void Awake()
    {
        InitializeAllUIState();
    }

    public void InitializeAllUIState()
    {
        // A balance of 25 shows as "You have 25".
        this.bucksLabel.text = "You have "+ Bridge.CurrencyCount();
        this.fireballLabel.text = "You have "+ Bridge.NumberOfOwnedOfItem("fireball");
        this.fireballLabelPause.text = this.fireballLabel.text;
        this.lobInstalledPause.SetActive(Bridge.HasItem("lobShot"));
        this.runInstalledPause.SetActive(Bridge.HasItem("runBoost"));
        this.runFastInstalledPause.SetActive(Bridge.HasItem("runBoost2"));
        this.runToNetInstalledPause.SetActive(Bridge.HasItem("netBoost"));
        this.superHitInstalledPause.SetActive(Bridge.HasItem("superHitBoost"));
        this.topSpinBoostInstalledPause.SetActive(Bridge.HasItem("topspinBoost"));
        
        // Exactly one of the lob button and its installed marker is active at a time.
        if (!Bridge.HasItem("lobShot"))
        {
            this.lobButton.SetActive(true);
            this.lobInstalled.SetActive(false);
        }
        else
        {
            this.lobButton.SetActive( false );
            this.lobInstalled.SetActive(true);
        }
        
        // Three states for the second run tier: without runBoost only the locked marker shows,
        // with runBoost but not runBoost2 the buy button shows, and with both the installed marker
        // shows.
        if (Bridge.HasItem("runBoost"))
        {
            if (!Bridge.HasItem("runBoost2"))
            {
            this.runFastButton.SetActive(true);
            this.runFastInstalled.SetActive(false);
                        
            this.runFastLocked.SetActive(false);
            }
            else
            {
                this.runFastButton.SetActive(false);
                this.runFastInstalled.SetActive(true);
               
                this.runFastLocked.SetActive(false);
            }
        }
        else
        {
            this.runFastLocked.SetActive(true);
            this.runFastButton.SetActive(false);
            this.runFastInstalled.SetActive(false);
        }
        
        if (!Bridge.HasItem("runBoost"))
        {
            this.runButton.SetActive(true);
            this.runInstalled.SetActive(false);
        }
        else
        {
            this.runButton.SetActive( false );
            this.runInstalled.SetActive(true);
        }
        
        if (!Bridge.HasItem("netBoost"))
        {
            this.runToNetButton.SetActive(true);
            this.runToNetInstalled.SetActive(false);
        }
        else
        {
            this.runToNetButton.SetActive( false );
            this.runToNetInstalled.SetActive(true);
        }
        
        // Same three states for the super hit, which needs topspinBoost first.
        if (Bridge.HasItem("topspinBoost"))
        {
            if (!Bridge.HasItem("superHitBoost"))
            {
                this.superHitButton.SetActive(true);
                this.superHitInstalled.SetActive(false);
               
                this.superHitLocked.SetActive(false);
            }
            else
            {
                this.superHitButton.SetActive(false);
                this.superHitInstalled.SetActive(true);
                
                this.superHitLocked.SetActive(false);
            }
        }
        else
        {
            this.superHitLocked.SetActive(true);
            this.superHitButton.SetActive(false);
            this.superHitInstalled.SetActive(false);
        }
        
        if (!Bridge.HasItem("topspinBoost"))
        {
            this.topSpinBoostButton.SetActive(true);
            this.topSpinBoostInstalled.SetActive(false);
        }
        else
        {
            this.topSpinBoostButton.SetActive( false );
            this.topSpinBoostInstalled.SetActive(true);
        }
    }
    
    public void freeMoney()
    {
        TennisLib.GameManager().ShowOfferwall();
    }
    
    /// <summary>
    /// Turning swiping on enables both components, while SwipeObjUpgradeOff disables only the swipe
    /// object and leaves the control enabled.
    /// </summary>
    public void SwipeObjUpgradeOn()
    {
        this.SwipeObjUpgradeMenu.enabled = true; 
        this.SwipeControlUpgradeMenu.enabled = true; 
    }
    
    public void SwipeObjUpgradeOff()
    {
        this.SwipeObjUpgradeMenu.enabled = false; 
    }
    public void buyFireball()
    {
        // The check is greater-or-equal, so a balance of exactly 10 is enough and leaves 0.
        int cost = 10;
        if (Bridge.CurrencyCount() >= cost ){
            
            // The fireballs are granted before the currency is deducted. The labels are refreshed
            // afterwards.
            Persist.AndroidSetBoughtSomeOf("fireball", 10);
            
            // The cost is passed as a negative amount to deduct it.
            Bridge.AddGrindCurrency(-1*cost);
            
            this.fireballLabel.text = "You have "+ Bridge.NumberOfOwnedOfItem("fireball");
            this.fireballLabelPause.text = this.fireballLabel.text;
            this.bucksLabel.text = "You have "+ Bridge.CurrencyCount();
            
        }else{
            notEnoughBucks();
        }
    }
    
    /// <summary>
    /// Shared purchase path: marks the item owned, deducts the cost, then runs the full refresh so
    /// buy buttons, tier locks and pause markers all update; buying topspinBoost for 30, for
    /// example, replaces the super hit locked marker with its buy button.
    /// </summary>
    void buyGenericItem(int cost, string itemCode)
    {
        if (Bridge.CurrencyCount() >= cost ){
            
            Persist.AndroidSetHasItem(itemCode);
            
            Bridge.AddGrindCurrency(-1*cost);
            this.bucksLabel.text = "You have "+ Bridge.CurrencyCount();
            
            InitializeAllUIState();
            
        }
        else
        {
            notEnoughBucks();
        }
    }
    
    /// <summary>
    /// Prices: lob 30, run 30, fast run 50, run to net 10, super hit 50, topspin 30.
    /// </summary>
    public void buyLob()
    {
        buyGenericItem( 30, "lobShot");
    }
    
    public void buyRun()
    { 
        buyGenericItem( 30, "runBoost");
    }
    
    /// <summary>
    /// Second tier of the run boost; InitializeAllUIState shows its button only once runBoost is
    /// owned.
    /// </summary>
    public void buyRunFast()
    {
        buyGenericItem( 50, "runBoost2");
    }
    
    public void buyRunToNet()
    {
        buyGenericItem( 10, "netBoost");
    }
    
    public void buySuperHit()
    {
        buyGenericItem( 50, "superHitBoost");
    }
    
    public void buyTopSpin()
    {
        buyGenericItem( 30, "topspinBoost");
    }
    
    /// <summary>
    /// This class never deactivates the panel again.
    /// </summary>
    public void notEnoughBucks()
    {
        this.notEnoughBucksPanel.SetActive (true);
    }
    
    
    /// <summary>
    /// Each setTo method writes one slot index to the swipe object's position and to the control's
    /// current and smoothed values, so all three agree. Slots: fireball 0, net 1, topspin 2, lob 3,
    /// run boost 4, hit boost 5, super run boost 6.
    /// </summary>
    public void setToNet()
    {
        this.SwipeObjUpgradeMenu.setThePosition = 1; 
        this.SwipeControlUpgradeMenu.currentValue = 1;
        this.SwipeControlUpgradeMenu.smoothValue = 1;
    }
    
    public void setToLob()
    {
        this.SwipeObjUpgradeMenu.setThePosition = 3; 
        this.SwipeControlUpgradeMenu.currentValue = 3;
        this.SwipeControlUpgradeMenu.smoothValue = 3;
    }
    
    public void setToFireball()
    {
        this.SwipeObjUpgradeMenu.setThePosition = 0; 
        this.SwipeControlUpgradeMenu.currentValue = 0;
        this.SwipeControlUpgradeMenu.smoothValue = 0;
    }
    
    public void setToTopspin()
    {
        this.SwipeObjUpgradeMenu.setThePosition = 2; 
        this.SwipeControlUpgradeMenu.currentValue = 2;
        this.SwipeControlUpgradeMenu.smoothValue = 2;
    }
    
    public void setToRunboost()
    {
        this.SwipeObjUpgradeMenu.setThePosition = 4; 
        this.SwipeControlUpgradeMenu.currentValue = 4;
        this.SwipeControlUpgradeMenu.smoothValue = 4;
    }
    
    public void setToHitboost()
    {
        this.SwipeObjUpgradeMenu.setThePosition = 5; 
        this.SwipeControlUpgradeMenu.currentValue = 5;
        this.SwipeControlUpgradeMenu.smoothValue = 5;
    }
    
    public void setToSuperRunboost()
    {
        this.SwipeObjUpgradeMenu.setThePosition = 6; 
        this.SwipeControlUpgradeMenu.currentValue = 6;
        this.SwipeControlUpgradeMenu.smoothValue = 6;
    }
}
