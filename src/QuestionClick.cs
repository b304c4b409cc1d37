/*
 * Handles a click on one answer tile. It plays the click sound and, if an answer is still open,
 * checks the tile's GameSetBoxId against QuestionSet. A right answer plays the right sound,
 * reports success to the game controller and shows the matching question animation. A wrong answer
 * plays the wrong sound, marks the game lost and shows the wrong-answer animation.
 */
using UnityEngine;

public class QuestionClick : MonoBehaviour
{
    void Start()
    {

    }

    public void ClickAnsterBtn()
    {
        
        VoiceContorller.Instence.PlayDiJi();
        // The flag allows one answer per question; any answer turns it off here.
        if (GameContorller.Instence.IsAnswerQuestion)
        {
            GameContorller.Instence.IsAnswerQuestion = false;
            if (QuestionSet.Instence.IsTrueOrFasle(GetComponent<GameSetBoxId>().Id))
            {
                VoiceContorller.Instence.PlayDaDui();
                GameContorller.Instence.AnswerTrue();
                QuestionSet.Instence.QuestionTrue();
            }
            else
            {
                VoiceContorller.Instence.PlayDaCuoOrDianCuo();
                GameClick.Instence.IsLose = true;
                GameClick.Instence.Cast();
                QuestionSet.Instence.QuestionFasle();
            }
        }
    }
}
