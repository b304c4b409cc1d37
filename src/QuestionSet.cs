/*
 * Sets up a picture quiz. RandomSetQues picks one of the 23 sprite lists and writes each sprite
 * and its index onto the answer tiles in QuestionIdList. It returns one randomly chosen sprite
 * from that list as the question, and the chosen index stays in randomId until the next pick.
 * IsTrueOrFasle compares a clicked tile's Id with that index. The last three methods show the quiz
 * background and play its animator states. Awake publishes the instance in a static field that the
 * answer tiles use.
 */
using UnityEngine;

public class QuestionSet : MonoBehaviour
{
    public Sprite[] QueationLst_0;
    public Sprite[] QueationLst_1;
    public Sprite[] QueationLst_2;
    public Sprite[] QueationLst_3;
    public Sprite[] QueationLst_4;
    public Sprite[] QueationLst_5;
    public Sprite[] QueationLst_6;
    public Sprite[] QueationLst_7;
    public Sprite[] QueationLst_8;
    public Sprite[] QueationLst_9;
    public Sprite[] QueationLst_10;
    public Sprite[] QueationLst_11;
    public Sprite[] QueationLst_12;
    public Sprite[] QueationLst_13;
    public Sprite[] QueationLst_14;
    public Sprite[] QueationLst_15;
    public Sprite[] QueationLst_16;
    public Sprite[] QueationLst_17;
    public Sprite[] QueationLst_18;
    public Sprite[] QueationLst_19;
    public Sprite[] QueationLst_20;
    public Sprite[] QueationLst_21;
    public Sprite[] QueationLst_22;

    public Sprite[] CurrentQueationLst;

    public GameObject QuestionBg;

    public static QuestionSet Instence = null;

    public GameSetBoxId[] QuestionIdList;

    private int randomList;
    /// <summary>
    /// Position of the correct sprite within CurrentQueationLst, from 0 to 3.
    /// </summary>
    public int randomId;

    private Animator m_DaTiAnimator;
    private void Awake()
    {
        Instence = this;
    }

    void Start()
    {
        m_DaTiAnimator = GetComponent<Animator>();
    }

    #region 1-23
    public Sprite RandomSetQues()
    {

         // Random.Range with int bounds excludes the upper bound, so this yields 0 to 22, one
         // value for each list.
         randomList = Random.Range(0, 23);
        return RandomAnwser(randomList);
    }
    #endregion

    public Sprite RandomAnwser(int index)
    {
     // The correct answer comes from positions 0 to 3, so every list needs at least four sprites.
     randomId = Random.Range(0, 4);

        // Indexes 0 to 21 select their own list; 22 and any other value fall through to
        // QueationLst_22.
        if (index == 0)
        {
            CurrentQueationLst = QueationLst_0;
        }
        else if (index == 1)
        {
            CurrentQueationLst = QueationLst_1;
        }
        else if (index == 2)
        {
            CurrentQueationLst = QueationLst_2;
        }
        else if (index == 3)
        {
            CurrentQueationLst = QueationLst_3;
        }
        else if (index == 4)
        {
            CurrentQueationLst = QueationLst_4;
        }
        else if (index == 5)
        {
            CurrentQueationLst = QueationLst_5;
        }
        else if (index == 6)
        {
            CurrentQueationLst = QueationLst_6;
        }
        else if (index == 7)
        {
            CurrentQueationLst = QueationLst_7;
        }
        else if (index == 8)
        {
            CurrentQueationLst = QueationLst_8;
        }
        else if (index == 9)
        {
            CurrentQueationLst = QueationLst_9;
        }
        else if (index == 10)
        {
            CurrentQueationLst = QueationLst_10;
        }
        else if (index == 11)
        {
            CurrentQueationLst = QueationLst_11;
        }
        else if (index == 12)
        {
            CurrentQueationLst = QueationLst_12;
        }
        else if (index == 13)
        {
            CurrentQueationLst = QueationLst_13;
        }
        else if (index == 14)
        {
            CurrentQueationLst = QueationLst_14;
        }

        else if (index == 15)
        {
            CurrentQueationLst = QueationLst_15;
        }

        else if (index == 16)
        {
            CurrentQueationLst = QueationLst_16;
        }

        else if (index == 17)
        {
            CurrentQueationLst = QueationLst_17;
        }
        else if (index == 18)
        {
            CurrentQueationLst = QueationLst_18;
        }
        else if (index == 19)
        {
            CurrentQueationLst = QueationLst_19;
        }
        else if (index == 20)
        {
            CurrentQueationLst = QueationLst_20;
        }
        else if (index == 21)
        {
            CurrentQueationLst = QueationLst_21;
        }
        else
        {
            CurrentQueationLst = QueationLst_22;
        }

        // Tile i gets Id i and sprite i, so a tile's Id is its sprite's position in the list.
        // QuestionIdList needs at least as many tiles as the list has sprites.
        for (int i = 0; i < CurrentQueationLst.Length; i++)
        {
            QuestionIdList[i].Id = i;
            QuestionIdList[i].GetComponent<SpriteRenderer>().sprite = CurrentQueationLst[i];
        }

        return CurrentQueationLst[randomId];
    }

    #region 验证答案
    /// <summary>
    /// True only when the clicked tile's Id equals the randomId from the last pick.
    /// </summary>
    public bool IsTrueOrFasle(int id)
    {
        if(id == randomId)
        {
            return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Each of these three methods activates the background before playing its state, so the
    /// animation shows even if the background was hidden.
    /// </summary>
    public void ShowQuestion()
    {
        QuestionBg.SetActive(true);
        m_DaTiAnimator.Play("DaTi1+");
    }

    public void QuestionFasle()
    {
        QuestionBg.SetActive(true);
        m_DaTiAnimator.Play("DaTi1x");
    }

    public void QuestionTrue()
    {
        QuestionBg.SetActive(true);
        m_DaTiAnimator.Play("DaTi1-");
    }
}
