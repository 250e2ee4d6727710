/*
 * Finish-line trigger that decides the race by whoever reaches it first and marks the game over on
 * every arrival.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class RaceEnd : MonoBehaviour
{
    int pos = 1;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider col)
    {
        // A win needs a Player arrival while pos is still 1; any earlier arrival raises pos, so a
        // later player arrival loses.
        if (col.transform.root.gameObject.tag == "Player" && pos == 1)
        {
            GameObject.Find("GamePlayManager").GetComponent<GamePlayManager>().Win();
            GamePlayManager.stopit = true;
            GamePlayManager.finished = true;
            Destroy(gameObject);
        }
        else
        {
            GamePlayManager.raceresult = 0;
            pos++;
        }
        GamePlayManager.gameover = true;
    }
}
