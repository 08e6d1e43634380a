/*
 * Turns a ball that falls into this pot into a scored splash. OnTriggerEnter2D decides which
 * colliders count, freezes the ball and stores its color in ballMainColor before calling
 * PlaySplash, whose switch reads that field. PlaySplash plays a sound capped through
 * mainscript.Instance.potSounds, spawns a color-specific effect and shows a score popup. Update
 * mirrors score into the label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Pot : MonoBehaviour
{
    public int score;
    public GameObject splashPrefab;
    public Text label;
    private BallColor ballMainColor;
    private GameObject ballEffect;

    // Use this for initialization

    private void Start()
    {

    }

    /// <summary>
    /// Colliders tagged "WinBall" are ignored on entry, and retagging them here lets them be
    /// handled if they enter again.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "WinBall")
        {
            col.tag = "Ball";
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Clearing this means the Destroy at the end of PlaySplash only targets an effect spawned
        // for this ball; a color with no matching case leaves it null.
        ballEffect = null;
        // During a win any object on layer 13 counts, and otherwise only objects whose name
        // contains the lowercase text "ball".
        if (GamePlay.Instance.GameStatus == GameState.Win && col.gameObject.layer == 13 && col.tag != "WinBall")
        {
            col.gameObject.GetComponent<ball>().SplashDestroy();
            col.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            col.gameObject.GetComponent<Collider2D>().enabled = false;
            ballMainColor = col.gameObject.GetComponent<ColorBallScript>().mainColor;

            PlaySplash(col.gameObject.transform.position);
        }

        else if (col.gameObject.name.Contains("ball") && col.tag != "WinBall")
        {
            // A ball flagged newBall passes through untouched, with no splash and no score.
            if (col.gameObject.GetComponent<ball>().newBall == true)
            {
                return;
            }
            col.gameObject.GetComponent<ball>().SplashDestroy();
            // Making the body kinematic stops it falling, and disabling the collider keeps it from
            // firing this trigger again.
            col.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            col.gameObject.GetComponent<Collider2D>().enabled = false;
            ballMainColor = col.gameObject.GetComponent<ColorBallScript>().mainColor;
            
                      

            PlaySplash(col.gameObject.transform.position);
        }
    }

    private void PlaySplash(Vector3 pos)
    {
        StartCoroutine(SoundsCounter());
        // The coroutine increments potSounds before its first yield, so this check already counts
        // the current splash. If three splashes happened in the last 0.2 s across all pots, this
        // one makes four and stays silent.
        if (mainscript.Instance.potSounds < 4)
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.fallPoint);
        switch (ballMainColor)
        {
            case BallColor.blue:
            case BallColor.green:
            case BallColor.red:
            case BallColor.purple:
            case BallColor.yellow:
                // Effects appear 0.9 up and 0.35 left of the ball, so a ball at (1, 2) gives
                // (0.65, 2.9). The five plain colors share one prefab.
                ballEffect = Instantiate(Resources.Load("Prefabs/Honey"), pos + Vector3.up * 0.9f + Vector3.left * 0.35f, Quaternion.identity) as GameObject;
                break;
            case BallColor.unbreakable:
                ballEffect = Instantiate(Resources.Load("Particles/resin_bubble_destroy2"), pos + Vector3.up * 0.9f + Vector3.left * 0.35f, Quaternion.identity) as GameObject;
                break;
            case BallColor.wallBall:
                ballEffect = Instantiate(Resources.Load("Particles/screw_bubble_destroy2"), pos + Vector3.up * 0.9f + Vector3.left * 0.35f, Quaternion.identity) as GameObject;
                break;
            case BallColor.ice:
                ballEffect = Instantiate(Resources.Load("Particles/ice_bubble_destroy2"), pos + Vector3.up * 0.9f + Vector3.left * 0.35f, Quaternion.identity) as GameObject;
                break;
            case BallColor.ivy:
                ballEffect = Instantiate(Resources.Load("Particles/ivy_bubble_destroy2"), pos + Vector3.up * 0.9f + Vector3.left * 0.35f, Quaternion.identity) as GameObject;
                break;
            case BallColor.eatBall:
                ballEffect = Instantiate(Resources.Load("Particles/absorber_bubble_destroy2"), pos + Vector3.up * 0.9f + Vector3.left * 0.35f, Quaternion.identity) as GameObject;
                break;
            case BallColor.twinBall:
                ballEffect = Instantiate(Resources.Load("Particles/mirror_bubble_destroy2"), pos + Vector3.up * 0.9f + Vector3.left * 0.35f, Quaternion.identity) as GameObject;
                break;
            case BallColor.lava:
                ballEffect = Instantiate(Resources.Load("Particles/potion_bubble_destroy2"), pos + Vector3.up * 0.9f + Vector3.left * 0.35f, Quaternion.identity) as GameObject;
                break;
        }//end switch(ballMainColor)
        Destroy(ballEffect, 2f);

        // Every ball scores a flat 200, and the popup appears one unit above the ball.
        score = 200;
        mainscript.Instance.PopupScorePots(score, pos + Vector3.up);
    }

    IEnumerator SoundsCounter()
    {
        mainscript.Instance.potSounds++;
        yield return new WaitForSeconds(0.2f);
        mainscript.Instance.potSounds--;
    }

    private void Update()
    {
        label.text = "" + score;
    }
}
