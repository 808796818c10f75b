/*
 * Blacks out character images the saved gem total has not earned yet: all of them below 45, all
 * but the first below 95, and only character[2] below 135. For example, 100 gems blacks out
 * character[2] alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterToShow : MonoBehaviour {

    [SerializeField] Image[] character;

	// Use this for initialization
	void Start () {
        int gemTotal = PlayerPrefsManager.GetGemTotal();

        if(gemTotal < 45)
        {
            for (int i = 0; i < character.Length; i++)
            {
                character[i].color = Color.black;
            }
        }
        else if(gemTotal < 95)
        {
            for (int i = 1; i < character.Length; i++)
            {
                character[i].color = Color.black;
            }
        }
        else if(gemTotal < 135)
        {
            character[2].color = Color.black;
        }


	}
}
