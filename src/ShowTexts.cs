/*
 * Typewriter-style story intro. Update adds one character of myText1 to the label every 0.06
 * seconds. Once the line is complete, it waits about a second and then advances a stage counter.
 * Stage 2 swaps in myText2 with its audio and scene change, and stage 3 shows the Play button.
 * OnSkip ends the story and switches to gameplay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ShowTexts : MonoBehaviour
{
    public Text text1;
    string copyString = string.Empty;
    public string myText1 = string.Empty;
    public string myText2 = string.Empty;
    public float textTimer;
    int index = 0;
    public int nextText = 1;
    public AudioSource audio1;
    public AudioSource audio2;
    public GameObject gamePlay;
    public GameObject story;
    public GameObject skipButton;
    public GameObject PlayButton;
    public GameObject storyCanvas;
    public GameObject gamePlayCanvas;
    public GameObject crimePart;
    public GameObject policeCar;

    // Use this for initialization
    void Start()
    {
        audio1.Play();

    }

    // Update is called once per frame
    void Update()
    {

        // The strings are compared directly, so reaching the full line is what stops the character
        // stream.
        if (copyString != myText1)
        {
            textTimer -= Time.deltaTime;
            if (textTimer <= 0)
            {
                // index is reset only once the line matches, and myText1 changes only in the
                // stage-2 branch, which also clears copyString.
                copyString = copyString + myText1[index++];
                text1.text = copyString;
                textTimer = 0.06f;
            }
        }
        else if (copyString == myText1)
        {
            Debug.Log("its next line time");
            index = 0;
            textTimer -= Time.deltaTime;
            // After a line finishes, textTimer keeps falling from 0.06, so reaching -1 takes
            // roughly 1.06 seconds.
            if (textTimer <= -1)
            {
                nextText++;
                if (nextText == 2)
                {
                    copyString = string.Empty;
                    myText1 = myText2;
                    audio2.Play();
                    // A zero timer makes the first character of the new line appear on the next
                    // frame.
                    textTimer = 0;
                    crimePart.SetActive(false);
                    policeCar.SetActive(true);

                }
                else if (nextText == 3)
                {
                    PlayButton.SetActive(true);
                    skipButton.SetActive(false);
                }
                else if (nextText == 4)
                {
                }

            }


        }
    }

    public void OnSkip()
    {
        audio1.Stop();
        audio2.Stop();
        gamePlay.SetActive(true);
        gamePlayCanvas.SetActive(true);

        story.SetActive(false);
        storyCanvas.SetActive(false);
    }
}
