using UnityEngine;

public class EasyStart : MonoBehaviour {

    // Start is called before the first frame update
    void Start()
    {
        // Counts every run of this component's Start; Bot reads this key to ease bot skill for the
        // first few games.
        PlayerPrefs.SetInt("games played", PlayerPrefs.GetInt("games played") + 1);
    }
}
