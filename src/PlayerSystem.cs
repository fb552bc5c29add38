/*
 * Tracks the player's health, hunger, level, experience and meat count, changes them over time,
 * and writes them to UI texts. Level, experience and meat count are saved in PlayerPrefs on quit.
 * Hunger rises by 20 every 50 seconds, and from 100 upward health drops by 15 each time the
 * level's interval runs out. Eating meat lowers hunger and restores health. Each physics step
 * counts the tagged creatures and asks MobilePlayerMovement on mpm to spawn more, while creatures
 * call HasarAl to damage the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSystem : MonoBehaviour
{

    public int can = 100;
    public int aclik = 50;
    public int susuzluk;
    public int seviye = 1;
    public GameObject ölümui;
    public int tecrübe;
    public int gereklitecrübe;
    public Text levelupText;
    public GameObject loadingScreen;
    RaycastHit hit;
    public GameObject hasarpanel;
    public bool degdi;
    private float acliksure = 50f;
    public GameObject infopanel;
    public GameObject mpm;
    public int etsayisi = 4;

    GameObject[] evcil;
    GameObject[] saldirgan;
    public GameObject etSayisiButton;
    public Text sagsuretext;
    private float candusursure = 20f;
    private float gecicicandusursure;
    private float sagkaldinsure;

    public Text aclikText;
    public Text canText;
    public Text expText;
    public Text seviyeText;
    public Text aclikuyaritext;
    public GameObject joystick;
    /// <summary>
    /// Level n from 1 to 30 needs 100·n experience. The starving interval is 10 s at level 1, 15 s
    /// at levels 2 and 3, and 5·n seconds from level 4 (level 10 gives 50, level 30 gives 150). Any
    /// other level leaves both values as they were.
    /// </summary>
    public void SeviyeSistemi()
    {
        switch (seviye)
        {
            case 1:
                gereklitecrübe = 100;
                candusursure = 10f;
                break;
            case 2:
                gereklitecrübe = 200;
                candusursure = 15f;

                break;
            case 3:
                gereklitecrübe = 300;
                candusursure = 15f;
                break;
            case 4:
                gereklitecrübe = 400;
                candusursure = 20f;
                break;
            case 5:
                gereklitecrübe = 500;
                candusursure = 25f;
                break;
            case 6:
                gereklitecrübe = 600;
                candusursure = 30f;
                break;
            case 7:
                gereklitecrübe = 700;
                candusursure = 35f;
                break;
            case 8:
                gereklitecrübe = 800;
                candusursure = 40f;
                break;
            case 9:
                gereklitecrübe = 900;
                candusursure = 45f;
                break;
            case 10:
                gereklitecrübe = 1000;
                candusursure = 50f;
                break;
            case 11:
                gereklitecrübe = 1100;
                candusursure = 55f;
                break;
            case 12:
                gereklitecrübe = 1200;
                candusursure = 60f;
                break;
            case 13:
                gereklitecrübe = 1300;
                candusursure = 65f;
                break;
            case 14:
                gereklitecrübe = 1400;
                candusursure = 70f;
                break;
            case 15:
                gereklitecrübe = 1500;
                candusursure = 75f;
                break;
            case 16:
                gereklitecrübe = 1600;
                candusursure = 80f;
                break;
            case 17:
                gereklitecrübe = 1700;
                candusursure = 85f;
                break;
            case 18:
                gereklitecrübe = 1800;
                candusursure = 90f;
                break;
            case 19:
                gereklitecrübe = 1900;
                candusursure = 95f;
                break;
            case 20:
                gereklitecrübe = 2000;
                candusursure = 100f;
                break;
            case 21:
                gereklitecrübe = 2100;
                candusursure = 105f;
                break;
            case 22:
                gereklitecrübe = 2200;
                candusursure = 110f;
                break;
            case 23:
                gereklitecrübe = 2300;
                candusursure = 115f;
                break;
            case 24:
                gereklitecrübe = 2400;
                candusursure = 120f;
                break;
            case 25:
                gereklitecrübe = 2500;
                candusursure = 125f;
                break;
            case 26:
                gereklitecrübe = 2600;
                candusursure = 130f;
                break;
            case 27:
                gereklitecrübe = 2700;
                candusursure = 135f;
                break;
            case 28:
                gereklitecrübe = 2800;
                candusursure = 140f;
                break;
            case 29:
                gereklitecrübe = 2900;
                candusursure = 145f;
                break;
            case 30:
                gereklitecrübe = 3000;
                candusursure = 150f;
                break;

        }
    }
    /// <summary>
    /// Adds to the meat count, writes it to the button's first child label, and shows the button if
    /// it is hidden.
    /// </summary>
    public void EtEnvanteri(int sayi)
    {
        etsayisi += sayi;
        etSayisiButton.transform.GetChild(0).GetComponent<Text>().text = etsayisi.ToString();
        if (etSayisiButton.activeSelf == false)
        {
            etSayisiButton.SetActive(true);
            etSayisiButton.transform.GetChild(0).GetComponent<Text>().text = etsayisi.ToString();

        }
    }

    public void EtYe()
    {
        // The count is read back from the label, so the label and etsayisi must agree; a label
        // that is not an integer makes int.Parse throw. One meat lowers hunger by 10 and adds 5
        // health, and the joystick stays hidden until EtYeBirak runs.
        int DisCount = int.Parse(etSayisiButton.transform.GetChild(0).GetComponent<Text>().text);
        if (DisCount > 0 && etsayisi >0)
        {
            joystick.SetActive(false);
            DisCount -= 1;
            etsayisi -= 1;
            AclikGider(10);
            CanKazan(5);

            etSayisiButton.transform.GetChild(0).GetComponent<Text>().text = DisCount.ToString();
        }
    }

    public void EtYeBirak()
    {
        joystick.SetActive(true);
    }

    public void Start()
    {
        hasarpanel.SetActive(false);
        // Missing keys come back as 0, so a new player starts at level 1 with 0 experience.
        seviye = PlayerPrefs.GetInt("Seviye");
        tecrübe = PlayerPrefs.GetInt("Tecrübe");
        etsayisi = PlayerPrefs.GetInt("EtSayisi");
        // Two meat are added to the saved count on every start, e.g. a saved 3 loads as 5.
        etsayisi += 2;
        // Giris stays 0 until a quit or a death stores 1, so the info panel shows only on a
        // player's first sessions.
        int giris = PlayerPrefs.GetInt("Giris");
        if (giris == 0)
        {
            infopanel.SetActive(true);
        }

        if(seviye == 0)
        {
            seviye = 1;
        }
        SeviyeSistemi();
        if (etsayisi == 0)
        {
            etSayisiButton.SetActive(false);
        }
        else
        {
            etSayisiButton.transform.GetChild(0).GetComponent<Text>().text = etsayisi.ToString();

        }
        // Keeps the level's interval so the starving countdown can reset to it. A level-up sets it
        // again.
        gecicicandusursure = candusursure;
    }

    public void InfoPanelKapat()
    {
        infopanel.SetActive(false);
    }

    public void SusuzlukGider(int susuzluk)
    {
        this.susuzluk -= susuzluk;
    }
    /// <summary>
    /// Skips only when hunger is exactly 0, so it can go below zero, e.g. 5 - 10 gives -5.
    /// </summary>
    public void AclikGider(int ac)
    {
        if (aclik != 0)
        {
            aclik -= ac;
        }

    }

    public void HasarAl(int hasar)
    {
        can -= hasar;
        hasarpanel.SetActive(true);
        HasarAlZipla();
    }

    public void CanKazan(int amount)
    {
        can += amount;
    }
    /// <summary>
    /// If there are fewer than 30 Evcil objects, or failing that fewer than 30 Saldirgan objects,
    /// one batch of nine creatures spawns on this physics step. Each such call also resets
    /// MobilePlayerMovement's travel point.
    /// </summary>
    public void FixedUpdate()
    {
        evcil = GameObject.FindGameObjectsWithTag("Evcil");
        saldirgan = GameObject.FindGameObjectsWithTag("Saldirgan");
        if (evcil.Length < 30)
        {
            mpm.GetComponent<MobilePlayerMovement>().YaratikDogma(1);
        }
        else
        {
            if (saldirgan.Length < 30)
            {
                mpm.GetComponent<MobilePlayerMovement>().YaratikDogma(1);
            }
        }
    }

    /// <summary>
    /// The condition holds for every level except exactly 30, so experience stops only at level 30.
    /// </summary>
    public void TecrübeKazan(int miktar)
    {
        if (seviye != 30 || seviye > 30)
        {
            tecrübe += miktar;
        }

    }
    public void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("Tecrübe", tecrübe);
        PlayerPrefs.SetInt("Seviye", seviye);
        PlayerPrefs.SetInt("EtSayisi", etsayisi);
        PlayerPrefs.SetInt("Giris", 1);
    }
    public void HasarAlZipla()
    {
        mpm.GetComponent<MobilePlayerMovement>().Jump();
        Invoke("DisableEt", 1f);
    }
    public void DisableEt()
    {
        hasarpanel.SetActive(false);

    }
    void Update()
    {
        acliksure -= Time.deltaTime;

        if (can > 0)
        {
            sagkaldinsure += Time.deltaTime;
        }
        // Level-up sets experience to 0, so any excess is dropped: 120 against a need of 100 gives
        // level 2 with 0. It also copies the new interval so the starving countdown resets to it.
        if (tecrübe >= gereklitecrübe)
        {
            seviye += 1;
            tecrübe = 0;
            SeviyeSistemi();
            gecicicandusursure = candusursure;
            levelupText.gameObject.SetActive(true);
            Invoke("LevelKapat", 2f);

        }
        // Starting from 50 with no eating, hunger reaches 100 after three 50-second steps, i.e.
        // 150 seconds.
        if (acliksure < 0)
        {
            aclik += 20;
            acliksure = 50f;
        }

        if (aclik == 100 || aclik > 100)
        {
            // At level 1 a starving player loses 15 health every 10 seconds.
            candusursure -= Time.deltaTime;
            if (candusursure < 0)
            {
                candusursure = gecicicandusursure;
                can -= 15;

            }
            if (aclikuyaritext != null)
            {
                aclikuyaritext.gameObject.SetActive(true);
                aclikuyaritext.text = "You must feed yourself!";
            }
        
        }
        else
        {
            aclikuyaritext.gameObject.SetActive(false);
        }
        if (canText != null && expText != null && aclikText != null && seviyeText != null)
        {
            canText.text = "Health : " + can.ToString();
            expText.text = "Curr Exp: " + tecrübe.ToString() + " / " + gereklitecrübe.ToString();
            aclikText.text = "Hungry: " + aclik.ToString();
            seviyeText.text = "Level: " + seviye.ToString();
        }

        // On death the survival time is shown and the saved meat count is set to 0.
        if (can <= 0)
        {
            if (ölümui != null)
            {
                ölümui.SetActive(true);
                sagsuretext.text = "Total Survive Time: " + (int)sagkaldinsure + " Seconds";
                etsayisi = 0;
                PlayerPrefs.SetInt("EtSayisi", etsayisi);

                PlayerPrefs.SetInt("Giris", 1);
            }
        }
        else
        {
            // While alive the method returns here, so the meat button visibility below is only
            // updated after death.
            return;
        }
        if(etsayisi > 0)
        {
            etSayisiButton.SetActive(true);

        }
        else
        {
            etSayisiButton.SetActive(false);

        }
    }
    public void LevelKapat()
    {
        levelupText.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the loading screen and loads scene index 1 through the legacy Application.LoadLevel.
    /// </summary>
    public void Respawn()
    {
        loadingScreen.SetActive(true);
        Application.LoadLevel(1);
    }
}
