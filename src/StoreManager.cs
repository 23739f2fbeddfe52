/*
 * Drives a store-and-menu screen. The player cycles through a ring of for-sale items, buys them
 * with cash kept in PlayerPrefs, then moves through mode selection and level selection before a
 * scene is loaded. Ownership is stored as PlayerPrefs strings "items_<index>" set to "Sold", and
 * cash as the int "UserEarnedCash". Level unlocks are read from "MaxClearedLevelNo" in carrier
 * mode and from "MaxClearedLevelNoTimer" otherwise. The static gameMode and levelSelected carry
 * choices between the button handlers and are read by nextButton and RaceButton. Start must run
 * before any handler, because it caches the AudioSource and sets totalItems.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// forSaleItems, itemsPrice and a non-empty ActiveItemIndicator are parallel by index, since
    /// currentItem indexes all three. The other two arrays need at least as many entries as
    /// forSaleItems.
    /// </summary>
    public GameObject[] forSaleItems;
    public int[] itemsPrice;
    public Image[] ActiveItemIndicator;
    public GameObject buyButton, playButton;
    public GameObject LessCashUIPanel;
    public Text price, totalEarnedCash;

    /// <summary>
    /// Set in Start from forSaleItems.Length; both navigation methods wrap around using it.
    /// </summary>
    int totalItems;
    /// <summary>
    /// Static, so the value survives a scene reload; Start resets it to 0 unless
    /// UIController.fromNextButton is set.
    /// </summary>
    public static int currentItem = 0;

    public GameObject CarsParent, LevelSelectionPanel, MusicController;
    AudioSource audio;
    public AudioClip LevelSelectSound;

    public Button[] LevelButtons;
    public GameObject PriceImage;

    public GameObject mainPanel,modeSelectionPanel;

    public static string gameMode;
    public static string levelSelected;

    public GameObject MLoadText, LLoadText;

    /// <summary>
    /// Fixed local positions that move modeGlow and levelGlow over the matching button; inipositin
    /// is where modeGlow rests when the mode panel is left.
    /// </summary>
    private Vector3 freeBtn, carrierbtn, timerbtn, inipositin, lvlBtn1, lvlBtn2, lvlBtn3, lvlBtn4, lvlBtn5, lvlBtn6, lvlBtn7;

    public GameObject modeGlow,levelGlow,lockButton,raceButton,Letsgo;
    /// <summary>
    /// Set to true when nextButton opens the level panel for carrier or time challenge; nothing in
    /// this class resets it.
    /// </summary>
    [HideInInspector]
    public bool isLevelPanelActive;

    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static StoreManager Instance { get; set; }

    void Start()
    {
        Instance = this;
        lockButton.SetActive(false);
        Letsgo.SetActive(false);
        // Default target, so RaceButton has a level to load even if no level button is pressed.
        levelSelected = "Level1";
        // Returning through UIController's next button keeps the previously shown item instead of
        // going back to the first.
        if (!UIController.fromNextButton)
            currentItem = 0;
        
        inipositin = new Vector3(-435, 76, -17);
        freeBtn = new Vector3(-413, 28, 0f);
        carrierbtn = new Vector3(-1, 24f, 0);
        timerbtn = new Vector3(413f, 26f, 0);
        lvlBtn1 = new Vector3(115, 275, -17f);
        lvlBtn2 = new Vector3(446, 271, 4f);
        lvlBtn3 = new Vector3(768f, 266, -15f);
        lvlBtn4 = new Vector3(123, 14f, 4f);
        lvlBtn5 = new Vector3(447f, 18f, -5f);
        lvlBtn6 = new Vector3(804, 18f, 15f);
        lvlBtn7 = new Vector3(441f, -231f, -26f);
        // Keeps the device screen from dimming while this scene is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        audio = GetComponent<AudioSource>();
        // An empty string means the key was never written, so sound defaults to on; any other
        // value such as "OFF" leaves the component as the scene set it.
        if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
        {
            GetComponent<AudioSource>().enabled = true;
        }
        if (PlayerPrefs.GetString("MusicStatus") == string.Empty || PlayerPrefs.GetString("MusicStatus") == "ON")
        {
            MusicController.GetComponent<AudioSource>().enabled = true;
        }
        // Highlights the indicator of the item shown at start.
        if (ActiveItemIndicator.Length > 0)
            ActiveItemIndicator[currentItem].color = Color.cyan;

        // GetInt returns 0 for a missing key, so a new player sees 0 cash.
        totalEarnedCash.text = PlayerPrefs.GetInt("UserEarnedCash") + "";
        totalItems = forSaleItems.Length;

        // Only the current item is switched on here; the others keep their state from the scene.
        forSaleItems[currentItem].SetActive(true);
        buyButton.SetActive(false);
        playButton.SetActive(true);
        // Item 0 is always marked "Sold", so the first item is owned without buying; the play
        // button is shown here without reading the current item's sale state.
        PlayerPrefs.SetString("items_" + 0, "Sold");


        // On a return through the next button, the car view is skipped and level selection opens
        // directly. The flag is cleared so a later Start takes the normal path.
        if (UIController.fromNextButton)
        {
            UIController.fromNextButton = false;
            CarsParent.SetActive(false);
            LevelSelectionPanel.SetActive(true);
            // Maps the cleared count to a preselected level: 3 gives Level2, 4 gives Level3, 5
            // gives Level4, and 6 or 7 give Level5. Any other count keeps Level1 from the default
            // above without moving levelGlow. For example, MaxClearedLevelNoTimer = 4 selects
            // Level3 and places the glow at lvlBtn3. Free mode or a null mode matches no case.
            switch (gameMode)
            {
                case "timeChallange":
                    switch (PlayerPrefs.GetInt("MaxClearedLevelNoTimer"))
                    {
                        case 3:
                            levelSelected = "Level2";
                            levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn2;
                            break;
                        case 4:
                            levelSelected = "Level3";
                            levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn3;
                            break;
                        case 5:
                            levelSelected = "Level4";
                            levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn4;
                            break;
                        case 6:
                        case 7:
                            levelSelected = "Level5";
                            levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn5;
                            break;
                    }
                    break;
                case "carrier":
                    switch (PlayerPrefs.GetInt("MaxClearedLevelNo"))
                    {
                        case 3:
                            levelSelected = "Level2";
                            levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn2;
                            break;
                        case 4:
                            levelSelected = "Level3";
                            levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn3;
                            break;
                        case 5:
                            levelSelected = "Level4";
                            levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn4;
                            break;
                        case 6:
                        case 7:
                            levelSelected = "Level5";
                            levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn5;
                            break;
                    }
                    break;
            }
        }
    }

    void LateUpdate()
    {
        // Escape steps back one stage. The level panel returns to mode selection, and mode
        // selection returns to the car view. Otherwise scene index 1 is loaded. Each step clears
        // the choice that belonged to the stage being left.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            audio.Play();
            if (LevelSelectionPanel.activeInHierarchy)
            {
                LevelSelectionPanel.SetActive(false);
                modeSelectionPanel.SetActive(true);
                levelSelected = null;
            }
            else if (modeSelectionPanel.activeInHierarchy)
            {
                CarsParent.SetActive(true);
                modeSelectionPanel.SetActive(false);
                modeGlow.GetComponent<RectTransform>().localPosition = inipositin;
                gameMode = null;
            }
            else
                Application.LoadLevel(1);
        }

    }

    // Forward switch Button Methods
    public void NextButton()
    {
        // Plays the click sound from the AudioSource cached in Start.
        audio.Play();

        // Wraps forward: with 4 items, moving on from index 3 gives 0.
        if (currentItem == totalItems - 1)
            currentItem = 0;
        else
            currentItem++;

        forSaleItems[currentItem].SetActive(true);

        // Hides the item just left; after wrapping to 0 that is the last index, totalItems - 1.
        if (currentItem > 0)
            forSaleItems[currentItem - 1].SetActive(false);
        else
            forSaleItems[totalItems - 1].SetActive(false);

        // Any value other than "Sold", including a key never set, shows the price and the buy
        // button.
        if (PlayerPrefs.GetString("items_" + currentItem) != "Sold")
        {
            PriceImage.GetComponent<CanvasGroup>().alpha = 1;
            price.text = itemsPrice[currentItem] + "";
            buyButton.SetActive(true);
            playButton.SetActive(false);
        }
        else
        {
            PriceImage.GetComponent<CanvasGroup>().alpha = 0;
            price.text = string.Empty;
            buyButton.SetActive(false);
            playButton.SetActive(true);
        }
        // Indicator colours follow the same wrap rule as the items: the new one turns cyan and the
        // one just left turns white.
        if (ActiveItemIndicator.Length > 0)
        {
            ActiveItemIndicator[currentItem].color = Color.cyan;
            if (currentItem > 0)
                ActiveItemIndicator[currentItem - 1].color = Color.white;
            else
                ActiveItemIndicator[totalItems - 1].color = Color.white;
        }
    }

    // Previous Switch Method
    public void PreviousButton()
    {
        audio.Play();
        // Wraps backward: from index 0 with 4 items, the new index is 3.
        if (currentItem == 0)
            currentItem = totalItems - 1;
        else
            currentItem--;

        forSaleItems[currentItem].SetActive(true);

        // The item just left is currentItem + 1, or item 0 when the move wrapped to the last
        // index. For example, going from 0 to 3 hides item 0.
        if (currentItem == (totalItems - 1))
            forSaleItems[0].SetActive(false);
        else
            forSaleItems[currentItem + 1].SetActive(false);

        // The same ownership check as NextButton decides between showing the price with buy, or
        // hiding it with play.
        if (PlayerPrefs.GetString("items_" + currentItem) != "Sold")
        {
            PriceImage.GetComponent<CanvasGroup>().alpha = 1;
            if (currentItem > -1)
                price.text = itemsPrice[currentItem] + "";
            else
                price.text = itemsPrice[totalItems - 1] + "";
            buyButton.SetActive(true);
            playButton.SetActive(false);
        }
        else
        {
            PriceImage.GetComponent<CanvasGroup>().alpha = 0;
            price.text = string.Empty;
            buyButton.SetActive(false);
            playButton.SetActive(true);
        }
        // Mirrors the item toggle above: the new indicator turns cyan and the one at the old index
        // turns white, using 0 after a wrap.
        if (ActiveItemIndicator.Length > 0)
        {
            ActiveItemIndicator[currentItem].color = Color.cyan;

            if (currentItem == totalItems - 1)
                ActiveItemIndicator[0].color = Color.white;
            else
                ActiveItemIndicator[currentItem + 1].color = Color.white;
        }
        // Writes the new index to the Unity console.
        print(currentItem);
    }

    // Store Manager Buy Button Methods
    public void BuyButton()
    {
        audio.Play();

        // Equal cash is enough: with 5000 cash and a price of 5000, the purchase leaves 0 and
        // marks the item "Sold".
        if (PlayerPrefs.GetInt("UserEarnedCash") >= itemsPrice[currentItem])
        {
            price.text = string.Empty;
            // The new cash value and the sold flag are both written to PlayerPrefs, so they
            // persist across scenes.
            PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") - itemsPrice[currentItem]);
            PlayerPrefs.SetString("items_" + currentItem, "Sold");

            // The cash label is refreshed from PlayerPrefs rather than from a local value.
            totalEarnedCash.text = PlayerPrefs.GetInt("UserEarnedCash") + "";

            buyButton.SetActive(false);
            playButton.SetActive(true);
            PriceImage.GetComponent<CanvasGroup>().alpha = 0;
        }
        else
        {
            // When cash is short, the warning panel replaces mainPanel; OkButton swaps them back.
            LessCashUIPanel.SetActive(true);
            mainPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Adds 10000 to the stored cash and refreshes the label.
    /// </summary>
    public void RewardCoins()
    {
        PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + 10000);
        totalEarnedCash.text = PlayerPrefs.GetInt("UserEarnedCash") + "";
    }

    public void Rewardbtn()
    {
        // Hands off to Constant.instance.openVideo; nothing else changes here.
        Constant.instance.openVideo();
    }

    public void OkButton()
    {
        audio.Play();
        // Closes the cash warning first if it is open. Otherwise it backs out of level selection
        // to mode selection and clears levelSelected.
        if (LessCashUIPanel.activeInHierarchy)
        {
            LessCashUIPanel.SetActive(false);
            mainPanel.SetActive(true);
        }
        else if (LevelSelectionPanel.activeInHierarchy)
        {
            LevelSelectionPanel.SetActive(false);
            modeSelectionPanel.SetActive(true);
            levelSelected = null;
        }
    }

    // Play Button
    public void PlayButton()
    {
        // Leaves the car view for mode selection and calls Constant.instance.changeState(2).
        audio.Play();
        CarsParent.SetActive(false);
        modeSelectionPanel.SetActive(true);
        Constant.instance.changeState(2);
    }

    /// <summary>
    /// Backs out like Escape, except there is no level-panel step: from mode selection it returns
    /// to the car view, and from anywhere else it loads scene index 1.
    /// </summary>
    public void BackButton()
    {
        audio.Play();
        if (modeSelectionPanel.activeInHierarchy)
        {
            modeGlow.GetComponent<RectTransform>().localPosition = inipositin;
            modeSelectionPanel.SetActive(false);
            CarsParent.SetActive(true);
            gameMode = null;
        }
        else
            Application.LoadLevel(1);
    }

    /// <summary>
    /// Level1 has no unlock check: the race button and Letsgo are always shown for it.
    /// </summary>
    public void Level1Button()
    {
        Letsgo.SetActive(true);
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn1;
        raceButton.SetActive(true);
        lockButton.SetActive(false);
        levelSelected = "Level1";
    }
    /// <summary>
    /// Level N (2 to 5) unlocks when the cleared count is at least N + 1. Carrier mode reads
    /// MaxClearedLevelNo, and every other mode reads MaxClearedLevelNoTimer. levelSelected is set
    /// before the check in both cases.
    /// </summary>
    public void Level2Button()
    {
        levelSelected = "Level2";
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn2;
        if (gameMode == "carrier") {
            // For example, MaxClearedLevelNo = 3 in carrier mode opens Level2 but leaves Level3
            // locked.
            if (PlayerPrefs.GetInt("MaxClearedLevelNo") >= 3)
            {
                raceButton.SetActive(true);
                lockButton.SetActive(false);
                Letsgo.SetActive(true);
            }
            else
            {
                raceButton.SetActive(false);
                lockButton.SetActive(true);
                Letsgo.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("MaxClearedLevelNoTimer") >= 3)
        {
            raceButton.SetActive(true);
            lockButton.SetActive(false);
            Letsgo.SetActive(true);
        }
        else
        {
            raceButton.SetActive(false);
            lockButton.SetActive(true);
            Letsgo.SetActive(false);
        }
    }
    /// <summary>
    /// Same pattern as Level2Button, with a threshold of 4.
    /// </summary>
    public void Level3Button()
    {
        levelSelected = "Level3";
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn3;
        if (gameMode == "carrier") {
            if (PlayerPrefs.GetInt("MaxClearedLevelNo") >= 4)
            {
                raceButton.SetActive(true);
                lockButton.SetActive(false);
                Letsgo.SetActive(true);
            }
            else
            {
                raceButton.SetActive(false);
                lockButton.SetActive(true);
                Letsgo.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("MaxClearedLevelNoTimer") >= 4)
        {
            raceButton.SetActive(true);
            lockButton.SetActive(false);
            Letsgo.SetActive(true);
        }
        else
        {
            raceButton.SetActive(false);
            lockButton.SetActive(true);
            Letsgo.SetActive(false);
        }
    }
    /// <summary>
    /// Same pattern as Level2Button, with a threshold of 5.
    /// </summary>
    public void Level4Button()
    {
        levelSelected = "Level4";
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn4;
        if (gameMode == "carrier") {
            if (PlayerPrefs.GetInt("MaxClearedLevelNo") >= 5)
            {
                raceButton.SetActive(true);
                lockButton.SetActive(false);
                Letsgo.SetActive(true);
            }
            else
            {
                raceButton.SetActive(false);
                lockButton.SetActive(true);
                Letsgo.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("MaxClearedLevelNoTimer") >= 5)
        {
            raceButton.SetActive(true);
            lockButton.SetActive(false);
            Letsgo.SetActive(true);
        }
        else
        {
            raceButton.SetActive(false);
            lockButton.SetActive(true);
            Letsgo.SetActive(false);
        }
    }
    /// <summary>
    /// Same pattern as Level2Button, with a threshold of 6.
    /// </summary>
    public void Level5Button()
    {
        levelSelected = "Level5";
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn5;
        if (gameMode == "carrier")
        {
            if (PlayerPrefs.GetInt("MaxClearedLevelNo") >= 6)
            {
                raceButton.SetActive(true);
                lockButton.SetActive(false);
                Letsgo.SetActive(true);
            }
            else
            {
                raceButton.SetActive(false);
                lockButton.SetActive(true);
                Letsgo.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("MaxClearedLevelNoTimer") >= 6)
        {
            raceButton.SetActive(true);
            lockButton.SetActive(false);
            Letsgo.SetActive(true);
        }
        else
        {
            raceButton.SetActive(false);
            lockButton.SetActive(true);
            Letsgo.SetActive(false);
        }
    }
    /// <summary>
    /// Only moves the glow and shows the locked state; levelSelected keeps its previous value.
    /// </summary>
    public void Level6Button()
    {
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn6;
        raceButton.SetActive(false);
        lockButton.SetActive(true);
        Letsgo.SetActive(false);
    }
    /// <summary>
    /// Same as Level6Button, using the lvlBtn7 position.
    /// </summary>
    public void Level7Button()
    {
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn7;
        raceButton.SetActive(false);
        lockButton.SetActive(true);
        Letsgo.SetActive(false);
    }

    /// <summary>
    /// Selects time challenge and preselects a level from MaxClearedLevelNoTimer. It uses the
    /// mapping from Start, with 0 also giving Level1. Counts of 1, 2 or above 7 leave levelSelected
    /// and the glow unchanged.
    /// </summary>
    public void TimeChallangeButton()
    {
        audio.Play();
        gameMode = "timeChallange";
        modeGlow.GetComponent<RectTransform>().localPosition = timerbtn;
        switch (PlayerPrefs.GetInt("MaxClearedLevelNoTimer"))
        {
            case 0:
                levelSelected = "Level1";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn1;
                break;
            case 3:
                levelSelected = "Level2";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn2;
                break;
            case 4:
                levelSelected = "Level3";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn3;
                break;
            case 5:
                levelSelected = "Level4";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn4;
                break;
            case 6:
            case 7:
                levelSelected = "Level5";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn5;
                break;
        }
    }

    /// <summary>
    /// Same as TimeChallangeButton, but reads MaxClearedLevelNo and sets the carrier mode.
    /// </summary>
    public void CarrierModeButton()
    {
        audio.Play();
        gameMode = "carrier";
        modeGlow.GetComponent<RectTransform>().localPosition = carrierbtn;
        switch (PlayerPrefs.GetInt("MaxClearedLevelNo"))
        {
            case 0:
                levelSelected = "Level1";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn1;
                break;
            case 3:
                levelSelected = "Level2";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn2;
                break;
            case 4:
                levelSelected = "Level3";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn3;
                break;
            case 5:
                levelSelected = "Level4";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn4;
                break;
            case 6:
            case 7:
                levelSelected = "Level5";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn5;
                break;
        }
    }

    /// <summary>
    /// Free mode has no level preselection; nextButton loads scene index 8 directly for it.
    /// </summary>
    public void FreeMode()
    {
        audio.Play();
        gameMode = "freeMode";
        modeGlow.GetComponent<RectTransform>().localPosition = freeBtn;
    }

    /// <summary>
    /// Continues from mode selection according to gameMode; with no mode chosen (null), nothing
    /// happens.
    /// </summary>
    public void nextButton()
    {
        audio.Play();
        switch (gameMode)
        {
            case "freeMode":
                Application.LoadLevel(8);
                break;
            case "carrier":
                isLevelPanelActive = true;
                LevelSelectionPanel.SetActive(true);
                modeSelectionPanel.SetActive(false);
                modeGlow.GetComponent<RectTransform>().localPosition = inipositin;
                // Only the carrier path resets the lock and race buttons to the unlocked state
                // when the level panel opens.
                lockButton.SetActive(false);
                raceButton.SetActive(true);
                break;
            case "timeChallange":
                isLevelPanelActive = true;
                LevelSelectionPanel.SetActive(true);
                modeSelectionPanel.SetActive(false);
                modeGlow.GetComponent<RectTransform>().localPosition = inipositin;
                break;
        }
    }

    /// <summary>
    /// Loads the scene named by levelSelected. A null value, Level6 or Level7 loads nothing.
    /// </summary>
    public void RaceButton()
    {
        switch (levelSelected)
        {
            case "Level1":
                Application.LoadLevel("Level1");
                break;

            case "Level2":
                Application.LoadLevel("Level2");
                break;

            case "Level3":
                Application.LoadLevel("Level3");
                break;

            case "Level4":
                Application.LoadLevel("Level4");
                break;

            case "Level5":
                Application.LoadLevel("Level5");
                break;

            case "Level6":
                break;

            case "Level7":
                break;
        }
    }
}
