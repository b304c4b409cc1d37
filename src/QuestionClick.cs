using UnityEngine;

/// <summary>
/// Answer button: its GameSetBoxId.Id is the picture index set by QuestionSet.
/// </summary>
public class QuestionClick : MonoBehaviour
{
    void Start()
    {

    }

    public void ClickAnsterBtn()
    {
        
        VoiceContorller.Instence.PlayDiJi();
        // The flag allows one answer per question; a wrong answer turns it off here.
        if (GameContorller.Instence.IsAnswerQuestion)
        {
            if (QuestionSet.Instence.IsTrueOrFasle(GetComponent<GameSetBoxId>().Id))
            {
                VoiceContorller.Instence.PlayDaDui();
                GameContorller.Instence.AnswerTrue();
                QuestionSet.Instence.QuestionTrue();
            }
            else
            {
                GameContorller.Instence.IsAnswerQuestion = false;

                VoiceContorller.Instence.PlayDaCuoOrDianCuo();
                GameClick.Instence.IsLose = true;
                GameClick.Instence.Cast();
                QuestionSet.Instence.QuestionFasle();
            }
        }
    }
}
