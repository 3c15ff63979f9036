/*
 * Shows match scores by copying its public string fields into labels on a scoreboard popup.
 * showScoreboard opens the popup and starts a coroutine that hides it three seconds later, while
 * updateScore opens it with the same values and no timer. The animation methods play a clip named
 * ScaleAnimation on the point and game objects.
 */
using UnityEngine;
using System.Collections;

public class uiScoreboard : MonoBehaviour
{
    public UILabel humanpoint;
    public UILabel opponentPoints;
    public UILabel humangames;
    public UILabel opponentGames;
    public UILabel oppName;
    public GameObject humanObjPoints;
    public GameObject oppObjPoints;
    public GameObject oppObjGames;
    public GameObject humanObjGames;
    public GameObject scoreboardPopup;
    public string msgA;
    public string oppCodeA;
    public string oppNameA;
    public string oppPointsA;
    public string humanPointsA;
    public string oppGamesA;
    public string humanGamesA;
    public string needsUpdateA;
    public string oppNameStore;

    void Start()
    {
    }


    public void showScoreboard ()
    {
        this.scoreboardPopup.SetActive(true);
        humanpoint.text = humanPointsA + "";
        opponentPoints.text = oppPointsA + "";
        humangames.text = humanGamesA + "";
        opponentGames.text = oppGamesA + "";
        oppName.text = oppCodeA + "";
        StartCoroutine( offScoreboard() );
        // The name label ends this call showing oppNameA; the oppCodeA text set above is replaced
        // within the same frame.
        oppName.text = oppNameA;
        offScoreboard();
    }

    /// <summary>
    /// Each showScoreboard call starts its own timer, so a timer from an earlier call can hide the
    /// popup before a later display's three seconds are up, including one opened by updateScore.
    /// </summary>
    IEnumerator offScoreboard()
    {
        yield return new WaitForSeconds( 3.0f );
        scoreboardPopup.SetActive (false);
    }

    public void updateScore()
    {
        scoreboardPopup.SetActive(true);
        humanpoint.text = humanPointsA + "";
        opponentPoints.text = oppPointsA + "";
        humangames.text = humanGamesA + "";
        opponentGames.text = oppGamesA + "";
        oppName.text = oppNameA;
    }

    /// <summary>
    /// Plays the clip through the object's legacy Animation component by name.
    /// </summary>
    public void animationOppScore()
    {
        oppObjPoints.animation.Play("ScaleAnimation");
    }

    public void animationPlayerScore()
    {
        humanObjPoints.animation.Play("ScaleAnimation");
    }

    public void animationOppGames()
    {
        oppObjGames.animation.Play("ScaleAnimation");
    }

    public void animationPlayerGames()
    {
        humanObjGames.animation.Play("ScaleAnimation");
    }
}
