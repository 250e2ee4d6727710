/*
 * Two-level selection screen. next and prev set the selected level, write the matching
 * GameManager.lvl1/lvl2 flags and cross-fade the level panels. Update refreshes the wins labels
 * each frame and keeps level 2 locked until there are ten saved wins. lvlselecter loads the scene
 * for whichever flag is set and hides the ad banner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class lvlselection : MonoBehaviour
{

    public GameObject totalwins;
    public GameObject totalwins1;
    public GameObject loading;
    public GameObject lvl1;
    public GameObject lvl2;
    public GameObject nextbut;
    public GameObject prevbut;
    public GameObject locked;
    public GameObject selected;
    public int lvlselectedint=0;


    // Use this for initialization
    void Start()
    {
        // Start forces level 1 whatever value was serialized, so the index and the static flags
        // begin in agreement.
        lvlselectedint = 1;
        GameManager.lvl1 = true;
        GameManager.lvl2 = false;
    }
    // Update is called once per frame
    void Update()
    {

        totalwins.GetComponent<UILabel>().text = "Your Wins  " + PlayerPrefs.GetInt("TotalWins");
        totalwins1.GetComponent<UILabel>().text = "Your Wins  " + PlayerPrefs.GetInt("TotalWins");

        if (lvlselectedint == 1) {

            prevbut.SetActive(false);
            nextbut.SetActive(true);
            selected.GetComponent<BoxCollider>().enabled = true;
            locked.SetActive(false);

        }
        if (lvlselectedint ==2)
        {
            nextbut.SetActive(false);
            prevbut.SetActive(true);
            // For example, with 7 wins the label reads "Unlock After: 3 Wins" and the select
            // collider is disabled, so the button cannot be clicked.
            if (PlayerPrefs.GetInt("TotalWins") < 10)
            {
                locked.SetActive(true);
                locked.GetComponent<UILabel>().text = "Unlock After: " + (10 - PlayerPrefs.GetInt("TotalWins"))+ " Wins";
                selected.GetComponent<BoxCollider>().enabled = false;
            }
            else {
                locked.SetActive(false);
                selected.GetComponent<BoxCollider>().enabled = true;
            }
        }



    }

    public void lvlselecter()
    {
        loading.SetActive(true);
        lvl1.SetActive(false);
        lvl2.SetActive(false);
        totalwins.SetActive(false);
        
        // Within this class, Start, next and prev always set exactly one flag, so only one scene
        // is requested.
        if (GameManager.lvl1)
         {
            SceneManager.LoadScene("Highway1");

        }
        if (GameManager.lvl2)
        {
            SceneManager.LoadScene("DragLevel2");

        }
        // SceneManager.LoadScene takes effect later in the frame, so the lines after the load call
        // still run.
        FindObjectOfType<GameManager>().adsdemo.bannerView.Hide();
        totalwins.SetActive(false);
        FindObjectOfType<GameManager>().adsdemo.bannerView.Hide();
    }

    public void back() {

        SceneManager.LoadScene("Garage");

    }

    public void next() {
        lvlselectedint = 2;
        GameManager.lvl2 = true;
        GameManager.lvl1 = false;
        lvl1.GetComponent<TweenAlpha>().PlayReverse();
        lvl2.GetComponent<TweenAlpha>().PlayForward();
       
    }
    public void prev()
    {
        lvlselectedint = 1;
        GameManager.lvl2 = false;
        GameManager.lvl1 = true;
        lvl2.GetComponent<TweenAlpha>().PlayReverse();
        lvl1.GetComponent<TweenAlpha>().PlayForward();
       
    }
}
