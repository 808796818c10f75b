// The start: does Unity's part (loads the first game level, runs frames, touches the screen and
// moves the body where Unity's physics would) and prints what the game shows.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Host.PrefsFile = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
Host.Version = "1.0";
Scenes.Register();

SceneManager.LoadScene(7);
Host.Frames(3);
PlayerController player = UnityEngine.Object.FindObjectOfType<PlayerController>();
Text points = UnityEngine.Object.FindObjectOfType<ScoreKeeper>().GetComponent<Text>();
Show("Level 7 loaded");

// A tap beside the player walks; the body slides onto the first gem.
Vector3 beside = Host.ScreenPoint(player.transform.position + new Vector3(1.5f, 0, 0));
Host.Touch(beside, true);
Host.Frames(1);
Host.Touch(beside, false);
Host.Frames(1);
Show("Tap beside the player");
player.transform.position = new Vector3(-5, Scenes.Floor, 0);
Host.Seconds(1);
Show("Walked onto the gem");

// A held tap up and to the right charges a jump; its release jumps.
Vector3 aim = Host.ScreenPoint(player.transform.position + new Vector3(3, 3, 0));
Host.Touch(aim, true);
Host.Seconds(0.5f);
LineRenderer guide = player.GetComponent<LineRenderer>();
Show("Holding: jump guide ends at " + guide.GetPosition(guide.positionCount - 1));
Host.Touch(aim, false);
Host.Frames(1);
Show("Released with velocity " + player.rb.velocity);

// The body flies under gravity and comes to rest on the win pad.
while (player.rb.velocity.y > 0 || player.transform.position.y > Scenes.Floor)
{
    player.transform.position += (Vector3)(player.rb.velocity * Host.FrameStep);
    player.rb.velocity += Physics2D.gravity * Host.FrameStep;
    if (player.transform.position.y <= Scenes.Floor)
    {
        player.transform.position = new Vector3(player.transform.position.x, Scenes.Floor, 0);
        player.rb.velocity = Vector2.zero;
    }
    Host.Frames(1);
}
Host.Frames(2);
Show("Landed on the win pad");

Host.Seconds(3);
WinControls win = UnityEngine.Object.FindObjectOfType<WinControls>();
Console.WriteLine("Win panel stats:\n" + win.stats.text);
if (win.GetComponentInChildren<Button>().interactable)
{
    Console.WriteLine("> Continue");
    win.EndLevelLoadNext();
    Host.Frames(2);
}
Console.WriteLine("Scene now: " + SceneManager.GetActiveScene().buildIndex + " \"" + SceneManager.GetActiveScene().name + "\"");
Console.WriteLine("Saved gems: " + PlayerPrefsManager.GetGemTotal() + ", level 7 score: " + PlayerPrefsManager.GetLevelScore(7)
    + ", latest level: " + PlayerPrefsManager.GetLatestLevel());

void Show(string what)
{
    Console.WriteLine("> " + what + " | state: " + StateManager.playerState + " | " + points.text);
}
