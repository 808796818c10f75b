using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pages through serialized messages. MessageBtn stores a button code in the static mtuBtn: 1 for
/// left, 2 for right, 3 to close. Update handles the code on the next frame, then resets it to 0,
/// and the page stays within the array.
/// </summary>
public class MessageToUsers : MonoBehaviour {

    /// <summary>
    /// Static and shared between instances; Start resets it to 0.
    /// </summary>
    private static int page;
    private static int mtuBtn;
    [TextArea]
    public string[] messageToUsers;
    private Text message;


    // Use this for initialization
    void Start () {
        message = GetComponentInChildren<Text>();
        page = 0;
        // messageToUsers needs at least one entry.
        message.text = messageToUsers[page];
    }
	
	// Update is called once per frame
	void Update () {
        if (mtuBtn != 0)
        {
            ButtonCall();
            mtuBtn = 0;
        }
        
    }

    void ButtonCall()
    {
        //left
        if (mtuBtn == 1 && page > 0)
        {
            page--;
            message.text = messageToUsers[page];
        }
        //right
        if (mtuBtn == 2 && page < messageToUsers.Length - 1)
        {
            page++;
            message.text = messageToUsers[page];
        }
        //exit
        if (mtuBtn == 3)
        {
            gameObject.SetActive(false);
        }
    }

    public void MessageBtn(int num)
    {
        mtuBtn = num;
    }
}
