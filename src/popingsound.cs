using UnityEngine;

public class popingsound : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void enable() {

        // Plays on enable only if the AudioSource has Play On Awake set.
        GetComponent<AudioSource>().enabled = true;
    }
}
