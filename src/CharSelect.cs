using UnityEngine;

public class CharSelect : MonoBehaviour
{
    public int character;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Called by a button; stores this button's character index as the selected player.
    /// </summary>
    public void CharacterSelection(){
            print("Button was clicked");
            PlayerPrefsManager.SetPlayer(character);
            print("you are currently player " + PlayerPrefsManager.GetPlayer());
          
    }

    
}
