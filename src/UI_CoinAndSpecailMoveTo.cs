/*
 * Animates a reward icon that flies to the game-over coin counter. Start picks a random speed and
 * the target, then waits half a second for the animator. After that, Update moves the icon toward
 * AllCoinTransform and destroys it when it arrives.
 */
using UnityEngine;

public class UI_CoinAndSpecailMoveTo : MonoBehaviour
{
    [Tooltip("标签样式")]
    public bool IsCoin = true;

    [Tooltip("移动速度")]
    public int speed = 5;
    public Transform Target;

    public bool IsCanMove = false;
    public Animator m_animator;
    // Start is called before the first frame update
    void Start()
    {
        // The integer Random.Range excludes its maximum, so the speed is 5 to 12 units per second.
        speed = Random.Range(5, 13);
        // UI_GameOver.Insternce must exist here; the null check in Update does not cover Start.
        Target = UI_GameOver.Insternce.AllCoinTransform;
        Invoke("WaitAnimator", 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if (UI_GameOver.Insternce != null && Target != null&&IsCanMove)
        {
            transform.position = Vector3.MoveTowards(transform.position, Target.position, speed * Time.deltaTime);
            // The object is destroyed once it is within 0.2 units of the target.
            if(Vector3.Distance(transform.position, Target.position)<=0.2f)
            {
                Destroy(gameObject);
            }
        }
    }
    public void WaitAnimator()
    {
        // Runs once, through Invoke from Start: it turns on movement and stops the animator.
        IsCanMove = true;
        m_animator.enabled = false;
    }
}
