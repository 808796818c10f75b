using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the attack animation, then swings the sword 0.25 s later.
/// </summary>
public class PirateAttack : MonoBehaviour
{
    public GameObject swordSwing;
    private AnimationController animControl;

    private SwordController sword;

    public bool AttackUp;

    private Image image;
    [SerializeField]
    private Sprite abilBtn;
    [SerializeField]
    private Sprite cooldownBtn;

    // Start is called before the first frame update
    void Start()
    {
        sword = FindObjectOfType<SwordController>();
        image = GetComponent<Image>();
        image.sprite = abilBtn;
        AttackUp = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Attack()
    {
        // Only while standing and not mid-swing; SwordController clears AttackUp on sheathing.
        if(StateManager.playerState == State.standing && AttackUp == false)
        {
            animControl = FindObjectOfType<AnimationController>();

            AttackUp = true;
            animControl.AttackAnim();
            image.sprite = cooldownBtn;

            Invoke("PerformAttack", 0.25f);


        }  
    }

    /// <summary>
    /// Lookups repeated because the objects may be created after Start.
    /// </summary>
    private void PerformAttack()
    {
        sword = FindObjectOfType<SwordController>();
        animControl = FindObjectOfType<AnimationController>();

        animControl.IdleAnim();

        image.sprite = abilBtn;

        sword.WieldSword();
    }
}
