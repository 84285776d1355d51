/*
 * Runs the one persistent controller that lives across every scene. It holds the purchaser, the
 * sound clips and the shop and rate templates. The Level scene's Shop and Rate buttons open copies
 * of those templates, and Escape closes the shop first, otherwise it flags the rate popup. On the
 * first run Awake seeds PlayerPrefs key "lvdmk1", which is the key Level.OnClick checks, so level
 * 1 always opens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Controller : MonoBehaviour
{
    /// <summary>
    /// Holds the first Controller to awake; every later one destroys itself, and the scenes wire
    /// their buttons to this one.
    /// </summary>
    public static Controller main;

    public Purchaser purchaser;
    public GameObject shopPrefab;
    public GameObject ratePrefab;
    /// <summary>
    /// Set by OpenShop. Escape handling and the ad reward handler look for it to act on an open
    /// shop.
    /// </summary>
    public GameObject canvasShop;
    /// <summary>
    /// Set by OpenRate; the Escape handler checks it only when no shop is open.
    /// </summary>
    public GameObject popupRate;
    public Color colorDark;

    public AudioSource audioSource;
    public AudioClip soundButton;
    public AudioClip soundWin;
    public AudioClip soundPrizeReceive;

    void Awake()
    {
        if (main)
        {
            Destroy(gameObject);
        }
        else
        {
            main = this;
            // DontDestroyOnLoad carries the whole object to later scenes, together with the
            // Purchaser, Ads and AudioSource added beside this component.
            DontDestroyOnLoad(gameObject);
            // Level 1 is unlocked on the first run only, and an existing value is left as it is.
            if (!PlayerPrefs.HasKey("lvdmk1"))
            {
                PlayerPrefs.SetInt("lvdmk1", 1);
            }
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (canvasShop)
            {
                canvasShop.GetComponent<Shop>().OnBackButton();
            }
            else if (popupRate)
            {
                // This only sets isDisable on the popup and leaves the closing to PopupRate.
                popupRate.GetComponent<PopupRate>().isDisable = true;
            }
        }
    }

    /// <summary>
    /// Static so code without an instance, such as the Ads result handler, can switch scenes.
    /// </summary>
    public static void LoadLevelScene()
    {
        SceneManager.LoadScene("Level");
    }

    public static void LoadStageScene()
    {
        SceneManager.LoadScene("Stage");
    }

    public static void LoadGamePlayScene()
    {
        SceneManager.LoadScene("GamePlay");
    }

    public void SoundButton()
    {
        audioSource.PlayOneShot(soundButton);
    }

    public void SoundWin()
    {
        audioSource.PlayOneShot(soundWin);
    }

    public void SoundPrizeReceive()
    {
        audioSource.PlayOneShot(soundPrizeReceive);
    }

    public void OpenShop()
    {
        SoundButton();
        // Each call makes a new shop, and the field keeps only the latest copy.
        canvasShop = Instantiate(shopPrefab);
    }

    public void OpenRate()
    {
        SoundButton();
        popupRate = Instantiate(ratePrefab);
    }

    /// <summary>
    /// These forward to the purchaser, which Scenes.Level set on the kept controller.
    /// </summary>
    public void RemoveAds()
    {
        purchaser.BuyRemoveAds();
    }

    public void Buy12Hint()
    {
        purchaser.Buy12Hint();
    }

    public void Buy30Hint()
    {
        purchaser.Buy30Hint();
    }

    public void Buy50Hint()
    {
        purchaser.Buy50Hint();
    }

    public void Buy200Hint()
    {
        purchaser.Buy200Hint();
    }
}
